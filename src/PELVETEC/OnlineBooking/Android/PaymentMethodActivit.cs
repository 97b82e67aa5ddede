/*
 * Lets a traveller choose how to pay for a booking that arrives as JSON in the launching intent,
 * then hands the payment off to a gateway screen. OnCreate reads the booking and child count,
 * loads shared settings and then builds the whole screen in code through CreateObjectInterface.
 * The InterSwitch and Paystack buttons appear only when UIValidation.Settings lists a matching
 * online channel. Tapping one posts the booking through ProvideMainBookingDetails, and the type of
 * the returned object decides whether a gateway activity opens or an alert shows. Leaving goes
 * through a confirmation prompt, and ExitPayment does the real back navigation.
 */
using System;
using System.Linq;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Text;
using Android.Views;
using Android.Widget;

using DeviceInterface.Droid;
using ApiServices.Droid;
using Validation.Droid;
using DialogBox.Droid;
using ApiServiceModel.Shared;
using ApiServiceModel.Droid;
using InterfaceCreator.Droid;
using Android.Graphics;
using System.Net.Http;
using Newtonsoft.Json;
using TordeRio.Shared;
using TordeRio.Shared.InterSwitchGatewayAids;
using Newtonsoft.Json.Linq;
using Android.Gms.Maps;

using Android.Gms.Maps.Model;

namespace PELVETEC.OnlineBooking.Android
{
    /// <summary>
    /// The activity handles keyboard, navigation and orientation changes itself, so these changes
    /// do not recreate it and rebuild the layout made in code. It is locked to portrait, and
    /// AdjustNothing keeps the soft keyboard from resizing the window.
    /// </summary>
    [Activity(ConfigurationChanges = ConfigChanges.Keyboard | ConfigChanges.KeyboardHidden | ConfigChanges.Navigation | ConfigChanges.Orientation, WindowSoftInputMode = SoftInput.AdjustNothing, ScreenOrientation = ScreenOrientation.Portrait, Icon = "@drawable/Icon",
    Theme = "@style/Themes_ActionBarResizexxxx")]
    public class PaymentMethodActivit : Activity
    {

        /// <summary>
        /// Booking to be paid, deserialized from the "RootPostFull" extra. It stays null when that
        /// extra is absent, and both payment handlers check for null before posting.
        /// </summary>
        private ClassisPostBookingModel PostBookingModel { get; set; }

        private string _RefCode { get; set; }

        private double _Amount { get; set; }

        private string _PhoneNumber { get; set; }

        private string _CustomerName { get; set; }

        private string _EmailAddress { get; set; }

        private string _Order_Id { get; set; }

        MapView MapView;

        private DeviceScreen _DeviceInterface;

        /// <summary>
        /// Content container inside the scroll view. The header, every channel row and the cancel
        /// row are added to it in CreateObjectInterface.
        /// </summary>
        LinearLayout view;
        private int BaseActive;

        GoogleMap map;
        /// <summary>
        /// Child count from the "TotalChild" extra, sent with each booking post. It stays 0 when
        /// the extra is missing.
        /// </summary>
        private double TotalChild;

        #region Lifecycle

        public override void OnLowMemory()
        {
            base.OnLowMemory();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }

        /// <summary>
        /// The intent values are read first, then settings and booking readiness are loaded, and
        /// the layout is built last. CreateObjectInterface reads UIValidation.Settings to choose
        /// which channel buttons to add. Any exception along the way leaves the screen through
        /// base.OnBackPressed, which skips the exit prompt of this class's OnBackPressed override.
        /// </summary>
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            try
            {

                #region Get Values
                if (Intent.Extras.ContainsKey("RootPostFull"))
                {
                    var userJson = Intent.Extras.Get("RootPostFull");
                    PostBookingModel = JsonConvert.DeserializeObject<ClassisPostBookingModel>(userJson.ToString());
                }
                else
                {
                    // Calls the base implementation directly, so a missing booking leaves without
                    // showing the exit prompt.
                    base.OnBackPressed();
                }
                if (Intent.Extras.ContainsKey("TotalChild"))
                {
                    var Child = Intent.Extras.Get("TotalChild").ToString();
                    // double.Parse uses the extra's string form, so "2" gives 2.0. Text that does
                    // not parse throws, and the catch below then leaves the screen.
                    TotalChild = double.Parse(Child);
                }

                #endregion Get Values
                _DeviceInterface = new DeviceScreen(this);
                var settings = new LoadSettings(this);
                settings.LoadBookingTrips();

                var userValidation = new BookingSettingReady(this);
                userValidation.LoadBookingReady();

                CreateObjectInterface();
            }
            catch (Exception ex)
            {
                base.OnBackPressed();
            }
        }

