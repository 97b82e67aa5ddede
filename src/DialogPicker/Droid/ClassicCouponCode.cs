/*
 * Presents a dialog where the user types a coupon code and either cancels or submits it for
 * verification against a remote discount endpoint. The constructor creates the dialog and hooks
 * its key presses. Propertices builds the title, the input field and a two-button row, and
 * PresentView shows the dialog. Submitting, by the right button or the keyboard's Done action,
 * posts the code and deserializes the reply. When the reply holds at least one coupon detail, the
 * code stores it in Coupon and CouponId, raises CloseRight and hides the dialog. While a request
 * is pending, IsClosingWhileVerifyingCouponCode makes the dialog consume key presses, and taps
 * outside the field hide the soft keyboard.
 */
#region

using System;
using System.Net.Http;
using ApiServiceModel.Shared;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Graphics.Drawables.Shapes;
using Android.Runtime;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using ApiServices.Droid;
using DeviceInterface.Droid;
using DialogBox.Droid;
using InterfaceCreator.Droid;
using Java.Lang;
using Newtonsoft.Json;
using ObjectEvents.Droid;
using Extensions = Android.Runtime.Extensions;
using Float = Java.Lang.Float;
using Version = System.Version;

#endregion

namespace DialogPicker.Droid
{
    public class ClassicCouponCode
    {
        private readonly Activity _Content;
        private DeviceScreen _DeviceInterface;
        private Dialog _dialog;
        private LinearLayout HeaderView;

        #region Constructors

        /// <summary>
        /// Exceptions from creating the dialog or DeviceScreen are not caught here and reach the
        /// caller; IntanciateDialog catches its own.
        /// </summary>
        public ClassicCouponCode(Activity Content)
        {
            _Content = Content;
            _dialog = new Dialog(_Content);
            _DeviceInterface = new DeviceScreen(_Content);
            IntanciateDialog();
        }

        #endregion

        #region Params
        /// <summary>
        /// Set to the entered text only after a successful verification, and reset to an empty
        /// string when a code is rejected.
        /// </summary>
        public string CouponId = "";

        /// <summary>
        /// First entry of the verified reply's CouponDetails; null again after a rejected code.
        /// </summary>
        public ApiServiceModel.Shared.CouponModel Coupon;
        public event EventHandler CloseRight;
        public event EventHandler CloseLeft;
        /// <summary>
        /// True from the start of a submission until its reply is handled; the key-press handler
        /// reads it.
        /// </summary>
        private bool IsClosingWhileVerifyingCouponCode;
        private EditText txtEdit;
        public string CouponCode;
        /// <summary>
        /// Text for the alert shown when the user submits an empty field.
        /// </summary>
        private string Message;
        #endregion

        protected void IntanciateDialog()
        {
            try
            {
                _dialog.Window.RequestFeature(WindowFeatures.NoTitle);
                // Every key event on the dialog passes through this handler, which decides whether
                // the dialog's own handling, including back, runs.
                _dialog.KeyPress += new EventHandler<DialogKeyEventArgs>(BackPressed_ToOnlockSeats);
            }
            catch (System.Exception ex)
            {
                var loga = ex.Message;
            }
        }

