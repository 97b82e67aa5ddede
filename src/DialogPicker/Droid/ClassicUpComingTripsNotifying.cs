/*
 * Builds an Android dialog that lists upcoming trips. Each trip is a bordered card showing its
 * state, a status badge, the route and the departure date, and active trips also get a "Book Now"
 * link. The caller constructs it with an activity, calls Propertices to build the view tree and
 * set it as the dialog content, checks CanPresentView, then calls PresentView. Tapping "Book Now"
 * runs book_Event. It reads the trip data stored on the tapped view, queries bus availability, a
 * route summary and the terminal list, then asks a follow-up question and starts either the map
 * activity or the bus list activity. The visible button raises CloseRight and hides the dialog.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;

using DeviceInterface.Droid;
using InterfaceCreator.Droid;
using ObjectEvents.Droid;
using PELVETEC.OnlineBooking.Android;
using Validation.Droid;
using ApiServices.Droid;
using ApiServiceModel.Shared;
using DialogBox.Droid;
using System.Net.Http;
using Newtonsoft.Json;

namespace DialogPicker.Droid
{
    public class ClassicUpComingTripsNotifying
    {

        /// <summary>
        /// Screen-metrics helper; its FScreenHeight feeds the scroll view's constructor height,
        /// which the initializer then overrides.
        /// </summary>
        DeviceScreen _DeviceInterface;

        /// <summary>
        /// Single dialog instance created in the constructor. Propertices fills its content, and
        /// the dismiss handlers call Hide rather than Dismiss, so the same instance can be shown
        /// again through PresentView.
        /// </summary>
        Dialog _dialog;
        public bool IsAnswer = false;

        #region View Logic for Validation.Droid.UIValidation

        public string Answer { get; set; }

        /// <summary>
        /// Hosting activity: the context for every view, helper and alert created here, and the
        /// activity used to start the follow-up screens.
        /// </summary>
        readonly Activity _Content;
        /// <summary>
        /// Raised with null sender and args by the visible bottom button before the dialog hides.
        /// It is also raised when the user answers the booking prompt in book_Event, because both
        /// answers route through DissmissClassicDoubleAlertRight.
        /// </summary>
        public event EventHandler CloseRight;
        /// <summary>
        /// Raised only from DissmissClassicDoubleAlertLeft, which is attached to the bottom button
        /// that Propertices sets to Invisible.
        /// </summary>
        public event EventHandler CloseLeft;

        /// <summary>
        /// Reassigned in Propertices: it first holds the title/message header, then the bottom
        /// button row. After building, it refers to the button row.
        /// </summary>
        LinearLayout HeaderView;
        public CouponModel Coupon;

        /// <summary>
        /// When true, the key handler marks dialog key presses as handled, so Back does not reach
        /// the dialog's default handling.
        /// </summary>
        bool IsClosingWhileVerifyingCouponCode = false;
        /// <summary>
        /// Written by DisplayAlltrips: set true after each trip card is built and false if building
        /// throws. It is left unchanged for a null or empty list, so it stays false on a fresh
        /// instance. CanPresentView returns it.
        /// </summary>
        bool Succeed = false;
        public string CouponCode;

        /// <summary>
        /// Kept from Propertices; the same text is also rendered in the header.
        /// </summary>
        string Message;
        /// <summary>
        /// Creates the dialog and the screen helper up front and configures the dialog immediately,
        /// so RequestFeature runs before Propertices calls SetContentView.
        /// </summary>
        public ClassicUpComingTripsNotifying(Activity Content)
        {

            _Content = Content;
            _dialog = new Dialog(_Content);
            _DeviceInterface = new DeviceScreen(_Content);
            IntanciateDialog();
        }
        /// <summary>
        /// Removes the title bar and hooks key presses. Android only accepts RequestFeature before
        /// content is set, which is why this runs from the constructor. Exceptions are caught and
        /// only their message is read, so a failure leaves the dialog with its default window.
        /// </summary>
        protected void IntanciateDialog()
        {
            try
            {
                _dialog.Window.RequestFeature(WindowFeatures.NoTitle);
                _dialog.KeyPress += BackPressed_ToOnlockSeats;


            }
            catch (Exception e)
            {
                var dd = e.Message;
            }




        }
        /// <summary>
        /// Handled = true consumes the key; false lets the dialog process it normally, for example
        /// closing on Back. It is declared async but awaits nothing, so it runs synchronously
        /// within the key event.
        /// </summary>
        private async void BackPressed_ToOnlockSeats(object sender, Android.Content.DialogKeyEventArgs e)
        {
            if (IsClosingWhileVerifyingCouponCode)
            {
                e.Handled = true;
            }
            else
            {
                e.Handled = false;
            }
        }

        /// <summary>
        /// Builds the dialog's layout top to bottom: a rounded white root, a header with title and
        /// message, a scroll view holding one card per trip, then a right-aligned button row. The
        /// tree is set as dialog content only at the end. Any exception is swallowed, leaving the
        /// dialog without new content. CanPresentView only reflects the trip-list step.
        /// </summary>
        public void Propertices(List<tripDetails>tripDetails, string Title, string Message, string ButtonRight, string ButtonLeft, Drawable Icon)
        {

            this.Message = Message;
            try
            {
                GradientDrawable normalShape = new GradientDrawable();
                normalShape.SetCornerRadius(15);
                normalShape.SetColor(Color.White);
                normalShape.SetSize(-1, -1);

                LinearLayout _mainView = new LinearLayout(_Content);
                new ViewCreator(_Content).CreateStandardLinearLayout(_mainView, Orientation.Vertical, 1, -1, -1, new int[] { 0, 0, 0, 0 }, new int[] { 0, 0, 0, 0 }, Color.Transparent, 0);
                _mainView.Background = normalShape;

                // Taps or touches on empty parts of the dialog hide the soft keyboard.
                _mainView.Click += OnHideKeyBoard;
                _mainView.Touch += OnHideKeyBoard;

                HeaderView = new LinearLayout(_Content);
                // -1 and -2 match Android's MATCH_PARENT and WRAP_CONTENT layout constants, so the
                // header spans the width and wraps its text height.
                _mainView.AddView(new ViewCreator(_Content).CreateStandardLinearLayout(HeaderView, Orientation.Vertical, 1, -1, -2, new int[] { 5, 5, 5, 5 }, new int[] { 0, 0, 0, 0 }, Color.White, 0));
                // The same drawable is already the root background, so this changes its intrinsic
                // size after assignment.
                normalShape.SetSize(-1, 230);
                // Title is drawn at text size 21; the message below it uses size 12.
                HeaderView.AddView(new DisplayCreator(_Content).SetSubStandardTextView(new TextView(_Content), 3, -1, -2, new int[] { 0, 0, 0, 0 },
                    new int[] { 15, 15, 15, 10 }, Color.Black, 21, Color.Transparent, 0, Title, TextAlignment.Center, PaintFlags.LinearText, GravityFlags.Start));

                HeaderView.AddView(new DisplayCreator(_Content).SetSubStandardTextView(new TextView(_Content), 3, -1, -2, new int[] { 0, 5, 0, 0 },
                    new int[] { 15, 5, 10, 5 }, Color.Black, 12, Color.Transparent, 0, Message, TextAlignment.Center, PaintFlags.LinearText, GravityFlags.Start));
                HeaderView.Click += OnHideKeyBoard;
                HeaderView.Touch += OnHideKeyBoard;

                #region Corn
                GradientDrawable normalShapeShadow = new GradientDrawable();
                normalShapeShadow.SetColor(Color.White);
                normalShapeShadow.SetStroke(2, Color.LightGray);
                normalShapeShadow.SetCornerRadius(4);
                normalShapeShadow.SetShape(Android.Graphics.Drawables.ShapeType.Rectangle);
                #endregion

                // Device-scaled layout values from the helper. Only NMargins[1] is read, as the
                // scroll view height. NMarginsDirect supplies side margins from 20 and
                // PMarginsDirect top and bottom padding from 5 and 10.
                int[] NMargins = new Validation.Droid.ClassicGlobalLayout().GlobalLayout(_Content, 100, 250);
                int[] NMarginsDirect = new Validation.Droid.ClassicGlobalLayout().GlobalDirectMarginPx(_Content, new int[] { 20, 0, 20, 0 });
                int[] PMarginsDirect = new Validation.Droid.ClassicGlobalLayout().GlobalDirectMarginPx(_Content, new int[] { 0, 5, 0, 10 });


                ScrollView _scrollViewN = new ScrollView(_Content);
                // The constructor height, for example 1920 / 3 + 480 = 1120 on a 1920-high screen,
                // is overwritten by the initializer's Height = NMargins[1]. Only the helper's
                // value takes effect; width matches the parent.
                var nparams = new LinearLayout.LayoutParams(-1, (_DeviceInterface.FScreenHeight / 3) + 480)
                {
                    Height = NMargins[1],
                    Width = -1
                };
                nparams.SetMargins(NMarginsDirect[0], NMarginsDirect[1], NMarginsDirect[2], NMarginsDirect[3]);
                _scrollViewN.LayoutParameters = nparams;
                _scrollViewN.Id = 4;
                _scrollViewN.SetBackgroundColor(Color.White);
                // Resets the scroll position so the list opens at the first trip.
                _scrollViewN.ScrollBy(0, 0);
                _scrollViewN.ScrollTo(0, 0);
                _scrollViewN.ScrollBarStyle = ScrollbarStyles.InsideOverlay;
                _scrollViewN.SetPadding(PMarginsDirect[0], PMarginsDirect[1], PMarginsDirect[2], PMarginsDirect[3]);
                _mainView.AddView(_scrollViewN);
                LinearLayout _Inner_One = new LinearLayout(_Content);
                _scrollViewN.AddView(new ViewCreator(_Content).CreateStandardLinearLayout(_Inner_One, Orientation.Vertical, 4, -1, -2, new int[] { 0, 0, 0, 0 }, new int[] { 0, 0, 0, 60 }, Color.Transparent, 0));
                // Fills the inner list with trip cards and sets Succeed; this must run before the
                // dialog is shown.
                DisplayAlltrips(_Inner_One, tripDetails);

                // HeaderView is reused here as the bottom row; horizontal with right gravity so
                // the buttons sit at the end.
                HeaderView = new LinearLayout(_Content);
                _mainView.AddView(new ViewCreator(_Content).CreateStandardLinearLayout(HeaderView, Orientation.Horizontal, 1, -1, -2, new int[] { 5, 5, 5, 5 }, new int[] { 0, 5, 0, 5 }, Color.White, 0));
                HeaderView.Click += OnHideKeyBoard;
                HeaderView.Touch += OnHideKeyBoard;
                HeaderView.BaselineAligned = false;
                HeaderView.SetGravity(GravityFlags.Right);
                Button btnrec = new Button(_Content);
                btnrec.SetBackgroundResource(Resource.Drawable.classicIconButton);
                // The left button gets the ButtonLeft text but is Invisible. Unlike Gone,
                // Invisible still keeps its space in the row, so the right button stays in place.
                HeaderView.AddView(new ButtonCreator(_Content).CreateSubStandardButton(btnrec, 9, -2, -2, new int[] { 5, 10, 15, 10 }, new int[] { 20, -5, 20, -5 }, ButtonLeft, 20, Color.Black, Color.Transparent, 0));
                btnrec.Visibility = ViewStates.Invisible;

                Button btn = new Button(_Content);
                btn.SetBackgroundResource(Resource.Drawable.classicIconButton);
                HeaderView.AddView(new ButtonCreator(_Content).CreateSubStandardButton(btn, 9, -2, -2, new int[] { 5, 10, 15, 10 }, new int[] { 20, -5, 20, -5 }, ButtonRight, 20, Color.Black, Color.Transparent, 0));
                btn.Visibility = ViewStates.Visible;
                btn.Focusable = false;
                // Right button raises CloseRight then hides the dialog; the left button is wired
                // the same way to CloseLeft.
                btn.Click += DissmissClassicDoubleAlertRight;
                btnrec.Focusable = false;
                btnrec.Click += DissmissClassicDoubleAlertLeft;
                // Set last, after the whole tree exists. It depends on the earlier RequestFeature
                // call from IntanciateDialog.
                _dialog.SetContentView(_mainView);

            }
            catch (Exception ex)
            {
                var ss = ex.Message;
            }

        }

        /// <summary>
        /// Click handler for each "Book Now" view. DisplayAlltrips stores two comma-separated
        /// strings on the view: Tag holds StateId, TerminalId, DestinationId and date;
        /// PrivateImeOptions holds State, Terminal, Destination and date. For example, Tag
        /// "3,12,45,&lt;date&gt;" gives xtrip[1] = "12", xtrip[2] = "45" and xtrip[3] as the
        /// departure date. A name containing a comma would shift the later fields. It is async
        /// void, so all failures must be handled by its own catch.
        /// </summary>
        private async void book_Event(object sender, EventArgs e)
        {
            ClassicProgressDialog _ProgressRing = null;
            try
            {
                var _Sender = sender;

                // Only views carrying both strings proceed; anything else returns silently before
                // any spinner is shown.
                if (sender != null && sender is TextView && (sender as TextView).Tag != null && (sender as TextView).PrivateImeOptions != null)
                {

                    if (_Sender != null)
                    {
                        // Get the state selected by the user

                        char[] separator = { ',' };
                        string[] xtrip = ((sender as TextView).Tag).ToString().Split(separator).ToArray();
                        string[] xtripp = ((sender as TextView).PrivateImeOptions).ToString().Split(separator).ToArray();

                        // DateTime.Parse uses the current culture. It reads back the default
                        // DateTime text written into Tag, so both sides depend on the same
                        // culture.
                        DateTime dtrip = DateTime.Parse(xtrip[3]);

                        // Spinner shown before the network calls; each outcome below, including
                        // the catch, dismisses it.
                        var _Ring = _ProgressRing = new ClassicProgressDialog(_Content, new DevelopmentSettingsmsg().Searchingforbuses);
                        _Ring.PresentClassicProgressSpriner();

                        // Get the number of seats available on a trip
                        object NewTask = await (new ProvideMainBookingDetails(_Content)).GetAllAvailableBusesByPersonDetails((new ApiClientDevelopmentSettingsUrl()).PostBusAvailableUrl(xtrip[1], xtrip[2], dtrip), HttpMethod.Get);

                        // Kept aside because NewTask is reused for the terminal request below.
                        var Result = NewTask;


                        string CurrentPotision = "";
                        string DestinationPotision = "";

                        // Best-effort route summary. Places are built as "terminal+state+country"
                        // and "destination+country", with " Terminal" stripped from both. Spaces
                        // are removed only from the destination. For example, terminal "Central
                        // Terminal" and state "North" give "Central+North+Nigeria". Only a result
                        // whose Status is "OK" is stored in UIValidation.RouteSummary, and any
                        // exception is ignored so booking continues.
                        try
                        {
                            CurrentPotision = xtripp[1].Trim().Replace(" Terminal", "") + "+" + xtripp[0] + "+" + "Nigeria";
                            DestinationPotision = xtripp[2].Trim().Replace(" Terminal", "") + "+" + "Nigeria";
                            DestinationPotision = DestinationPotision.Replace(" ", "");
                            var Map = await (new ProvideMainBookingDetails(_Content)).GetCurrentPostionFromGoogleApi1((new ApiClientDevelopmentSettingsUrl()).GoogleApiMapDistanceMatrixUrlByPlace(CurrentPotision, DestinationPotision));
                            if (Map != null)
                            {
                                if (Map.Status.Equals("OK"))
                                {
                                    UIValidation.RouteSummary = Map;
                                }
                            }
                        }
                        catch (Exception)
                        {


                        }
                        NewTask = await (new ProvideMainBookingDetails(_Content)).GPSAdvanceRetriveTerminals((new ApiClientDevelopmentSettingsUrl()).TerminalsUrl, HttpMethod.Get, 1);

                        var Result2 = NewTask;


                        // Both responses must have the expected types and the terminal list must
                        // be non-empty. Otherwise the same "No schedule available" alert is shown.
                        if (Result != null && Result is BusAvailableModel && Result2 != null && Result2 is ClassicHeadTerminalModel
                            && (Result2 as ClassicHeadTerminalModel).Data.Count > 0)
                        {
                            var _Response = (Result as BusAvailableModel);

                            // At least one available bus leads to the follow-up prompt; zero buses
                            // gives the retry alert.
                            if (_Response.BookingReturn.BusAvailableDetails.Count > 0)
                            {

                                _Ring.DissmissClassicProgressSpriner();

                                var myEventArgs = new ClassicDoubleAlert(_Content);
                                // Either answer first hides this dialog through
                                // DissmissClassicDoubleAlertRight, which also raises CloseRight.
                                // CancelRight opens the map screen, and CloseLeft opens the bus
                                // list.
                                myEventArgs.Propertices("Notification", "Dear Guest do you want to display your current location to the terminal on the map?", "NO", "YES", null);
                                myEventArgs.CancelRight += (r, u) =>
                                {
                                    DissmissClassicDoubleAlertRight(sender, e);
                                    ClassicHeadTerminalModel Response = (Result2 as ClassicHeadTerminalModel);

                                    Intent newAct = new Intent(_Content, typeof(BookingMapActivity));
                                    // Models travel as JSON strings. The date in xtripp[3] is
                                    // reparsed and formatted as MM/dd/yyyy, and RootDestinationId
                                    // carries the destination id taken from Tag.
                                    newAct.PutExtra("TerminalsRootObject", JsonConvert.SerializeObject(Response));
                                    newAct.PutExtra("RootObject", JsonConvert.SerializeObject(Result));
                                    newAct.PutExtra("Root", xtripp[0] + "  " + xtripp[1] + " -> " + xtripp[2] + ",  " + "Date: " + DateTime.Parse(xtripp[3]).ToString("MM/dd/yyyy"));
                                    newAct.PutExtra("State", xtripp[0]);
                                    newAct.PutExtra("Terminal", xtripp[1]);
                                    newAct.PutExtra("Destination", xtripp[2]);
                                    newAct.PutExtra("DateRoute", DateTime.Parse(xtripp[3]).ToString("MM/dd/yyyy"));
                                    newAct.PutExtra("RootDestinationId", (xtrip[2]).ToString());
                                    _Content.StartActivity(newAct);
                                };
                                myEventArgs.CloseLeft += (c, f) =>
                                {
                                    DissmissClassicDoubleAlertRight(sender, e);
                                    // The bus list screen receives only the bus data and the route
                                    // label, not the terminal list.
                                    Intent newAct = new Intent(_Content, typeof(BusDisplay));
                                    newAct.PutExtra("RootObject", JsonConvert.SerializeObject(Result));
                                    newAct.PutExtra("Root", xtripp[0] + "  " + xtripp[1] + " -> " + xtripp[2] + ",  " + "Date: " + DateTime.Parse(xtripp[3]).ToString("MM/dd/yyyy"));
                                    _Content.StartActivity(newAct);
                                };
                                myEventArgs.PresentClassicDoubleAlert();

                            }
                            else
                            {
                                _Ring.DissmissClassicProgressSpriner();
                                var noBuses = new ClassicSingleAlert(_Content);
                                noBuses.Propertices("No schedule available", "Change your search option For Assistance: Kindly use the livechat below or call our support desk on 08000000000", "Retry", null);
                                noBuses.PresentClassicDoubleAlert();
                            }
                        }
                        else
                        {
                            _Ring.DissmissClassicProgressSpriner();
                            var noBuses = new ClassicSingleAlert(_Content);
                            noBuses.Propertices("No schedule available", "Change your search option For Assistance: Kindly use the livechat below or call our support desk on 08000000000", "Retry", null);
                            noBuses.PresentClassicDoubleAlert();
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                // Any parse, network or cast failure dismisses the spinner if it exists, guarded
                // against a second failure, then shows the same retry alert.
                if (_ProgressRing != null)
                {
                    try { _ProgressRing.DissmissClassicProgressSpriner(); } catch (Exception) { }
                }
                var _Ring = new ClassicSingleAlert(_Content);
                _Ring.Propertices("No schedule available", "Change your search option For Assistance: Kindly use the livechat below or call our support desk on 08000000000", "Retry", null);
                _Ring.PresentClassicDoubleAlert();
            }
        }

        /// <summary>
        /// Asks the helper to hide the soft keyboard with NotAlways; any failure is ignored so taps
        /// never crash the dialog.
        /// </summary>
        private void OnHideKeyBoard(object sender, EventArgs e)
        {
            try
            {
                new HiddenKeyboard(_Content).HideKeybyActivity(HideSoftInputFlags.NotAlways);
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Propertices should have run first; otherwise the dialog has no content to show.
        /// </summary>
        public void PresentView()
        {
            _dialog.Show();
        }

        /// <summary>
        /// Raises CloseLeft with null arguments before hiding, so subscribers run while the dialog
        /// is still visible. Exceptions from subscribers are swallowed.
        /// </summary>
        private void DissmissClassicDoubleAlertLeft(object sender, EventArgs e)
        {
            try
            {

                if (CloseLeft != null)
                {
                    CloseLeft(null, null);
                }
                _dialog.Hide();

            }
            catch (Exception)
            { }
        }
        /// <summary>
        /// Same sequence for CloseRight. The booking prompt's handlers also call this, so
        /// CloseRight fires for those choices as well.
        /// </summary>
        private void DissmissClassicDoubleAlertRight(object sender, EventArgs e)
        {
            try
            {
                if (CloseRight != null)
                {
                    CloseRight(null, null);
                }
                _dialog.Hide();
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Clears the given layout and adds one card per trip. The counter iiii starts at 1 and
        /// offsets the numeric values passed to the helpers. InderT gives only the first card a top
        /// value of 20. Each card has a top row (state and status badge), a route line, and a
        /// bottom row (date and, for active trips, "Book Now").
        /// </summary>
        private void DisplayAlltrips(LinearLayout _LinearLayout, List<tripDetails> tripDetails)
        {
            try
            {
                _LinearLayout.BaselineAligned = false;
                _LinearLayout.SetGravity(GravityFlags.Left);
                _LinearLayout.RemoveAllViews();
                _LinearLayout.Orientation = Orientation.Vertical;
                int iiii = 0;
                int InderT = 0;
                // A null or empty list leaves the layout empty and Succeed unchanged.
                if (tripDetails != null && tripDetails.Count > 0)
                {
                    foreach (tripDetails trips in tripDetails)
                    {
                        iiii++;
                        if (iiii <= 1)
                            InderT = 20;
                        else
                            InderT = 0;
                        GradientDrawable PopUpBackground = new GradientDrawable();
                        PopUpBackground.SetColor(Color.White);
                        PopUpBackground.SetStroke(1, Color.LightGray);
                        PopUpBackground.SetCornerRadius(0);
                        PopUpBackground.SetShape(Android.Graphics.Drawables.ShapeType.Rectangle);
                        LinearLayout _Inner_Policy = new LinearLayout(_Content);
                        // Each card: white fill, 1-unit light-gray border, square corners.
                        _LinearLayout.AddView(new ViewCreator(_Content).CreateStandardLinearLayout(_Inner_Policy, Orientation.Vertical, iiii, -1, -2, new int[] { 0, InderT, 0, 0 }, new int[] { 4, 5, 9, 5 }, Color.Transparent, 0));
                        _Inner_Policy.Background = PopUpBackground;

                        LinearLayout _Inner_Policy0 = new LinearLayout(_Content);
                        _Inner_Policy0.BaselineAligned = false;
                        _Inner_Policy0.SetGravity(GravityFlags.Left);
                        _Inner_Policy.AddView(new ViewCreator(_Content).CreateStandardLinearLayout(_Inner_Policy0, Orientation.Horizontal, 1772 + iiii, -1, -2, new int[] { 0, 0, 0, 0 }, new int[] { 0, 0, 0, 0 }, Color.Transparent, 0));

                        LinearLayout _Inner_Policy1 = new LinearLayout(_Content);
                        _Inner_Policy1.BaselineAligned = false;
                        _Inner_Policy1.SetGravity(GravityFlags.Left);
                        _Inner_Policy0.AddView(new ViewCreator(_Content).CreateStandardLinearLayout(_Inner_Policy1, Orientation.Vertical, (12 + iiii), -2, -2, new int[] { 0, 0, 0, 0 }, new int[] { 0, 0, 0, 0 }, Color.Transparent, 0));
                        _Inner_Policy1.AddView(new DisplayCreator(_Content).SetSubStandardTextView(new TextView(_Content), (22 + iiii), -2, -2, new int[] { 0, 0, 0, 0 }, new int[] { 5, 3, 9, 3 }, Color.Black, 14, Color.Transparent, 0, "State : " + trips.State, TextAlignment.Center, PaintFlags.LinearText, GravityFlags.Left));

                        _Inner_Policy1 = new LinearLayout(_Content);
                        _Inner_Policy1.BaselineAligned = false;
                        _Inner_Policy1.SetGravity(GravityFlags.Left);
                        _Inner_Policy0.AddView(new ViewCreator(_Content).CreateStandardLinearLayout(_Inner_Policy1, Orientation.Vertical, (13 + iiii), -1, -2, new int[] { 0, 0, 0, 0 }, new int[] { 0, 0, 0, 0 }, Color.Transparent, 0));

                        var txt22222 = new TextView(_Content);
                        // A case-sensitive "Active" prefix shows an orange-red "Pending" badge;
                        // any other status shows gray "Not Active". A null Status throws here, the
                        // catch sets Succeed false, and the remaining trips are not built.
                        if (trips.Status.StartsWith("Active"))
                        {
                            PopUpBackground = new GradientDrawable();
                            PopUpBackground.SetColor(Color.OrangeRed);
                            PopUpBackground.SetStroke(0, Color.LightGray);
                            PopUpBackground.SetCornerRadius(5);
                            PopUpBackground.SetShape(Android.Graphics.Drawables.ShapeType.Rectangle);
                            _Inner_Policy1.AddView(new DisplayCreator(_Content).SetSubStandardTextView(txt22222, (33 + iiii), -2, -2, new int[] { 0, 0, 0, 0 }, new int[] { 10, 3, 10, 3 }, Color.White, 5, Color.OrangeRed, 0, "Pending", TextAlignment.Center, Android.Graphics.PaintFlags.LinearText, GravityFlags.Left));
                            // The drawable assigned after the helper call replaces the background
                            // colour passed to it.
                            txt22222.Background = PopUpBackground;
                        }
                        else
                        {

                            PopUpBackground = new GradientDrawable();
                            PopUpBackground.SetColor(Color.Gray);
                            PopUpBackground.SetStroke(0, Color.LightGray);
                            PopUpBackground.SetCornerRadius(5);
                            PopUpBackground.SetShape(Android.Graphics.Drawables.ShapeType.Rectangle);
                            _Inner_Policy1.AddView(new DisplayCreator(_Content).SetSubStandardTextView(txt22222, (33 + iiii), -2, -2, new int[] { 0, 0, 0, 0 }, new int[] { 10, 3, 10, 3 }, Color.Black, 5, Color.Gray, 0, "Not Active", TextAlignment.Center, Android.Graphics.PaintFlags.LinearText, GravityFlags.Left));
                            txt22222.Background = PopUpBackground;

                        }

                       

                        _Inner_Policy1 = new LinearLayout(_Content);
                        _Inner_Policy1.BaselineAligned = false;
                        _Inner_Policy1.SetGravity(GravityFlags.Left);
                        _Inner_Policy.AddView(new ViewCreator(_Content).CreateStandardLinearLayout(_Inner_Policy1, Orientation.Vertical, (112 + iiii), -2, -2, new int[] { 0, 0, 0, 0 }, new int[] { 0, 0, 0, 0 }, Color.Transparent, 0));

                        //Originating Destinations
                        _Inner_Policy1.AddView(new DisplayCreator(_Content).SetSubStandardTextView(new TextView(_Content), (111 + iiii), -2, -2, new int[] { 0, 0, 0, 0 }, new int[] { 5, 3, 9, 3 }, Color.Gray, 12, Color.Transparent, 0, "Terminal & Destination : " + trips.Terminal + " -> " + trips.Destination, TextAlignment.Center, Android.Graphics.PaintFlags.LinearText, GravityFlags.Left));

                        _Inner_Policy0 = new LinearLayout(_Content);
                        _Inner_Policy0.BaselineAligned = false;
                        _Inner_Policy0.SetGravity(GravityFlags.Left);
                        _Inner_Policy.AddView(new ViewCreator(_Content).CreateStandardLinearLayout(_Inner_Policy0, Orientation.Horizontal, 17772 + iiii, -1, -2, new int[] { 0, 0, 0, 0 }, new int[] { 0, 0, 0, 0 }, Color.Transparent, 0));
                        _Inner_Policy1 = new LinearLayout(_Content);
                        _Inner_Policy1.BaselineAligned = false;
                        _Inner_Policy1.SetGravity(GravityFlags.Left);
                        _Inner_Policy0.AddView(new ViewCreator(_Content).CreateStandardLinearLayout(_Inner_Policy1, Orientation.Vertical, (1812 + iiii), -2, -2, new int[] { 0, 0, 0, 0 }, new int[] { 0, 0, 0, 0 }, Color.Transparent, 0));
                        // ToShortDateString follows the device culture, so the displayed format
                        // varies by locale.
                        _Inner_Policy1.AddView(new DisplayCreator(_Content).SetSubStandardTextView(new TextView(_Content), (111 + iiii), -2, -2, new int[] { 0, 0, 0, 0 }, new int[] { 5, 3, 9, 3 }, Color.Gray, 12, Color.Transparent, 0, "Departing Date : " + trips.DateBookTrave.ToShortDateString(), TextAlignment.Center, Android.Graphics.PaintFlags.LinearText, GravityFlags.Left));

                        _Inner_Policy1 = new LinearLayout(_Content);
                        _Inner_Policy1.BaselineAligned = false;
                        _Inner_Policy1.SetGravity(GravityFlags.Right);
                        _Inner_Policy0.AddView(new ViewCreator(_Content).CreateStandardLinearLayout(_Inner_Policy1, Orientation.Horizontal, 14812 + iiii, -1, -2, new int[] { 0, 0, 0, 0 }, new int[] { 0, 0, 0, 0 }, Color.Transparent, 0));


                        txt22222 = new TextView(_Content);
                        PopUpBackground = new GradientDrawable();
                        PopUpBackground.SetColor(Color.Red);
                        PopUpBackground.SetStroke(1, Color.DarkRed);
                        PopUpBackground.SetCornerRadius(5);
                        PopUpBackground.SetShape(Android.Graphics.Drawables.ShapeType.Rectangle);

                        var txt22222_1 = new TextView(_Content);
                        // Same status check as the badge: only trips whose status starts with
                        // "Active" get a "Book Now" link.
                        if (trips.Status.StartsWith("Active"))
                        {
                            //Book Now
                            txt22222 = new TextView(_Content);

                            PopUpBackground = new GradientDrawable();
                            PopUpBackground.SetColor(Color.DarkGreen);
                            PopUpBackground.SetStroke(1, Color.DarkGreen);
                            PopUpBackground.SetCornerRadius(5);
                            PopUpBackground.SetShape(Android.Graphics.Drawables.ShapeType.Rectangle);

                            txt22222_1 = new TextView(_Content);
                            _Inner_Policy1.AddView(new DisplayCreator(_Content).SetSubStandardTextView(txt22222_1, 367883 + iiii,
                                -2, -2, new int[] { 5, 0, 0, 0 }, new int[] { 5, 3, 5, 3 }, Color.White, 13, Color.Gray, 0,
                                "Book Now", TextAlignment.Center, Android.Graphics.PaintFlags.LinearText, GravityFlags.Center));
                            // Dark green drawable replaces the gray background given to the
                            // helper.
                            txt22222_1.Background = PopUpBackground;
                            txt22222_1.Click += book_Event;
                            // Tag and PrivateImeOptions act as data carriers for book_Event. Field
                            // order must match its indexes: Tag [1]-[3] for ids and date,
                            // PrivateImeOptions [0]-[3] for names and date. DateBookTrave uses its
                            // default culture-dependent string form.
                            txt22222_1.Tag = (Java.Lang.Object)(trips.StateId + "," + trips.TerminalId + "," + trips.DestinationId + "," + trips.DateBookTrave);
                            txt22222_1.PrivateImeOptions = (trips.State + "," + trips.Terminal + "," + trips.Destination + "," + trips.DateBookTrave);
                        }
                        // Set after every card, so a later exception still flips it to false.
                        Succeed = true;
                    }

                }

            }
            catch (Exception e)
            {
                var n = e.Message;
                // Cards added before the failure stay in the layout even though Succeed becomes
                // false.
                Succeed = false;
            }

        }



        /// <summary>
        /// True only if the last trip-list build produced at least one card without throwing;
        /// failures elsewhere in Propertices are not reflected.
        /// </summary>
        public bool CanPresentView()
        {
            return Succeed;
        }
        #endregion
    }
}
