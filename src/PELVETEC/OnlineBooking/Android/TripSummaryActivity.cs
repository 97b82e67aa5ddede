/*
 * Shows a trip summary screen for a bus booking. It reads JSON-encoded booking data from the
 * starting Intent into fields, builds a fixed header, scroll area and button bar in code, and then
 * fills an inflated summary layout with route, time, seat and fare figures for the outbound leg
 * and, on a round trip, the return leg. Fares are worked out per leg from the fare amount, seat
 * count, child count and the discount settings held in static UIValidation members. Continue
 * forwards the booking model and child count to SummaryActivity. Start, back and finish calls add
 * a fade transition.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;
using Android.Widget;
using ApiServiceModel.Shared;
using DeviceInterface.Droid;
using DialogBox.Droid;
using InterfaceCreator.Droid;
using Java.Lang;
using Newtonsoft.Json;
using Validation.Droid;
using Exception = System.Exception;
using Math = System.Math;
using Object = Java.Lang.Object;
using String = System.String;

namespace PELVETEC.OnlineBooking.Android
{
    /// <summary>
    /// Because these configuration changes are listed, keyboard, navigation and orientation changes
    /// do not recreate the activity, so the fields read in OnCreate stay as they are. The screen is
    /// locked to portrait, and AdjustNothing stops the soft keyboard from resizing the layout.
    /// </summary>
    [Activity(WindowSoftInputMode = SoftInput.AdjustNothing, ConfigurationChanges = ConfigChanges.Keyboard | ConfigChanges.KeyboardHidden | ConfigChanges.Navigation | ConfigChanges.Orientation,
        ScreenOrientation = ScreenOrientation.Portrait,
        Theme = "@style/Themes_ActionBarResizexxxx",
        Icon = "@drawable/Icon")]
    public class TripSummaryActivity : Activity
    {
        public List<ClassisPostBookingModel> PostFullBooking = new List<ClassisPostBookingModel>();
        public string[] BookingDetails = new string[80];
        SingleViewDialogBox _SingleViewDialogBox;
        DeviceScreen _DeviceInterface;
        /// <summary>
        /// Textcolor is used as the background colour of the root and header layouts, not as a text
        /// colour.
        /// </summary>
        Color Linecolor = Color.ParseColor("#efefef");
        Color Textcolor = Color.ParseColor("#084698");
        /// <summary>
        /// Seats chosen for the outbound leg, filled from the "RootSelectedSeats" extra. Its Count
        /// is the total passenger count that adults are derived from.
        /// </summary>
        List<ClassicSeatPickerModelReplacement> SelectedSeatsLooping = new List<ClassicSeatPickerModelReplacement>();
        /// <summary>
        /// Outbound bus data from the "RootBusDetails" extra. If that extra is missing, this stays
        /// a default instance, and the later time parsing will most likely fail and leave the
        /// summary empty.
        /// </summary>
        BusAvailableDetails BusDetails = new BusAvailableDetails();
        /// <summary>
        /// Number of child passengers from the "TotalChild" extra. It is 0 when the extra is
        /// absent. It is subtracted from each leg's seat count to get the adult count, for example
        /// 4 seats and 1 child give 3 adults.
        /// </summary>
        double TotalChild;
        public CouponModel Coupon = new CouponModel();

        public override void OnLowMemory()
        {
            base.OnLowMemory();
        }


        protected override void OnDestroy()
        {
            base.OnDestroy();
        }


        /// <summary>
        /// Return-leg data parsed from Cus.ExternalValues. It stays null when there is no
        /// "RootPostFull" extra or when ExternalValues does not parse. In that case, and when
        /// RootTripType is false, only the outbound summary is shown.
        /// </summary>
        private ReturnTripBookingAXI ReturnTripBookingAXI { get; set; }

        /// <summary>
        /// Each extra arrives as a string and is read with Get(...).ToString() before JSON or
        /// double parsing, so a missing key just leaves the field at its default. The extras must
        /// be read before CreateInterface, because CreateEditFeild reads these fields straight
        /// away.
        /// </summary>
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            _DeviceInterface = new DeviceScreen(this);
            _SingleViewDialogBox = new SingleViewDialogBox(this, false);

            try
            {
                //RootSelectedSeats
                if (Intent.Extras.ContainsKey("RootSelectedSeats"))
                {

                    var BookingJ1 = Intent.Extras.Get("RootSelectedSeats").ToString();
                    List<ClassicSeatPickerModelReplacement> SelectedSeatsLoopingJ = JsonConvert.DeserializeObject<List<ClassicSeatPickerModelReplacement>>(BookingJ1);
                    SelectedSeatsLooping.AddRange(SelectedSeatsLoopingJ);
                }


                if (Intent.Extras.ContainsKey("RootBusDetails"))
                {
                    var BusInfoJ = Intent.Extras.Get("RootBusDetails").ToString();
                    BusDetails = JsonConvert.DeserializeObject<BusAvailableDetails>(BusInfoJ);
                }

                if (Intent.Extras.ContainsKey("RootPostFull"))
                {
                    var PostFullJString = Intent.Extras.Get("RootPostFull").ToString();
                    var PostFullJValue = JsonConvert.DeserializeObject<ClassisPostBookingModel>(PostFullJString);
                    Cus = PostFullJValue;
                    try
                    {
                        // This inner catch keeps a bad or empty ExternalValues from closing the
                        // screen. The booking then falls back to a one-way summary.
                        ReturnTripBookingAXI = JsonConvert.DeserializeObject<ReturnTripBookingAXI>(Cus.ExternalValues);

                    }
                    catch (Exception e)
                    {

                    }
                }

                if (Intent.Extras.ContainsKey("TotalChild"))
                {
                    var TotalChildString = Intent.Extras.Get("TotalChild").ToString();
                    // double.Parse accepts both a number and a numeric string here, because the
                    // value is converted with ToString first. ContinuePressed passes it on as a
                    // double. Text that is not numeric throws, and the outer catch closes the
                    // screen.
                    TotalChild = double.Parse(TotalChildString);
                }

                // These two loaders run after the extras are read and before the interface is
                // built, so the summary is drawn only after they finish.
                new BookingSettingReady(this).LoadBookingReady();
                new LoadSettings(this).LoadBookingTrips();

                _DeviceInterface = new DeviceScreen(this);
                CreateInterface();
            }
            catch (Exception e)
            {
                // Any failure while reading extras or running the loaders leaves the screen.
                // Calling base.OnBackPressed skips this class's override, so no exit transition is
                // played.
                base.OnBackPressed();
            }
        }


        /// <summary>
        /// Builds the frame: a vertical root with a rounded header, a fixed-height white scroll
        /// area holding LineBodyView, and a bar with Go Back and Continue. The content view is set
        /// before CreateEditFeild fills LineBodyView, so the frame still appears if filling the
        /// summary fails. Exceptions here are swallowed, so a failure leaves the previous content
        /// view, or none.
        /// </summary>
        public void CreateInterface()
        {
            // Applied only to the Continue button, so that it fills the width left over after Go
            // Back.
            var FrameLayoutParameters = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.MatchParent);

            try
            {
                var Parent = new LinearLayout(this);
                var BackSpace = new Button(this);
                var RootView = new LinearLayout(this);
                new ViewCreator(this)
                    .CreateStandardLinearLayout(
                        RootView,
                        Orientation.Vertical,
                        1,
                        LinearLayout.LayoutParams.MatchParent,
                        LinearLayout.LayoutParams.MatchParent,
                        new[] { 0, 0, 0, 0 },
                        new[] { 0, 22, 0, 0 },
                        Textcolor
                    );

                RootView.FitsSystemWindows = true;
                RootView.AddView(
                    new ViewCreator(this)
                        .CreateStandardLinearLayout(
                            Parent,
                            Orientation.Horizontal,
                            1,
                            LinearLayout.LayoutParams.MatchParent,
                            LinearLayout.LayoutParams.WrapContent,
                            new[] { 0, 0, 0, 0 },
                            new[] { 0, 15, 0, 25 },
                            Textcolor
                        )
                );
                Parent.SetBackgroundResource(Resource.Drawable.Rounded_header);

                Parent.AddView(
                    new DisplayCreator(this)
                        .SetSubStandardTextView(
                            new TextView(this),
                            3,
                            LinearLayout.LayoutParams.MatchParent,
                            LinearLayout.LayoutParams.WrapContent,
                            new[] { 0, 0, 0, 0 },
                            new[] { 10, 8, 10, 8 },
                            Color.White,
                            20,
                            Color.Transparent,
                            0,
                            "Trip Summary",
                            TextAlignment.Center,
                            PaintFlags.FakeBoldText,
                            GravityFlags.Center
                        )
                );

                var GradientDrawable = new GradientDrawable();
                GradientDrawable.SetColor(Color.White);
                GradientDrawable.SetStroke(1, Color.LightGray);
                // BannerSize[1] sets the scroll area's height.
                var BannerSize = new ClassicGlobalLayout().GlobalLayout(this, 100, 350);


                var scrollView = new ScrollView(this);
                var linearLayout = new LinearLayout(this);
                var LinearLayoutparam = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.MatchParent)
                {
                    Height = BannerSize[1],
                    Width = LinearLayout.LayoutParams.MatchParent,
                    LeftMargin = 0,
                    RightMargin = 0,
                    TopMargin = 0,
                    BottomMargin = 0
                };
                scrollView.LayoutParameters = LinearLayoutparam;
                scrollView.Id = 4;
                scrollView.SetBackgroundColor((Color.White));
                scrollView.ScrollBy(0, 0);
                scrollView.ScrollTo(0, 0);
                scrollView.ScrollBarStyle = ScrollbarStyles.InsideOverlay;
                RootView.AddView(scrollView);
                // Replaces the white colour set above with a white fill that has a 1 pixel light
                // gray border.
                scrollView.Background = GradientDrawable;

                var LineBodyView = new LinearLayout(this);
                scrollView.AddView(
                    new ViewCreator(this)
                        .CreateStandardLinearLayout(
                            LineBodyView,
                            Orientation.Vertical,
                            4,
                            LinearLayout.LayoutParams.MatchParent,
                            LinearLayout.LayoutParams.WrapContent,
                            new[] { 0, 0, 0, 0 },
                            new[] { 0, 0, 0, 60 },
                            Color.White
                        )
                );

                var ButtonView = new LinearLayout(this)
                {
                    BaselineAligned = false
                };
                ButtonView.SetGravity(GravityFlags.Left);
                RootView.AddView(
                    new ViewCreator(this)
                        .CreateStandardLinearLayout(
                            ButtonView,
                            Orientation.Horizontal,
                            105,
                            LinearLayout.LayoutParams.MatchParent,
                            LinearLayout.LayoutParams.MatchParent,
                            new[] { 0, 0, 0, 0 },
                            new[] { 0, 0, 0, 0 },
                            Color.White
                        )
                );

                // One variable holds both buttons. Go Back's click handler must be attached before
                // the variable is reassigned to the Continue button at 254.
                var GoBackButton = new Button(this);
                ButtonView.AddView(
                    new ButtonCreator(this)
                        .CreateSubStandardButton(
                            GoBackButton,
                            9,
                            LinearLayout.LayoutParams.WrapContent,
                            LinearLayout.LayoutParams.MatchParent,
                            new[] { 0, 0, 0, 0 },
                            new[] { 20, 10, 20, 10 },
                            "Go Back",
                            15,
                            Color.ParseColor("#0c7dce"),
                            Color.Transparent,
                            0
                        )
                );

                GoBackButton.Gravity = GravityFlags.Left;
                // Go Back uses the BackPressed handler, which calls the base back behaviour
                // directly.
                GoBackButton.Click += BackPressed;
                GoBackButton = new Button(this);
                ButtonView.AddView(
                    new ButtonCreator(this)
                        .CreateSubStandardButton(
                            GoBackButton,
                            9,
                            LinearLayout.LayoutParams.MatchParent,
                            LinearLayout.LayoutParams.MatchParent,
                            new[] { 0, 0, 0, 0 },
                            new[] { 20, 10, 20, 10 },
                            "Continue",
                            15,
                            Color.ParseColor("#0c7dce"),
                            Color.Transparent,
                            0
                        )
                );

                GoBackButton.Gravity = GravityFlags.Right;
                // The MatchParent width lets Continue take the rest of the row, and Right gravity
                // pushes its text to the far edge.
                GoBackButton.LayoutParameters = FrameLayoutParameters;
                GoBackButton.Click += ContinuePressed;

                // The content view is set before the summary is added. A failure in
                // CreateEditFeild only leaves the scroll area empty; the header and buttons still
                // appear.
                SetContentView(RootView);
                CreateEditFeild(LineBodyView);

            }
            catch (Exception)
            {

            }
        }


        /// <summary>
        /// Fills the summary layout and appends it to BodyView. The outbound leg is handled first
        /// and the return leg second, using the same steps, with the fare variables reset between
        /// them. TotalAmountPayable adds up both leg totals for the grand total. Any exception is
        /// caught at the end, before OutboundView is added, so a failure leaves the body empty and
        /// does not show a partial summary.
        /// </summary>
        public void CreateEditFeild(LinearLayout BodyView)
        {
            double TotalAmountPayable = 0;
            try
            {
                var BannerSize = new ClassicGlobalLayout().GlobalLayout(this, 100, 40);

                var ed = new GradientDrawable();
                ed.SetColor(Color.White);
                ed.SetStroke(1, Color.LightGray);
                ed.SetCornerRadius(0f);
                ed.SetShape(ShapeType.Rectangle);
                Color Linecolor = Color.ParseColor("#efefef");

                new UIValidation().RetriveUserProfile();


                // Inflated with no parent, so the layout is attached by hand at the end and only
                // once it is fully filled.
                View OutboundView = (View)base.LayoutInflater.Inflate(Resource.Layout.OutboundTripSummary, null);
                // The trip-type row is shown only on a round trip, where the outbound leg is
                // labelled "Trip". On a one-way booking the row is hidden.
                if (ReturnTripBookingAXI != null && ReturnTripBookingAXI.RootTripType)
                {
                    OutboundView.FindViewById<TextView>(Resource.Id.TripSummary_TripType_Value).Text = "Trip";
                }
                else
                {
                    OutboundView.FindViewById<LinearLayout>(Resource.Id.TripSummary_TripState_Root).Visibility = ViewStates.Gone;
                }
                // The outbound route text comes from the static UIValidation.RouteVehicleType, not
                // from BusDetails. The return leg uses its own bus details.
                OutboundView.FindViewById<TextView>(Resource.Id.TripSummary_Routes_Value).Text = UIValidation.RouteVehicleType.BusLoading_Office +
                          " -> " + UIValidation.RouteVehicleType.BusDestination;

                char[] delimiterChars = { ',', ' ' };
                // The departure value is split on commas and spaces, and the second token must be
                // a time. For example, "Mon 08:30" gives words[1] = "08:30", shown as "08:30 AM".
                // A comma followed by a space gives an empty words[1], which DateTime.Parse
                // rejects, and the final catch then drops the whole summary.
                string[] words = (BusDetails.BusDeparture_Time).ToString().Split(delimiterChars);
                string BusDistance = "";
                // Distance is taken only from the first row's first element, and only when its
                // Status is "OK". Rows[0] must contain at least one element. Otherwise the
                // distance row is hidden.
                if (UIValidation.RouteSummary != null && UIValidation.RouteSummary.Rows != null && UIValidation.RouteSummary.Rows.Count > 0 &&
                     UIValidation.RouteSummary.Rows[0].Elements[0].Status.Equals("OK"))
                {
                    BusDistance = UIValidation.RouteSummary.Rows[0].Elements[0].Distance.MasuredDistance;
                    OutboundView.FindViewById<TextView>(Resource.Id.TripSummary_Distance_Value).Text = BusDistance;
                }
                else
                {
                    OutboundView.FindViewById<LinearLayout>(Resource.Id.TripSummary_Distance_Root).Visibility = ViewStates.Gone;
                }
                var TripDepature = OutboundView.FindViewById<TextView>(Resource.Id.TripSummary_DepatureTime_Value);
                TripDepature.Text = DateTime.Parse(words[1]).ToString("hh:mm tt");
                var TripDepatureDate = OutboundView.FindViewById<TextView>(Resource.Id.TripSummary_DepatureDate_Value);

                var _startDateValue = BusDetails.BusTrip_Date;
                // The trip date is turned into text and parsed back. It is then shown with the
                // full month name, a two-digit day and a four-digit year.
                _startDateValue = DateTime.Parse(_startDateValue.ToString());
                TripDepatureDate.Text = _startDateValue.ToString("MMMM dd, yyyy");
                string VehicleName = BusDetails.BusVehicleGroupTag_Name;
                OutboundView.FindViewById<TextView>(Resource.Id.TripSummary_VehicleName_Value).Text = VehicleName;
                var SeatNumberTextView = OutboundView.FindViewById<TextView>(Resource.Id.TripSummary_SeatChosen_Value);
                SeatNumberTextView.Text = "";
                SeatNumberTextView.Text = "";
                // Builds a bracketed list from the seat numbers, for example seats 3 and 7 give "[
                // 3 , 7 ]". With no seats selected, the loop does not run and the text is just "
                // ]".
                foreach (var seatinfo in SelectedSeatsLooping)
                {
                    if (String.IsNullOrEmpty(SeatNumberTextView.Text) || String.IsNullOrWhiteSpace(SeatNumberTextView.Text))
                    {
                        SeatNumberTextView.Text = SeatNumberTextView.Text + "[ " + seatinfo.SeatNumber;
                    }
                    else
                    {
                        SeatNumberTextView.Text = SeatNumberTextView.Text + " , " + seatinfo.SeatNumber;
                    }

                }
              
                SeatNumberTextView.Text = SeatNumberTextView.Text + " ]";
                string TotalSeatsPassegerString = "";
                // The adult count is the seat count minus TotalChild, and "Children" is used from
                // 2 up. For example, 3 seats with 1 child give "2 Adult, 1 Child". With no
                // children the text is only the seat count, for example "3 Adult".
                if (TotalChild >= 1)
                {
                    string childString = "";
                    if (TotalChild >= 2)
                    {
                        childString = " Children";
                    }
                    else
                    {
                        childString = " Child";
                    }
                    TotalSeatsPassegerString = TotalSeatsPassegerString + (SelectedSeatsLooping.Count - TotalChild) + " Adult, " + TotalChild + childString;
                }
                else
                {
                    TotalSeatsPassegerString = TotalSeatsPassegerString + SelectedSeatsLooping.Count + " Adult";
                }

                //Fare
                var BusFareAmount = BusDetails.BusFareAmount;
                // The string values are shown as currency. GenuineAdultDiscount and
                // GenuineChildDiscount are per-passenger amounts, and they count only when they
                // are 1 or more.
                string AdultDiscount = "";
                string ChildDiscount = "";
                string AdultAmount = "";
                string ChildAmount = "";
                double GenuineAdultDiscount = 0;
                double GenuineChildDiscount = 0;
                double TotalAdultAmount = 0;
                double TotalChildAmount = 0;
                string TotalAmount = "";
                // If Settings or its data is null, or auto discount is off, GenuineAdultDiscount
                // stays 0 and adults are charged the full BusFareAmount.
                if (UIValidation.Settings != null && UIValidation.Settings.data != null)
                {
                    // The adult discount comes either from the passenger coupon percentage, when
                    // UsePercent matches the default-coupon flag, or from that
                    // coupon's fixed Couponvalue. In both cases GenuineAdultDiscount holds the
                    // value later multiplied by the adult count.
                    if (UIValidation.Settings.data.enableAutoDiscount == ClassicFareDiscounter.HasAdultDiscount.ToString())
                    {
                        if (UIValidation.PassegersCouponSettings != null &&
                            UIValidation.PassegersCouponSettings != null &&
                            UIValidation.PassegersCouponSettings.UsePercent ==
                                        ClassicFareDiscounter.HasDefaultCouponeCode.ToString())
                        {
                            // GetDiscount returns an object, and the result is used only when it
                            // is a boxed double. It is passed through ToString and double.Parse to
                            // get the value. A Couponpercent that is not numeric throws here, and
                            // the summary is dropped.
                            var InvalidCoupon = new DiscountCalculation(this, this).GetDiscount(BusDetails.BusFareAmount,
                                            double.Parse(
                                                UIValidation.PassegersCouponSettings.Couponpercent));
                            if (InvalidCoupon != null && InvalidCoupon is double)
                            {
                                AdultDiscount = DiscountCalculation
                                    .GetChildDiscountMinor(BusDetails.BusFareAmount, double.Parse(InvalidCoupon.ToString()))
                                    .ToString();
                                GenuineAdultDiscount = double.Parse(InvalidCoupon.ToString());

                            }
                        }
                        else
                        {
                            double AdultCouponDiscount = 0;

                            // With no coupon in force, AdultCouponDiscount stays 0, so the adult
                            // fare falls back to the full BusFareAmount below.
                            if (UIValidation.PassegersCouponSettings != null)
                            {
                                AdultCouponDiscount = new DiscountCalculation(this, this).GetMainFare(BusDetails.BusFareAmount,
                                    double.Parse(UIValidation.PassegersCouponSettings.Couponvalue));
                            }
                            // The shown adult discount is what GetChildDiscountMinor returns for
                            // the fare and the per-adult amount. With no coupon settings, that
                            // amount is 0.
                            var InvalidCoupon = DiscountCalculation
                                    .GetChildDiscountMinor(BusDetails.BusFareAmount, double.Parse(AdultCouponDiscount.ToString()));

                            AdultDiscount = InvalidCoupon.ToString();

                            GenuineAdultDiscount = AdultCouponDiscount;
                        }

                    }
                }

                // The child discount applies only when there is at least one child and the child
                // discount setting matches HasChildDiscount. The setting's ChildDiscount text must
                // parse as a number.
                if (TotalChild >= 1)
                {
                    if (UIValidation.Settings != null && UIValidation.Settings.data != null)
                    {
                        if (UIValidation.Settings.data.enableChildDiscount ==
                            ClassicFareDiscounter.HasChildDiscount.ToString())
                        {
                            var InvalidCoupon = new DiscountCalculation(this, this)
                                .GetDiscount(BusDetails.BusFareAmount, double.Parse(UIValidation.Settings.data.ChildDiscount));
                            double DiscountPercent = 0;
                            if (InvalidCoupon != null && InvalidCoupon is double)
                            {
                                 DiscountPercent = double.Parse(InvalidCoupon.ToString());
                                ChildDiscount = ChildDiscount + DiscountCalculation.GetChildDiscountMinor(BusDetails.BusFareAmount, double.Parse(DiscountPercent.ToString()));
                                GenuineChildDiscount = DiscountPercent;
                            }

                        }
                    }

                }


                // Values below 1, including the default 0, count as no discount, and the full fare
                // is used. For example, with 4 seats, 1 child, a fare of 5000 and a per-adult
                // amount of 4500, the adult total is 3 × 4500 = 13500. Without a discount it is 3
                // × 5000 = 15000.
                if (GenuineAdultDiscount >= 1)
                {
                    TotalAdultAmount = (SelectedSeatsLooping.Count - TotalChild) * GenuineAdultDiscount;
                    AdultAmount = TotalAdultAmount.ToString();
                }
                else
                {
                    TotalAdultAmount = (SelectedSeatsLooping.Count - TotalChild) * BusDetails.BusFareAmount;
                    AdultAmount = TotalAdultAmount.ToString();
                }


                // The child total is counted only when a child discount amount of 1 or more was
                // found. For example, 1 child at 3000 gives 3000. Otherwise children add 0 to the
                // leg total.
                if (GenuineChildDiscount >= 1)
                {
                    TotalChildAmount = TotalChild * GenuineChildDiscount;
                    ChildAmount = ChildAmount + TotalChildAmount;
                }
                else
                {
                    TotalChildAmount = 0;
                }

                TotalAmount = (TotalAdultAmount + TotalChildAmount).ToString();
                // The outbound leg total is stored here. On a round trip, the return total is
                // added later, and the sum becomes the grand total.
                TotalAmountPayable = TotalAmountPayable + (TotalAdultAmount + TotalChildAmount);


                //Total Seat Selected
                OutboundView.FindViewById<TextView>(Resource.Id.TripSummary_SeatCount_Value).Text = TotalSeatsPassegerString;
                // Each amount is passed through UIValidation.DsCurrency and shown with a naira
                // sign in front.
                OutboundView.FindViewById<TextView>(Resource.Id.TripSummary_InitialFareAmt_Value).Text = "₦ " +
                               UIValidation.DsCurrency(BusFareAmount);


                OutboundView.FindViewById<TextView>(Resource.Id.TripSummary_AdultDiscount_AdultValue).Text = "₦ " +
                              UIValidation.DsCurrency(AdultDiscount);

                if (TotalChild >= 1)
                {
                    OutboundView.FindViewById<TextView>(Resource.Id.TripSummary_ChildDiscount_AdultValue).Text = "₦ " +
                                  UIValidation.DsCurrency(ChildDiscount);
                }
                else
                {
                    // Rows that do not apply are hidden with Gone, so they take up no space in the
                    // layout.
                    OutboundView.FindViewById<LinearLayout>(Resource.Id.TripSummary_ChildDiscount_Root).Visibility = ViewStates.Gone;
                }

                OutboundView.FindViewById<TextView>(Resource.Id.TripSummary_DiscountAmountTotalAdult_Value).Text = "₦ " +
               UIValidation.DsCurrency(AdultAmount);
                OutboundView.FindViewById<TextView>(Resource.Id.TripSummary_DiscountAmountTotalAdult_Title).Text =
                              "Discounted Total Adult X " + (SelectedSeatsLooping.Count - TotalChild);
                // The child total row needs both at least one child and a child discount amount.
                // If either is missing, the row is hidden.
                if (TotalChild >= 1 && GenuineChildDiscount >= 1)
                {

                    OutboundView.FindViewById<TextView>(Resource.Id.TripSummary_DiscountAmountTotalChild_Value).Text = "₦ " +
           UIValidation.DsCurrency(ChildAmount);
                    OutboundView.FindViewById<TextView>(Resource.Id.TripSummary_DiscountAmountTotalChild_Title).Text =
               "Discounted Total Child X " + TotalChild;
                }
                else
                {
                    OutboundView.FindViewById<LinearLayout>(Resource.Id.TripSummary_DiscountAmountTotalChild_Root).Visibility = ViewStates.Gone;
                }


                OutboundView.FindViewById<TextView>(Resource.Id.TripSummary_TotalFareAmt_Value).Text = "₦ " +
           UIValidation.DsCurrency(TotalAmount);


                // The return leg uses the seats and bus details from ReturnTripBookingAXI.
                // TotalChild and the discount settings are the same as for the outbound leg.
                if (ReturnTripBookingAXI != null && ReturnTripBookingAXI.RootTripType)
                {
                    var ReturnBusDetails = ReturnTripBookingAXI.RoundTripBusAvailableDetails;
                    var ReturnSelectedSeats = ReturnTripBookingAXI.RoundTripSelectedSeats;

                    OutboundView.FindViewById<TextView>(Resource.Id.ReturnTripSummary_TripType_Value).Text = "Return-Trip";
                    OutboundView.FindViewById<TextView>(Resource.Id.ReturnTripSummary_Routes_Value).Text = ReturnBusDetails.BusLoading_Office +
                              " -> " + ReturnBusDetails.BusDestination;

                    delimiterChars = new[] { ',', ' ' };
                    // Same rule as the outbound leg: the second token of the return departure
                    // value must be a time.
                    words = (ReturnBusDetails.BusDeparture_Time).ToString().Split(delimiterChars);
                    BusDistance = "";
                    // The distance comes from the same UIValidation.RouteSummary element used for
                    // the outbound leg.
                    if (UIValidation.RouteSummary != null && UIValidation.RouteSummary.Rows != null && UIValidation.RouteSummary.Rows.Count > 0 &&
                         UIValidation.RouteSummary.Rows[0].Elements[0].Status.Equals("OK"))
                    {
                        BusDistance = UIValidation.RouteSummary.Rows[0].Elements[0].Distance.MasuredDistance;
                        OutboundView.FindViewById<TextView>(Resource.Id.ReturnTripSummary_Distance_Value).Text = BusDistance;
                    }
                    else
                    {
                        OutboundView.FindViewById<LinearLayout>(Resource.Id.ReturnTripSummary_Distance_Root).Visibility = ViewStates.Gone;
                    }
                    var ReturnTripDepature = OutboundView.FindViewById<TextView>(Resource.Id.ReturnTripSummary_DepatureTime_Value);
                    ReturnTripDepature.Text = DateTime.Parse(words[1]).ToString("hh:mm tt");
                    var ReturnTripDepatureDate = OutboundView.FindViewById<TextView>(Resource.Id.ReturnTripSummary_DepatureDate_Value);

                    _startDateValue = ReturnBusDetails.BusTrip_Date;
                    _startDateValue = DateTime.Parse(_startDateValue.ToString());
                    ReturnTripDepatureDate.Text = _startDateValue.ToString("MMMM dd, yyyy");
                    OutboundView.FindViewById<TextView>(Resource.Id.ReturnTripSummary_VehicleName_Value).Text = ReturnBusDetails.BusVehicleGroupTag_Name;
                    var ReturnSeatNumberTextView = OutboundView.FindViewById<TextView>(Resource.Id.ReturnTripSummary_SeatChosen_Value);
                    ReturnSeatNumberTextView.Text = "";
                    foreach (var seatinfo in ReturnSelectedSeats)
                    {
                        if (String.IsNullOrEmpty(ReturnSeatNumberTextView.Text) || String.IsNullOrWhiteSpace(ReturnSeatNumberTextView.Text))
                        {
                            ReturnSeatNumberTextView.Text = ReturnSeatNumberTextView.Text + "[ " + seatinfo.SeatNumber;
                        }
                        else
                        {
                            ReturnSeatNumberTextView.Text = ReturnSeatNumberTextView.Text + " , " + seatinfo.SeatNumber;
                        }
                    }

                    ReturnSeatNumberTextView.Text = ReturnSeatNumberTextView.Text + " ]";
                    TotalSeatsPassegerString = "";
                    if (TotalChild >= 1)
                    {
                        string childString = "";
                        if (TotalChild >= 2)
                        {
                            childString = " Children";
                        }
                        else
                        {
                            childString = " Child";
                        }
                        // The same child count is taken off the return seat count. For example, 2
                        // return seats with 1 child give "1 Adult, 1 Child".
                        TotalSeatsPassegerString = TotalSeatsPassegerString + (ReturnSelectedSeats.Count - TotalChild) + " Adult, " + TotalChild + childString;
                    }
                    else
                    {
                        TotalSeatsPassegerString = TotalSeatsPassegerString + ReturnSelectedSeats.Count + " Adult";
                    }

                    //Fare
                    BusFareAmount = ReturnBusDetails.BusFareAmount;
                    // Reset before the return calculation, so that discounts and totals from the
                    // outbound leg do not carry over into the return figures.
                    AdultDiscount = "";
                    ChildDiscount = "";
                    AdultAmount = "";
                    ChildAmount = "";
                    GenuineAdultDiscount = 0;
                    GenuineChildDiscount = 0;
                    TotalAdultAmount = 0;
                    TotalChildAmount = 0;
                    TotalAmount = "";
                    if (UIValidation.Settings != null && UIValidation.Settings.data != null)
                    {
                        if (UIValidation.Settings.data.enableAutoDiscount == ClassicFareDiscounter.HasAdultDiscount.ToString())
                        {
                            if (UIValidation.PassegersCouponSettings != null &&
                                UIValidation.PassegersCouponSettings != null &&
                                UIValidation.PassegersCouponSettings.UsePercent ==
                                            ClassicFareDiscounter.HasDefaultCouponeCode.ToString())
                            {
                                var InvalidCoupon = new DiscountCalculation(this, this).GetDiscount(ReturnBusDetails.BusFareAmount,
                                                double.Parse(
                                                    UIValidation.PassegersCouponSettings.Couponpercent));
                                if (InvalidCoupon != null && InvalidCoupon is double)
                                {
                                    AdultDiscount = DiscountCalculation
                                        .GetChildDiscountMinor(ReturnBusDetails.BusFareAmount, double.Parse(InvalidCoupon.ToString()))
                                        .ToString();
                                    GenuineAdultDiscount = double.Parse(InvalidCoupon.ToString());
                                }
                            }
                            else
                            {
                                double AdultCouponDiscount = 0;

                                if (UIValidation.PassegersCouponSettings != null)
                                {
                                    AdultCouponDiscount = new DiscountCalculation(this, this).GetMainFare(ReturnBusDetails.BusFareAmount,
                                        double.Parse(UIValidation.PassegersCouponSettings.Couponvalue));
                                }
                                AdultDiscount = DiscountCalculation
                                        .GetChildDiscountMinor(ReturnBusDetails.BusFareAmount, double.Parse(AdultCouponDiscount.ToString()))
                                        .ToString();

                                GenuineAdultDiscount = AdultCouponDiscount;
                            }
                        }
                    }

                    if (TotalChild >= 1)
                    {
                        if (UIValidation.Settings != null && UIValidation.Settings.data != null)
                        {
                            if (UIValidation.Settings.data.enableChildDiscount ==
                                ClassicFareDiscounter.HasChildDiscount.ToString())
                            {
                                var InvalidCoupon = new DiscountCalculation(this, this)
                                    .GetDiscount(ReturnBusDetails.BusFareAmount, double.Parse(UIValidation.Settings.data.ChildDiscount));
                                double DiscountPercent = 0;
                                if (InvalidCoupon != null && InvalidCoupon is double)
                                {
                                    DiscountPercent = double.Parse(InvalidCoupon.ToString());
                                    ChildDiscount = ChildDiscount + DiscountCalculation.GetChildDiscountMinor(ReturnBusDetails.BusFareAmount, double.Parse(DiscountPercent.ToString()));
                                    GenuineChildDiscount = DiscountPercent;
                                }
                            }
                        }
                    }


                    // Same rule as the outbound leg, using the return fare and the return seat
                    // count.
                    if (GenuineAdultDiscount >= 1)
                    {
                        TotalAdultAmount = (ReturnSelectedSeats.Count - TotalChild) * GenuineAdultDiscount;
                        AdultAmount = TotalAdultAmount.ToString();
                    }
                    else
                    {
                        TotalAdultAmount = (ReturnSelectedSeats.Count - TotalChild) * ReturnBusDetails.BusFareAmount;
                        AdultAmount = TotalAdultAmount.ToString();
                    }


                    if (GenuineChildDiscount >= 1)
                    {
                        TotalChildAmount = TotalChild * GenuineChildDiscount;
                        ChildAmount = ChildAmount + TotalChildAmount;
                    }
                    else
                    {
                        TotalChildAmount = 0;
                    }

                    TotalAmount = (TotalAdultAmount + TotalChildAmount).ToString();
                    // After this line, TotalAmountPayable holds both legs. For example, 13500
                    // outbound plus 12000 return gives 25500.
                    TotalAmountPayable = TotalAmountPayable + (TotalAdultAmount + TotalChildAmount);


                    //Total Seat Selected
                    OutboundView.FindViewById<TextView>(Resource.Id.ReturnTripSummary_SeatCount_Value).Text = TotalSeatsPassegerString;
                    OutboundView.FindViewById<TextView>(Resource.Id.ReturnTripSummary_InitialFareAmt_Value).Text = "₦ " +
                                   UIValidation.DsCurrency(BusFareAmount);


                    OutboundView.FindViewById<TextView>(Resource.Id.ReturnTripSummary_AdultDiscount_AdultValue).Text = "₦ " +
                                  UIValidation.DsCurrency(AdultDiscount);

                    if (TotalChild >= 1)
                    {
                        OutboundView.FindViewById<TextView>(Resource.Id.ReturnTripSummary_ChildDiscount_AdultValue).Text = "₦ " +
                                      UIValidation.DsCurrency(ChildDiscount);
                    }
                    else
                    {
                        OutboundView.FindViewById<LinearLayout>(Resource.Id.ReturnTripSummary_ChildDiscount_Root).Visibility = ViewStates.Gone;
                    }

                    OutboundView.FindViewById<TextView>(Resource.Id.ReturnTripSummary_DiscountAmountTotalAdult_Value).Text = "₦ " +
                   UIValidation.DsCurrency(AdultAmount);
                    OutboundView.FindViewById<TextView>(Resource.Id.ReturnTripSummary_DiscountAmountTotalAdult_Title).Text =
                                  "Discounted Total Adult X " + (ReturnSelectedSeats.Count - TotalChild);
                    if (TotalChild >= 1 && GenuineChildDiscount >= 1)
                    {
                        OutboundView.FindViewById<TextView>(Resource.Id.ReturnTripSummary_DiscountAmountTotalChild_Value).Text = "₦ " +
               UIValidation.DsCurrency(ChildAmount);
                        OutboundView.FindViewById<TextView>(Resource.Id.ReturnTripSummary_DiscountAmountTotalChild_Title).Text =
                   "Discounted Total Child X " + TotalChild;
                    }
                    else
                    {
                        OutboundView.FindViewById<LinearLayout>(Resource.Id.ReturnTripSummary_DiscountAmountTotalChild_Root).Visibility = ViewStates.Gone;
                    }


                    OutboundView.FindViewById<TextView>(Resource.Id.ReturnTripSummary_TotalFareAmt_Value).Text = "₦ " +
               UIValidation.DsCurrency(TotalAmount);


                    if (ReturnTripBookingAXI != null)
                    {
                        if (ReturnTripBookingAXI.RootTripType)
                        {
                            // The grand total is written only on a round trip. On a one-way
                            // booking, this view keeps whatever the layout gave it.
                            OutboundView.FindViewById<TextView>(Resource.Id.TripSummary_GrandTotalAmt_Value).Text = "₦ " +
                                         UIValidation.DsCurrency(TotalAmountPayable.ToString());
                        }

                    }
                }
                else
                {
                    // On a one-way booking, the whole return section is hidden.
                    OutboundView.FindViewById<LinearLayout>(Resource.Id.ReturnTripSummary_Root).Visibility = ViewStates.Gone;
                }
                ((LinearLayout)BodyView).AddView(OutboundView);
            }
            catch (Exception FieldE)
            {
                // On failure, only the message is captured. OutboundView is not added, so the
                // scroll area stays empty.
                var message = FieldE.Message;
            }
        }


        /// <summary>
        /// Handler for the Go Back button. It calls the base back behaviour directly, so this
        /// class's OnBackPressed override and its transition are skipped.
        /// </summary>
        public void BackPressed(object sender, EventArgs e)
        {
            try
            {
                base.OnBackPressed();
            }
            catch (Exception ExC)
            {

            }
        }

        /// <summary>
        /// The booking model read from "RootPostFull". ContinuePressed forwards it unchanged. If
        /// that extra was missing, a new default instance is forwarded instead.
        /// </summary>
        public ClassisPostBookingModel Cus = new ClassisPostBookingModel();
        /// <summary>
        /// Passes on the same extra keys this activity reads, "RootPostFull" and "TotalChild". The
        /// child count is sent as a double. Seat and bus details are not forwarded.
        /// </summary>
        public void ContinuePressed(object sender, EventArgs e)
        {
            Intent intent = new Intent(this, typeof(SummaryActivity));
            intent.PutExtra("RootPostFull", JsonConvert.SerializeObject(Cus));
            intent.PutExtra("TotalChild", TotalChild);

            // This goes through the StartActivity override below, so the enter transition plays.
            StartActivity(intent);
        }

        /// <summary>
        /// The transition is set right after the base call, because Android applies a pending
        /// transition only when it directly follows a start or a finish.
        /// </summary>
        public override void OnBackPressed()
        {
            base.OnBackPressed();
            OverridePendingTransitionExit();
        }

        /// <summary>
        /// Every start made from this activity, including Continue, gets the fade-in enter
        /// animation.
        /// </summary>
        public override void StartActivity(Intent intent)
        {
            base.StartActivity(intent);
            OverridePendingTransitionEnter();
        }

        /// <summary>
        /// Finishing the activity in code also plays the exit transition set just after.
        /// </summary>
        public override void Finish()
        {
            base.Finish();
            OverridePendingTransitionExit();
        }

        /// <summary>
        /// Fades the incoming screen in and leaves the outgoing screen where it is.
        /// </summary>
        protected void OverridePendingTransitionEnter()
        {
            OverridePendingTransition(Resource.Animation.fade_in, Resource.Animation.stay_still);
        }

        /// <summary>
        /// Uses the same animation pair as the enter transition.
        /// </summary>
        protected void OverridePendingTransitionExit()
        {
            OverridePendingTransition(Resource.Animation.fade_in, Resource.Animation.stay_still);
        }

        protected override void OnResume()
        {
            base.OnResume();
        }

        protected override void OnPause()
        {
            base.OnPause();
        }
    }
}