        private async void BackPressed_ToOnlockSeats(object sender, DialogKeyEventArgs e)
        {
            //when clicking back while verifying Coupon code
            if (IsClosingWhileVerifyingCouponCode)
            {
                // Consumes the key, so back cannot close the dialog while the request started by
                // DissmissClassicDoubleAlertRight is pending.
                e.Handled = true;
            }
            else
            {
                // Leaves the key to the dialog's normal handling.
                e.Handled = false;
            }
        }
        public void Propertices(string Title, string Message, string LineR, string LineL, Drawable Icon)
        {
            // Stored before the try block, so the empty-input alert has its text even if building
            // the layout fails.
            this.Message = Message;
            try
            {
                GradientDrawable background = new GradientDrawable();
                background.SetCornerRadius(15);
                background.SetColor(Color.White);
                background.SetSize(-1, -1);

                LinearLayout mainLayoutList = new LinearLayout(_Content);

                new ViewCreator(_Content).CreateStandardLinearLayout(mainLayoutList, Orientation.Vertical, 1, -1, -1, new[] { 0, 0, 0, 0 }, new[] { 0, 0, 0, 0 }, Color.Transparent);

                mainLayoutList.Background = background;
                // Clicks and touches on the background, and on the button row below, both hide the
                // soft keyboard.
                mainLayoutList.Click += OnHideKeyBoard;
                mainLayoutList.Touch += OnHideKeyBoard;

                HeaderView = new LinearLayout(_Content);
                HeaderView.SetBackgroundResource(Resource.Drawable.SimpleViewBorder2px);

                mainLayoutList.AddView(new ViewCreator(_Content).CreateStandardLinearLayout(HeaderView, Orientation.Vertical, 1, -1, -2, new[] { 5, 5, 5, 5 }, new[] { 0, 0, 0, 0 }, Color.White));
                background.SetSize(-1, 230);

                HeaderView.AddView(new DisplayCreator(_Content).SetSubStandardTextView(new TextView(_Content), 3, -1, -2, new[] { 0, 0, 0, 0 }, new[] { 15, 15, 15, 15 }, Color.Black, 21, Color.Transparent, 0, Title, TextAlignment.Center, PaintFlags.LinearText, GravityFlags.Start));

                GradientDrawable buttonBg = new GradientDrawable();
                buttonBg.SetColor(Color.White);

                // Border width is 2 in black
                buttonBg.SetStroke(2, Color.Black);

                // rectangle, with rounded corners, radius of 4dp
                buttonBg.SetCornerRadius(4);
                buttonBg.SetShape(ShapeType.Rectangle);
                txtEdit = new EditText(_Content);

                // The input field sits in the header block under the title; its hint asks for the
                // code.
                HeaderView.AddView(new InputTextCreator(_Content).SetInputText(txtEdit, 5, new[] { -1, -2 }, new[] { 15, 10, 15, 10 }, "", TextAlignment.TextStart, Color.Black, 15, new[] { 10, 10, 10, 10 }, new[] { -1, -2 }, true, Color.Transparent, 16, "Enter Coupon Code", Color.Gray, 1, 45, Color.Transparent));
                txtEdit.Background = buttonBg;
                txtEdit.Id = 33333111;
                txtEdit.Tag = "CouponCode";
                // Done on the soft keyboard submits the same way as the right button.
                txtEdit.EditorAction += (v, actionId) =>
                {
                    if (actionId.ActionId == ImeAction.Done)
                    {
                        DissmissClassicDoubleAlertRight(v, actionId);
                    }
                };
                // HeaderView is reused for the button row; the first block stays attached to the
                // root, and from here on the field refers to the row.
                HeaderView = new LinearLayout(_Content);
                HeaderView.SetBackgroundResource(Resource.Drawable.ResulstViewBorder);
                HeaderView.Click += OnHideKeyBoard;
                HeaderView.Touch += OnHideKeyBoard;


                mainLayoutList.AddView(new ViewCreator(_Content).CreateStandardLinearLayout(HeaderView, Orientation.Horizontal, 1, -1, -2, new[] { 5, 5, 5, 5 }, new[] { 0, 5, 0, 5 }, Color.White));

                HeaderView.BaselineAligned = false;
                HeaderView.SetGravity(GravityFlags.Right);

                Button add = new Button(_Content);
                add.SetBackgroundResource(Resource.Drawable.div);

                // The left label goes on add, which cancels; the right label goes on remove, which
                // submits.
                HeaderView.AddView(new ButtonCreator(_Content).CreateSubStandardButton(add, 9, -2, -2, new[] { 5, 10, 15, 10 }, new[] { 20, -5, 20, -5 }, LineL, 16, Color.Black, Color.Transparent));
                add.Visibility = ViewStates.Visible;

                Button remove = new Button(_Content);
                remove.SetBackgroundResource(Resource.Drawable.div);
                HeaderView.AddView(new ButtonCreator(_Content).CreateSubStandardButton(remove, 9, -2, -2, new[] { 5, 10, 15, 10 }, new[] { 20, -5, 20, -5 }, LineR, 16, Color.Black, Color.Transparent));
                remove.Visibility = ViewStates.Visible;

                remove.Focusable = false;
                remove.Click += DissmissClassicDoubleAlertRight;
                add.Focusable = false;
                add.Click += DissmissClassicDoubleAlertLeft;
                // Content view is set last so it contains both blocks.
                _dialog.SetContentView(mainLayoutList);
            }
            catch (System.Exception ex)
            {
                var logx = ex.Message;
            }
        }