        protected override void OnResume()
        {
            base.OnResume();
        }


        #endregion Lifecylce



        /// <summary>
        /// A back press does not leave at once. It shows a NO/YES prompt whose CancelRight event
        /// runs ExitPayment. If building the prompt throws, the message is only read into a local,
        /// so the back press then does nothing.
        /// </summary>
        public override void OnBackPressed()
        {
            try
            {
                UIValidateAlert.IsAlertPresented = false;
                ClassicDoubleAlert _DoubleAlert = new ClassicDoubleAlert(this);

                _DoubleAlert.Propertices("Notification", "Are you sure that you want to exit the payment?", "NO", "YES", null);
                _DoubleAlert.CancelRight += ExitPayment;
                _DoubleAlert.PresentClassicDoubleAlert();
            }
            catch (Exception ex)
            {
                var exc = ex.Message;

            }
        }


        /// <summary>
        /// Every activity started from here, the gateway screens included, gets the slide
        /// animation. OverridePendingTransition has to follow StartActivity directly to affect that
        /// transition.
        /// </summary>
        public override void StartActivity(Intent intent)
        {
            base.StartActivity(intent);
            OverridePendingTransitionEnter();
        }


        /// <summary>
        /// Closing follows the same pattern: the transition is applied right after base.Finish.
        /// </summary>
        public override void Finish()
        {
            base.Finish();
            OverridePendingTransitionExit();
        }


        protected void OverridePendingTransitionEnter()
        {
            OverridePendingTransition(Resource.Animation.move_to_left, Resource.Animation.move_to_right);
        }

        /// <summary>
        /// Uses the same animation pair as the enter transition, so opening and closing slide the
        /// same way.
        /// </summary>
        protected void OverridePendingTransitionExit()
        {
            OverridePendingTransition(Resource.Animation.move_to_left, Resource.Animation.move_to_right);
        }

        #region Button Interface

        /// <summary>
        /// Handler for the CloseLeft event of CancelPay's prompt. With an empty body, the activity
        /// stays on this screen.
        /// </summary>
        void StayOnPayment(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Calls base.OnBackPressed rather than this class's override. Calling the override would
        /// show the exit prompt again instead of leaving.
        /// </summary>
        void ExitPayment(object sender, EventArgs e)
        {
            base.OnBackPressed();
            OverridePendingTransitionExit();
        }

        #endregion

        /// <summary>
        /// Builds the screen from a white root layout that holds a scroll view. The scroll view's
        /// single content container (view) receives, in order, a header, the enabled gateway
        /// buttons, two hidden bank buttons and a hidden cancel row. Any failure leaves the screen
        /// through base.OnBackPressed.
        /// </summary>
        private void CreateObjectInterface()
        {
            try
            {
                LinearLayout _Layout = new LinearLayout(this);
                new ViewCreator(this).CreateStandardLinearLayout(_Layout, Orientation.Vertical, 1, -1, -1, new int[] { 0, 0, 0, 0 }, new int[] { 0, 22, 0, 0 }, Color.White);
                new ClassicGlobalLayout().GlobalLayout(this, 50, 20);
                new ClassicGlobalLayout().GlobalDirectMarginPx(this, new int[] { 0, 10, 0, 5 });

                ScrollView _mScroll = new ScrollView(this);
                // -1 is MatchParent, so the scroll view fills the root, while the margins of 20
                // and 50 leave space at the top and bottom.
                LinearLayout.LayoutParams _mScrollViewLayout = new LinearLayout.LayoutParams(-1, -1);
                _mScrollViewLayout.Height = -1;
                _mScrollViewLayout.Width = -1;
                _mScrollViewLayout.SetMargins(0, 20, 0, 50);
                _mScroll.LayoutParameters = _mScrollViewLayout;
                _mScroll.Id = 4;
                _mScroll.SetBackgroundColor(Color.Transparent);
                _mScroll.ScrollBy(0, 0);
                _mScroll.ScrollTo(0, 0);
                _mScroll.ScrollBarStyle = ScrollbarStyles.InsideOverlay;
                _Layout.AddView(_mScroll);

                SetContentView(_Layout);
                #region Add Terms and Condition


                // A ScrollView takes only one direct child, so every row goes into this vertical
                // container. Its height of -2 (WrapContent) lets it grow past the screen and
                // scroll.
                view = new LinearLayout(this);
                _mScroll.AddView((new ViewCreator(this)).
                    CreateStandardLinearLayout(view, Orientation.Vertical, 178123, -1, -2, new int[] { 0, 0, 0, 0 }, new int[] { 0, 0, 0, 0 }, Color.Transparent));


                #endregion
                #region Header Text
                LinearLayout _LinearLayout = new LinearLayout(this);
                _LinearLayout.BaselineAligned = false;
                _LinearLayout.SetGravity(GravityFlags.Left);
                view.AddView(new ViewCreator(this).CreateStandardLinearLayout(_LinearLayout, Orientation.Vertical, 14455, -1, -2, new int[] { 5, 5, 5, 5 }, new int[] { 0, 0, 0, 0 }, Color.Transparent));

                _LinearLayout.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this), 3, -1, -2, new int[] { 0, 0, 0, 0 },
                    new int[] { 10, 20, 10, 30 },
                    Color.Black, 20, Color.Transparent, 0, "Choose your Payment Channel by clicking the image below", TextAlignment.Center, PaintFlags.LinearText, GravityFlags.Center));
                #endregion Header Text



