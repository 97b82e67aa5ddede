/*
 * Collects passenger details for the seats picked on the previous screen and hands a booking
 * payload to the trip summary screen. OnCreate reads the seats, bus, coupon, destination, child
 * count, reference code and return-trip data from the launching Intent. CreateInterface then
 * builds the header, a scrolling body and a Continue button, and SetPassengersInterface fills the
 * body with one form per seat. Every reader and validator finds the fields by walking BodyView's
 * children and matching Tag prefixes such as MainFrame, ChildMainFrame and ChildrenMainFrame, so
 * those tags are the contract with the form builders. Proceedbtn runs the validators in order,
 * gathers the customers, resolves a profile per phone and starts TripSummaryActivity with the
 * serialized results.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using DialogPicker.Droid;
using Model.Droid;
using ApiServiceModel.Shared;
using Newtonsoft.Json;
using ApiServices.Droid;
using InterfaceCreator.Droid;
using Validation.Droid;
using DialogBox.Droid;
using ObjectEvents.Droid;
using DeviceInterface.Droid;
using System.Net.Http;

namespace PELVETEC.OnlineBooking.Android
{
    /// <summary>
    /// Portrait only, with SoftInput.AdjustNothing so the window is not resized when the keyboard
    /// appears. Orientation, navigation and keyboard changes are declared as handled by the
    /// activity, so these changes do not rerun OnCreate and rebuild every passenger form from the
    /// Intent.
    /// </summary>
    [Activity(WindowSoftInputMode = SoftInput.AdjustNothing,
                    ConfigurationChanges = global::Android.Content.PM.ConfigChanges.Orientation | global::Android.Content.PM.ConfigChanges.Navigation | global::Android.Content.PM.ConfigChanges.KeyboardHidden | global::Android.Content.PM.ConfigChanges.Keyboard,
                    ScreenOrientation = global::Android.Content.PM.ScreenOrientation.Portrait,
                    Theme = "@style/Themes_ActionBarResizexxxx", Icon = "@drawable/Icon")]
    public class Passengers : Activity
    {
        global::Android.Graphics.Color Linecolor = global::Android.Graphics.Color.ParseColor("#efefef");
        /// <summary>
        /// Passed as the colour argument when MainHolder and HeaderView are created. The header's
        /// gradient drawable is set on top of it afterwards, so on the header it only shows where
        /// the drawable does not cover.
        /// </summary>
        global::Android.Graphics.Color Textcolor = global::Android.Graphics.Color.ParseColor("#084698");
        ClassUITouchReminder AlertOnSilent;
        /// <summary>
        /// Options for Gender_Event's picker. The picked Name goes into the EditText's visible text
        /// and the Id into its PrivateImeOptions, so one field carries both the label and its code.
        /// </summary>
        List<ItemPickModel> _Gender = new List<ItemPickModel>
        {
            new ItemPickModel { Id = "0", Name = "Male" },
            new ItemPickModel { Id = "1", Name = "Female" }
        };
        /// <summary>
        /// Seats deserialized from the SeatsObject extra. The first entry becomes the main
        /// passenger, the last TotalChild entries become child forms, and its count drives the
        /// header text and the adult count passed to SetMainPassenger.
        /// </summary>
        List<ClassicSeatPickerModelReplacement> SelectedSeats = new List<ClassicSeatPickerModelReplacement>();
        /// <summary>
        /// Holds the same seat objects as SelectedSeats, added once in OnCreate. Proceedbtn uses
        /// this list, not SelectedSeats, for MaxSeat, for the seat-number list in BookingDetails
        /// and for the RootSelectedSeats extra.
        /// </summary>
        List<ClassicSeatPickerModelReplacement> SelectedSeatsLooping = new List<ClassicSeatPickerModelReplacement>();
        /// <summary>
        /// Starts as an empty instance, so Proceedbtn can read BusDetails.BusTripID even when no
        /// BusObject extra was passed.
        /// </summary>
        private BusAvailableDetails BusDetails = new BusAvailableDetails();
        /// <summary>
        /// Created at the start of OnCreate, before CreateInterface reads FScreenHeight from it for
        /// the scroll area's initial height.
        /// </summary>
        DeviceScreen _DeviceInterface;
        public override void OnLowMemory()
        {
            base.OnLowMemory();
        }
        protected override void OnDestroy()
        {
            base.OnDestroy();
        }
        protected override void OnPause()
        {
            base.OnPause();
        }
        /// <summary>
        /// Raw string from the DestinationId extra, copied unchanged into
        /// BookingDetails.DestinationID. It stays null when the extra is absent.
        /// </summary>
        private string DestinationId { get; set; }
        ScrollView ScrollFrame1;
        LinearLayout HeaderView;
        LinearLayout BodyView;
        string CouponCode;
        private TextView HeaderTxt;
        /// <summary>
        /// Coupon from the CouponCodeObject extra. It stays null when the extra is absent, and it
        /// is serialized as-is into the RootCoupon extra either way.
        /// </summary>
        public CouponModel Coupon;
        /// <summary>
        /// Coupon code sent as BookingDetails.Couponcode. It stays empty unless the CouponId extra
        /// is present.
        /// </summary>
        private string CouponId = "";
        /// <summary>
        /// Number of child tickets from the RootChildTicket extra. SetPassengersInterface gives
        /// child forms to the last TotalChild seats and passes the seat count minus this value to
        /// SetMainPassenger. It is also forwarded to the summary screen.
        /// </summary>
        private double TotalChild;
        /// <summary>
        /// Sent as BookingDetails.OrderID in both the one-way and round-trip payloads. It is null
        /// if the PrivateRefcode extra is absent.
        /// </summary>
        private string PrivateRefcode;
        /// <summary>
        /// Set while profile data is being written into the main passenger form. After_change
        /// starts a new lookup only while it is false. GetUserProfile clears it after filling the
        /// form or on an exception. ReplaceMySavedProfileForBooing clears it when it finishes or
        /// fails.
        /// </summary>
        private bool IsFatchingProfile;
        /// <summary>
        /// Return-leg data from the ReturnTripBookingAXI extra. When it is present and RootTripType
        /// is true, Proceedbtn adds a ReturnRoundTrip section to the payload and stores the whole
        /// object in ExternalValues.
        /// </summary>
        private ReturnTripBookingAXI ReturnTripBookingAXI { get; set; }
        /// <summary>
        /// Reads every extra before calling CreateInterface, because building the forms needs
        /// SelectedSeats and TotalChild already set. Any exception sends the user back through
        /// base.OnBackPressed. That includes a missing Extras bundle, unreadable JSON or a child
        /// count that does not parse.
        /// </summary>
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            try
            {
                _DeviceInterface = new DeviceScreen(this);
                // Seats arrive as a JSON list. If the JSON is the literal null, AddRange receives
                // null and throws, which also ends in the catch below.
                if (Intent.Extras.ContainsKey("SeatsObject"))
                {
                    String _SeatsObject = Intent.Extras.Get("SeatsObject").ToString();
                    SelectedSeats = JsonConvert.DeserializeObject<List<ClassicSeatPickerModelReplacement>>(_SeatsObject);
                    this.SelectedSeatsLooping.AddRange(SelectedSeats);
                }
                if (Intent.Extras.ContainsKey("BusObject"))
                {
                    String _SeatsObject = Intent.Extras.Get("BusObject").ToString();
                    BusDetails = JsonConvert.DeserializeObject<BusAvailableDetails>(_SeatsObject);
                }
                // A passed coupon is also published through the static
                // UIValidation.PassegersCouponSettings. In the else branch that value is always
                // reassigned, to a copy of the first app-wide coupon or to null, so it never keeps
                // a value from an earlier visit.
                if (Intent.Extras.ContainsKey("CouponCodeObject"))
                {
                    String _CouponCode = Intent.Extras.Get("CouponCodeObject").ToString();
                    Coupon = JsonConvert.DeserializeObject<CouponModel>(_CouponCode);
                    UIValidation.PassegersCouponSettings = Coupon;

                }
                else
                {
                    // If there is no coupon prefer the APP Settings
                    if (UIValidation.CouponSettings != null && UIValidation.CouponSettings.CouponDetails.Count > 0)
                    {
                        // Copies only these five fields of CouponDetails[0]. Later entries in
                        // CouponDetails are not used.
                        UIValidation.PassegersCouponSettings = new CouponModel
                        {
                            Couponname = UIValidation.CouponSettings.CouponDetails[0].Couponname,
                            Couponpercent = UIValidation.CouponSettings.CouponDetails[0].Couponpercent,
                            Couponvalue = UIValidation.CouponSettings.CouponDetails[0].Couponvalue,
                            Id = UIValidation.CouponSettings.CouponDetails[0].Id,
                            UsePercent = UIValidation.CouponSettings.CouponDetails[0].UsePercent

                        };
                    }
                    else
                    {
                        UIValidation.PassegersCouponSettings = null;
                    }

                }
                // The CouponId extra holds a JSON-encoded string, hence DeserializeObject<string>.
                // A non-blank value is used directly. Otherwise Settings.data.DefaultCouponCode is
                // used when CouponSettings is non-null, and an empty string otherwise. Without the
                // extra, CouponId keeps its initial empty string.
                if (Intent.Extras.ContainsKey("CouponId"))
                {
                    String _Code = JsonConvert.DeserializeObject<string>(Intent.Extras.Get("CouponId").ToString());
                    // Null, empty and whitespace-only codes all count as missing and fall through
                    // to the settings default.
                    if (_Code != null && !string.IsNullOrEmpty(_Code) && !string.IsNullOrWhiteSpace(_Code))
                    {
                        CouponId = _Code;
                    }
                    else
                    {
                        if (UIValidation.CouponSettings != null)
                        {
                            if (UIValidation.Settings.data.enableAutoDiscount == ClassicFareDiscounter.HasAdultDiscount.ToString())
                            {
                                CouponId = UIValidation.Settings.data.DefaultCouponCode;
                            }
                            else
                            {
                                CouponId = UIValidation.Settings.data.DefaultCouponCode;
                            }
                        }
                        else
                        {
                            CouponId = "";
                        }

                    }
                }
                if (Intent.Extras.ContainsKey("DestinationId"))
                {
                    String _SeatsObject = Intent.Extras.Get("DestinationId").ToString();
                    this.DestinationId = _SeatsObject;
                }
                // double.Parse throws on non-numeric text, and that lands in the catch and closes
                // the screen. For example, the text "2" gives TotalChild 2.0.
                if (Intent.Extras.ContainsKey("RootChildTicket"))
                {
                    string _RootChildTicket = Intent.Extras.Get("RootChildTicket").ToString();
                    this.TotalChild = double.Parse(_RootChildTicket);
                }
                if (Intent.Extras.ContainsKey("PrivateRefcode"))
                {
                    String _PrivateRefcode = Intent.Extras.Get("PrivateRefcode").ToString();
                    PrivateRefcode = _PrivateRefcode;
                }
                // Only deserialized here. Proceedbtn decides from RootTripType whether the return
                // leg is booked.
                if (Intent.Extras.ContainsKey("ReturnTripBookingAXI"))
                {
                    String ReturnTripBookingAXIResult = Intent.Extras.Get("ReturnTripBookingAXI").ToString();
                    this.ReturnTripBookingAXI = JsonConvert.DeserializeObject<ReturnTripBookingAXI>(ReturnTripBookingAXIResult);
                }
                // Runs last so every field read from the Intent is set before the forms are built.
                CreateInterface();
            }
            catch (Exception ex)
            {
                base.OnBackPressed();
            }
        }
        /// <summary>
        /// Builds the whole screen in code. MainHolder stacks HeaderView (back button and title),
        /// ScrollFrame1 wrapping BodyView, and a bottom bar with the Continue button.
        /// SetContentView runs before SetPassengersInterface fills BodyView. A failure at any step
        /// returns the user to the previous screen.
        /// </summary>
        public void CreateInterface()
        {
            try
            {
                // Shows the keyboard on entry, while AdjustNothing keeps the layout from resizing
                // around it.
                Window.SetSoftInputMode(SoftInput.StateVisible | SoftInput.AdjustNothing);

                var addpadding = 0;
                // HeaderView and BodyView are fields because the forms, every validator, the
                // readers and the profile fillers all reach the inputs by walking BodyView's
                // children.
                HeaderView = new LinearLayout(this);
                BodyView = new LinearLayout(this);
                LinearLayout MainHolder = new LinearLayout(this);
                new InterfaceCreator.Droid.ViewCreator(this).CreateStandardLinearLayout(MainHolder, Orientation.Vertical, 1, -1, -1, new int[4] { 0, 0, 0, 0 }, new int[4] { 0, 22, 0, 0 }, Textcolor, 0);
                MainHolder.SetFitsSystemWindows(true);
                MainHolder.AddView(new InterfaceCreator.Droid.ViewCreator(this).CreateStandardLinearLayout(HeaderView, Orientation.Horizontal, 1, -1, -2, new int[4] { 0, 0, 0, 0 }, new int[4] { 0, 15, 0, 25 }, Textcolor, 0));

                // The gradient drawable replaces the plain colour given to
                // CreateStandardLinearLayout for the header.
                HeaderView.SetBackgroundResource(Resource.Drawable.Top_Gradient);

                ImageButton BackBtn = new ImageButton(this);
                HeaderView.AddView(new ButtonCreator(this).CreateSubStandardImageButton(BackBtn, 2, -2, -2, new int[4] { 0, 0, 0, 0 }, new int[4] { 20, 8, 20, 8 }, "", 1, Color.Transparent, Color.Transparent, 0, Resource.Drawable.back_chevron));

                string HeaderString = "";
                // The header shows the seat count in brackets. For example, three seats give "(3)
                // Passengers".
                if (SelectedSeats.Count > 1)
                {
                    HeaderString = "(" + SelectedSeats.Count + ")  Passengers";
                }
                if (SelectedSeats.Count < 2)
                {
                    HeaderString = "(" + SelectedSeats.Count + ")  Passengers";
                }
                HeaderView.AddView(new DisplayCreator(this).SetSubStandardTextView(HeaderTxt = new TextView(this), 3, -1, -2, new int[4] { 0, 0, 0, 0 }, new int[4] { 18, 8, 10, 8 }, Color.White, 20, Color.Transparent, 0, HeaderString, TextAlignment.Gravity, PaintFlags.LinearText, GravityFlags.Left));

                // GlobalLayout returns a dimension array whose second element becomes the scroll
                // area height. That replaces the FScreenHeight-based height given to the
                // LayoutParams constructor on the next line.
                int[] Parentdimensions = new ClassicGlobalLayout().GlobalLayout(this, 100, 320);
                ScrollFrame1 = new ScrollView(this);
                LinearLayout.LayoutParams ScrollParam1 = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, _DeviceInterface.FScreenHeight / 3 + 480 + addpadding);
                ScrollParam1.Height = Parentdimensions[1];
                ScrollParam1.Width = ViewGroup.LayoutParams.MatchParent;
                ScrollParam1.SetMargins(0, 0, 0, 0);
                ScrollFrame1.LayoutParameters = ScrollParam1; ScrollFrame1.Id = 4; ScrollFrame1.SetBackgroundColor(Color.White);
                // Puts the scroll position at the top before any content is added.
                ScrollFrame1.ScrollBy(0, 0);
                ScrollFrame1.ScrollTo(0, 0);
                ScrollFrame1.SetPadding(0, 0, 0, 0);
                ScrollFrame1.ScrollBarStyle = ScrollbarStyles.InsideOverlay;
                MainHolder.AddView(ScrollFrame1);
                // BodyView goes inside the ScrollView, so all passenger forms scroll together
                // while the header and the Continue bar stay in place.
                ScrollFrame1.AddView(new InterfaceCreator.Droid.ViewCreator(this).CreateStandardLinearLayout(BodyView, Orientation.Vertical, 4, -1, -2, new int[4] { 0, 0, 0, 0 }, new int[4] { 0, 20, 0, 180 }, Color.White, 0));

                // White fill with a one-pixel light grey stroke, used as the bottom bar's
                // background once that bar is added to MainHolder.
                global::Android.Graphics.Drawables.GradientDrawable backgroundTrans = new global::Android.Graphics.Drawables.GradientDrawable();
                backgroundTrans.SetColor(global::Android.Graphics.Color.White);
                backgroundTrans.SetStroke(1, Color.LightGray);

                LinearLayout InnerholderBottom = new LinearLayout(this);
                InnerholderBottom.BaselineAligned = false;
                InnerholderBottom.SetGravity(GravityFlags.Center);
                MainHolder.AddView(new ViewCreator(this).CreateStandardLinearLayout(InnerholderBottom, Orientation.Horizontal, 105, -1, -1, new int[4] { 0, 0, 0, 0 }, new int[4] { 0, 10, 0, 10 }, Color.White, 0));
                InnerholderBottom.Background = backgroundTrans;

                // The four values returned here become the Continue button's margins through
                // MrParam1.
                int[] _Padding = new ClassicGlobalLayout().GlobalDirectMarginPx(this, new int[4] { 10, 5, 10, 5 });
                LinearLayout.LayoutParams MrParam1 = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
                MrParam1.Height = ViewGroup.LayoutParams.WrapContent;
                MrParam1.Width = ViewGroup.LayoutParams.MatchParent;
                MrParam1.SetMargins(_Padding[0], _Padding[1], _Padding[2], _Padding[3]);

                // Rounded filled shape for the Continue button. It is assigned after
                // CreateSubStandardButton, so it replaces whatever background that helper set.
                global::Android.Graphics.Drawables.GradientDrawable backgroundOrder = new global::Android.Graphics.Drawables.GradientDrawable();
                backgroundOrder.SetColor(global::Android.Graphics.Color.ParseColor("#084698"));
                backgroundOrder.SetStroke(0, global::Android.Graphics.Color.ParseColor("#084698"));
                backgroundOrder.SetCornerRadius(60);

                Button Proceed = new Button(this);
                InnerholderBottom.AddView(new ButtonCreator(this).CreateSubStandardButton(Proceed, 9, -1, -2, new int[4] { 0, 10, 0, 0 }, new int[4] { 10, 10, 10, 10 }, "Continue", 16, Color.White, Color.Transparent, 0));
                Proceed.Background = backgroundOrder;
                Proceed.Visibility = ViewStates.Visible;
                // MrParam1 replaces the layout parameters set by CreateSubStandardButton, giving
                // the button full width, wrapped height and the margins computed above.
                Proceed.LayoutParameters = MrParam1;
                // The back button is wired to both Touch and Click, and each one calls Back_btn.
                BackBtn.Touch += Back_btn;
                BackBtn.Click += Back_btn;
                Proceed.Click += Proceedbtn;
                // The content view is set before the forms are built, so BodyView is already in
                // the window when SetPassengersInterface adds children to it.
                SetContentView(MainHolder);
                SetPassengersInterface(BodyView, SelectedSeats);
                UIValidateAlert.AtivityServices = this;// Set this in Passengers and use it on any Activity
            }
            catch (Exception Ex)
            {
                base.OnBackPressed();
            }
        }
        /// <summary>
        /// Attached to BodyView's click, focus change and touch events in SetPassengersInterface,
        /// so tapping empty parts of the form closes the keyboard. Any error while hiding it is
        /// ignored.
        /// </summary>
        public void OnHideKeyBoard(object sender, EventArgs e)
        {
            try
            {
                new HiddenKeyboard(this).HideKeybyActivity(HideSoftInputFlags.NotAlways);
            }
            catch (Exception Ex)
            {
            }
        }
        public void PhoneNumber_change(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// When the text is longer than 11 characters, only the last character is removed and the
        /// keyboard is hidden. For example, a 13-character entry becomes 12 characters, and 12
        /// becomes 11. A sender that is not an EditText ends in the empty catch.
        /// </summary>
        public void PhoneNumber_LostFocus(object sender, EventArgs e)
        {
            try
            {
                EditText EditText1 = sender as EditText;
                if (EditText1.Text.Length > 11)
                {
                    string text = EditText1.Text;
                    string subtext = text.Substring(0, text.Length - 1);
                    EditText1.Text = subtext;
                    new HiddenKeyboard(this).HideKeybyActivity(HideSoftInputFlags.NotAlways);
                }
            }
            catch (Exception Ex)
            {

            }
        }
        /// <summary>
        /// Opens a gender picker for the tapped EditText. The pick handler writes the Name into the
        /// field's text and the Id into PrivateImeOptions. The close handler reassigns the field's
        /// current values, so closing without a pick leaves the field as it was. Both handlers are
        /// attached after PresentPicker has been called.
        /// </summary>
        public void Gender_Event(object sender, EventArgs e)
        {
            try
            {
                EditText _EditText = sender as EditText;
                if (_EditText != null && _Gender.Count > 0)
                {
                    // A new picker is created on every tap. Its handlers capture _EditText, so
                    // each picker writes only to the field that opened it.
                    DialogPicker.Droid.ItemPicker DeparturePicker = new DialogPicker.Droid.ItemPicker(this, "Select Gender");
                    DeparturePicker.SetPickerItems(_Gender);
                    try
                    {
                        DeparturePicker.PresentPicker();
                        DeparturePicker.PickerPickItem += (object s, EventArgs ee) =>
                        {
                            _EditText.Text = DeparturePicker.ItemPick.Name;

                            // PrivateImeOptions is used here to hold the gender code next to the
                            // visible label.
                            _EditText.PrivateImeOptions = DeparturePicker.ItemPick.Id;
                        };

                        DeparturePicker.ClosePicker += (object s, EventArgs ee) =>
                        {
                            _EditText.Text = _EditText.Text;

                            _EditText.PrivateImeOptions = _EditText.PrivateImeOptions;

                        };
                    }
                    catch (Exception Ex)
                    {
                        string message = Ex.Message;
                    }
                }
            }
            catch (Exception Ex)
            {
            }
        }

        public void GetFoucus(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Fills BodyView with one form per selected seat. The first seat gets the main passenger
        /// form, and nothing else is added if SetMainPassenger returns null. The remaining seats
        /// are split: the first (remaining count minus TotalChild) get other-passenger forms and
        /// the last TotalChild get child forms. Numbering continues through ePlusIncrement. With no
        /// seats, the body shows only a prompt to choose a seat. Any other exception returns to the
        /// previous screen.
        /// </summary>
        private void SetPassengersInterface(LinearLayout sender, List<ClassicSeatPickerModelReplacement> SelectedSeats)
        {
            // These keyboard-hiding handlers sit on the container, not on the individual fields.
            sender.Click += OnHideKeyBoard;
            sender.FocusChange += OnHideKeyBoard;
            sender.Touch += OnHideKeyBoard;

            int Height = 16;
            try
            {
                int ePlusIncrement = 0;
                if (SelectedSeats.Count > 0)
                {
                    ClassicSeatPickerModelReplacement GetIndexSeat = SelectedSeats[0];
                    // The fourth argument is the adult count: seats minus children. For example, 4
                    // seats with TotalChild 1 pass 3.
                    LinearLayout OnLoadMainPassenger = new DialogBox.Droid.ClassicPassengers().SetMainPassenger(this, GetIndexSeat.SeatNumber, Height, SelectedSeats.Count - TotalChild);
                    if (OnLoadMainPassenger != null)
                    {
                        sender.AddView(OnLoadMainPassenger);
                        List<ClassicSeatPickerModelReplacement> LoopableChildren = new List<ClassicSeatPickerModelReplacement>();
                        if (SelectedSeats.Count > 1)
                        {
                            // LoopableChildren holds every selected seat except the one given to
                            // the main passenger form, in their original order.
                            var OtherPassenger = this.SelectedSeats.Where(s => s != GetIndexSeat).ToList();
                            LoopableChildren.AddRange(OtherPassenger);
                            try
                            {
                                // Other-passenger forms are built only when more seats remain than
                                // there are children. The loop bound Count - TotalChild - 1 keeps
                                // the first Count - TotalChild seats. For example, 3 remaining
                                // seats with TotalChild 1 take indexes 0 and 1, numbered 1 and 2.
                                if (LoopableChildren.Count > TotalChild)
                                {
                                    List<ClassicSeatPickerModelReplacement> sd = new List<ClassicSeatPickerModelReplacement>();
                                    for (int i = 0; i <= LoopableChildren.Count - TotalChild - 1; i++)
                                    {
                                        sd.Add(LoopableChildren[i]);
                                    }
                                    foreach (ClassicSeatPickerModelReplacement i in sd)
                                    {
                                        ePlusIncrement = ePlusIncrement + 1;
                                        // ePlusIncrement is shared with the child loop below, so
                                        // the numbering continues across both kinds of form
                                        // instead of restarting.
                                        LinearLayout OnLoadSubPassenger = new DialogBox.Droid.ClassicPassengers().SetOtherPassenger(this, i.SeatNumber, ePlusIncrement, Height);
                                        if (OnLoadSubPassenger != null)
                                        {
                                            sender.AddView(OnLoadSubPassenger);
                                        }
                                    }
                                    
                                }

                            }
                            catch (Exception)
                            {

                            }
                            try
                            {
                                if (TotalChild > 0)
                                {
                                    List<ClassicSeatPickerModelReplacement> ss = new List<ClassicSeatPickerModelReplacement>();
                                    // int.Parse(TotalChild.ToString()) turns the double into an
                                    // int. A whole value such as 1.0 prints as "1" and parses. A
                                    // fractional value throws, and the empty catch then skips
                                    // every child form. The start index is Count - TotalChild, so
                                    // 3 remaining seats with TotalChild 1 take only index 2,
                                    // numbered 3.
                                    for (int i = LoopableChildren.Count - int.Parse(TotalChild.ToString()); i <= LoopableChildren.Count - 1; i++)
                                    {
                                        ss.Add(LoopableChildren[i]);
                                    }
                                    foreach (ClassicSeatPickerModelReplacement i in ss)
                                    {
                                        ePlusIncrement = ePlusIncrement + 1;
                                        LinearLayout OnLoadinternalPassenger = new DialogBox.Droid.ClassicPassengers().SetChildPassenger(this, i.SeatNumber, ePlusIncrement, Height);
                                        if (OnLoadinternalPassenger != null)
                                        {
                                            sender.AddView(OnLoadinternalPassenger);
                                        }
                                    }
                                }
                            }
                            catch (Exception)
                            {

                            }
                        }
                        try
                        {
                            // RetriveUserProfile returns a string array, and one with more than
                            // four entries is treated as a saved profile. The CancelRight handler
                            // passes that array to ReplaceMySavedProfileForBooing to fill the main
                            // passenger form. The alert is offered only when there are any seats
                            // and the main form was created.
                            string[] SavedProfile = new UIValidation().RetriveUserProfile();
                            // Show Dialog if there is a profile
                            if (SavedProfile != null && SavedProfile.Length > 4)
                            {
                                UIValidateAlert.IsAlertPresented = false;
                                DialogBox.Droid.ClassicDoubleAlert StatePicker = new DialogBox.Droid.ClassicDoubleAlert(this);
                                StatePicker.Propertices("Notification", "Dear customer do you want to continue the booking with your saved profile?", "No", "Yes", null);
                                StatePicker.CancelRight += (ss, mm) =>
                                {
                                        ReplaceMySavedProfileForBooing(SavedProfile);
                                };
                                StatePicker.PresentClassicDoubleAlert();



                            }

                        }
                        catch (Exception)
                        {

                        }
                    }
                }
                else

                {
                    // Clears the body before showing the prompt, so the prompt is the only child
                    // of BodyView.
                    sender.RemoveAllViews();
                    sender.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this), 3, -1, -2, new int[4] { 0, 50, 0, 0 }, new int[4] { 10, 15, 10, 15 }, Color.Red, 16, Color.Transparent, 0, "Please choose a seat and try again", TextAlignment.Center, PaintFlags.LinearText, GravityFlags.Center));
                }
            }
            catch (Exception Ex)
            {
                // Any failure while building the forms returns to the previous screen rather than
                // leaving a half-built body.
                base.OnBackPressed();
            }
        }
        // Checkbox event controller
        public void isCheckBox_Event(object sender, EventArgs e)
        {
            // Copies the main passenger's six values into every form tagged ChildMainFrame when
            // the box is checked, and clears those six fields when it is unchecked. The main
            // form's rows use the LayOutPhonenumber-style tags. The ChildMainFrame rows use
            // LayOut3, 4, 5, 6, 10 and 11, but they match the same field tags inside.
            if (sender != null && sender is CheckBox)
            {
                CheckBox _CheckBox = sender as CheckBox;
                if (_CheckBox.Checked)
                {
                    ClassPassengerProfileModel StoreViews = new ClassPassengerProfileModel();
                    // Fetch the data from the main book-pass and replicate it visually
                    for (int iko = 0; iko <= BodyView.ChildCount; iko++)
                    {
                        // The loop bound is inclusive, and GetChildAt returns null for the index
                        // equal to ChildCount, so the null check makes that last pass do nothing.
                        // The same pattern appears in every walker in this class.
                        global::Android.Views.View ikod = BodyView.GetChildAt(iko);
                        if (ikod != null && ikod is LinearLayout && ikod.Tag.ToString().StartsWith("MainFrame"))
                        {
                            LinearLayout iko1 = ikod as LinearLayout;
                            for (int iko2 = 0; iko2 <= iko1.ChildCount; iko2++)
                            {
                                global::Android.Views.View iko3 = iko1.GetChildAt(iko2);
                                // Each row is a LinearLayout whose first child is the input. Both
                                // the row tag and the input tag must match before a value is read.
                                if (iko3 != null && iko3 is LinearLayout && iko3.Tag.ToString().StartsWith("LayOutPhonenumber"))
                                {
                                    global::Android.Views.View iko4 = (iko3 as LinearLayout).GetChildAt(0);
                                    if (iko4 != null && iko4 is EditText && iko4.Tag.ToString().StartsWith("Phonenumber"))
                                    {
                                        StoreViews.PhoneNumber = (iko4 as EditText).Text;
                                    }
                                }
                                if (iko3 != null && iko3 is LinearLayout && iko3.Tag.ToString().StartsWith("LayOutFullname"))
                                {
                                    global::Android.Views.View iko4 = (iko3 as LinearLayout).GetChildAt(0);
                                    if (iko4 != null && iko4 is EditText && iko4.Tag.ToString().StartsWith("Fullname"))
                                    {
                                        StoreViews.Fullname = (iko4 as EditText).Text;
                                    }
                                }
                                if (iko3 != null && iko3 is LinearLayout && iko3.Tag.ToString().StartsWith("LayOutGender"))
                                {
                                    global::Android.Views.View iko4 = (iko3 as LinearLayout).GetChildAt(0);
                                    if (iko4 != null && iko4 is EditText && iko4.Tag.ToString().StartsWith("Gender"))
                                    {
                                        StoreViews.Gender = (iko4 as EditText).Text;
                                    }
                                }
                                if (iko3 != null && iko3 is LinearLayout && iko3.Tag.ToString().StartsWith("LayOutEmailAddress"))
                                {
                                    global::Android.Views.View iko4 = (iko3 as LinearLayout).GetChildAt(0);
                                    if (iko4 != null && iko4 is EditText && iko4.Tag.ToString().StartsWith("EmailAddress"))
                                    {
                                        StoreViews.EmailAddress = (iko4 as EditText).Text;
                                    }
                                }
                                if (iko3 != null && iko3 is LinearLayout && iko3.Tag.ToString().StartsWith("LayOutNextFullname"))
                                {
                                    global::Android.Views.View iko4 = (iko3 as LinearLayout).GetChildAt(0);
                                    if (iko4 != null && iko4 is EditText && iko4.Tag.ToString().StartsWith("NextFullname"))
                                    {
                                        StoreViews.KFullname = (iko4 as EditText).Text;
                                    }
                                }
                                if (iko3 != null && iko3 is LinearLayout && iko3.Tag.ToString().StartsWith("LayOutNextPhonenumber"))
                                {
                                    global::Android.Views.View iko4 = (iko3 as LinearLayout).GetChildAt(0);
                                    if (iko4 != null && iko4 is EditText && iko4.Tag.ToString().StartsWith("NextPhonenumber"))
                                    {
                                        StoreViews.KPhoneNumber = (iko4 as EditText).Text;
                                    }
                                }
                            }
                        }
                        // Copying depends on the MainFrame form coming before any ChildMainFrame
                        // form in this single pass. SetPassengersInterface adds the main form
                        // first, so StoreViews is already filled when the other forms are reached.
                        if (ikod != null && ikod is LinearLayout && ikod.Tag.ToString().StartsWith("ChildMainFrame"))
                        {
                            LinearLayout iko1 = ikod as LinearLayout;
                            for (int iko2 = 0; iko2 <= iko1.ChildCount; iko2++)
                            {
                                global::Android.Views.View iko3 = iko1.GetChildAt(iko2);
                                if (iko3 != null && iko3 is LinearLayout && iko3.Tag.ToString().StartsWith("LayOut3"))
                                {
                                    global::Android.Views.View iko4 = (iko3 as LinearLayout).GetChildAt(0);
                                    if (iko4 != null && iko4 is EditText && iko4.Tag.ToString().StartsWith("Phonenumber"))
                                    {
                                        (iko4 as EditText).Text = StoreViews.PhoneNumber;
                                    }
                                }
                                if (iko3 != null && iko3 is LinearLayout && iko3.Tag.ToString().StartsWith("LayOut4"))
                                {
                                    global::Android.Views.View iko4 = (iko3 as LinearLayout).GetChildAt(0);
                                    if (iko4 != null && iko4 is EditText && iko4.Tag.ToString().StartsWith("Fullname"))
                                    {
                                        (iko4 as EditText).Text = StoreViews.Fullname;
                                    }
                                }
                                if (iko3 != null && iko3 is LinearLayout && iko3.Tag.ToString().StartsWith("LayOut5"))
                                {
                                    global::Android.Views.View iko4 = (iko3 as LinearLayout).GetChildAt(0);
                                    if (iko4 != null && iko4 is EditText && iko4.Tag.ToString().StartsWith("Gender"))
                                    {
                                        (iko4 as EditText).Text = StoreViews.Gender;
                                    }
                                }
                                if (iko3 != null && iko3 is LinearLayout && iko3.Tag.ToString().StartsWith("LayOut6"))
                                {
                                    global::Android.Views.View iko4 = (iko3 as LinearLayout).GetChildAt(0);
                                    if (iko4 != null && iko4 is EditText && iko4.Tag.ToString().StartsWith("EmailAddress"))
                                    {
                                        (iko4 as EditText).Text = StoreViews.EmailAddress;
                                    }
                                }

                                if (iko3 != null && iko3 is LinearLayout && iko3.Tag.ToString().StartsWith("LayOut10"))
                                {
                                    global::Android.Views.View iko4 = (iko3 as LinearLayout).GetChildAt(0);
                                    if (iko4 != null && iko4 is EditText && iko4.Tag.ToString().StartsWith("NextFullname"))
                                    {
                                        (iko4 as EditText).Text = StoreViews.KFullname;
                                    }
                                }
                                if (iko3 != null && iko3 is LinearLayout && iko3.Tag.ToString().StartsWith("LayOut11"))
                                {
                                    global::Android.Views.View iko4 = (iko3 as LinearLayout).GetChildAt(0);
                                    if (iko4 != null && iko4 is EditText && iko4.Tag.ToString().StartsWith("NextPhonenumber"))
                                    {
                                        (iko4 as EditText).Text = StoreViews.KPhoneNumber;
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Unchecking clears only the ChildMainFrame forms. The main passenger's
                    // entries are kept.
                    for (int iko = 0; iko <= BodyView.ChildCount; iko++)
                    {
                        global::Android.Views.View ikod = BodyView.GetChildAt(iko);
                        if (ikod != null && ikod is LinearLayout && ikod.Tag.ToString().StartsWith("ChildMainFrame"))
                        {
                            LinearLayout iko1 = ikod as LinearLayout;
                            for (int iko2 = 0; iko2 <= iko1.ChildCount; iko2++)
                            {
                                global::Android.Views.View iko3 = iko1.GetChildAt(iko2);
                                if (iko3 != null && iko3 is LinearLayout && iko3.Tag.ToString().StartsWith("LayOut3"))
                                {
                                    global::Android.Views.View iko4 = (iko3 as LinearLayout).GetChildAt(0);
                                    if (iko4 != null && iko4 is EditText && iko4.Tag.ToString().StartsWith("Phonenumber"))
                                    {
                                        (iko4 as EditText).Text = "";
                                    }
                                }
                                if (iko3 != null && iko3 is LinearLayout && iko3.Tag.ToString().StartsWith("LayOut4"))
                                {
                                    global::Android.Views.View iko4 = (iko3 as LinearLayout).GetChildAt(0);
                                    if (iko4 != null && iko4 is EditText && iko4.Tag.ToString().StartsWith("Fullname"))
                                    {
                                        (iko4 as EditText).Text = "";
                                    }
                                }
                                if (iko3 != null && iko3 is LinearLayout && iko3.Tag.ToString().StartsWith("LayOut5"))
                                {
                                    global::Android.Views.View iko4 = (iko3 as LinearLayout).GetChildAt(0);
                                    if (iko4 != null && iko4 is EditText && iko4.Tag.ToString().StartsWith("Gender"))
                                    {
                                        (iko4 as EditText).Text = "";
                                    }
                                }
                                if (iko3 != null && iko3 is LinearLayout && iko3.Tag.ToString().StartsWith("LayOut6"))
                                {
                                    global::Android.Views.View iko4 = (iko3 as LinearLayout).GetChildAt(0);
                                    if (iko4 != null && iko4 is EditText && iko4.Tag.ToString().StartsWith("EmailAddress"))
                                    {
                                        (iko4 as EditText).Text = "";
                                    }
                                }

                                if (iko3 != null && iko3 is LinearLayout && iko3.Tag.ToString().StartsWith("LayOut10"))
                                {
                                    global::Android.Views.View iko4 = (iko3 as LinearLayout).GetChildAt(0);
                                    if (iko4 != null && iko4 is EditText && iko4.Tag.ToString().StartsWith("NextFullname"))
                                    {
                                        (iko4 as EditText).Text = "";
                                    }
                                }
                                if (iko3 != null && iko3 is LinearLayout && iko3.Tag.ToString().StartsWith("LayOut11"))
                                {
                                    global::Android.Views.View iko4 = (iko3 as LinearLayout).GetChildAt(0);
                                    if (iko4 != null && iko4 is EditText && iko4.Tag.ToString().StartsWith("NextPhonenumber"))
                                    {
                                        (iko4 as EditText).Text = "";
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Runs four checks in a fixed order and stops at the first failure with its own alert:
        /// empty fields, phone numbers, email addresses, then child ages. Once all pass, it reads
        /// the customers from the forms, fetches the terms once, resolves a CustomerID for each
        /// phone through the profile service, and starts TripSummaryActivity with the payload. It
        /// is async void, so every exception is handled here: the catch dismisses the progress ring
        /// and shows the generic alert.
        /// </summary>
        private async void Proceedbtn(object sender, EventArgs e)
        {
            // Created before the try so that the success path, the empty-result path and the catch
            // can all dismiss it.
            ClassicProgressDialog _Ring = new ClassicProgressDialog(this, "Please wait....");


            try
            {
                // The empty-field check runs first, so the phone, email and age checks that follow
                // only see forms with text in every required field.
                if (CheckIfFeildIsEmpty())
                {
                    DialogBox.Droid.ClassicSingleAlert _alert = new DialogBox.Droid.ClassicSingleAlert(this);
                    _alert.Propertices("Notification", "All fields are mandatory.", "Ok", null);
                    _alert.PresentClassicDoubleAlert();
                }
                else if (!ValidatePhoneNumber())
                {
                    DialogBox.Droid.ClassicSingleAlert _alert = new DialogBox.Droid.ClassicSingleAlert(this);
                    _alert.Propertices("Notification", "Invalid Phonenumber", "Ok", null);
                    _alert.PresentClassicDoubleAlert();
                }
                else if (!ValidateEmailAddress())
                {
                    DialogBox.Droid.ClassicSingleAlert _alert = new DialogBox.Droid.ClassicSingleAlert(this);
                    _alert.Propertices("Notification", "Invalid E-mail Address.", "Ok", null);
                    _alert.PresentClassicDoubleAlert();

                }
                else if (!CheckIfChaildAgeIsValid())
                {
                    DialogBox.Droid.ClassicSingleAlert _alert = new DialogBox.Droid.ClassicSingleAlert(this);
                    _alert.Propertices("Notification", "Invaild child age selected.", "Ok", null);
                    _alert.PresentClassicDoubleAlert();
                }
                else
                {
                    List<ClassisCustomer> Customers = new List<ClassisCustomer>();
                    // A null result means GetAllCustomers has already shown its own child-age
                    // alert. Both null and an empty list lead to the generic alert in the else
                    // branch.
                    List<ClassisCustomer> ResultCustomer = GetAllCustomers(BodyView);
                    if (ResultCustomer != null && ResultCustomer.Count > 0)
                    {
                        _Ring.PresentClassicProgressSpriner();
                        // Terms are fetched only while the static UIValidation.TermsAndConditions
                        // is still null, so later visits reuse them. A null or empty response
                        // leaves the value null, and the next Continue tries again.
                        if (UIValidation.TermsAndConditions == null)
                        {
                            TermsAndConditionResultModel result = await new ProvideMainBookingDetails(this).GetTermsAndConditions(new ApiClientDevelopmentSettingsUrl().TermsAndConditionUrl, HttpMethod.Get, 0);
                            if (result != null && result.data.Count > 0)
                            {
                                UIValidation.TermsAndConditions = result.data;
                            }

                        }

                        // Customers with a null phone, seat, sex or full name are skipped. Child
                        // entries pass because GetAllCustomers fills their phone with
                        // StatusCode.IdentifyChildBooker. Each remaining customer costs one
                        // awaited profile request, and the requests run one after another.
                        foreach (ClassisCustomer itm in ResultCustomer)
                        {
                            if (itm != null && itm.Phone != null && itm.SelectedSeats != null && itm.sex != null && itm.fullname != null)
                            {
                                ClassisCustomer cusmer = new ClassisCustomer();
                                // Calling Profile Retrive here
                                object FreshProfile = await new ProvideMainBookingDetails(this).AdvanceRetriveUserProfile(new ApiClientDevelopmentSettingsUrl().GetUseProfileUrl, itm.Phone, HttpMethod.Post, 0);
                                // When the service returns a profile with at least one entry,
                                // CustomerID comes from the first entry. Otherwise CustomerID is
                                // an empty string. Every other field is copied from the form in
                                // both branches.
                                if (FreshProfile != null && FreshProfile is Profile && (FreshProfile as Profile).ProfileDetails != null && (FreshProfile as Profile).ProfileDetails.Count > 0)
                                {
                                    cusmer.CustomerID = (FreshProfile as Profile).ProfileDetails[0].Profile_CustomerID.ToString();
                                    cusmer.email = itm.email;
                                    cusmer.fullname = itm.fullname;
                                    cusmer.nextKin = itm.nextKin;
                                    cusmer.nextKinPhone = itm.nextKinPhone;
                                    cusmer.Phone = itm.Phone;
                                    cusmer.SelectedSeats = itm.SelectedSeats;
                                    cusmer.sex = itm.sex;
                                }
                                else
                                {
                                    cusmer.CustomerID = "";
                                    cusmer.email = itm.email;
                                    cusmer.fullname = itm.fullname;
                                    cusmer.nextKin = itm.nextKin;
                                    cusmer.nextKinPhone = itm.nextKinPhone;
                                    cusmer.Phone = itm.Phone;
                                    cusmer.SelectedSeats = itm.SelectedSeats;
                                    cusmer.sex = itm.sex;
                                }
                                // Set after both branches. Only child forms supply an age, so for
                                // other passengers this carries whatever GetAllCustomers left,
                                // which is null.
                                cusmer.Age = itm.Age;
                                Customers.Add(cusmer);
                            }
                        }
                        _Ring.DissmissClassicProgressSpriner();
                        // If every customer was skipped, nothing further happens: the ring is
                        // already dismissed and there is no alert and no navigation.
                        if (Customers.Count > 0)
                        {
                            // Round-trip path. It builds the same booking details as the one-way
                            // path plus a ReturnRoundTrip block from the return extra. The
                            // int.Parse calls and the ReturnTripDetails deserialization throw on
                            // malformed data, and that ends in the generic alert in the catch.
                            if (ReturnTripBookingAXI != null && ReturnTripBookingAXI.RootTripType)
                            {
                                ClassisPostBookingModel _PostBooking = new ClassisPostBookingModel();
                                // apikey and loginid are sent empty. MaxSeat counts every selected
                                // seat, children included, so three seats give "3".
                                _PostBooking.BookingDetails.apikey = "";  _PostBooking.BookingDetails.OrderID = this.PrivateRefcode; _PostBooking.BookingDetails.Couponcode = CouponId; _PostBooking.BookingDetails.MaxSeat = SelectedSeatsLooping.Count.ToString(); _PostBooking.BookingDetails.loginid = ""; _PostBooking.BookingDetails.TripID = BusDetails.BusTripID.ToString();
                                _PostBooking.BookingDetails.DestinationID = DestinationId;                            
                            _PostBooking.Customers.AddRange(Customers);
                            foreach (ClassicSeatPickerModelReplacement m in SelectedSeatsLooping) { _PostBooking.BookingDetails.SelectedSeats.Add(m.SeatNumber.ToString()); }
                                // Extra values
                                _PostBooking.ReturnRoundTrip = new ReturnRoundTrip
                                {
                                    isRoundTrip = ReturnTripBookingAXI.RootTripType,
                                    ReturnChildSeat = int.Parse(ReturnTripBookingAXI.RootChildTicket),
                                    ReturnDestinationID = int.Parse(ReturnTripBookingAXI.ReturnDestinationID),
                                    ReturnTerminalID = int.Parse(ReturnTripBookingAXI.ReturnTerminalId),
                                    ReturnTripID = ReturnTripBookingAXI.RoundTripBusAvailableDetails.BusTripID,
                                    ReturnCouponcode = JsonConvert.DeserializeObject<BusAvailableModel>(ReturnTripBookingAXI.ReturnTripDetails).BookingReturn.PrivateRefcode
                                };
                                // Return seats are copied into ClassicSeatPickerModel objects
                                // carrying only SeatId, SeatNumber and SeatTripId.
                                _PostBooking.ReturnRoundTrip.ReturnSelectedSeats = new List<ClassicSeatPickerModel>();
                                foreach (ClassicSeatPickerModelReplacement m in ReturnTripBookingAXI.RoundTripSelectedSeats)
                                {
                                    ClassicSeatPickerModel r = new ClassicSeatPickerModel
                                    {
                                        SeatId = m.SeatId,
                                        SeatNumber = m.SeatNumber,
                                        SeatTripId = m.SeatTripId
                                    };

                                    _PostBooking.ReturnRoundTrip.ReturnSelectedSeats.Add(r);
                                }
                                // The whole return-trip object also travels as JSON in
                                // ExternalValues, alongside the parsed fields above.
                                _PostBooking.ExternalValues = JsonConvert.SerializeObject(ReturnTripBookingAXI);
                                // The summary screen receives the seats, bus, coupon and full
                                // payload as JSON strings, and TotalChild as a double extra. The
                                // one-way path below sends the same keys.
                                Intent Next = new Intent(this, typeof(TripSummaryActivity));
                                Next.PutExtra("RootSelectedSeats", JsonConvert.SerializeObject(SelectedSeatsLooping));
                                Next.PutExtra("RootBusDetails", JsonConvert.SerializeObject(BusDetails));
                                Next.PutExtra("RootCoupon", JsonConvert.SerializeObject(Coupon));
                                Next.PutExtra("RootPostFull", JsonConvert.SerializeObject(_PostBooking));
                                Next.PutExtra("TotalChild", this.TotalChild);
                                this.StartActivity(Next);
                            }
                            else
                            {
                                // One-way path: the same BookingDetails and customer list, with no
                                // ReturnRoundTrip and no ExternalValues set here.
                                ClassisPostBookingModel _PostBooking = new ClassisPostBookingModel();
                                _PostBooking.BookingDetails.apikey = ""; _PostBooking.BookingDetails.OrderID = this.PrivateRefcode; _PostBooking.BookingDetails.Couponcode = CouponId; _PostBooking.BookingDetails.MaxSeat = SelectedSeatsLooping.Count.ToString(); _PostBooking.BookingDetails.loginid = ""; _PostBooking.BookingDetails.TripID = BusDetails.BusTripID.ToString();
                                _PostBooking.BookingDetails.DestinationID = DestinationId;
                                _PostBooking.Customers.AddRange(Customers);
                                foreach (ClassicSeatPickerModelReplacement m in SelectedSeatsLooping) { _PostBooking.BookingDetails.SelectedSeats.Add(m.SeatNumber.ToString()); }

                                Intent Next = new Intent(this, typeof(TripSummaryActivity));
                                Next.PutExtra("RootSelectedSeats", JsonConvert.SerializeObject(SelectedSeatsLooping));
                                Next.PutExtra("RootBusDetails", JsonConvert.SerializeObject(BusDetails));
                                Next.PutExtra("RootCoupon", JsonConvert.SerializeObject(Coupon));
                                Next.PutExtra("RootPostFull", JsonConvert.SerializeObject(_PostBooking));
                                Next.PutExtra("TotalChild", this.TotalChild);
                                this.StartActivity(Next);
                            }
                        }
                    }
                    else
                    {
                        _Ring.DissmissClassicProgressSpriner();

                        DialogBox.Droid.ClassicSingleAlert _alert = new DialogBox.Droid.ClassicSingleAlert(this);
                        _alert.Propertices("Notification", "Dear customer Please fill in the blank space properly and try again.", "Ok", null);
                        _alert.PresentClassicDoubleAlert();
                    }
                }
            }
            catch (Exception ex)
            {
                _Ring.DissmissClassicProgressSpriner();
                DialogBox.Droid.ClassicSingleAlert _alert = new DialogBox.Droid.ClassicSingleAlert(this);
                _alert.Propertices("Notification", "Dear customer Please fill in the blank space properly and try again.", "Ok", null);
                _alert.PresentClassicDoubleAlert();
            }
        }
        /// <summary>
        /// Walks BodyView once and builds one ClassisCustomer per frame tagged MainFrame,
        /// ChildMainFrame or ChildrenMainFrame, in screen order. Each family of frames has its own
        /// row tags. It returns null, after showing an alert, when a child age is not numeric. Any
        /// other exception is swallowed, and the customers gathered up to that point are returned.
        /// </summary>
        public List<ClassisCustomer> GetAllCustomers(LinearLayout BodyView)
        {
            List<ClassisCustomer> Customers = new List<ClassisCustomer>();
            try
            {
                if (BodyView != null && BodyView != null)
                {
                    for (int iko = 0; iko <= BodyView.ChildCount; iko++)
                    {
                        global::Android.Views.View ikod = BodyView.GetChildAt(iko);
                        ClassisCustomer cusmer = null;
                        // The three frame prefixes do not overlap: neither ChildMainFrame nor
                        // ChildrenMainFrame starts with MainFrame, and ChildrenMainFrame does not
                        // start with ChildMainFrame. At most one of these blocks fires per child.
                        if (ikod != null && ikod is LinearLayout && ikod.Tag.ToString().StartsWith("MainFrame"))
                        {
                            cusmer = new ClassisCustomer();
                            LinearLayout iko1 = ikod as LinearLayout;
                            for (int iko2 = 0; iko2 <= iko1.ChildCount; iko2++)
                            {
                                global::Android.Views.View iko3 = iko1.GetChildAt(iko2);
                                // StartsWith("LayOut1") also matches the LayOut10 and LayOut11
                                // rows. The check that the text starts with "Passenger Details -
                                // Seat" stops those rows from being taken as the seat header.
                                if (iko3 != null && iko3 is LinearLayout && iko3.Tag.ToString().StartsWith("LayOut1"))
                                {
                                    global::Android.Views.View iko4 = (iko3 as LinearLayout).GetChildAt(0);
                                    if (iko4 != null && iko4 is TextView && (iko4 as TextView).Text.ToString().StartsWith("Passenger Details - Seat"))
                                    {
                                        // The seat number is read from the header TextView's Tag,
                                        // not parsed from its visible text.
                                        cusmer.SelectedSeats = (iko4 as TextView).Tag.ToString();
                                    }
                                }
                                if (iko3 != null && iko3 is LinearLayout && iko3.Tag.ToString().StartsWith("LayOutPhonenumber"))
                                {
                                    global::Android.Views.View iko4 = (iko3 as LinearLayout).GetChildAt(0);
                                    if (iko4 != null && iko4 is EditText && iko4.Tag.ToString().StartsWith("Phonenumber"))
                                    {
                                        cusmer.Phone = (iko4 as EditText).Text;
                                    }
                                }
                                if (iko3 != null && iko3 is LinearLayout && iko3.Tag.ToString().StartsWith("LayOutFullname"))
                                {
                                    global::Android.Views.View iko4 = (iko3 as LinearLayout).GetChildAt(0);
                                    if (iko4 != null && iko4 is EditText && iko4.Tag.ToString().StartsWith("Fullname"))
                                    {
                                        cusmer.fullname = (iko4 as EditText).Text;
                                    }
                                }
                                if (iko3 != null && iko3 is LinearLayout && iko3.Tag.ToString().StartsWith("LayOutGender"))
                                {
                                    global::Android.Views.View iko4 = (iko3 as LinearLayout).GetChildAt(0);
                                    if (iko4 != null && iko4 is EditText && iko4.Tag.ToString().StartsWith("Gender"))
                                    {
                                        cusmer.sex = (iko4 as EditText).Text;
                                    }
                                }
                                if (iko3 != null && iko3 is LinearLayout && iko3.Tag.ToString().StartsWith("LayOutEmailAddress"))
                                {
                                    global::Android.Views.View iko4 = (iko3 as LinearLayout).GetChildAt(0);
                                    if (iko4 != null && iko4 is EditText && iko4.Tag.ToString().StartsWith("EmailAddress"))
                                    {
                                        cusmer.email = (iko4 as EditText).Text;
                                    }
                                }
                                if (iko3 != null && iko3 is LinearLayout && iko3.Tag.ToString().StartsWith("LayOutNextFullname"))
                                {
                                    global::Android.Views.View iko4 = (iko3 as LinearLayout).GetChildAt(0);
                                    if (iko4 != null && iko4 is EditText && iko4.Tag.ToString().StartsWith("NextFullname"))
                                    {
                                        cusmer.nextKin = (iko4 as EditText).Text;
                                    }
                                }
                                if (iko3 != null && iko3 is LinearLayout && iko3.Tag.ToString().StartsWith("LayOutNextPhonenumber"))
                                {
                                    global::Android.Views.View iko4 = (iko3 as LinearLayout).GetChildAt(0);
                                    if (iko4 != null && iko4 is EditText && iko4.Tag.ToString().StartsWith("NextPhonenumber"))
                                    {
                                        cusmer.nextKinPhone = (iko4 as EditText).Text;
                                    }
                                }
                            }
                        }
                        if (ikod != null && ikod is LinearLayout && ikod.Tag.ToString().StartsWith("ChildMainFrame"))
                        {
                            LinearLayout iko1 = ikod as LinearLayout;
                            // Same reading as the main form, but with the numbered LayOut row tags
                            // used by ChildMainFrame forms.
                            cusmer = new ClassisCustomer();
                            for (int iko2 = 0; iko2 <= iko1.ChildCount; iko2++)
                            {
                                global::Android.Views.View iko3 = iko1.GetChildAt(iko2);
                                if (iko3 != null && iko3 is LinearLayout && iko3.Tag.ToString().StartsWith("LayOut1"))
                                {
                                    global::Android.Views.View iko4 = (iko3 as LinearLayout).GetChildAt(0);
                                    if (iko4 != null && iko4 is TextView && (iko4 as TextView).Text.ToString().StartsWith("Passenger Details - Seat"))
                                    {
                                        cusmer.SelectedSeats = (iko4 as TextView).Tag.ToString();
                                    }
                                }
                                if (iko3 != null && iko3 is LinearLayout && iko3.Tag.ToString().StartsWith("LayOut3"))
                                {
                                    global::Android.Views.View iko4 = (iko3 as LinearLayout).GetChildAt(0);
                                    if (iko4 != null && iko4 is EditText && iko4.Tag.ToString().StartsWith("Phonenumber"))
                                    {
                                        cusmer.Phone = (iko4 as EditText).Text;
                                    }
                                }
                                if (iko3 != null && iko3 is LinearLayout && iko3.Tag.ToString().StartsWith("LayOut4"))
                                {
                                    global::Android.Views.View iko4 = (iko3 as LinearLayout).GetChildAt(0);
                                    if (iko4 != null && iko4 is EditText && iko4.Tag.ToString().StartsWith("Fullname"))
                                    {
                                        cusmer.fullname = (iko4 as EditText).Text;
                                    }
                                }
                                if (iko3 != null && iko3 is LinearLayout && iko3.Tag.ToString().StartsWith("LayOut5"))
                                {
                                    global::Android.Views.View iko4 = (iko3 as LinearLayout).GetChildAt(0);
                                    if (iko4 != null && iko4 is EditText && iko4.Tag.ToString().StartsWith("Gender"))
                                    {
                                        cusmer.sex = (iko4 as EditText).Text;
                                    }
                                }
                                if (iko3 != null && iko3 is LinearLayout && iko3.Tag.ToString().StartsWith("LayOut6"))
                                {
                                    global::Android.Views.View iko4 = (iko3 as LinearLayout).GetChildAt(0);
                                    if (iko4 != null && iko4 is EditText && iko4.Tag.ToString().StartsWith("EmailAddress"))
                                    {
                                        cusmer.email = (iko4 as EditText).Text;
                                    }
                                }
                                if (iko3 != null && iko3 is LinearLayout && iko3.Tag.ToString().StartsWith("LayOut10"))
                                {
                                    global::Android.Views.View iko4 = (iko3 as LinearLayout).GetChildAt(0);
                                    if (iko4 != null && iko4 is EditText && iko4.Tag.ToString().StartsWith("NextFullname"))
                                    {
                                        cusmer.nextKin = (iko4 as EditText).Text;
                                    }
                                }
                                if (iko3 != null && iko3 is LinearLayout && iko3.Tag.ToString().StartsWith("LayOut11"))
                                {
                                    global::Android.Views.View iko4 = (iko3 as LinearLayout).GetChildAt(0);
                                    if (iko4 != null && iko4 is EditText && iko4.Tag.ToString().StartsWith("NextPhonenumber"))
                                    {
                                        cusmer.nextKinPhone = (iko4 as EditText).Text;
                                    }
                                }
                            }
                        }
                        if (ikod != null && ikod is LinearLayout && ikod.Tag.ToString().StartsWith("ChildrenMainFrame"))
                        {
                            LinearLayout iko1 = ikod as LinearLayout;
                            // Child forms supply only the seat, name, gender and age. The
                            // remaining contact fields are filled with a marker value below.
                            cusmer = new ClassisCustomer();
                            for (int iko2 = 0; iko2 <= iko1.ChildCount; iko2++)
                            {
                                global::Android.Views.View iko3 = iko1.GetChildAt(iko2);
                                if (iko3 != null && iko3 is LinearLayout && iko3.Tag.ToString().StartsWith("ChildChildrenLayOut1"))
                                {
                                    global::Android.Views.View iko4 = (iko3 as LinearLayout).GetChildAt(0);
                                    if (iko4 != null && iko4 is TextView && (iko4 as TextView).Text.ToString().StartsWith("Child Details - Seat"))
                                    {
                                        cusmer.SelectedSeats = (iko4 as TextView).Tag.ToString();
                                    }
                                }

                                if (iko3 != null && iko3 is LinearLayout && iko3.Tag.ToString().StartsWith("ChildLayOut4"))
                                {
                                    global::Android.Views.View iko4 = (iko3 as LinearLayout).GetChildAt(0);
                                    if (iko4 != null && iko4 is EditText && iko4.Tag.ToString().StartsWith("ChildFullname"))
                                    {
                                        cusmer.fullname = (iko4 as EditText).Text;
                                    }
                                }
                                if (iko3 != null && iko3 is LinearLayout && iko3.Tag.ToString().StartsWith("ChildLayOut5"))
                                {
                                    global::Android.Views.View iko4 = (iko3 as LinearLayout).GetChildAt(0);
                                    if (iko4 != null && iko4 is EditText && iko4.Tag.ToString().StartsWith("ChildGender"))
                                    {
                                        cusmer.sex = (iko4 as EditText).Text;
                                    }
                                }
                                if (iko3 != null && iko3 is LinearLayout && iko3.Tag.ToString().StartsWith("ChildLayOut11"))
                                {
                                    global::Android.Views.View iko4 = (iko3 as LinearLayout).GetChildAt(0);
                                    if (iko4 != null && iko4 is EditText && iko4.Tag.ToString().StartsWith("NextAge"))
                                    {
                                        // NextAge
                                        double check;
                                        // Any text that parses as a double passes here, for
                                        // example "4.5". CheckIfChaildAgeIsValid runs earlier in
                                        // Proceedbtn and already requires an integer.
                                        bool isnumeric = double.TryParse((iko4 as TextView).Text, out check);
                                        if (!isnumeric)
                                        {
                                            DialogBox.Droid.ClassicSingleAlert clickalert6 = new DialogBox.Droid.ClassicSingleAlert(this);
                                            clickalert6.Propertices("Notification", "Dear customer child age is missing or not a vaild age.", "Ok", null);
                                            clickalert6.PresentClassicDoubleAlert();
                                            // Returning null discards every customer collected so
                                            // far, and Proceedbtn then shows its generic alert on
                                            // top of this one.
                                            return null;
                                        }
                                        else
                                        {
                                            cusmer.Age = (iko4 as EditText).Text;
                                        }
                                    }
                                }

                                // Phone, email and both next-of-kin fields get
                                // StatusCode.IdentifyChildBooker, so child entries pass
                                // Proceedbtn's null filter. That same value is then sent as the
                                // phone in the profile lookup.
                                cusmer.nextKin = StatusCode.IdentifyChildBooker;
                                cusmer.nextKinPhone = StatusCode.IdentifyChildBooker;
                                cusmer.Phone = StatusCode.IdentifyChildBooker; cusmer.email = StatusCode.IdentifyChildBooker;
                            }
                        }
                        // A child of BodyView that matches none of the frame tags leaves cusmer
                        // null and adds nothing.
                        if (cusmer != null)
                        {
                            Customers.Add(cusmer);
                        }
                    }
                }
            }
            catch (Exception Exy)
            {
            }
            return Customers;
        }
        /// <summary>
        /// Returns true only when every email field in the MainFrame and ChildMainFrame forms
        /// passes ValidationEmail. Child forms have no email row and are not checked. A failure
        /// sets the result to false, but the scan continues to the end.
        /// </summary>
        private bool ValidateEmailAddress()
        {
            bool Error = true;
            for (int iko = 0; iko <= BodyView.ChildCount; iko++)
            {
                global::Android.Views.View ikod = BodyView.GetChildAt(iko);
                if (ikod != null && ikod is LinearLayout && ikod.Tag.ToString().StartsWith("MainFrame"))
                {
                    LinearLayout iko1 = ikod as LinearLayout;
                    for (int iko2 = 0; iko2 <= iko1.ChildCount; iko2++)
                    {
                        global::Android.Views.View iko3 = iko1.GetChildAt(iko2);
                        if (iko3 != null && iko3 is LinearLayout && iko3.Tag.ToString().StartsWith("LayOutEmailAddress"))
                        {
                            global::Android.Views.View iko4 = (iko3 as LinearLayout).GetChildAt(0);
                            if (iko4 != null && iko4 is EditText && iko4.Tag.ToString().StartsWith("EmailAddress"))
                            {
                                if (!ValidationEmail(iko4 as EditText))
                                {
                                    Error = false;
                                }
                            }
                        }
                    }
                }
                if (ikod != null && ikod is LinearLayout && ikod.Tag.ToString().StartsWith("ChildMainFrame"))
                {
                    LinearLayout iko1 = ikod as LinearLayout;
                    for (int iko2 = 0; iko2 <= iko1.ChildCount; iko2++)
                    {
                        global::Android.Views.View iko3 = iko1.GetChildAt(iko2);
                        if (iko3 != null && iko3 is LinearLayout && iko3.Tag.ToString().StartsWith("LayOut6"))
                        {
                            global::Android.Views.View iko4 = (iko3 as LinearLayout).GetChildAt(0);
                            if (iko4 != null && iko4 is EditText && iko4.Tag.ToString().StartsWith("EmailAddress"))
                            {
                                if (!ValidationEmail(iko4 as EditText))
                                {
                                    Error = false;
                                }
                            }
                        }
                    }
                }
            }
            return Error;
        }
        /// <summary>
        /// Scans the passenger phone and next-of-kin phone fields of the MainFrame and
        /// ChildMainFrame forms. It returns false if ValidationPhoneNumber returns true for any of
        /// them, and true otherwise. Child forms are not checked.
        /// </summary>
        private bool ValidatePhoneNumber()
        {
            bool Error = true;
            for (int iko = 0; iko <= BodyView.ChildCount; iko++)
            {
                global::Android.Views.View ikod = BodyView.GetChildAt(iko);
                if (ikod != null && ikod is LinearLayout && ikod.Tag.ToString().StartsWith("MainFrame"))
                {
                    LinearLayout iko1 = ikod as LinearLayout;
                    for (int iko2 = 0; iko2 <= iko1.ChildCount; iko2++)
                    {
                        global::Android.Views.View iko3 = iko1.GetChildAt(iko2);
                        if (iko3 != null && iko3 is LinearLayout && iko3.Tag.ToString().StartsWith("LayOutPhonenumber"))
                        {
                            global::Android.Views.View iko4 = (iko3 as LinearLayout).GetChildAt(0);
                            if (iko4 != null && iko4 is EditText && iko4.Tag.ToString().StartsWith("Phonenumber"))
                            {
                                if (ValidationPhoneNumber(iko4 as EditText))
                                {
                                    Error = false;
                                }
                            }
                        }
                        if (iko3 != null && iko3 is LinearLayout && iko3.Tag.ToString().StartsWith("LayOutNextPhonenumber"))
                        {
                            global::Android.Views.View iko4 = (iko3 as LinearLayout).GetChildAt(0);
                            if (iko4 != null && iko4 is EditText && iko4.Tag.ToString().StartsWith("NextPhonenumber"))
                            {
                                if (ValidationPhoneNumber(iko4 as EditText))
                                {
                                    Error = false;
                                }
                            }
                        }
                    }
                }
                if (ikod != null && ikod is LinearLayout && ikod.Tag.ToString().StartsWith("ChildMainFrame"))
                {
                    LinearLayout iko1 = ikod as LinearLayout;
                    for (int iko2 = 0; iko2 <= iko1.ChildCount; iko2++)
                    {
                        global::Android.Views.View iko3 = iko1.GetChildAt(iko2);
                        if (iko3 != null && iko3 is LinearLayout && iko3.Tag.ToString().StartsWith("LayOut3"))
                        {
                            global::Android.Views.View iko4 = (iko3 as LinearLayout).GetChildAt(0);
                            if (iko4 != null && iko4 is EditText && iko4.Tag.ToString().StartsWith("Phonenumber"))
                            {
                                if (ValidationPhoneNumber(iko4 as EditText))
                                {
                                    Error = false;
                                }
                            }
                        }
                        if (iko3 != null && iko3 is LinearLayout && iko3.Tag.ToString().StartsWith("LayOut11"))
                        {
                            global::Android.Views.View iko4 = (iko3 as LinearLayout).GetChildAt(0);
                            if (iko4 != null && iko4 is EditText && iko4.Tag.ToString().StartsWith("NextPhonenumber"))
                            {
                                if (ValidationPhoneNumber(iko4 as EditText))
                                {
                                    Error = false;
                                }
                            }
                        }
                    }
                }
            }
            return Error;
        }
        /// <summary>
        /// Returns true if any required field is null or empty. That covers six fields in the
        /// MainFrame and ChildMainFrame forms, and name, gender and age in the ChildrenMainFrame
        /// forms. Whitespace-only text counts as filled. With no forms at all, the result is false.
        /// </summary>
        private bool CheckIfFeildIsEmpty()
        {
            bool Error = false;
            for (int iko = 0; iko <= BodyView.ChildCount; iko++)
            {
                global::Android.Views.View ikod = BodyView.GetChildAt(iko);
                if (ikod != null && ikod is LinearLayout && ikod.Tag.ToString().StartsWith("MainFrame"))
                {
                    LinearLayout iko1 = ikod as LinearLayout;
                    for (int iko2 = 0; iko2 <= iko1.ChildCount; iko2++)
                    {
                        global::Android.Views.View iko3 = iko1.GetChildAt(iko2);
                        if (iko3 != null && iko3 is LinearLayout && iko3.Tag.ToString().StartsWith("LayOutPhonenumber"))
                        {
                            global::Android.Views.View iko4 = (iko3 as LinearLayout).GetChildAt(0);
                            if (iko4 != null && iko4 is EditText && iko4.Tag.ToString().StartsWith("Phonenumber"))
                            {
                                if (string.IsNullOrEmpty((iko4 as TextView).Text))
                                {
                                    Error = true;
                                }
                            }
                        }
                        if (iko3 != null && iko3 is LinearLayout && iko3.Tag.ToString().StartsWith("LayOutFullname"))
                        {
                            global::Android.Views.View iko4 = (iko3 as LinearLayout).GetChildAt(0);
                            if (iko4 != null && iko4 is EditText && iko4.Tag.ToString().StartsWith("Fullname"))
                            {
                                if (string.IsNullOrEmpty((iko4 as TextView).Text))
                                {
                                    Error = true;
                                }
                            }
                        }
                        if (iko3 != null && iko3 is LinearLayout && iko3.Tag.ToString().StartsWith("LayOutGender"))
                        {
                            global::Android.Views.View iko4 = (iko3 as LinearLayout).GetChildAt(0);
                            if (iko4 != null && iko4 is EditText && iko4.Tag.ToString().StartsWith("Gender"))
                            {
                                if (string.IsNullOrEmpty((iko4 as TextView).Text))
                                {
                                    Error = true;
                                }
                            }
                        }
                        if (iko3 != null && iko3 is LinearLayout && iko3.Tag.ToString().StartsWith("LayOutEmailAddress"))
                        {
                            global::Android.Views.View iko4 = (iko3 as LinearLayout).GetChildAt(0);
                            if (iko4 != null && iko4 is EditText && iko4.Tag.ToString().StartsWith("EmailAddress"))
                            {
                                if (string.IsNullOrEmpty((iko4 as TextView).Text))
                                {
                                    Error = true;
                                }
                            }
                        }
                        if (iko3 != null && iko3 is LinearLayout && iko3.Tag.ToString().StartsWith("LayOutNextFullname"))
                        {
                            global::Android.Views.View iko4 = (iko3 as LinearLayout).GetChildAt(0);
                            if (iko4 != null && iko4 is EditText && iko4.Tag.ToString().StartsWith("NextFullname"))
                            {
                                if (string.IsNullOrEmpty((iko4 as TextView).Text))
                                {
                                    Error = true;
                                }
                            }
                        }
                        if (iko3 != null && iko3 is LinearLayout && iko3.Tag.ToString().StartsWith("LayOutNextPhonenumber"))
                        {
                            global::Android.Views.View iko4 = (iko3 as LinearLayout).GetChildAt(0);
                            if (iko4 != null && iko4 is EditText && iko4.Tag.ToString().StartsWith("NextPhonenumber"))
                            {
                                if (string.IsNullOrEmpty((iko4 as TextView).Text))
                                {
                                    Error = true;
                                }
                            }
                        }
                    }
                }
                if (ikod != null && ikod is LinearLayout && ikod.Tag.ToString().StartsWith("ChildMainFrame"))
                {
                    LinearLayout iko1 = ikod as LinearLayout;
                    for (int iko2 = 0; iko2 <= iko1.ChildCount; iko2++)
                    {
                        global::Android.Views.View iko3 = iko1.GetChildAt(iko2);
                        if (iko3 != null && iko3 is LinearLayout && iko3.Tag.ToString().StartsWith("LayOut3"))
                        {
                            global::Android.Views.View iko4 = (iko3 as LinearLayout).GetChildAt(0);
                            if (iko4 != null && iko4 is EditText && iko4.Tag.ToString().StartsWith("Phonenumber"))
                            {
                                if (string.IsNullOrEmpty((iko4 as TextView).Text))
                                {
                                    Error = true;
                                }
                            }
                        }
                        if (iko3 != null && iko3 is LinearLayout && iko3.Tag.ToString().StartsWith("LayOut4"))
                        {
                            global::Android.Views.View iko4 = (iko3 as LinearLayout).GetChildAt(0);
                            if (iko4 != null && iko4 is EditText && iko4.Tag.ToString().StartsWith("Fullname"))
                            {
                                if (string.IsNullOrEmpty((iko4 as TextView).Text))
                                {
                                    Error = true;
                                }
                            }
                        }
                        if (iko3 != null && iko3 is LinearLayout && iko3.Tag.ToString().StartsWith("LayOut5"))
                        {
                            global::Android.Views.View iko4 = (iko3 as LinearLayout).GetChildAt(0);
                            if (iko4 != null && iko4 is EditText && iko4.Tag.ToString().StartsWith("Gender"))
                            {
                                if (string.IsNullOrEmpty((iko4 as TextView).Text))
                                {
                                    Error = true;
                                }
                            }
                        }
                        if (iko3 != null && iko3 is LinearLayout && iko3.Tag.ToString().StartsWith("LayOut6"))
                        {
                            global::Android.Views.View iko4 = (iko3 as LinearLayout).GetChildAt(0);
                            if (iko4 != null && iko4 is EditText && iko4.Tag.ToString().StartsWith("EmailAddress"))
                            {
                                if (string.IsNullOrEmpty((iko4 as TextView).Text))
                                {
                                    Error = true;
                                }
                            }
                        }

                        if (iko3 != null && iko3 is LinearLayout && iko3.Tag.ToString().StartsWith("LayOut10"))
                        {
                            global::Android.Views.View iko4 = (iko3 as LinearLayout).GetChildAt(0);
                            if (iko4 != null && iko4 is EditText && iko4.Tag.ToString().StartsWith("NextFullname"))
                            {
                                if (string.IsNullOrEmpty((iko4 as TextView).Text))
                                {
                                    Error = true;
                                }
                            }
                        }
                        if (iko3 != null && iko3 is LinearLayout && iko3.Tag.ToString().StartsWith("LayOut11"))
                        {
                            global::Android.Views.View iko4 = (iko3 as LinearLayout).GetChildAt(0);
                            if (iko4 != null && iko4 is EditText && iko4.Tag.ToString().StartsWith("NextPhonenumber"))
                            {
                                if (string.IsNullOrEmpty((iko4 as TextView).Text))
                                {
                                    Error = true;
                                }
                            }
                        }
                    }
                }
                if (ikod != null && ikod is LinearLayout && ikod.Tag.ToString().StartsWith("ChildrenMainFrame"))
                {
                    LinearLayout iko1 = ikod as LinearLayout;
                    for (int iko2 = 0; iko2 <= iko1.ChildCount; iko2++)
                    {
                        global::Android.Views.View iko3 = iko1.GetChildAt(iko2);

                        if (iko3 != null && iko3 is LinearLayout && iko3.Tag.ToString().StartsWith("ChildLayOut4"))
                        {
                            global::Android.Views.View iko4 = (iko3 as LinearLayout).GetChildAt(0);
                            if (iko4 != null && iko4 is EditText && iko4.Tag.ToString().StartsWith("ChildFullname"))
                            {
                                if (string.IsNullOrEmpty((iko4 as TextView).Text))
                                {
                                    Error = true;
                                }
                            }
                        }
                        if (iko3 != null && iko3 is LinearLayout && iko3.Tag.ToString().StartsWith("ChildLayOut5"))
                        {
                            global::Android.Views.View iko4 = (iko3 as LinearLayout).GetChildAt(0);
                            if (iko4 != null && iko4 is EditText && iko4.Tag.ToString().StartsWith("ChildGender"))
                            {
                                if (string.IsNullOrEmpty((iko4 as TextView).Text))
                                {
                                    Error = true;
                                }
                            }
                        }
                        if (iko3 != null && iko3 is LinearLayout && iko3.Tag.ToString().StartsWith("ChildLayOut11"))
                        {
                            global::Android.Views.View iko4 = (iko3 as LinearLayout).GetChildAt(0);
                            if (iko4 != null && iko4 is EditText && iko4.Tag.ToString().StartsWith("NextAge"))
                            {
                                if (string.IsNullOrEmpty((iko4 as TextView).Text))
                                {
                                    Error = true;
                                }
                            }
                        }

                    }
                }
            }

            return Error;
        }
        /// <summary>
        /// Collects the age texts from the ChildrenMainFrame forms and returns false if any is not
        /// an integer or is above Settings.data.ChildAgeEnd. It returns true when there are no
        /// child forms or no collected ages. For example, with ChildAgeEnd "12", ages "5" and "13"
        /// give false, while "5" and "7" give true. No lower bound is checked.
        /// </summary>
        private bool CheckIfChaildAgeIsValid()
        {
            bool Error = true;
            bool HavecheckForChildList = false;
            List<String> ChildrenList = new List<string>();
            for (int iko = 0; iko <= BodyView.ChildCount; iko++)
            {
                global::Android.Views.View ikod = BodyView.GetChildAt(iko);
                if (ikod != null && ikod is LinearLayout && ikod.Tag.ToString().StartsWith("ChildrenMainFrame"))
                {
                    HavecheckForChildList = true;
                    LinearLayout iko1 = ikod as LinearLayout;
                    for (int iko2 = 0; iko2 <= iko1.ChildCount; iko2++)
                    {
                        global::Android.Views.View iko3 = iko1.GetChildAt(iko2);

                        if (iko3 != null && iko3 is LinearLayout && iko3.Tag.ToString().StartsWith("ChildLayOut11"))
                        {
                            global::Android.Views.View iko4 = (iko3 as LinearLayout).GetChildAt(0);
                            if (iko4 != null && iko4 is EditText && iko4.Tag.ToString().StartsWith("NextAge"))
                            {
                                // With the non-short-circuit "|", a value is collected when it is
                                // non-empty. A whitespace-only age is therefore collected and then
                                // fails int.TryParse below.
                                if (!string.IsNullOrEmpty((iko4 as TextView).Text) | !string.IsNullOrWhiteSpace((iko4 as TextView).Text))
                                {
                                    Error = false;
                                    ChildrenList.Add((iko4 as TextView).Text);
                                }
                            }
                        }
                    }
                }
            }

            bool Checker;
            int multinumber;
            Checker = true;
            if (HavecheckForChildList && ChildrenList.Count >= 1)
            {
                foreach (String index in ChildrenList)
                {
                    if (!int.TryParse(index, out multinumber))
                    {
                        Checker = false;
                    }
                }
                // Error takes Checker's value, so a non-integer age already yields false here and
                // the range loop is skipped.
                Error = Checker;
                if (Checker)
                {
                    foreach (String index in ChildrenList)
                    {
                        // A ChildAgeEnd that is not an integer throws here. This method is called
                        // inside Proceedbtn's try, so that becomes the generic alert.
                        if (int.Parse(index) > int.Parse(UIValidation.Settings.data.ChildAgeEnd))
                        {
                            Checker = false;
                        }
                    }
                }
                Error = Checker;
            }
            return Error;
        }
        protected override void OnResume()
        {
            base.OnResume();
        }
        /// <summary>
        /// Wired to the back button's Touch and Click. It calls base.OnBackPressed directly rather
        /// than this class's override, and any exception is caught and ignored.
        /// </summary>
        private void Back_btn(object sender, EventArgs e)
        {
            try
            {
                
                base.OnBackPressed();
            }
            catch (Exception Ex)
            {
                string aa = Ex.Message;
            }
        }
        /// <summary>
        /// Delegates to UIValidation.IsValidEmailAddress. It returns false for a sender that is not
        /// an EditText and when an exception is thrown.
        /// </summary>
        private bool ValidationEmail(object sender)
        {
            try
            {
                if (sender != null && sender is EditText)
                {
                    UIValidation uiservices = new UIValidation();
                    return uiservices.IsValidEmailAddress((sender as EditText).Text);
                }
            }
            catch (Exception Ex)
            {
            }
            return false;
        }
        /// <summary>
        /// Used only by ValidatePhoneNumber. It returns false for a sender that is not an EditText
        /// and when an exception is thrown.
        /// </summary>
        private bool ValidationPhoneNumber(object sender)
        {
            try
            {
                if (sender != null && sender is EditText)
                {
                    if ((sender as EditText).Text.Length != 11)
                    {
                        return true;
                    }
                    UIValidation uiservices = new UIValidation();
                    return uiservices.IsValidPhoneNumber((sender as EditText).Text);
                }
            }
            catch (Exception Ex)
            {
            }
            return false;
        }
        /// <summary>
        /// Acts only when the text is exactly 11 characters and contains none of the listed
        /// punctuation characters. Any other input is ignored, and exceptions are swallowed.
        /// </summary>
        public void PhoneValidate_change(object sender, EventArgs e)
        {
            try
            {
                EditText EditText2 = sender as EditText;
                if (EditText2.Text.Length == 11 && !EditText2.Text.Contains(".") && !EditText2.Text.Contains("/") && !EditText2.Text.Contains(";") && !EditText2.Text.Contains(":") && !EditText2.Text.Contains("~") && !EditText2.Text.Contains(",") && !EditText2.Text.Contains("'") && !EditText2.Text.Contains(":") && !EditText2.Text.Contains("*"))
                {
                    string digitcondition = EditText2.Text;
                    UIValidation validator = new UIValidation();
                    if (validator.IsValidPhoneNumber(digitcondition) && digitcondition.Length >= 11)
                    {
                        DialogBox.Droid.ClassicSingleAlert clickalert6 = new DialogBox.Droid.ClassicSingleAlert(this);
                        clickalert6.Propertices("Notification", "Invalid phone number", "Ok", null);
                        clickalert6.PresentClassicDoubleAlert();
                    }
                }
            }
            catch (Exception Ex)
            {
            }
        }
        /// <summary>
        /// Uses the same 11-character gate as PhoneValidate_change. In the branch that shows no
        /// alert, it starts a profile lookup for the number unless one is already running. The flag
        /// is set before the call, so further text events cannot start a second request while the
        /// first is pending.
        /// </summary>
        public void After_change(object sender, EventArgs e)
        {
            try
            {
                EditText EditText1 = sender as EditText;
                if (EditText1.Text.Length == 11 && !EditText1.Text.Contains(".") && !EditText1.Text.Contains("/") && !EditText1.Text.Contains(";") && !EditText1.Text.Contains(":") && !EditText1.Text.Contains("~") && !EditText1.Text.Contains(",") && !EditText1.Text.Contains("'") && !EditText1.Text.Contains(":") && !EditText1.Text.Contains("*"))
                {
                    string digitcondition = EditText1.Text;
                    UIValidation validator = new UIValidation();
                    if (validator.IsValidPhoneNumber(digitcondition) && digitcondition.Length >= 11)
                    {
                        DialogBox.Droid.ClassicSingleAlert clickalert6 = new DialogBox.Droid.ClassicSingleAlert(this);
                        clickalert6.Propertices("Notification", "Invalid phone number", "Ok", null);
                        clickalert6.PresentClassicDoubleAlert();
                    }
                    else
                    {
                        if (!IsFatchingProfile)
                        {
                            IsFatchingProfile = true;
                            GetUserProfile(digitcondition);
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
            }
        }
        /// <summary>
        /// Fills the main passenger form with the first profile entry returned for the number,
        /// overwriting what was typed, the phone field included. It is async void, so it is not
        /// awaited by After_change and its exceptions stay in its own catch, which clears
        /// IsFatchingProfile.
        /// </summary>
        private async void GetUserProfile(string PhoneNumber)
        {
            try
            {
                object FreshProfile = await new ProvideMainBookingDetails(this).AdvanceRetriveUserProfile(new ApiClientDevelopmentSettingsUrl().GetUseProfileUrl, PhoneNumber, HttpMethod.Post, 0);
                if (FreshProfile != null && FreshProfile is Profile)
                {
                    // An empty ProfileDetails list throws here, and the catch then resets the
                    // flag.
                    UserProfileModel itm = (FreshProfile as Profile).ProfileDetails[0];
                    
                        // Fetch the data from the main book-pass and replicate it visually
                        for (int iko = 0; iko <= BodyView.ChildCount; iko++)
                        {
                            global::Android.Views.View ikod = BodyView.GetChildAt(iko);
                            if (ikod != null && ikod is LinearLayout && ikod.Tag.ToString().StartsWith("MainFrame"))
                            {
                                LinearLayout iko1 = ikod as LinearLayout;
                                for (int iko2 = 0; iko2 <= iko1.ChildCount; iko2++)
                                {
                                    global::Android.Views.View iko3 = iko1.GetChildAt(iko2);
                                    if (iko3 != null && iko3 is LinearLayout && iko3.Tag.ToString().StartsWith("LayOutPhonenumber"))
                                    {
                                        global::Android.Views.View iko4 = (iko3 as LinearLayout).GetChildAt(0);
                                        if (iko4 != null && iko4 is EditText && iko4.Tag.ToString().StartsWith("Phonenumber"))
                                        {
                                            (iko4 as EditText).Text = itm.Profile_Phone;
                                        }
                                    }
                                    if (iko3 != null && iko3 is LinearLayout && iko3.Tag.ToString().StartsWith("LayOutFullname"))
                                    {
                                        global::Android.Views.View iko4 = (iko3 as LinearLayout).GetChildAt(0);
                                        if (iko4 != null && iko4 is EditText && iko4.Tag.ToString().StartsWith("Fullname"))
                                        {
                                            (iko4 as EditText).Text = itm.Profile_Name;
                                        }
                                    }
                                    if (iko3 != null && iko3 is LinearLayout && iko3.Tag.ToString().StartsWith("LayOutGender"))
                                    {
                                        global::Android.Views.View iko4 = (iko3 as LinearLayout).GetChildAt(0);
                                        if (iko4 != null && iko4 is EditText && iko4.Tag.ToString().StartsWith("Gender"))
                                        {
                                            (iko4 as EditText).Text = itm.Profile_Sex;
                                        }
                                    }
                                    if (iko3 != null && iko3 is LinearLayout && iko3.Tag.ToString().StartsWith("LayOutEmailAddress"))
                                    {
                                        global::Android.Views.View iko4 = (iko3 as LinearLayout).GetChildAt(0);
                                        if (iko4 != null && iko4 is EditText && iko4.Tag.ToString().StartsWith("EmailAddress"))
                                        {
                                            (iko4 as EditText).Text = itm.Profile_Email;
                                        }
                                    }
                                    if (iko3 != null && iko3 is LinearLayout && iko3.Tag.ToString().StartsWith("LayOutNextFullname"))
                                    {
                                        global::Android.Views.View iko4 = (iko3 as LinearLayout).GetChildAt(0);
                                        if (iko4 != null && iko4 is EditText && iko4.Tag.ToString().StartsWith("NextFullname"))
                                        {
                                            (iko4 as EditText).Text = itm.Profile_Next_Of_Kin_Name;
                                        }
                                    }
                                    if (iko3 != null && iko3 is LinearLayout && iko3.Tag.ToString().StartsWith("LayOutNextPhonenumber"))
                                    {
                                        global::Android.Views.View iko4 = (iko3 as LinearLayout).GetChildAt(0);
                                        if (iko4 != null && iko4 is EditText && iko4.Tag.ToString().StartsWith("NextPhonenumber"))
                                        {
                                            (iko4 as EditText).Text = itm.Profile_Next_Of_Kin_Addy;
                                        }
                                    }
                                }
                            }
                        }
                        // Cleared only after every field has been written. If these assignments
                        // raise After_change, it finds the flag set and starts no new lookup.
                        IsFatchingProfile = false;
                }
            }
            catch (Exception Ex)
            {IsFatchingProfile = false;

            }
        }
        /// <summary>
        /// Copies the saved profile array into the main passenger form by fixed positions. Index 4
        /// is the phone, 0 to 2 are joined with spaces as the full name, 3 is gender, 5 is email, 6
        /// and 7 form the next-of-kin name, and 8 is the next-of-kin phone. For example, entries
        /// "A", "B", "C" give "A B C". A null entry leaves its field untouched.
        /// </summary>
        void ReplaceMySavedProfileForBooing(string[] Profile)
        {
            try
            {
                if (Profile !=null && Profile != null)
                {
                    // Set for the whole copy, so phone text written here does not start a server
                    // lookup through After_change. An array with fewer than nine entries throws
                    // part way, the catch clears the flag, and the fields already written keep
                    // their values.
                    IsFatchingProfile =true;
                    // Fetch the data from the main book-pass and replicate it visually
                    for (int iko = 0; iko <= BodyView.ChildCount; iko++)
                    {
                        global::Android.Views.View ikod = BodyView.GetChildAt(iko);
                        if (ikod != null && ikod is LinearLayout && ikod.Tag.ToString().StartsWith("MainFrame"))
                        {
                            LinearLayout iko1 = ikod as LinearLayout;
                            for (int iko2 = 0; iko2 <= iko1.ChildCount; iko2++)
                            {
                                global::Android.Views.View iko3 = iko1.GetChildAt(iko2);
                                if (iko3 != null && iko3 is LinearLayout && iko3.Tag.ToString().StartsWith("LayOutPhonenumber"))
                                {
                                    global::Android.Views.View iko4 = (iko3 as LinearLayout).GetChildAt(0);
                                    if (iko4 != null && iko4 is EditText && iko4.Tag.ToString().StartsWith("Phonenumber") && Profile[4] !=null)
                                    {
                                        (iko4 as EditText).Text = Profile[4];
                                    }
                                }
                                if (iko3 != null && iko3 is LinearLayout && iko3.Tag.ToString().StartsWith("LayOutFullname"))
                                {
                                    global::Android.Views.View iko4 = (iko3 as LinearLayout).GetChildAt(0);
                                    if (iko4 != null && iko4 is EditText && iko4.Tag.ToString().StartsWith("Fullname") && Profile[0] != null && Profile[1] !=null && Profile[2] !=null)
                                    {
                                        (iko4 as EditText).Text = Profile[0] + " " + Profile[1] + " " + Profile[2];
                                    }
                                }
                                if (iko3 != null && iko3 is LinearLayout && iko3.Tag.ToString().StartsWith("LayOutGender"))
                                {
                                    global::Android.Views.View iko4 = (iko3 as LinearLayout).GetChildAt(0);
                                    if (iko4 != null && iko4 is EditText && iko4.Tag.ToString().StartsWith("Gender") && Profile[3] !=null)
                                    {
                                        (iko4 as EditText).Text = Profile[3];
                                    }
                                }
                                if (iko3 != null && iko3 is LinearLayout && iko3.Tag.ToString().StartsWith("LayOutEmailAddress"))
                                {
                                    global::Android.Views.View iko4 = (iko3 as LinearLayout).GetChildAt(0);
                                    if (iko4 != null && iko4 is EditText && iko4.Tag.ToString().StartsWith("EmailAddress") && Profile[5] !=null)
                                    {
                                        (iko4 as EditText).Text = Profile[5];
                                    }
                                }
                                if (iko3 != null && iko3 is LinearLayout && iko3.Tag.ToString().StartsWith("LayOutNextFullname"))
                                {
                                    global::Android.Views.View iko4 = (iko3 as LinearLayout).GetChildAt(0);
                                    if (iko4 != null && iko4 is EditText && iko4.Tag.ToString().StartsWith("NextFullname") && Profile[6] !=null && Profile[7] !=null)
                                    {
                                        (iko4 as EditText).Text = Profile[6] + " " + Profile[7];
                                    }
                                }
                                if (iko3 != null && iko3 is LinearLayout && iko3.Tag.ToString().StartsWith("LayOutNextPhonenumber"))
                                {
                                    global::Android.Views.View iko4 = (iko3 as LinearLayout).GetChildAt(0);
                                    if (iko4 != null && iko4 is EditText && iko4.Tag.ToString().StartsWith("NextPhonenumber") && Profile[8] !=null)
                                    {
                                        (iko4 as EditText).Text = Profile[8];
                                    }
                                }
                            }
                        }
                    }
                    IsFatchingProfile = false;
                }
            }
            catch (Exception Ex)
            {
                                IsFatchingProfile = false;

            }
        }

        /// <summary>
        /// Pressing Done on the keyboard runs the same path as tapping Continue. Other IME actions
        /// do nothing.
        /// </summary>
        public void onEditAction(object sender, TextView.EditorActionEventArgs actionId)
        {
            if (actionId.ActionId == ImeAction.Done)
                Proceedbtn(sender, actionId);
        }

        /// <summary>
        /// Touch handler that only hides the keyboard, so the keyboard does not stay over the form.
        /// </summary>
        public void onChildAge1(object sender, global::Android.Views.View.TouchEventArgs er)
        {
            new HiddenKeyboard(this).HideKeybyActivity(HideSoftInputFlags.NotAlways);
        }
        /// <summary>
        /// Opens the child age picker only when settings are loaded, child booking is enabled and
        /// Settings.data is present. The chosen age is written to both the text and
        /// PrivateImeOptions of the tapped EditText. The keyboard is hidden first so it does not
        /// cover the picker.
        /// </summary>
        public void onChildAge(object sender, EventArgs er)
        {
            RunOnUiThread(() =>
            {
                if (UIValidation.Settings != null && UIValidation.ChildBookingIsEnabled)
                {
                    if (UIValidation.Settings != null && UIValidation.Settings.data != null)
                    {
                        EditText EditText1 = sender as EditText;
                        new HiddenKeyboard(this).HideKeybyActivity(HideSoftInputFlags.NotAlways);
                        DialogPicker.Droid.ClassicChildAgePicker StatePicker = new DialogPicker.Droid.ClassicChildAgePicker(this);
                        StatePicker.Propertices("Select Child Age", " ", "Ok", UIValidation.Settings);
                        StatePicker.ExitingRegistraion += (s, e) =>
                        {
                            EditText1.Text = StatePicker.SelectedAge.ToString();
                            EditText1.PrivateImeOptions = StatePicker.SelectedAge.ToString();
                        };
                        StatePicker.PresentClassicDoubleAlert();
                    }
                }
            });
        }
        /// <summary>
        /// Back, Finish and StartActivity each apply a slide animation after the base call.
        /// OverridePendingTransition only affects the transition when it comes right after the
        /// startActivity or finish call it follows, which is why it is placed after base.
        /// </summary>
        public override void OnBackPressed()
        {
            base.OnBackPressed();
            OverridePendingTransitionExit();
        }
        public override void StartActivity(Intent intent)
        {
            base.StartActivity(intent);
            OverridePendingTransitionEnter();
        }
        public override void Finish()
        {
            base.Finish();
            OverridePendingTransitionExit();
        }
        /// <summary>
        /// The enter and exit helpers pass the same pair of animation resources.
        /// </summary>
        protected void OverridePendingTransitionEnter()
        {
            OverridePendingTransition(Resource.Drawable.slideleft, Resource.Drawable.slideright);
        }

        protected void OverridePendingTransitionExit()
        {
            OverridePendingTransition(Resource.Drawable.slideleft, Resource.Drawable.slideright);
        }
    }
}