        private void OnHideKeyBoard(object sender, EventArgs e)
        {
            try
            {
                //hide keyboard
                var HideKeyboard = new HiddenKeyboard(this._Content);
                // Runs on every tap of the background, whether or not the keyboard is open;
                // failures are dropped.
                HideKeyboard.HideKeybyActivity(HideSoftInputFlags.NotAlways);
            }
            catch (System.Exception ex)
            {

            }
        }

        public void PresentView()
        {
            _dialog.Show();
        }
        #region Dismiss Klasik Alerts

        //Cancel
        private void DissmissClassicDoubleAlertLeft(object sender, EventArgs e)
        {
            if (CloseLeft != null)
            {
                // Raised with null sender and args before hiding; the field is not checked on this
                // path.
                CloseLeft(null, null);
            }

            _dialog.Hide();
        }

        //Close
        private async void DissmissClassicDoubleAlertRight(object sender, EventArgs e)
        {
            // Empty input never reaches the network; the alert shows the Message given to
            // Propertices.
            if (string.IsNullOrEmpty(txtEdit.Text))
            {
                var _ClassicSingleAlert = new ClassicSingleAlert(_Content);

                _ClassicSingleAlert.Propertices("Notification", Message, "Ok", null);//title, Message

                _ClassicSingleAlert.PresentClassicDoubleAlert();

            }
            else
            {
                // Set before the await, so key presses are consumed for as long as the request
                // runs.
                IsClosingWhileVerifyingCouponCode = true;

                ClassicProgressDialog _Ring = new ClassicProgressDialog(_Content, "Please wait.....");
                _Ring.PresentClassicProgressSpriner();
                // The URL is GetDiscountAmountUrl with the raw entered text appended; e.g. code
                // SAVE10 is added directly to its end. It is sent as a POST, with 5 as the last
                // argument.
                var CouponResult = await new ProvideMainBookingDetails(_Content).AdvanceCoupon(new ApiClientDevelopmentSettingsUrl().GetDiscountAmountUrl + txtEdit.Text, HttpMethod.Post, 5);

              
                // The progress ring closes as soon as the reply arrives, before the reply is
                // examined.
                _Ring.DissmissClassicProgressSpriner();

                // Only a reply containing non-whitespace text is parsed.
                if (CouponResult != null && !string.IsNullOrEmpty(CouponResult) && !string.IsNullOrWhiteSpace(CouponResult))
                {
                    ApiServiceModel.Shared.Coupon Coupons = null;
                    try
                    {
                        // Malformed JSON is swallowed and leaves Coupons null, which leads to the
                        // invalid-code alert below.
                        Coupons = JsonConvert.DeserializeObject<ApiServiceModel.Shared.Coupon>(CouponResult);
                    }
                    catch (JsonException)
                    {
                    }
                    if (Coupons != null && Coupons != null)
                    {
                        try
                        {
                            // Index 0 throws when CouponDetails is empty or null, and the catch
                            // below treats that the same as an invalid code.
                            Coupon = Coupons.CouponDetails[0];
                            CouponId = txtEdit.Text;
                            // Cleared before raising CloseRight, so the dialog accepts back
                            // presses again.
                            IsClosingWhileVerifyingCouponCode = false;
                            if (CloseRight != null)
                            {
                                CloseRight(null, null);
                            }
                            _dialog.Hide();
                        }
                        catch (System.Exception ex)
                        {
                            // Reset so a previously verified coupon does not remain after a
                            // rejected one.
                            Coupon = null;
                            CouponId = "";
                            IsClosingWhileVerifyingCouponCode = false;
                            var _ClassicSingleAlert = new ClassicSingleAlert(_Content);

                            _ClassicSingleAlert.Propertices("Notification", "Please provide a valid coupon code", "Ok", null);//title, Message

                            _ClassicSingleAlert.PresentClassicDoubleAlert();
                        }
                    }
                    else
                    {
                        Coupon = null;
                        CouponId = "";
                        _Ring.DissmissClassicProgressSpriner();
                        IsClosingWhileVerifyingCouponCode = false;
                        var _ClassicSingleAlert = new ClassicSingleAlert(_Content);

                        _ClassicSingleAlert.Propertices("Notification", "Please provide a valid coupon code", "Ok", null);//title, Message

                        _ClassicSingleAlert.PresentClassicDoubleAlert();
                    }
                }
            }
        }

        #endregion

    }
}