                #region Payment Interswitch
                // The InterSwitch button is added only if a channel entry matches on three fields:
                // the InterSwitch ID as a string, the InterSwitch name, and ShowOnline equal to
                // the PaymentOn value. A channel that is listed but not switched on therefore gets
                // no button.
                if (UIValidation.Settings != null && UIValidation.Settings.data != null && UIValidation.Settings.data.PaymentChannels != null && UIValidation.Settings.data.PaymentChannels.Count >= 1
                    && UIValidation.Settings.data.PaymentChannels.Where(u => u.PaymentID == PaymentChannel.InterSwitchID.ToString() && u.PaymentChannel == PaymentChannel.InterSwitch && u.ShowOnline == PaymentChannel.PaymentOn.ToString()).Any())
                {
                    LinearLayout _PaymentLinearLayout = new LinearLayout(this);
                    _PaymentLinearLayout.BaselineAligned = false;
                    _PaymentLinearLayout.SetGravity(GravityFlags.Center);
                    view.AddView(new ViewCreator(this).CreateStandardLinearLayout(_PaymentLinearLayout, Orientation.Vertical, 14455, -1, -2, new int[] { 10, 10, 10, 10 }, new int[] { 0, 0, 0, 0 }, Color.Transparent));



                    ImageButton _InterSwith = new ImageButton(this);
                    _PaymentLinearLayout.AddView(new ButtonCreator(this).CreateSubStandardImageButton(_InterSwith, 112, -1, 80, new int[] { 20, 10, 20, 0 }, new int[] { 10, 8, 0, 8 }, "", 1, Color.Transparent, Color.Transparent, Resource.Drawable.interswithBtn, 0));
                    _InterSwith.Click += PayViaInterSwith;
                }


                #endregion Payment Interswitch

                #region Payment Paystack

