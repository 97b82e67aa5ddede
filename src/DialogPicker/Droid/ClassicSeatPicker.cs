/*
 * Shows a full-screen seat-selection dialog for one bus trip, locks or releases each tapped seat
 * through the booking API, and keeps a running seat count and fare total. The constructor prepares
 * the dialog and its key handler. WinLaod stores the trip data, clears any earlier selection and
 * builds the layout through SetControlles, and PresentSeatPicker then shows it. Seat taps go to
 * SeatChoosing, which swaps the tapped button for a spinner with AddProgress and RemoveProgress
 * while a request runs, and records each locked seat in SelectedSeats. Continue raises LeftEvent,
 * the header back button raises RightEvent, and a bus-arrival reply raises BusArrival; each of
 * these closes the dialog, with the back paths first releasing any seats still held.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using ApiServiceModel.Shared;
using ApiServices.Droid;
using DeviceInterface.Droid;
using PELVETEC.OnlineBooking.Android;
using InterfaceCreator.Droid;
using Validating.Droid;
using Validation.Droid;
using static Android.Views.View;
using static ApiServices.Droid.ProvideMainBookingDetails;
using static Validation.Droid.ClassicGlobalLayout;
using static Validation.Droid.UIValidation;
using static Validation.Droid.UIValidateAlert;

namespace DialogPicker.Droid
{
    /// <summary>
    /// Owns one Dialog for its whole lifetime. WinLaod has to run before PresentSeatPicker, because
    /// the price, total and counter views that seat taps update only exist after SetControlles has
    /// built them.
    /// </summary>
    public class ClassicSeatPicker
    {
        //Seat Validatiing and booking field
        public List<ClassicSeatPickerModel> SelectedSeats = new List<ClassicSeatPickerModel>();
        /// <summary>
        /// BusArrival is raised with null sender and args, so subscribers read the message from
        /// this field, which is set just before the event fires.
        /// </summary>
        public string OnBusArrivalmsg;

        /// <summary>
        /// True until Continue succeeds. While it is true, the back key releases selected seats
        /// before hiding the dialog. Once it is set false together with IsDissmissByContinueBtn,
        /// back only hides the dialog and the seats stay locked.
        /// </summary>
        bool EnterOnLockSeatSelected = true;

        Activity page;
        /// <summary>
        /// Header text view that shows the number of selected seats as a bare number. The back-key
        /// release loop parses it with double.Parse and decrements it, so it must always hold
        /// numeric text.
        /// </summary>
        TextView E_commerce;
        string title { get; set; }
        string message { get; set; }
        string Accepttxt { get; set; }
        /// <summary>
        /// Created in the constructor. Hide keeps the dialog window so it can be shown again, while
        /// Dismiss removes it.
        /// </summary>
        Dialog _ContentDialog;

        bool IsPresented;
        /// <summary>
        /// Set true only when SetControlles finishes building the layout, and false if that build
        /// threw.
        /// </summary>
        public bool CanPresent;

        bool IsDissmissByContinueBtn;
        /// <summary>
        /// Set while the back-key handler awaits unlock requests. During that time SeatChoosing
        /// ignores taps and Continue shows a "Verifying seat" toast.
        /// </summary>
        bool IsProcessingByHardWareButton;
        TextView Price;
        TextView Discount;
        TextView Total;
        /// <summary>
        /// The spinner that currently stands in place of a seat button. Only one exists at a time,
        /// paired with SeatParent.
        /// </summary>
        ProgressBar LayoutProgressBar;

        BusDisplay _BusDisplay;
        double BusTripId;
        /// <summary>
        /// True between AddProgress and RemoveProgress, so SeatChoosing starts at most one lock or
        /// unlock request at a time.
        /// </summary>
        bool IsProcessing;
        protected DeviceScreen _DeviceInterface;

        /// <summary>
        /// PickerPresentation fires just before the dialog is shown.
        /// </summary>
        public event EventHandler PickerPresentation;
        /// <summary>
        /// RightEvent fires from the header back button, LeftEvent after a successful Continue, and
        /// BusArrival when the lock reply reports the bus has arrived.
        /// </summary>
        public event EventHandler RightEvent, LeftEvent, BusArrival;
        /// <summary>
        /// SeatParent is the layout that held the last seat button swapped out by AddProgress;
        /// RemoveProgress puts the button back into it.
        /// </summary>
        LinearLayout HeaderView, BodyView, SeatParent;
        int FontSize;
        ScrollView ScrollTop, ScrollButtom;
        /// <summary>
        /// AvaSeats supplies BusTripID for every API call and BusFareAmount for the price and total
        /// lines.
        /// </summary>
        BusAvailableDetails AvaSeats { get; set; }
        string[] RefreshBusAvailable { get; set; }
        string[] BlockedSeats { get; set; }
        /// <summary>
        /// RootDestinationIdMessage goes only into the lock URL, while PrivateRefCode goes into
        /// both the lock and the unlock URLs.
        /// </summary>
        string RootDestinationIdMessage;
        string PrivateRefCode;
        /// <summary>
        /// Builds only the empty dialog and its key handling. The content is created later by
        /// WinLaod.
        /// </summary>
        public ClassicSeatPicker(Activity Page)
        {
            page = Page;
            _BusDisplay = _BusDisplay;
            _ContentDialog = new Dialog(page);
            IntanciateDialog();
        }

        /// <summary>
        /// Continue requires strictly more seats than this value. For example, TotalChild 2 means
        /// at least 3 seats must be selected.
        /// </summary>
        double TotalChild;
        /// <summary>
        /// RequestFeature for NoTitle must run before any content is set, which is why it happens
        /// here, ahead of SetContentView in SetControlles. Any exception is caught and dropped,
        /// which leaves the dialog partly configured.
        /// </summary>
        protected void IntanciateDialog()
        {
            try
            {
                _DeviceInterface = new DeviceScreen(page);
                _ContentDialog.Window.RequestFeature(WindowFeatures.NoTitle);
                // Every key pressed while the dialog is focused reaches this handler. Keys other
                // than Back are passed on unhandled.
                _ContentDialog.KeyPress += BackPressed_ToOnlockSeats;
                // Receives the same dialog instance this picker shows, and is started immediately.
                SignOutSeatChatDialog _SignOutSeatChatDialog = new SignOutSeatChatDialog(page, _ContentDialog, 5);
                _SignOutSeatChatDialog.StartSignOutBooking();
            }
            catch (Exception dt)
            {
                var ss = dt.Message;
            }
        }
        /// <summary>
        /// For a round trip, SelectedSeatCount is both the cap on new taps and the exact count
        /// Continue demands. With 2, a third tap shows "Maximum seat extended." and Continue with
        /// one seat shows "You must select 2 seats".
        /// </summary>
        bool IsRoundTrip = false;
        int SelectedSeatCount = 0;//Selected Seatcount
        /// <summary>
        /// Both arrays must be non-null, because their Length is read before any try block. The
        /// method can be called again on the same picker to load another trip, since it clears the
        /// selection and rebuilds the whole view tree.
        /// </summary>
        public void WinLaod(string title, BusAvailableDetails AvaSeats, double BusTripId, string[] RefreshBusAvailable, string[] BlockedSeats, string RootDestinationIdMessage, string PrivateRefCode, double TotalChild, bool IsRoundTrip = false, int SelectedSeatCount = 0)
        {
            this.SelectedSeatCount = SelectedSeatCount;
            this.IsRoundTrip = IsRoundTrip;
            this.title = title;
            this.AvaSeats = new BusAvailableDetails();
            this.AvaSeats = AvaSeats;
            this.BlockedSeats = new string[BlockedSeats.Length];
            this.BlockedSeats = BlockedSeats;
            this.BusTripId = BusTripId; this.RefreshBusAvailable = new string[RefreshBusAvailable.Length];
            this.RefreshBusAvailable = RefreshBusAvailable;
            this.RootDestinationIdMessage = RootDestinationIdMessage;
            this.PrivateRefCode = PrivateRefCode;
            this.TotalChild = TotalChild + 0;
            // Only the local list is emptied here; no unlock request is sent for seats from an
            // earlier load.
            SelectedSeats.Clear();
            SetControlles();
        }
        /// <summary>
        /// Builds a header holding the title, back button and seat counter, then a fixed-height
        /// upper scroll area with the seat map, a lower scroll area with a hint, legend and price
        /// row, and finally the Continue bar. Any exception leaves CanPresent false.
        /// </summary>
        void SetControlles()
        {
            try
            {
                HeaderView = new LinearLayout(page);
                BodyView = new LinearLayout(page);
                // Widths up to 720 pixels get 18 and anything wider gets 34; for example, 1080
                // gives 34.
                if (_DeviceInterface.FScreenWith <= 720) { FontSize = 18; }
                if (_DeviceInterface.FScreenWith > 720) { FontSize = 34; }
                // White, square-cornered background, applied to MainView and BodyView at the end
                // of the build.
                GradientDrawable gd = new GradientDrawable();
                gd.SetCornerRadius(0);
                gd.SetColor(Color.White);
                gd.SetSize(-1, -1);

                LinearLayout MainView = new LinearLayout(page);
                // In these Android layout calls, -1 means match parent and -2 means wrap content.
                new ViewCreator(page).CreateStandardLinearLayout(MainView, Orientation.Vertical, 1, -1, -1, new int[4], new int[4], Color.Transparent);
                MainView.AddView(new ViewCreator(page).CreateStandardLinearLayout(HeaderView, Orientation.Horizontal, 1, -1, -2, new int[4], new int[] { 0, 15, 0, 7 }, Color.Navy));
                HeaderView.SetBackgroundResource(Resource.Drawable.pickerheaderStandardImage);

                // The header is inflated with no parent and then added to HeaderView. The back
                // button, title and seat counter are looked up by id inside it.
                View view = page.LayoutInflater.Inflate(Resource.Layout.PayHeader, null, false);
                HeaderView.AddView(view);
                ImageButton Btn = view.FindViewById<ImageButton>(Resource.Id.Page_Back_Button);
                TextView TitleHeader = view.FindViewById<TextView>(Resource.Id.Page_Title);
                TitleHeader.Text = title;
                ImageView Logo = view.FindViewById<ImageView>(Resource.Id.Page_Logo);
                E_commerce = view.FindViewById<TextView>(Resource.Id.Page_CartNum);


                int[] Marig = new ClassicGlobalLayout().GlobalDirectMarginPx(page, new int[] { 5, 3, 5, 3 });
                new ClassicGlobalLayout().GlobalDirectWidthAndHeightV1(page, _DeviceInterface.FScreenWith - 500, 185);
                int[] WidthHeight = new ClassicGlobalLayout().GlobalLayout(page, 0, 200);

                MainView.AddView(new ViewCreator(page).CreateStandardLinearLayout(BodyView, Orientation.Vertical, 4,
                   -1, -1, new int[4], new int[4], Color.White));




                WidthHeight = new ClassicGlobalLayout().GlobalLayout(page, 20, 20);
                Marig = new ClassicGlobalLayout().GlobalDirectMarginPx(page, new int[] { 5, 3, 5, 3 });

                // The second element of the returned array becomes the fixed height of the
                // seat-map scroll view.
                WidthHeight = new ClassicGlobalLayout().GlobalLayout(page, 20, 230);
                Marig = new ClassicGlobalLayout().GlobalDirectMarginPx(page, new int[4]);
                ScrollTop = new ScrollView(page);

                LinearLayout.LayoutParams ParamsScrollTop = new LinearLayout.LayoutParams(-1, -1);
                ParamsScrollTop.Height = WidthHeight[1];
                ParamsScrollTop.Width = -1;
                ParamsScrollTop.SetMargins(Marig[0], Marig[1], Marig[2], Marig[3]);
                ScrollTop.LayoutParameters = ParamsScrollTop;
                ScrollTop.Id = 4;
                ScrollTop.SetBackgroundColor(Color.White);
                // Scrolling to 0,0 makes the map start at its top.
                ScrollTop.ScrollBy(0, 0);
                ScrollTop.ScrollTo(0, 0);
                ScrollTop.ScrollBarStyle = ScrollbarStyles.InsideOverlay;
                BodyView.AddView(ScrollTop);

                // BusTripId is compared against the BusGrouping constants to pick the vehicle
                // layout, whereas API calls use AvaSeats.BusTripID. The four checks are
                // independent, so a value matching none leaves the upper area empty. Each mapper
                // receives this picker.
                if (BusTripId == new BusGrouping().HaiceBsus)
                {
                    ScrollTop.AddView(new MappingSeats(this, page).MapHiaceSeats(_DeviceInterface.FScreenWith,
                        _DeviceInterface.FScreenHeight, AvaSeats, RefreshBusAvailable, BlockedSeats));
                }
                if (BusTripId == new BusGrouping().sienna)
                {
                    ScrollTop.AddView(new MappingSeats(this, page).MapSiennaSeats(_DeviceInterface.FScreenWith,
                        _DeviceInterface.FScreenHeight, AvaSeats, RefreshBusAvailable, BlockedSeats));
                }

                if (BusTripId == new BusGrouping().Luxury)
                {
                    ScrollTop.AddView(new MappingSeats(this, page).MapLuxurySeats(_DeviceInterface.FScreenWith,
                      _DeviceInterface.FScreenHeight, AvaSeats, RefreshBusAvailable, BlockedSeats));
                }
                // SprinterBus reuses the Hiace mapper with an extra true flag.
                if (BusTripId == new BusGrouping().SprinterBus)
                {
                    ScrollTop.AddView(new MappingSeats(this, page).MapHiaceSeats(_DeviceInterface.FScreenWith,
                    _DeviceInterface.FScreenHeight, AvaSeats, RefreshBusAvailable, BlockedSeats, true));
                }




                // Gives the lower scroll area its fixed height, taken from the second element.
                WidthHeight = new ClassicGlobalLayout().GlobalLayout(page, 20, 70);
                Marig = new ClassicGlobalLayout().GlobalDirectMarginPx(page, new int[4]);

                ScrollButtom = new ScrollView(page);

                LinearLayout.LayoutParams ParamsScrollButtom = new LinearLayout.LayoutParams(-1, -2);
                ParamsScrollButtom.Height = WidthHeight[1];
                ParamsScrollButtom.Width = -1;
                ParamsScrollButtom.SetMargins(Marig[0], Marig[1], Marig[2], Marig[3]);
                ScrollButtom.LayoutParameters = ParamsScrollButtom;
                ScrollButtom.Id = 44451143;
                ScrollButtom.SetBackgroundColor(Color.White);
                ScrollButtom.ScrollBy(0, 0);
                ScrollButtom.ScrollTo(0, 0);
                ScrollButtom.ScrollBarStyle = ScrollbarStyles.InsideOverlay;
                BodyView.AddView(ScrollButtom);

                LinearLayout MainScrollButtom = new LinearLayout(page);
                // Everything below the seat map scrolls inside this one vertical layout: the hint
                // row, the legend and the price row.
                ScrollButtom.AddView(new ViewCreator(page).CreateStandardLinearLayout(
                    MainScrollButtom, Orientation.Vertical, 55667123,
                    LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.WrapContent,
                    new int[4], new int[4], Color.Transparent));

                LinearLayout ParentSeatLayout = new LinearLayout(page);
                MainScrollButtom.AddView(new ViewCreator(page).CreateStandardLinearLayout(
                    ParentSeatLayout, Orientation.Vertical, 123566,
                   LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.WrapContent, new int[4], new int[] {
                        0, 0, 0, 0
                   }, Color.LightGray));
                ParentSeatLayout.AddView(new DisplayCreator(page).SetSubStandardTextView(new TextView(page),
                    77, LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.WrapContent, new
                    int[4], new int[] { 0, 5, 0, 5 }, Color.Black, 12, Color.Transparent, 0,
                    "Scroll to see more Seats", TextAlignment.Center, PaintFlags.LinearText, GravityFlags.Center));

                ParentSeatLayout = new LinearLayout(page);
                MainScrollButtom.AddView(new ViewCreator(page).CreateStandardLinearLayout(ParentSeatLayout,
                    Orientation.Vertical, 123566,
                    LinearLayout.LayoutParams.WrapContent, LinearLayout.LayoutParams.WrapContent,
                    new int[4], new int[4], Color.Transparent));


                // Four legend icons in a row. The labels added to NameLayout afterwards line up
                // with them by position.
                LinearLayout ColorLayout = new LinearLayout(page);
                ColorLayout.BaselineAligned = false;
                ColorLayout.SetGravity(GravityFlags.Center);
                ParentSeatLayout.AddView(new ViewCreator(page).CreateStandardLinearLayout(
                    ColorLayout, Orientation.Horizontal, 23123,
                    LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.WrapContent,
                    new int[4], new int[4], Color.Transparent));

                // One size and margin set is shared by all four icons. The 60 by 60 passed to each
                // constructor is overwritten by WidthHeight.
                WidthHeight = new ClassicGlobalLayout().GlobalLayout(page, 30, 25);
                Marig = new ClassicGlobalLayout().GlobalDirectMarginPx(page, new int[] { 23, 0, 23, 0 });

                ImageView Display1 = new ImageView(page);
                LinearLayout.LayoutParams ParamsDisplay1 = new LinearLayout.LayoutParams(60, 60);
                ParamsDisplay1.SetMargins(Marig[0], Marig[1], Marig[2], Marig[3]);
                ParamsDisplay1.Width = WidthHeight[0];
                ParamsDisplay1.Height = WidthHeight[1];
                Display1.LayoutParameters = ParamsDisplay1;
                Display1.Id = 90999776;
                Display1.SetImageResource(Resource.Drawable.NewAvailableSeat);
                ColorLayout.AddView(Display1);

                Display1 = new ImageView(page);
                ParamsDisplay1 = new LinearLayout.LayoutParams(60, 60);
                ParamsDisplay1.SetMargins(Marig[0], Marig[1], Marig[2], Marig[3]);
                ParamsDisplay1.Width = WidthHeight[0];
                ParamsDisplay1.Height = WidthHeight[1];
                Display1.LayoutParameters = ParamsDisplay1;
                Display1.Id = 90999776;
                Display1.SetImageResource(Resource.Drawable.newchosenseat);
                ColorLayout.AddView(Display1);

                Display1 = new ImageView(page);
                ParamsDisplay1 = new LinearLayout.LayoutParams(60, 60);
                ParamsDisplay1.SetMargins(Marig[0], Marig[1], Marig[2], Marig[3]);
                ParamsDisplay1.Width = WidthHeight[0];
                ParamsDisplay1.Height = WidthHeight[1];
                Display1.LayoutParameters = ParamsDisplay1;
                Display1.Id = 90999776;
                Display1.SetImageResource(Resource.Drawable.newseatbeenbooked);
                ColorLayout.AddView(Display1);

                Display1 = new ImageView(page);
                ParamsDisplay1 = new LinearLayout.LayoutParams(60, 60);
                ParamsDisplay1.SetMargins(Marig[0], Marig[1], Marig[2], Marig[3]);
                ParamsDisplay1.Width = WidthHeight[0];
                ParamsDisplay1.Height = WidthHeight[1];
                Display1.LayoutParameters = ParamsDisplay1;
                Display1.Id = 90999776;
                Display1.SetImageResource(Resource.Drawable.Arrived);
                ColorLayout.AddView(Display1);

                WidthHeight = new ClassicGlobalLayout().GlobalLayout(page, 70, 70);
                Marig = new ClassicGlobalLayout().GlobalDirectMarginPx(page, new int[] { 10, 0, 10, 0 });

                LinearLayout NameLayout = new LinearLayout(page);
                ParentSeatLayout.AddView(new ViewCreator(page).CreateStandardLinearLayout(
                     NameLayout, Orientation.Horizontal, 11123,
                    LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.WrapContent,
                    new int[4], new int[4], Color.Transparent));

                NameLayout.AddView(new DisplayCreator(page).SetSubStandardTextView(new TextView(page),
                    77, WidthHeight[0], WidthHeight[1], new int[4], new int[] { Marig[0], 5, Marig[1], 5 },
                    Color.Black, 13, Color.Transparent, 0, "Available Seat", TextAlignment.Center, PaintFlags.LinearText, GravityFlags.Center));

                NameLayout.AddView(new DisplayCreator(page).SetSubStandardTextView(new TextView(page),
                    777, WidthHeight[0], WidthHeight[1], new int[4], new int[] { Marig[0], 5, Marig[1], 5 },
                    Color.Black, 13, Color.Transparent, 0, "Selected Seat", TextAlignment.Center, PaintFlags.LinearText, GravityFlags.Center));

                NameLayout.AddView(new DisplayCreator(page).SetSubStandardTextView(new TextView(page),
                   7777, WidthHeight[0], WidthHeight[1], new int[4], new int[] { Marig[0], 5, Marig[1], 5 },
                   Color.Black, 13, Color.Transparent, 0, "Booked Seat", TextAlignment.Center, PaintFlags.LinearText, GravityFlags.Center));

                NameLayout.AddView(new DisplayCreator(page).SetSubStandardTextView(new TextView(page),
                   7777, WidthHeight[0], WidthHeight[1], new int[4], new int[] { Marig[0], 5, Marig[1], 5 },
                   Color.Black, 13, Color.Transparent, 0, "Blocked Seat", TextAlignment.Center, PaintFlags.LinearText, GravityFlags.Center));

                LinearLayout PriceLayout = new LinearLayout(page);
                MainScrollButtom.AddView(new ViewCreator(page).CreateStandardLinearLayout(
                    PriceLayout, Orientation.Horizontal, 666665,
                    LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.WrapContent,
                    new int[4], new int[4], Color.Transparent));

                // The placeholder text is replaced straight away by the real fare per seat.
                PriceLayout.AddView(new DisplayCreator(page).SetSubStandardTextView(Price = new TextView(page),
                    77, LinearLayout.LayoutParams.WrapContent, LinearLayout.LayoutParams.WrapContent, new int[4],
                    new int[] { 10, 10, 10, 10 }, Color.Black, 11, Color.Transparent, 0, "Price X: 1 ₦ 50.00", TextAlignment.Center, PaintFlags.LinearText, GravityFlags.Center));
                Price.Text = "Price X: 1 ₦ " + AvaSeats.BusFareAmount.DsCurrency();

                PriceLayout.AddView(new DisplayCreator(page).SetSubStandardTextView(Discount = new TextView(page),
                    777, LinearLayout.LayoutParams.WrapContent, LinearLayout.LayoutParams.WrapContent, new int[4],
                    new int[] { 10, 10, 10, 10 }, Color.Black, 7, Color.Transparent, 0, "Discount X: ₦ 0", TextAlignment.Center, PaintFlags.LinearText, GravityFlags.Center));
                // Invisible, rather than Gone, keeps the view's space in the row.
                Discount.Visibility = ViewStates.Invisible;

                // Starts at zero and is recomputed as fare times seat count after every change to
                // the selection.
                PriceLayout.AddView(new DisplayCreator(page).SetSubStandardTextView(Total = new TextView(page),
                    7777, LinearLayout.LayoutParams.WrapContent, LinearLayout.LayoutParams.WrapContent, new int[4], new int[] { 10, 10, 10, 10 }, Color.Black, 11, Color.Transparent, 0, "Total to pay: ₦ 0", TextAlignment.Center, PaintFlags.LinearText, GravityFlags.Center));

                GradientDrawable gd2 = new GradientDrawable();
                gd2.SetColor(Color.White);
                gd2.SetStroke(1, Color.LightGray);
                gd2.SetCornerRadius(0f);

                LinearLayout BodyChild = new LinearLayout(page);
                BodyChild.BaselineAligned = false;
                BodyChild.SetGravity(GravityFlags.Center);
                BodyView.AddView(new ViewCreator(page).CreateStandardLinearLayout(BodyChild, Orientation.Horizontal, 105,
                    -1, -2, new int[4], new int[] { 0, 15, 0, 15 }, Color.White));
                BodyChild.Background = gd2;

                Button PayOnlyPaid = new Button(page);
                BodyChild.AddView(new ButtonCreator(page).CreateSubStandardButtonV1(PayOnlyPaid,
                   9, LinearLayout.LayoutParams.WrapContent, LinearLayout.LayoutParams.WrapContent, new int[4],
                   new int[] { 123, 9, 123, 9 }, "Continue", 16, Color.White, Color.Blue, 0));
                PayOnlyPaid.SetBackgroundResource(Resource.Drawable.Basic_Button);
                PayOnlyPaid.Visibility = ViewStates.Gone;

                // Margins and a fully rounded blue background for the visible Continue button.
                Marig = new ClassicGlobalLayout().GlobalDirectMarginPx(page, new int[] { 10, 5, 10, 5 });
                ParamsScrollTop = new LinearLayout.LayoutParams(-1, -2);
                ParamsScrollTop.Height = LinearLayout.LayoutParams.WrapContent;
                ParamsScrollTop.Width = -1;
                ParamsScrollTop.SetMargins(Marig[0], Marig[1], Marig[2], Marig[3]);
                gd2 = new GradientDrawable();
                gd2.SetColor(Color.ParseColor("#084698"));
                gd2.SetStroke(0, Color.ParseColor("#084698"));
                gd2.SetCornerRadius(60f);

                Button ButtonConnect = new Button(page);
                BodyChild.AddView(new ButtonCreator(page).CreateSubStandardButton(ButtonConnect,
                    9, LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.WrapContent,
                   new int[4] { 0, 10, 0, 0 }, new int[4] { 10, 10, 10, 10 }, "Continue", 16, Color.White, Color.Transparent,
                   0));
                ButtonConnect.Background = gd2;
                ButtonConnect.Visibility = ViewStates.Visible;
                ButtonConnect.LayoutParameters = ParamsScrollTop;
                // Continue runs the selection checks before closing.
                ButtonConnect.Click += OnSeatCloseWithChoosingSeats;
                MainView.Background = gd;
                BodyView.Background = gd;
                // Replaces any content from an earlier WinLaod.
                _ContentDialog.SetContentView(MainView);
                Btn.Focusable = false;
                // The header back button closes through OnSeatClose, which releases any held
                // seats.
                Btn.Click += OnSeatClose;
                _ContentDialog.Window.AddFlags(WindowManagerFlags.Fullscreen);
                // Reached only if the entire build completed without throwing.
                CanPresent = true;
            }
            catch (Exception dt)
            {
                CanPresent = false;
                var sss = dt.Message;
            }
        }
        /// <summary>
        /// Runs for key presses and is also called directly by OnSeatClose with null args, which is
        /// why every use of e is null-checked. If seats are selected and not yet confirmed, it
        /// unlocks each one and then hides the dialog. After a confirmed Continue, or when nothing
        /// is selected, it just hides the dialog.
        /// </summary>
        private async void BackPressed_ToOnlockSeats(object sender, DialogKeyEventArgs e)
        {
            try
            {
                // Non-back keys are left unhandled, so the dialog's normal key processing
                // continues.
                if (e != null && e.KeyCode != Keycode.Back) { e.Handled = false; return; }
                // Back is marked handled first, so the dialog does not close itself by default
                // before the seats are released.
                if (e != null) e.Handled = true;
                // The flag blocks a second release loop from starting when back is pressed again
                // during the awaits.
                if (SelectedSeats.Count > 0 && !IsProcessingByHardWareButton &&
                    !IsDissmissByContinueBtn && EnterOnLockSeatSelected)
                {
                    IsProcessingByHardWareButton = true;
                    // Loops over a snapshot of the list. For seat 12, a child button matches only
                    // if its Tag contains "12" and its Text is exactly "12"; the Text check rules
                    // out tags such as "112".
                    foreach (ClassicSeatPickerModel itm in SelectedSeats.ToList())
                    {
                        LinearLayout ButtonLayoutParent = itm.SeatFrame;
                        if (ButtonLayoutParent != null)
                        {
                            for (int iii = 0; iii < ButtonLayoutParent.ChildCount; iii++)
                            {
                                var childView = ButtonLayoutParent.GetChildAt(iii);
                                if ((childView != null) && (childView is Button))
                                {
                                    if ((((childView as Button).Tag).ToString()).Contains(itm.SeatNumber.ToString()))
                                    {
                                        if (((childView as Button).Text) == itm.SeatNumber.ToString())
                                        {
                                            Button buttonInLinearLayout = childView as Button;
                                            AddProgress(buttonInLinearLayout);
                                            // Unlocks using the trip id stored with the seat. On
                                            // success the button gets the available icon back.
                                            // SeatChoosing is removed before being added, so the
                                            // button ends with a single subscription if it had at
                                            // most one before.
                                            if (await OnLockSeatSelected(itm.SeatTripId, itm.SeatNumber, 0))
                                            {
                                                RemoveProgress(buttonInLinearLayout);
                                                buttonInLinearLayout.Click -= new EventHandler(SeatChoosing);
                                                buttonInLinearLayout.Click += new EventHandler(SeatChoosing);
                                                buttonInLinearLayout.SetBackgroundResource(Resource.Drawable.NewAvailableSeat); ;
                                            }
                                            else
                                            {
                                                RemoveProgress(buttonInLinearLayout);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // The counter drops by one for each seat, whether or not its unlock
                        // succeeded. With a fare of 5000 and a counter of 3, the first pass sets
                        // the counter to 2 and the total to 10000.
                        var TotalAmount = double.Parse(E_commerce.Text) - 1;
                        E_commerce.Text = TotalAmount.ToString();
                        var TotalPrice = AvaSeats.BusFareAmount * double.Parse(E_commerce.Text);
                        Total.Text = "Total to pay: ₦ " + TotalPrice.ToString().DsCurrency();
                    }
                    // The list is emptied even if some unlocks failed, so the Count check that
                    // follows is always true here.
                    SelectedSeats.Clear();
                    if (SelectedSeats.Count < 1)
                    {
                        IsProcessingByHardWareButton = false;
                        if (e != null) e.Handled = false;
                        _ContentDialog.Hide();
                    }
                }
                if (!IsProcessingByHardWareButton && IsDissmissByContinueBtn && !EnterOnLockSeatSelected)
                {
                    if (e != null) e.Handled = false;
                    _ContentDialog.Hide();
                }
                else if (SelectedSeats.Count < 1 && !IsProcessingByHardWareButton && EnterOnLockSeatSelected)
                {
                    if (e != null) e.Handled = false;
                    _ContentDialog.Hide();
                }
            }
            catch (Exception ss)
            {
                // On any error the dialog is hidden, so the user is not left stuck in it.
                var ter = ss.Message;
                if (e != null) e.Handled = false;
                _ContentDialog.Hide();
            }
        }

        /// <summary>
        /// Undoes AddProgress by putting the button back at the spinner's index in SeatParent. It
        /// relies on the fields set by the latest AddProgress call, so calls must pair one to one.
        /// Any exception is swallowed.
        /// </summary>
        void RemoveProgress(object sender)
        {
            var mn = sender as Button;
            try
            {
                var Parent = SeatParent; //This is a workaround because the ButtonLayoutParent is null sometimes
                var vs = Parent.IndexOfChild(LayoutProgressBar);
                Parent.RemoveView(LayoutProgressBar);
                Parent.AddView(mn, vs);
                IsProcessing = false;
            }
            catch (Exception Se)
            { }
        }
        /// <summary>
        /// Builds a 70 by 70 spinner and inserts it at the button's index, removing the button. For
        /// example, a button at index 3 is removed and the spinner takes index 3. The method
        /// returns the row layout, which SeatChoosing stores as SeatFrame. If the button's parent
        /// is not a LinearLayout, nothing is swapped and the earlier SeatParent is returned. On an
        /// exception it returns null.
        /// </summary>
        LinearLayout AddProgress(object sender)
        {
            try
            {
                ProgressBar LayoutProgressBar1 = new ProgressBar(page);
                LinearLayout.LayoutParams SeatParams = new LinearLayout.LayoutParams(40, 40);
                SeatParams.SetMargins(45, 10, 45, 10);
                SeatParams.Width = 70;
                SeatParams.Height = 70;
                LayoutProgressBar1.LayoutParameters = SeatParams;
                LayoutProgressBar1.Id = 999;
                LayoutProgressBar1.SetBackgroundResource(Resource.Drawable.customprogressdrawable);
                LayoutProgressBar1.Tag = "ProgressBar";
                LayoutProgressBar1.Animate();
                LayoutProgressBar1.Enabled = true;
                LayoutProgressBar1.Visibility = ViewStates.Visible;
                var Btn = (sender as Button);
                var l = Btn.Parent;
                if (l is LinearLayout)
                {
                    var LayoutParent = (l as LinearLayout);
                    SeatParent = LayoutParent;//This is a workaround because the ButtonLayoutParent is null sometimes
                    LayoutProgressBar = LayoutProgressBar1;
                    var vs = SeatParent.IndexOfChild(Btn);
                    SeatParent.RemoveView(Btn);
                    SeatParent.AddView(LayoutProgressBar, vs);
                    IsProcessing = true;
                }
                return SeatParent;
            }
            catch (Exception Se)
            {
                IsProcessing = false;
                return null;
            }
        }

        /// <summary>
        /// Handles seat-button clicks. The seat number is read from the button Text, which must
        /// parse as a number. Tapping a new seat locks it and tapping a selected seat unlocks it.
        /// The one-way and round-trip branches are identical, except that the round-trip branch
        /// refuses new seats once SelectedSeatCount is reached.
        /// </summary>
        public async void SeatChoosing(object sender, EventArgs e)
        {
            try
            {
                if (IsRoundTrip == false)
                {
                    //This is one way
                    Button seatbtn = sender as Button;
                    // ScrollTo takes an absolute position, so the lower pane moves to the button's
                    // bottom edge plus 100 pixels.
                    ScrollButtom.ScrollTo(0, seatbtn.Bottom + 100);
                    string Seat_BusGroupDetails = seatbtn.Tag.ToString();
                    double Seat = double.Parse(seatbtn.Text.ToString());

                    // Taps are ignored while the back-key release loop is running.
                    if (!IsProcessingByHardWareButton)
                    {
                        //If the user taps a seat that didnt exist in SelectedSeats
                        if (!SelectedSeats.Where(s => s.SeatNumber == Seat).Any())
                        {
                            if (!IsProcessing)
                            {
                                var ReturnLayout = AddProgress(seatbtn);
                                // Sends the lock request for the tapped seat while the spinner is
                                // showing.
                                var SeatObject = await GetRandomSeat(AvaSeats.BusTripID, Seat, 0);
                                // A null result means the reply was not an AdvanceSeatModel. The
                                // button is restored and nothing is selected.
                                if (SeatObject == null)
                                {
                                    RemoveProgress(seatbtn);
                                    return;
                                }
                                // Any Lockid other than the booked and arrived constants counts as
                                // a lock, and it is stored as SeatId. A null ReturnLayout
                                // (AddProgress failed) leaves the seat unrecorded. The counter is
                                // set from Count; for example, a fare of 4500 with a second seat
                                // shows "2" and a total of 9000.
                                if (SeatObject != null && ReturnLayout != null && SeatObject.Lockid != new BusGrouping().SeatIsBooked && SeatObject.Lockid != new BusGrouping().BusHaveArrived)
                                {
                                    RemoveProgress(seatbtn);
                                    seatbtn.Tag = Seat_BusGroupDetails;
                                    seatbtn.SetBackgroundResource(Resource.Drawable.newchosenseat);

                                    ClassicSeatPickerModel PickerModel = new ClassicSeatPickerModel()
                                    {
                                        SeatId = SeatObject.Lockid,
                                        SeatNumber = Seat,
                                        SeatTripId = double.Parse(AvaSeats.BusTripID.ToString()),
                                        SeatFrame = ReturnLayout
                                    };
                                    SelectedSeats.Add(PickerModel);
                                    var TotalAmount = SelectedSeats.Count;
                                    E_commerce.Text = TotalAmount.ToString();
                                    var TotalPrice = AvaSeats.BusFareAmount * double.Parse(E_commerce.Text);
                                    Total.Text = "Total to pay: ₦ " + TotalPrice.ToString().DsCurrency();
                                }
                                // A seat already booked gets the booked icon and the empty
                                // OnSelected handler, and is not added to the list.
                                if (SeatObject.Lockid == new BusGrouping().SeatIsBooked)
                                {
                                    RemoveProgress(seatbtn);
                                    seatbtn.Click += OnSelected;
                                    seatbtn.Tag = Seat_BusGroupDetails;
                                    seatbtn.SetBackgroundResource(Resource.Drawable.newseatbeenbooked);
                                }
                                // When the bus has arrived, the button is restored first, then
                                // OnBusArrival raises BusArrival and dismisses the dialog.
                                if (SeatObject.Lockid == new BusGrouping().BusHaveArrived)
                                {
                                    RemoveProgress(seatbtn);
                                    OnBusArrival(SeatObject, new BusGrouping().Busmessage);
                                }
                            }
                        }
                        else if (!IsProcessing)
                        {
                            AddProgress(seatbtn);
                            var GetSeatIsAvailable = SelectedSeats.Where(s => s.SeatNumber == Seat).SingleOrDefault();
                            // If the unlock fails, only the spinner is removed, and the seat stays
                            // selected with the chosen icon.
                            if (await OnLockSeatSelected(AvaSeats.BusTripID, Seat, 0))
                            {
                                RemoveProgress(seatbtn);
                                // Removing SeatChoosing before adding it leaves exactly one
                                // subscription if the button had one or none before.
                                seatbtn.Click -= SeatChoosing;
                                seatbtn.Click += SeatChoosing;
                                seatbtn.Tag = Seat_BusGroupDetails;
                                seatbtn.SetBackgroundResource(Resource.Drawable.NewAvailableSeat);

                                SelectedSeats.Remove(GetSeatIsAvailable);
                                var TotalAmount = SelectedSeats.Count;
                                E_commerce.Text = TotalAmount.ToString();
                                var TotalPrice = AvaSeats.BusFareAmount * double.Parse(E_commerce.Text);
                                Total.Text = "Total to pay: ₦ " + TotalPrice.ToString().DsCurrency();
                            }
                            else
                            {
                                RemoveProgress(seatbtn);
                            }
                        }
                    }
                }

                else
                {//This is roundtrip
                    Button seatbtn = sender as Button;
                    ScrollButtom.ScrollTo(0, seatbtn.Bottom + 100);
                    string Seat_BusGroupDetails = seatbtn.Tag.ToString();
                    double Seat = double.Parse(seatbtn.Text.ToString());

                    if (!IsProcessingByHardWareButton)
                    {
                        //If the user taps a seat that didnt exist in SelectedSeats
                        if (!SelectedSeats.Where(s => s.SeatNumber == Seat).Any())
                        {
                            // The cap applies only to adding seats. Releasing a selected seat
                            // below is always allowed.
                            if (SelectedSeats.Count < SelectedSeatCount)
                            {
                                if (!IsProcessing)
                                {
                                    var ReturnLayout = AddProgress(seatbtn);
                                    var SeatObject = await GetRandomSeat(AvaSeats.BusTripID, Seat, 0);
                                    if (SeatObject == null)
                                    {
                                        RemoveProgress(seatbtn);
                                        return;
                                    }
                                    if (SeatObject != null && ReturnLayout != null && SeatObject.Lockid != new BusGrouping().SeatIsBooked && SeatObject.Lockid != new BusGrouping().BusHaveArrived)
                                    {
                                        RemoveProgress(seatbtn);
                                        seatbtn.Tag = Seat_BusGroupDetails;
                                        seatbtn.SetBackgroundResource(Resource.Drawable.newchosenseat);

                                        ClassicSeatPickerModel PickerModel = new ClassicSeatPickerModel()
                                        {
                                            SeatId = SeatObject.Lockid,
                                            SeatNumber = Seat,
                                            SeatTripId = double.Parse(AvaSeats.BusTripID.ToString()),
                                            SeatFrame = ReturnLayout
                                        };
                                        SelectedSeats.Add(PickerModel);
                                        var TotalAmount = SelectedSeats.Count;
                                        E_commerce.Text = TotalAmount.ToString();
                                        var TotalPrice = AvaSeats.BusFareAmount * double.Parse(E_commerce.Text);
                                        Total.Text = "Total to pay: ₦ " + TotalPrice.ToString().DsCurrency();
                                    }
                                    if (SeatObject.Lockid == new BusGrouping().SeatIsBooked)
                                    {
                                        RemoveProgress(seatbtn);
                                        seatbtn.Click += OnSelected;
                                        seatbtn.Tag = Seat_BusGroupDetails;
                                        seatbtn.SetBackgroundResource(Resource.Drawable.newseatbeenbooked);
                                    }
                                    if (SeatObject.Lockid == new BusGrouping().BusHaveArrived)
                                    {
                                        RemoveProgress(seatbtn);
                                        OnBusArrival(SeatObject, new BusGrouping().Busmessage);
                                    }
                                }
                            }
                            else
                            {
                                // Shown once the list already holds SelectedSeatCount seats.
                                ToastAlert.Load(page, "Maximum seat extended.", ToastLength.Long, true, Resource.Drawable.ErrorNotice);
                            }
                        }
                        else if (!IsProcessing)
                        {
                            AddProgress(seatbtn);
                            var GetSeatIsAvailable = SelectedSeats.Where(s => s.SeatNumber == Seat).SingleOrDefault();
                            if (await OnLockSeatSelected(AvaSeats.BusTripID, Seat, 0))
                            {
                                RemoveProgress(seatbtn);
                                seatbtn.Click -= SeatChoosing;
                                seatbtn.Click += SeatChoosing;
                                seatbtn.Tag = Seat_BusGroupDetails;
                                seatbtn.SetBackgroundResource(Resource.Drawable.NewAvailableSeat);

                                SelectedSeats.Remove(GetSeatIsAvailable);
                                var TotalAmount = SelectedSeats.Count;
                                E_commerce.Text = TotalAmount.ToString();
                                var TotalPrice = AvaSeats.BusFareAmount * double.Parse(E_commerce.Text);
                                Total.Text = "Total to pay: ₦ " + TotalPrice.ToString().DsCurrency();
                            }
                            else
                            {
                                RemoveProgress(seatbtn);
                            }
                        }
                    }
                }
            }
            catch (Exception ss)
            {
                var ree = ss.Message;
                // Any error in either branch ends in OnSeatClose, which raises RightEvent and
                // releases seats or dismisses the dialog.
                OnSeatClose(sender, e);
            }
        }
        private void OnSelected(object sender, EventArgs e)
        {
            //This is used just to stop some specific button from carring out any action
            //Eg when a button is disabled
        }

        void OnDismissPicker(object sender, EventArgs e)
        {
            _ContentDialog.Dismiss();
        }
        /// <summary>
        /// The sender is not used. The message is stored before BusArrival fires, then the dialog
        /// is dismissed.
        /// </summary>
        void OnBusArrival(object sender, string e)
        {
            OnBusArrivalmsg = e;
            if (BusArrival != null)
            {
                BusArrival.Invoke(null, null);
            }
            _ContentDialog.Dismiss();
        }
        /// <summary>
        /// RightEvent is raised before any seat is released. With seats selected, the back-key
        /// handler is called with null args; it is async void, so this method returns before the
        /// unlocks finish. Otherwise the dialog is dismissed.
        /// </summary>
        void OnSeatClose(object sender, EventArgs e)
        {
            if (RightEvent != null)
            {
                RightEvent.Invoke(this, e);
            }
            if (SelectedSeats.Count > 0)
            {
                BackPressed_ToOnlockSeats(sender, null);
            }
            else
            {
                _ContentDialog.Dismiss();
            }
        }
        /// <summary>
        /// Checks run in order: release still running, no seats, too few seats against TotalChild,
        /// then confirm. A round trip enters these checks only when Count equals SelectedSeatCount;
        /// otherwise a toast names the required count, with "seats" used from 2 upward. For
        /// example, 3 required and 2 chosen gives "You must select 3 seats". A one-way trip with
        /// TotalChild 1 and one seat gives "Your must select more than 1".
        /// </summary>
        void OnSeatCloseWithChoosingSeats(object sender, EventArgs e)
        {
            try
            {
                if (IsRoundTrip == false)
                {

                    // The shared static flag is cleared before any of the checks run.
                    UIValidateAlert.IsAlertPresented = false;
                    double derr = TotalChild;
                    if (IsProcessingByHardWareButton)
                    {
                        ToastAlert.Load(page, "Verifying seat. Please wait...", ToastLength.Long, true, Resource.Drawable.ErrorNotice);
                    }
                    else if (SelectedSeats.Count <= 0)
                    {
                        ToastAlert.Load(page, "Choose a seat and continue", ToastLength.Long, true, Resource.Drawable.ErrorNotice);
                    }
                    else if (SelectedSeats.Count <= derr)
                    {
                        ToastAlert.Load(page, $"Your must select more than {derr}", ToastLength.Long, true, Resource.Drawable.ErrorNotice);
                    }
                    else if (SelectedSeats.Count >= 1 && !IsProcessingByHardWareButton)
                    {
                        // Both flags are set before LeftEvent, so a later back press only hides
                        // the dialog. The seats stay locked and remain in SelectedSeats for the
                        // subscriber to read.
                        IsDissmissByContinueBtn = true; EnterOnLockSeatSelected = false;
                        if (LeftEvent != null)
                        {
                            LeftEvent.Invoke(this, e);
                        }
                        _ContentDialog.Dismiss();
                    }
                    else
                    {
                        ToastAlert.Load(page, "Choose a seat and continue.", ToastLength.Long, true, Resource.Drawable.ErrorNotice);
                    }

                }
                else if (SelectedSeats.Count == SelectedSeatCount)
                {

                    UIValidateAlert.IsAlertPresented = false;
                    double derr = TotalChild;
                    if (IsProcessingByHardWareButton)
                    {
                        ToastAlert.Load(page, "Verifying seat. Please wait...", ToastLength.Long, true, Resource.Drawable.ErrorNotice);
                    }
                    else if (SelectedSeats.Count <= 0)
                    {
                        ToastAlert.Load(page, "Choose a seat and continue", ToastLength.Long, true, Resource.Drawable.ErrorNotice);
                    }
                    else if (SelectedSeats.Count <= derr)
                    {
                        ToastAlert.Load(page, $"Your must select more than {derr}", ToastLength.Long, true, Resource.Drawable.ErrorNotice);
                    }
                    else if (SelectedSeats.Count >= 1 && !IsProcessingByHardWareButton)
                    {
                        IsDissmissByContinueBtn = true; EnterOnLockSeatSelected = false;
                        if (LeftEvent != null)
                        {
                            LeftEvent.Invoke(this, e);
                        }
                        _ContentDialog.Dismiss();
                    }
                    else
                    {
                        ToastAlert.Load(page, "Choose a seat and continue", ToastLength.Long, true, Resource.Drawable.ErrorNotice);
                    }
                }
                else if (SelectedSeatCount >= 2)
                {
                    ToastAlert.Load(page, $"You must select {SelectedSeatCount} seats", ToastLength.Long, true, Resource.Drawable.ErrorNotice);
                }
                else
                {
                    ToastAlert.Load(page, $"You must select {SelectedSeatCount} seat", ToastLength.Long, true, Resource.Drawable.ErrorNotice);
                }
            }
            catch (Exception ss)
            {
                var data = ss.Message;
            }
        }
        /// <summary>
        /// Raises PickerPresentation before showing the dialog. CanPresent is not checked here.
        /// </summary>
        public void PresentSeatPicker()
        {
            if (PickerPresentation != null)
            {
                PickerPresentation.Invoke(null, null);
            }

            if (_ContentDialog != null)
            {
                _ContentDialog.Show();
            }
        }

        /// <summary>
        /// Posts the lock request, with the trip id, seat number, RootDestinationIdMessage and
        /// PrivateRefCode in the URL, and returns the reply's data only when the reply is an
        /// AdvanceSeatModel, otherwise null. Awaiting the same task a second time reuses its
        /// finished result instead of sending the request again. Callers pass 0 as Interval.
        /// </summary>
        private async Task<Data1> GetRandomSeat(double TripId, double SeatId, int Interval)
        {
            Task<object> GetObject = new ProvideMainBookingDetails(page).AdvanceLockSeats(
                new ApiClientDevelopmentSettingsUrl().AdvanceBusAvailableUrl(TripId.ToString(),
                SeatId.ToString(), RootDestinationIdMessage, PrivateRefCode), TripId, SeatId, System.Net.Http.HttpMethod.Post, Interval );
            if (await GetObject is AdvanceSeatModel)
            {
                return (await GetObject as AdvanceSeatModel).data;
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// Posts the unlock request, with the trip id, seat number and PrivateRefCode in the URL.
        /// Callers treat true as success and give the seat its available icon back, while false
        /// leaves it selected.
        /// </summary>
        private async Task<bool> OnLockSeatSelected(double TripId, double SeatId, int Interval)
        {
            return await new ProvideMainBookingDetails(page).AdvanceOnLockSeats(
                new ApiClientDevelopmentSettingsUrl().AdvanceOnLockSeatsUrl(TripId.ToString(), SeatId.ToString(), PrivateRefCode), System.Net.Http.HttpMethod.Post, Interval);
        }

    }
}