                // Same three-field test as for InterSwitch, run against the Paystack ID and name.
                if (UIValidation.Settings != null && UIValidation.Settings.data != null && UIValidation.Settings.data.PaymentChannels != null && UIValidation.Settings.data.PaymentChannels.Count >= 1
                  && UIValidation.Settings.data.PaymentChannels.Where(u => u.PaymentID == PaymentChannel.PayStackID.ToString() && u.PaymentChannel == PaymentChannel.PayStack && u.ShowOnline == PaymentChannel.PaymentOn.ToString()).Any())
                {


                    LinearLayout _PaymentLinearLayout = new LinearLayout(this);
                    _PaymentLinearLayout.BaselineAligned = false;
                    _PaymentLinearLayout.SetGravity(GravityFlags.Center);
                    view.AddView(new ViewCreator(this).CreateStandardLinearLayout(_PaymentLinearLayout, Orientation.Vertical, 11114, -1, -2, new int[] { 10, 10, 10, 10 }, new int[] { 0, 0, 0, 0 }, Color.Transparent));


                    ImageButton _PayStack = new ImageButton(this);
                    _PaymentLinearLayout.AddView(new ButtonCreator(this).CreateSubStandardImageButton(_PayStack, 132, -1, 80, new int[] { 20, 10, 20, 0 }, new int[] { 10, 8, 0, 8 }, "", 1, Color.Transparent, Color.Transparent, Resource.Drawable.PaystackIcon, 0));
                    _PayStack.Click += PayStackPayment;
                }
                #endregion Payment Paystack
                #region Payment Fidelity
                // The Fidelity row is always added, but its button is Invisible, which still
                // reserves its space in the column. Its handler only shows a notice and starts no
                // payment.
                LinearLayout _LinearLayoutx = new LinearLayout(this);
                _LinearLayoutx.BaselineAligned = false;
                _LinearLayoutx.SetGravity(GravityFlags.Center);
                view.AddView(new ViewCreator(this).CreateStandardLinearLayout(_LinearLayoutx, Orientation.Vertical, 1111, -1, -2, new int[] { 10, 10, 10, 10 }, new int[] { 0, 0, 0, 0 }, Color.Transparent));

                ImageButton _Buttonxx = new ImageButton(this);
                _LinearLayoutx.AddView(new ButtonCreator(this).CreateSubStandardImageButton(_Buttonxx, 1342, 140, 70, new int[] { 0, 0, 0, 0 }, new int[] { 20, 8, 20, 8 }, "", 1, Color.Transparent, Color.Transparent, Resource.Drawable.FidelityPort, 0));
                _Buttonxx.Click += PayViaFidelityBank;
                _Buttonxx.Visibility = ViewStates.Invisible;
                #endregion Payment Fidelity

                #region Payment Zenith
                // The Zenith row follows the same pattern with the Paystack image: it is hidden
                // but still takes space.
                LinearLayout _LinearLayoutz = new LinearLayout(this);
                _LinearLayoutz.BaselineAligned = false;
                _LinearLayoutz.SetGravity(GravityFlags.Center);
                view.AddView(new ViewCreator(this).CreateStandardLinearLayout(_LinearLayoutz, Orientation.Vertical, 111, -1, -2, new int[] { 10, 10, 10, 10 }, new int[] { 0, 0, 0, 0 }, Color.Transparent));

                ImageButton _Buttonxz = new ImageButton(this);
                _LinearLayoutz.AddView(new ButtonCreator(this).CreateSubStandardImageButton(_Buttonxz, 78892, 140, 70, new int[] { 0, 0, 0, 0 }, new int[] { 20, 8, 20, 8 }, "", 1, Color.Transparent, Color.Transparent, Resource.Drawable.PaystackIcon, 0));
                _Buttonxz.Click += PayViaZenithBank;
                _Buttonxz.Visibility = ViewStates.Invisible;
                #endregion Payment Zenith

                #region Cancel Payment

                // The whole cancel row is Invisible, so its 20x20 button, wired to CancelPay, is
                // not shown.
                LinearLayout _LinearLayout3 = new LinearLayout(this);
                _LinearLayout3.BaselineAligned = false;
                _LinearLayout3.SetGravity(GravityFlags.Center);
                view.AddView(new ViewCreator(this).CreateStandardLinearLayout(_LinearLayout3, Orientation.Vertical, 11, -1, -2, new int[] { 10, 10, 10, 10 }, new int[] { 0, 0, 0, 0 }, Color.Transparent));
                _LinearLayout3.Visibility = ViewStates.Invisible;
                ImageButton I_Context = new ImageButton(this);
                _LinearLayout3.AddView(new ButtonCreator(this).CreateSubStandardImageButton(I_Context, 776792, 20, 20, new int[] { 0, 0, 0, 0 }, new int[] { 20, 8, 20, 8 }, "", 1, Color.Transparent, Color.Transparent, null, 0));
                I_Context.Click += CancelPay;

                #endregion
            }
            catch (Exception ex)
            {
                base.OnBackPressed();
            }
        }

        #region Payment Interface

        /// <summary>
        /// Shows a fixed notice pointing the user to InterSwitch instead of starting a payment.
        /// </summary>
        public void PayViaFidelityBank(object sender, EventArgs e)
        {
            ClassicSingleAlert _SingleAlert = new ClassicSingleAlert(this);
            _SingleAlert.Propertices("Notification", "Dear customer we are sorry for the inconvinces, We are currently working on the Payment Channel. Please try (InterSwitch).", "Ok", null);
            _SingleAlert.PresentClassicDoubleAlert();
        }

        public void PayViaZenithBank(object sender, EventArgs e)
        {
            ClassicSingleAlert _SingleAlert = new ClassicSingleAlert(this);
            _SingleAlert.Propertices("Notification", "Dear customer we are sorry for the inconvinces, We are currently working on the Payment Channel. Please try (InterSwitch).", "Ok", null);
            _SingleAlert.PresentClassicDoubleAlert();
        }

        /// <summary>
        /// Looks up the InterSwitch channel in UIValidation.Settings again at tap time rather than
        /// relying on the check made when the button was added. No match or no booking gives the
        /// "not available" alert. An InterSwitchModel result leads to the web payment screen, a
        /// bool result gives the same alert, and any other result only closes the progress ring.
        /// Exceptions, including a null Settings or data chain, end in the alert as well.
        /// </summary>
        public async void PayViaInterSwith(object sender, EventArgs e)
        {
            try
            {
                //InterSwitch

                var InterSwitchChannel = UIValidation.Settings.data.PaymentChannels.Where(u => u.PaymentID == PaymentChannel.InterSwitchID.ToString() && u.PaymentChannel == PaymentChannel.InterSwitch && u.ShowOnline == PaymentChannel.PaymentOn.ToString()).FirstOrDefault();
                if (PostBookingModel != null && InterSwitchChannel != null)
                {
                    if (PostBookingModel != null)
                    {
                        ClassicProgressDialog _Ring = new ClassicProgressDialog(this, "Please wait....");
                        _Ring.PresentClassicProgressSpriner();
                        // Posts the booking with the child count and the chosen channel's
                        // PaymentID. The progress ring stays up for the whole await.
                        var s = await new ProvideMainBookingDetails(this).PostBooking1(new ApiClientDevelopmentSettingsUrl().PostBookingUrl, PostBookingModel, TotalChild, InterSwitchChannel.PaymentID, HttpMethod.Post, 2);
                        _Ring.DissmissClassicProgressSpriner();
                        if (s is InterSwitchModel)
                        {
                            _Ring.DissmissClassicProgressSpriner();
                            var InterSwitchValue = s as InterSwitchModel;
                            // SetInterSwitchHtml returns a string array read by position. Element
                            // 0 is parsed as an integer status, element 1 is the HTML for the
                            // payment page, and element 2 is a message.
                            string[] InterSwithHtmlValues = new InterSwitchGateway(InterSwitchValue, new ApiClientDevelopmentSettingsUrl().InterSwitchUrl).SetInterSwitchHtml();
                            // When element 0 parses to 10, element 2 is shown in an alert and no
                            // payment page opens; for example, {"10", "", "msg"} shows "msg". A
                            // status that is not an integer makes int.Parse throw, which ends in
                            // the catch alert.
                            if (int.Parse(InterSwithHtmlValues[0]) == 10)
                            {
                                _Ring.DissmissClassicProgressSpriner();
                                ClassicSingleAlert _SingleAlert1 = new ClassicSingleAlert(this);
                                _SingleAlert1.Propertices("Notification", InterSwithHtmlValues[2], "Ok", null);
                                _SingleAlert1.PresentClassicDoubleAlert();
                                return;
                            }
                            _Ring.DissmissClassicProgressSpriner();
                            var InterSwithHtmlValue = InterSwithHtmlValues[1];
                            // WebPaymentActivity receives the HTML, the redirect URL from the
                            // response, and both the gateway response and the booking serialized
                            // to JSON strings so they travel as string extras.
                            Intent _Intent = new Intent(this, typeof(WebPaymentActivity));
                            _Intent.PutExtra("PaymentType", new DevelopmentPaymentType().INTERSWITCHPaymentService);
                            _Intent.PutExtra("HtmlValues", InterSwithHtmlValue);
                            _Intent.PutExtra("SiteReturn", InterSwitchValue.data.OtherDetails.site_redirect_url);
                            _Intent.PutExtra("ExtractInterSwitchValue", JsonConvert.SerializeObject(InterSwitchValue));
                            _Intent.PutExtra("PostBookingModel", JsonConvert.SerializeObject(PostBookingModel));
                            // Goes through the overridden StartActivity, so the slide transition
                            // is applied.
                            this.StartActivity(_Intent);
                            return;
                        }
                        // Any bool result is treated as the channel being unavailable, whatever
                        // its value.
                        if (s is bool)
                        {
                            _Ring.DissmissClassicProgressSpriner();
                            ClassicSingleAlert _SingleAlert = new ClassicSingleAlert(this);
                            _SingleAlert.Propertices("Notification", "The payment channel is not available now. Try another payment channel.", "Ok", null);
                            _SingleAlert.CancelRight += (o, c) => { };
                            _SingleAlert.PresentClassicDoubleAlert();
                            return;
                        }
                    }
                }
                else
                {
                    ClassicSingleAlert _SingleAlert = new ClassicSingleAlert(this);
                    _SingleAlert.Propertices("Notification", "The payment channel is not available now. Try another payment channel.", "Ok", null);
                    _SingleAlert.CancelRight += (o, c) => { };
                    _SingleAlert.PresentClassicDoubleAlert();
                }
            }
            catch (Exception ex)
            {
                var exc = ex.Message;
                ClassicSingleAlert _SingleAlert = new ClassicSingleAlert(this);
                _SingleAlert.Propertices("Notification", "The payment channel is not available now. Try another payment channel.", "Ok", null);
                _SingleAlert.CancelRight += (o, c) => { };
                _SingleAlert.PresentClassicDoubleAlert();
            }
        }

        /// <summary>
        /// Follows the same flow as PayViaInterSwith, but for Paystack. The channel is looked up
        /// again at tap time, PostBooking2 posts the booking, and a PayStackModel result opens
        /// PayStackGateWayActivity. A bool result, a missing channel or booking, or an exception
        /// shows the "not available" alert.
        /// </summary>
        private async void PayStackPayment(object sender, EventArgs er)
        {
            try
            {
                //PAYSTACK
                var InterSwitchChannel = UIValidation.Settings.data.PaymentChannels.Where(u => u.PaymentID == PaymentChannel.PayStackID.ToString() && u.PaymentChannel == PaymentChannel.PayStack && u.ShowOnline == PaymentChannel.PaymentOn.ToString()).FirstOrDefault();
                if (PostBookingModel != null && InterSwitchChannel != null)
                {
                    ClassicProgressDialog _Ring = new ClassicProgressDialog(this, "Please wait....");
                    _Ring.PresentClassicProgressSpriner();
                    var s = await new ProvideMainBookingDetails(this).PostBooking2(new ApiClientDevelopmentSettingsUrl().PostBookingUrl, PostBookingModel, TotalChild, InterSwitchChannel.PaymentID, HttpMethod.Post, 2);
                    _Ring.DissmissClassicProgressSpriner();
                    if (s is PayStackModel)
                    {
                        _Ring.DissmissClassicProgressSpriner();
                        var paystack = s as PayStackModel;

                        Intent _Intent = new Intent(this, typeof(PayStackGateWayActivity));

                        // The gateway screen gets the payment URL and transaction reference from
                        // the response, a fixed return page from ApiDevelopmentSettings, and the
                        // first customer's phone number. An empty Customers list throws here and
                        // ends in the catch alert.
                        _Intent.PutExtra("PaymentUrl", paystack.data.PaymentURL);
                        _Intent.PutExtra("SiteReturnPage", ApiDevelopmentSettings.PayStackUriTest12);
                        _Intent.PutExtra("PayStatckTransactionRef", paystack.data.TransactionReference);
                        _Intent.PutExtra("PayStatckTransactionPhoneNumber", PostBookingModel.Customers[0].Phone);

                        this.StartActivity(_Intent);
                        return;
                    }
                    if (s is bool)
                    {
                        _Ring.DissmissClassicProgressSpriner();
                        ClassicSingleAlert _SingleAlert = new ClassicSingleAlert(this);
                        _SingleAlert.Propertices("Notification", "The payment channel is not available now. Try another payment channel.", "Ok", null);
                        _SingleAlert.CancelRight += (o, c) => { };
                        _SingleAlert.PresentClassicDoubleAlert();
                        return;
                    }
                }
                else
                {
                    ClassicSingleAlert _SingleAlert = new ClassicSingleAlert(this);
                    _SingleAlert.Propertices("Notification", "The payment channel is not available now. Try another payment channel.", "Ok", null);
                    _SingleAlert.CancelRight += (o, c) => { };
                    _SingleAlert.PresentClassicDoubleAlert();
                }
            }
            catch (Exception ex)
            {
                var exc = ex.Message;
                ClassicSingleAlert _SingleAlert = new ClassicSingleAlert(this);
                _SingleAlert.Propertices("Notification", "The payment channel is not available now. Try another payment channel.", "Ok", null);
                _SingleAlert.CancelRight += (o, c) => { };
                _SingleAlert.PresentClassicDoubleAlert();
            }
        }

        /// <summary>
        /// Shows the same fixed notice as the Fidelity and Zenith handlers and starts no payment.
        /// </summary>
        public async void PayViaRemita(object sender, EventArgs e)
        {
            ClassicSingleAlert _SingleAlert = new ClassicSingleAlert(this);
            _SingleAlert.Propertices("Notification", "Dear customer we are sorry for the inconvinces, We are currently working on the Payment Channel. Please try (InterSwitch).", "Ok", null);
            _SingleAlert.PresentClassicDoubleAlert();

        }
        #endregion Payment Interface


        #region Invoke Payment



        private async void AddMessage(LinearLayout _LinearLayout, ApiServiceModel.Shared.ClassicPaymentStatusModel PaymentStatus, ApiServiceModel.Shared.ClassicHeadTerminalModel Terminal)
        {
        }

        #region Progress Dialog

        /// <summary>
        /// Replaces everything in the given layout with a centred spinner and a "Please wait...."
        /// label. Exceptions are swallowed, which leaves the layout in whatever state it had
        /// reached.
        /// </summary>
        private void AddProgressBar(LinearLayout _LinearLayout,double Interval)
        {
            try
            {

                new ClassicGlobalLayout().GlobalDirectMarginPx(this, new int[] { 16, 8, 15, 8 });
                _LinearLayout.RemoveAllViews();

                _LinearLayout.BaselineAligned = false;
                _LinearLayout.SetGravity(GravityFlags.Center);
                ProgressBar _Sprinter = new ProgressBar(this);
                _LinearLayout.Orientation = Orientation.Vertical;
                // Size[0] is used as the width and Size[1] as the height. The four margin values
                // are passed to SetMargins in left, top, right, bottom order.
                int[] Size = new ClassicGlobalLayout().GlobalLayout(this, 60, 60);
                int[] Margin = new ClassicGlobalLayout().GlobalDirectMarginPx(this, new int[] { 20, 200, 20, 0 });
                LinearLayout.LayoutParams spiner_layout = new LinearLayout.LayoutParams(-1, -1);
                spiner_layout.Width = Size[0];
                spiner_layout.Height = Size[1];
                spiner_layout.SetMargins(Margin[0], Margin[1], Margin[2], Margin[3]);
                _Sprinter.Id = 67843;
                _Sprinter.LayoutParameters = spiner_layout;
                _Sprinter.SetBackgroundResource(Resource.Drawable.Spinner);
                _LinearLayout.AddView(_Sprinter);
                _Sprinter.Animate();


                _LinearLayout.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this), 7883, -1, -2, new int[] { 0, 0, 0, 0 }, new int[] { 20, 5, 20, 5 }, Color.LightGray, 16, Color.Transparent, 0, "Please wait....", TextAlignment.Center, (PaintFlags.LinearText), GravityFlags.Center));
            }
            catch (Exception ex)
            {
                var exc = ex.Message;
            }
        }
        #endregion Progress Dialog

        #endregion Invoke Payment
        #region Payment Status

        /// <summary>
        /// Shows the same exit prompt as OnBackPressed, but wires both events: CancelRight runs
        /// ExitPayment and CloseLeft runs StayOnPayment. The method is virtual, so a subclass can
        /// replace it.
        /// </summary>
        public virtual void CancelPay(object sender, EventArgs e)
        {
            ClassicDoubleAlert _SingleAlert = new ClassicDoubleAlert(this);
            _SingleAlert.Propertices("Notification", "Are you sure that you want to exit the payment?", "NO", "YES", null);
            _SingleAlert.CancelRight += ExitPayment;
            _SingleAlert.CloseLeft += StayOnPayment;
            _SingleAlert.PresentClassicDoubleAlert();
        }

        #endregion Payment Status By Refcode
    }
}
