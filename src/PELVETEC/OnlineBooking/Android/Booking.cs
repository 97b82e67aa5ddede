/*
 * Runs a bus-trip search screen with two tabs, one way and round trip. On each tab the picker
 * fields cascade from state to departure terminal to destination, and on the round-trip tab on to
 * a return terminal, before a search sends the choices to the server and opens BusDisplay. Each
 * EditText keeps its shown label in Text and its machine value, an id or a formatted date, in
 * PrivateImeOptions; the handlers read and write that pair together. Picker lists come from the
 * cached UIValidation.AllTerminalsAndRouteModels, or from _MainService calls when that cache is
 * missing or empty. The state, departure and destination lists are shared by both tabs.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using DeviceInterface.Droid;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using InterfaceCreator.Droid;
using Model.Droid;
using DialogPicker.Droid;
using DialogBox.Droid;
using ObjectEvents.Droid;
using Validation.Droid;
using Validating.Droid;
using Newtonsoft.Json;
using ApiServices.Droid;
using ApiServiceModel.Shared;
using NetworkConnections.Droid;
using NetworkConnections;
using Android.Graphics;
using Android.Graphics.Drawables;

namespace PELVETEC.OnlineBooking.Android
{
    /// <summary>
    /// Because these configuration changes are listed, Android hands them to the running activity
    /// instead of destroying and recreating it. Rotation, keyboard, navigation and locale changes
    /// therefore keep every filled field, the picker lists and TripFrame's current tab. The
    /// orientation is also fixed to portrait, so layout widths computed once in CreateEditFeild
    /// from the device size stay valid for the activity's life.
    /// </summary>
    [Activity(ConfigurationChanges = global::Android.Content.PM.ConfigChanges.Keyboard | global::Android.Content.PM.ConfigChanges.KeyboardHidden | global::Android.Content.PM.ConfigChanges.Locale | global::Android.Content.PM.ConfigChanges.Navigation | global::Android.Content.PM.ConfigChanges.Orientation | global::Android.Content.PM.ConfigChanges.ScreenSize, ScreenOrientation = global::Android.Content.PM.ScreenOrientation.Portrait, Theme = "@style/Themes_ActionBarResize", Icon = "@drawable/Icon")]
    public class Booking : Activity
    {
        private Color Linecolor = Color.ParseColor("#efefef");
        /// <summary>
        /// This blue is passed to the layout builders and used as the text and hint colour of every
        /// picker field. It is also the fill of the shared Book Now drawable, so changing it
        /// recolours all of them at once.
        /// </summary>
        private Color Textcolor = Color.ParseColor("#084698");
        /// <summary>
        /// Holds the two tab containers and tracks which one is active. Search_Event reads
        /// BookingReadyType to decide whether to validate the one-way fields or the round-trip
        /// fields. When the frame is null, or reports neither OneWay nor RoundTrip, a search press
        /// does nothing.
        /// </summary>
        private ClassicRoundTripFrame TripFrame;
        /// <summary>
        /// Compared with the direct-booking activity constant by OnBackPressed and Back_btn. When
        /// it matches, the activity finishes itself; any other value, including null or blank,
        /// falls through to the default back handling.
        /// </summary>
        private string ActivityType;
        /// <summary>
        /// Set by CreateEditFeild to true only when the child-count fields were added to the tabs.
        /// Search_Event checks a child count against the allowed maximum only when this flag,
        /// UIValidation.ChildBookingIsEnabled and UIValidation.Settings all agree.
        /// </summary>
        private bool HasChildTicketPicker;
        private bool IsEnabledChildBooking;

        /// <summary>
        /// Ticket-count items rebuilt by LoadTickets. Every loader clears it whenever the state,
        /// terminal or destination above it changes, so a count list never outlives the route it
        /// was built for.
        /// </summary>
        private List<ItemPickModel> _ItemPickModel = new List<ItemPickModel>();
        /// <summary>
        /// Departing-state items shared by both tabs: LoadState and LoadState1 clear and refill
        /// this same list, and both state handlers read it. Loading for one tab therefore replaces
        /// what the other tab will show. Each item's Id becomes the State or State1 hidden value,
        /// which the departure loaders then match against terminal StateID or parse as an integer
        /// for the server.
        /// </summary>
        private List<ItemPickModel> _StateItemPickModel = new List<ItemPickModel>();
        /// <summary>
        /// Departure terminals, shared by both tabs and filled by LoadDeparture or LoadDeparture1.
        /// Id is the cached LoadinID or the server's terminal Id. After a pick it becomes the
        /// Departure hidden value, which the destination loaders and the bus search use.
        /// </summary>
        private List<ItemPickModel> _DeparturePickModel = new List<ItemPickModel>();
        /// <summary>
        /// Destinations for the chosen departure terminal, shared by both tabs. Each Id ends up in
        /// the Destination or Destination1 hidden value. Search_Event sends that value as the
        /// outbound destination and passes it to BusDisplay as RootDestinationId.
        /// </summary>
        private List<ItemPickModel> _DestinationPickModel = new List<ItemPickModel>();
        /// <summary>
        /// Return-terminal choices, used only by the round-trip tab. LoadReturnDestination1 fills
        /// it after a round-trip destination is chosen, and ReturnDestinationTouch_Event1 presents
        /// it.
        /// </summary>
        private List<ItemPickModel> _ReturnDestinationPickModel = new List<ItemPickModel>();
        private ClassUITouchReminder AlertOnSilent;
        private LinearLayout HeaderView, BodyView, FrameLayOut1, childFrame;
        private EditText Departure, Destination, Date, State, ChildTicket;
        private EditText Departure1, Destination1, Date1, State1, ChildTicket1, ReturnDate1, ReturnDestination1;
        /// <summary>
        /// Server client for states, departure terminals, destinations and bus availability. It is
        /// created in OnCreate before the interface is built, because the loaders started from
        /// CreateEditFeild call it as soon as the cache turns out to be empty.
        /// </summary>
        private ProvideMainBookingDetails _MainService;
        /// <summary>
        /// Supplies the state, departure and destination endpoint addresses to the loaders.
        /// Search_Event builds fresh instances of the same type for the bus, terminals and distance
        /// URLs.
        /// </summary>
        private ApiClientDevelopmentSettingsUrl url = new ApiClientDevelopmentSettingsUrl();
        private Button searchBtn;
        /// <summary>
        /// Child count sent to BusDisplay as RootChildTicket. Search_Event recomputes it on every
        /// search from the active tab's child field and falls back to 0 whenever that field holds
        /// no number.
        /// </summary>
        private double ChildSeats = 0d;

        public override void OnLowMemory()
        {
            base.OnLowMemory();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }

        /// <summary>
        /// Copied from UIValidation.Settings only when child booking is enabled. Its ChildAgeStart
        /// and ChildAgeEnd fill the too-many-children toast, which Search_Event reaches only on
        /// that same enabled path.
        /// </summary>
        ClassicGeneralSettingsModel PickerSettings { get; set; }
        /// <summary>
        /// Loads booking settings and trips, starts SignOutBooking, creates the server client and
        /// builds the screen. All of this sits inside one try, so an exception at any step ends as
        /// a long toast carrying the exception message. Whatever was built before the failure stays
        /// on screen.
        /// </summary>
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            try
            {
                // These helpers run first, but nothing in this method waits for further work they
                // may start. For that reason the loaders in CreateEditFeild check
                // UIValidation.AllTerminalsAndRouteModels for null and for empty collections each
                // time they run, and fetch from the server when the cache is not ready.
                BookingSettingReady BookingSettingReady = new BookingSettingReady(this);
                BookingSettingReady.LoadBookingReady();
                LoadSettings LoadSettings = new LoadSettings(this);
                LoadSettings.LoadBookingTrips();

                SignOutBooking Signout = new SignOutBooking(this, 5);
                Signout.StartSignOutBooking();

                _MainService = new ProvideMainBookingDetails(this);
                // Cleared on every creation of the screen. Search_Event sets it back to true just
                // before it starts BusDisplay.
                UIValidation.IsBookingProcessing = false;



                // This call must follow the _MainService assignment. CreateInterface ends by
                // calling CreateEditFeild, whose LoadState and LoadState1 may call _MainService
                // straight away, and whose Book Now buttons also depend on it.
                CreateInterface();


            }
            catch (Exception ex)
            {
                ToastAlert.Load(this, ex.Message.ToString(), ToastLength.Long, true, Resource.Drawable.PELVETECBlack_Large);
            }
        }

        public override void Finish()
        {
            base.Finish();
        }

      
        /// <summary>
        /// Hardware back key. In direct-booking mode the activity calls Finish; otherwise the
        /// default Activity handling runs, which also closes the screen. An exception thrown while
        /// checking still ends in Finish, so pressing back always leaves this screen.
        /// </summary>
        public override void OnBackPressed()
        {
            try
            {
                if (!string.IsNullOrEmpty(ActivityType) && !string.IsNullOrWhiteSpace(ActivityType) && ActivityType.ToString() == PELVETECLunchActivity.AppActivityBookDirect)
                {
                    Finish();
                }
                else
                {
                    base.OnBackPressed();
                }
            }
            catch (Exception EX)
            {
                 EX.Message.ToString();
                Finish();
            }
        }

        /// <summary>
        /// Builds the outer frame: a vertical root holding a header row, with a back button and a
        /// title, and a white scroll view. Inside the scroll view BodyView receives the trip tabs.
        /// SetContentView runs before CreateEditFeild, so the fields are added to a layout that is
        /// already shown. BodyView must exist before that call because ClassicRoundTripFrame is
        /// handed it.
        /// </summary>
        public void CreateInterface()
        {
            try
            {



                HeaderView = new LinearLayout(this);
                BodyView = new LinearLayout(this);

                var leOneway = new LinearLayout(this);
                // The root is vertical with match-parent size; the header is added first and the
                // scroll view second, so the header stays fixed while the form scrolls beneath it.
                new ViewCreator(this).CreateStandardLinearLayout(leOneway, Orientation.Vertical, 1, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent, new int[4] { 0, 0, 0, 0 }, new int[4] { 0, 15, 0, 0 }, Textcolor, 0);
                leOneway.SetFitsSystemWindows(true);
                // The header row is horizontal so the back button and the title sit side by side.
                // Its background is replaced by the gradient set on the next line.
                leOneway.AddView(new ViewCreator(this).CreateStandardLinearLayout(HeaderView, Orientation.Horizontal, 1, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, new int[4] { 0, 0, 0, 0 }, new int[4] { 0, 15, 0, 25 }, Textcolor, 0));

                HeaderView.SetBackgroundResource(Resource.Drawable.PELVETECHeaderGradientx);


                var _backbtn = new ImageButton(this);
                PELVETECTheme.ButtonBackAnimation(_backbtn);
                // The back image is built with transparent colours so only the drawable shows. Its
                // Touch event is hooked to Back_btn further down, once the views exist.
                HeaderView.AddView(new ButtonCreator(this).CreateSubStandardImageButtonV1(_backbtn, 2, ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent, new int[4] { 0, 0, 0, 0 }, new int[4] { 20, 8, 20, 8 }, "", 1, Color.Transparent, Color.Transparent, 0, Resource.Drawable.Back));


                HeaderView.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this), 3, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, new int[] { 0, 0, 0, 0 }, new int[] { 10, 8, 10, 8 }, Color.White, 19, Color.Transparent, 0, "BOOK A TRIP", TextAlignment.Gravity, PaintFlags.LinearText, GravityFlags.Left));




                new ClassicGlobalLayout().GlobalLayout(this, 100, 350);
                var mScrollViewBody = new ScrollView(this);

                // The scroll view fills the remaining space under the header; its single child is
                // BodyView, as a ScrollView holds only one direct child.
                LinearLayout.LayoutParams layoutParam = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
                layoutParam.Height = ViewGroup.LayoutParams.MatchParent;
                layoutParam.Width = ViewGroup.LayoutParams.MatchParent;
                layoutParam.SetMargins(0, 0, 0, 0);
                mScrollViewBody.LayoutParameters = layoutParam;
                mScrollViewBody.Id = 4;
                mScrollViewBody.SetBackgroundColor(Color.White);
                mScrollViewBody.ScrollBy(0, 0);
                mScrollViewBody.ScrollTo(0, 0);
                mScrollViewBody.ScrollBarStyle = ScrollbarStyles.InsideOverlay;

                leOneway.AddView(mScrollViewBody);
                // BodyView wraps its content in height, so the scroll view starts scrolling once
                // the round-trip fields grow taller than the screen.
                mScrollViewBody.AddView(new ViewCreator(this).CreateStandardLinearLayout(BodyView, Orientation.Vertical, 4, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, new int[4] { 0, 0, 0, 0 }, new int[4] { 0, 0, 0, 10 }, Color.White, 0));

                _backbtn.Touch += Back_btn;
                // Shows the frame; CreateEditFeild then fills BodyView through TripFrame.
                SetContentView(leOneway);


                CreateEditFeild();
            }
            catch (Exception Ex)
            {
                ToastAlert.Load(this, Ex.Message.ToString(), ToastLength.Long, true, Resource.Drawable.PELVETECBlack_Large);
            }
        }

        /// <summary>
        /// Creates both tabs' fields, wires their handlers, and seeds the lists and default dates.
        /// Every EditText, including the child-count ones, is constructed before any layout call.
        /// The loaders can therefore touch all fields even when the child fields are never placed
        /// on screen. The loaders are started before the handlers are attached and before the
        /// default dates are written last.
        /// </summary>
        public void CreateEditFeild()
        {
            try
            {
                var mGlobalLayoutProperty2 = new ClassicGlobalLayout().GlobalLayout(this, 100, 30);
                int TopMargin = 14;

                // One-way fields: state, departure terminal, destination, child count and travel
                // date.
                State = new EditText(this);
                Departure = new EditText(this);
                Destination = new EditText(this);
                ChildTicket = new EditText(this);
                Date = new EditText(this);

                // Round-trip fields mirror the one-way set and add a return date and a return
                // terminal. Each handler below resets only its own tab's fields.
                State1 = new EditText(this);
                Departure1 = new EditText(this);
                Destination1 = new EditText(this);
                ChildTicket1 = new EditText(this);
                Date1 = new EditText(this);
                ReturnDate1 = new EditText(this);
                ReturnDestination1 = new EditText(this);
                searchBtn = new Button(this);

                var searchDrawable = new GradientDrawable();
                searchDrawable.SetColor((int)Color.White);
                searchDrawable.SetStroke(3, Color.LightGray);
                searchDrawable.SetCornerRadius(6);
                searchDrawable.SetShape(ShapeType.Rectangle);

                // The one-way container; ClassicRoundTripFrame decides when it is visible. Every
                // one-way field below is added to it in screen order.
                var OneWay = new LinearLayout(this);
                OneWay.BaselineAligned = false;
                OneWay.SetGravity(GravityFlags.Left);
                new ViewCreator(this).CreateStandardLinearLayout(OneWay, Orientation.Vertical, 11, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, new int[4] { 15, 10, 15, 10 }, new int[4] { 0, 0, 0, 0 }, Color.Transparent, 0);

                var RoundTrip = new LinearLayout(this);
                RoundTrip.BaselineAligned = false;
                RoundTrip.SetGravity(GravityFlags.Left);
                new ViewCreator(this).CreateStandardLinearLayout(RoundTrip, Orientation.Vertical, 11, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, new int[4] { 15, 10, 15, 10 }, new int[4] { 0, 0, 0, 0 }, Color.Transparent, 0);

                // The frame receives BodyView, both containers and the two tab captions.
                // Search_Event later reads BookingReadyType from it to learn which tab is active;
                // the starting mode passed here is BookingType.Enabled.
                TripFrame = new ClassicRoundTripFrame(this, BodyView, OneWay, RoundTrip, BookingType.Enabled, "On One Way", "Round Trip", 15, 150, 1000, true);

                // The one-way state box. Like every picker field here it is an EditText that opens
                // a list when clicked. NoSuggestions keeps the keyboard from offering text
                // suggestions on it.
                OneWay.AddView(new InputTextCreator(this).SetInputText(State, 7654, new int[2] { ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent }, new int[4] { 0, 8, 0, 0 }, "", TextAlignment.TextStart, Textcolor, TopMargin, new int[] { 10, 13, 10, 13 }, new int[2] { ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent }, false, Color.Transparent, TopMargin, "Select State", Textcolor, 1, 11, Color.Transparent, TypefaceStyle.Normal, Color.Transparent, Color.Transparent));
                State.InputType = new UIValidation().NoSuggestions();
                State.SetBackgroundResource(Resource.Drawable.selectgender);


                RoundTrip.AddView(new InputTextCreator(this).SetInputText(State1, 7654, new int[2] { ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent }, new int[4] { 0, 8, 0, 0 }, "", TextAlignment.TextStart, Textcolor, TopMargin, new int[] { 10, 13, 10, 13 }, new int[2] { ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent }, false, Color.Transparent, TopMargin, "Select State", Textcolor, 1, 11, Color.Transparent, TypefaceStyle.Normal, Color.Transparent, Color.Transparent));
                State1.InputType = new UIValidation().NoSuggestions();
                State1.SetBackgroundResource(Resource.Drawable.selectgender);


                // Horizontal row holding the departure box and the destination box side by side.
                var OneWayTerminalsLayout = new LinearLayout(this);
                OneWayTerminalsLayout.BaselineAligned = false;
                OneWayTerminalsLayout.SetGravity(GravityFlags.Left);
                OneWay.AddView(new ViewCreator(this).CreateStandardLinearLayout(OneWayTerminalsLayout, Orientation.Horizontal, 6751, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, new int[] { 0, 5, 0, 5 }, new int[4] { 0, 0, 0, 0 }, Color.Transparent, 0));

                // Width for both departure boxes: half of GetDeviceSize's first value, minus 90,
                // is handed to GlobalLayout, and its first result is used. For example, a first
                // value of 1080 gives 540 − 90 = 450 as the input.
                int[] DepartureProperties = new ClassicGlobalLayout().GlobalLayout(this, ((float)new DeviceScreen(this).GetDeviceSize()[0] / 2) - 90, 0);
                int[] DestinationProperties = new ClassicGlobalLayout().GlobalLayout(this, ((float)new DeviceScreen(this).GetDeviceSize()[0] / 2), 0);


                // The departure box takes that computed width, and the destination box beside it
                // uses MatchParent, so the destination fills whatever remains of the row.
                OneWayTerminalsLayout.AddView(new InputTextCreator(this).SetInputText(Departure, 7654, new int[2] { DepartureProperties[0], ViewGroup.LayoutParams.WrapContent }, new int[] { 0, 8, 1, 0 }, "", TextAlignment.TextStart, Textcolor, TopMargin, new int[] { 10, 13, 10, 13 }, new int[2] { DepartureProperties[0], ViewGroup.LayoutParams.WrapContent }, false, Color.Transparent, TopMargin, "Select Terminal", Textcolor, 1, 11, Color.Transparent, TypefaceStyle.Normal, Color.Transparent, Color.Transparent));
                Departure.InputType = new UIValidation().NoSuggestions();
                Departure.SetBackgroundResource(Resource.Drawable.selectgender);

                // Destination box, filled from the destination list once a departure terminal is
                // chosen.
                OneWayTerminalsLayout.AddView(new InputTextCreator(this).SetInputText(Destination, 7654, new int[2] { ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent }, new int[4] { 2, 8, 0, 0 }, "", TextAlignment.TextStart, Textcolor, TopMargin, new int[] { 10, 13, 10, 13 }, new int[2] { ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent }, false, Color.Transparent, TopMargin, "Select Destination", Textcolor, 1, 11, Color.Transparent, TypefaceStyle.Normal, Color.Transparent, Color.Transparent));
                Destination.InputType = new UIValidation().NoSuggestions();
                Destination.SetBackgroundResource(Resource.Drawable.selectgender);

                var RoundTripTerminalsLayout = new LinearLayout(this);
                RoundTripTerminalsLayout.BaselineAligned = false;
                RoundTripTerminalsLayout.SetGravity(GravityFlags.Left);
                RoundTrip.AddView(new ViewCreator(this).CreateStandardLinearLayout(RoundTripTerminalsLayout, Orientation.Horizontal, 6751, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, new int[] { 0, 5, 0, 5 }, new int[4] { 0, 0, 0, 0 }, Color.Transparent, 0));

                // The round-trip terminal row reuses the same computed width, so both tabs line up
                // the same way.
                RoundTripTerminalsLayout.AddView(new InputTextCreator(this).SetInputText(Departure1, 7654, new int[2] { DepartureProperties[0], ViewGroup.LayoutParams.WrapContent }, new int[] { 0, 8, 1, 0 }, "", TextAlignment.TextStart, Textcolor, TopMargin, new int[] { 10, 13, 10, 13 }, new int[2] { DepartureProperties[0], ViewGroup.LayoutParams.WrapContent }, false, Color.Transparent, TopMargin, "Select Terminal", Textcolor, 1, 11, Color.Transparent, TypefaceStyle.Normal, Color.Transparent, Color.Transparent));
                Departure1.InputType = new UIValidation().NoSuggestions();
                Departure1.SetBackgroundResource(Resource.Drawable.selectgender);

                RoundTripTerminalsLayout.AddView(new InputTextCreator(this).SetInputText(Destination1, 7654, new int[2] { ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent }, new int[4] { 2, 8, 0, 0 }, "", TextAlignment.TextStart, Textcolor, TopMargin, new int[] { 10, 13, 10, 13 }, new int[2] { ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent }, false, Color.Transparent, TopMargin, "Select Destination", Textcolor, 1, 11, Color.Transparent, TypefaceStyle.Normal, Color.Transparent, Color.Transparent));
                Destination1.InputType = new UIValidation().NoSuggestions();
                Destination1.SetBackgroundResource(Resource.Drawable.selectgender);


                // Child-count fields exist only when child booking is enabled. Their hidden value
                // starts at "0", so a search made before any pick sends zero children. Both fields
                // open TicketPicker_Event, which writes into whichever field was clicked.
                if (UIValidation.ChildBookingIsEnabled)
                {
                    IsEnabledChildBooking = UIValidation.ChildBookingIsEnabled;
                    PickerSettings = UIValidation.Settings;
                    OneWay.AddView(new InputTextCreator(this).SetInputText(ChildTicket, 7654, new int[2] { ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent }, new int[4] { 0, 8, 0, 0 }, "", TextAlignment.TextStart, Textcolor, TopMargin, new int[] { 10, 13, 10, 13 }, new int[2] { ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent }, false, Color.Transparent, TopMargin, "No of child(ren)", Textcolor, 1, 11, Color.Transparent, TypefaceStyle.Normal, Color.Transparent, Color.Transparent));
                    ChildTicket.InputType = new UIValidation().NoSuggestions();
                    ChildTicket.SetBackgroundResource(Resource.Drawable.selectgender);
                    ChildTicket.InputType = new UIValidation().NoSuggestions();
                    ChildTicket.Click += TicketPicker_Event;
                    // The initial hidden child count; the loaders later replace it with an empty
                    // string, which Search_Event also turns into zero children.
                    ChildTicket.PrivateImeOptions = "0";

                    RoundTrip.AddView(new InputTextCreator(this).SetInputText(ChildTicket1, 7654, new int[2] { ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent }, new int[4] { 0, 8, 0, 0 }, "", TextAlignment.TextStart, Textcolor, TopMargin, new int[] { 10, 13, 10, 13 }, new int[2] { ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent }, false, Color.Transparent, TopMargin, "No of child(ren)", Textcolor, 1, 11, Color.Transparent, TypefaceStyle.Normal, Color.Transparent, Color.Transparent));
                    ChildTicket1.InputType = new UIValidation().NoSuggestions();
                    ChildTicket1.SetBackgroundResource(Resource.Drawable.selectgender);
                    ChildTicket1.InputType = new UIValidation().NoSuggestions();
                    ChildTicket1.Click += TicketPicker_Event;
                    ChildTicket1.PrivateImeOptions = "0";

                    // Records that the child fields are on screen, so Search_Event can check the
                    // picked count against the maximum.
                    HasChildTicketPicker = true;
                }
                else
                {
                    HasChildTicketPicker = false;
                }

                // The return-terminal box exists only on the round-trip tab. Its list comes from
                // LoadReturnDestination1 after a destination is chosen.
                RoundTrip.AddView(new InputTextCreator(this).SetInputText(ReturnDestination1, 7654, new int[2] { ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent }, new int[4] { 0, 8, 0, 0 }, "", TextAlignment.TextStart, Textcolor, TopMargin, new int[] { 10, 13, 10, 13 }, new int[2] { ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent }, false, Color.Transparent, TopMargin, "Select Return Terminal", Textcolor, 1, 11, Color.Transparent, TypefaceStyle.Normal, Color.Transparent, Color.Transparent));
                ReturnDestination1.InputType = new UIValidation().NoSuggestions();
                ReturnDestination1.SetBackgroundResource(Resource.Drawable.selectgender);

                // Both round-trip dates share one row: Date1 gets a fixed width of 300 and
                // ReturnDate1 fills the rest.
                var DateLayOut = new LinearLayout(this);
                DateLayOut.BaselineAligned = false;
                DateLayOut.SetGravity(GravityFlags.Left);
                RoundTrip.AddView(new ViewCreator(this).CreateStandardLinearLayout(DateLayOut, Orientation.Horizontal, 6751, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, new int[] { 0, 5, 0, 10 }, new int[4] { 0, 0, 0, 0 }, Color.Transparent, 0));

                DateLayOut.AddView(new InputTextCreator(this).SetInputText(Date1, 7654, new int[2] { 300, ViewGroup.LayoutParams.WrapContent }, new int[4] { 1, 8, 0, 0 }, "", TextAlignment.TextStart, Textcolor, TopMargin, new int[] { 10, 13, 10, 13 }, new int[2] { ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent }, false, Color.Transparent, TopMargin, "Select Date", Textcolor, 1, 11, Color.Transparent, TypefaceStyle.Normal, Color.Transparent, Color.Transparent));
                Date1.InputType = new UIValidation().NoSuggestions();
                Date1.SetBackgroundResource(Resource.Drawable.selectgender);

                DateLayOut.AddView(new InputTextCreator(this).SetInputText(ReturnDate1, 7654, new int[2] { ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent }, new int[4] { 2, 8, 0, 0 }, "", TextAlignment.TextStart, Textcolor, TopMargin, new int[] { 10, 13, 10, 13 }, new int[2] { ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent }, false, Color.Transparent, TopMargin, "Select Return Date", Textcolor, 1, 11, Color.Transparent, TypefaceStyle.Normal, Color.Transparent, Color.Transparent));
                ReturnDate1.InputType = new UIValidation().NoSuggestions();
                ReturnDate1.SetBackgroundResource(Resource.Drawable.selectgender);

                // The one-way date is added after the optional child field. The one-way order on
                // screen is therefore state, terminal row, child count, date, then Book Now.
                OneWay.AddView(new InputTextCreator(this).SetInputText(Date, 7654, new int[2] { ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent }, new int[4] { 0, 8, 0, 0 }, "", TextAlignment.TextStart, Textcolor, TopMargin, new int[] { 10, 13, 10, 13 }, new int[2] { ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent }, false, Color.Transparent, TopMargin, "Select Date", Textcolor, 1, 11, Color.Transparent, TypefaceStyle.Normal, Color.Transparent, Color.Transparent));
                Date.InputType = new UIValidation().NoSuggestions();
                Date.SetBackgroundResource(Resource.Drawable.selectgender);


                // Margins for both Book Now buttons come from GlobalDirectMarginPx. The same
                // LayoutParams object is assigned to both buttons, so a later change to it affects
                // both.
                var PropA = new ClassicGlobalLayout().GlobalDirectMarginPx(this, new int[4] { 10, 5, 10, 5 });
                LinearLayout.LayoutParams layoutParam = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
                layoutParam.SetMargins(PropA[0], PropA[1], PropA[2], PropA[3]);
                layoutParam.Height = ViewGroup.LayoutParams.WrapContent;
                layoutParam.Width = ViewGroup.LayoutParams.MatchParent;

                // A single rounded drawable in the shared blue is the background of both Book Now
                // buttons.
                var _DepatureBtnDrabble = new GradientDrawable();
                _DepatureBtnDrabble.SetColor((int)Textcolor);
                _DepatureBtnDrabble.SetStroke(0, Textcolor);
                _DepatureBtnDrabble.SetCornerRadius(60);

                var LayOut3 = new LinearLayout(this);
                LayOut3.BaselineAligned = false;
                LayOut3.SetGravity(GravityFlags.Left);
                OneWay.AddView(new ViewCreator(this).CreateStandardLinearLayout(LayOut3, Orientation.Horizontal, 6751, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, new int[] { 0, 34, 0, 10 }, new int[4] { 0, 0, 0, 0 }, Color.Transparent, 0));

                var expert_btnTryAgain = new Button(this);
                LayOut3.AddView(new ButtonCreator(this).CreateSubStandardButton(expert_btnTryAgain, 9, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, new int[] { 10, 35, 10, 10 }, new int[] { 10, 10, 10, 10 }, "Book Now", 16, Color.White, Color.Transparent, 0));
                expert_btnTryAgain.Background = _DepatureBtnDrabble;
                expert_btnTryAgain.Visibility = ViewStates.Visible;
                // Both Book Now buttons call Search_Event. It tells the tabs apart through
                // TripFrame, not through the sender, so the two buttons behave the same apart from
                // the active tab.
                expert_btnTryAgain.Click += Search_Event;
                expert_btnTryAgain.LayoutParameters = layoutParam;

                var LayOut3x = new LinearLayout(this);
                LayOut3x.BaselineAligned = false;
                LayOut3x.SetGravity(GravityFlags.Left);
                RoundTrip.AddView(new ViewCreator(this).CreateStandardLinearLayout(LayOut3x, Orientation.Horizontal, 6751, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, new int[] { 0, 34, 0, 10 }, new int[4] { 0, 0, 0, 0 }, Color.Transparent, 0));

                var expert_btnTryAgainx = new Button(this);
                LayOut3x.AddView(new ButtonCreator(this).CreateSubStandardButton(expert_btnTryAgainx, 9, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, new int[] { 10, 35, 10, 10 }, new int[] { 10, 10, 10, 10 }, "Book Now", 16, Color.White, Color.Transparent, 0));
                expert_btnTryAgainx.Background = _DepatureBtnDrabble;
                expert_btnTryAgainx.Visibility = ViewStates.Visible;
                expert_btnTryAgainx.Click += Search_Event;
                expert_btnTryAgainx.LayoutParameters = layoutParam;


                // LoadState and LoadState1 are async void, so each returns at its first await.
                // When the cache is ready they run fully, one after the other, and the second
                // clears and refills the same shared state list. When they go to the server, both
                // fetches run at once and both add their states into that one list.
                LoadState();
                LoadState1();


                // Starts the location-based state handling without waiting for it. It receives the
                // state list instance that the loaders above are filling.
                AddTerminalByLocationx();

                // Each tab's fields get their own handlers because each handler resets a different
                // set of fields: the one-way handlers never touch round-trip fields and the
                // reverse.
                Departure.Click += DepartureTouch_Event;
                Departure1.Click += DepartureTouch_Event1;

                State.Focusable = false;
                State.Click += StateTouch_Event;
                State1.Click += StateTouch_Event1;

                Destination.Click += DestinationTouch_Event;
                Destination1.Click += DestinationTouch_Event1;


                // Date1 and ReturnDate1 use separate handlers with the same settings-bounded
                // picker logic. The one-way date has its own copy of that logic.
                Date.Click += DateTouch_Event;
                Date1.Click += RoundTripDateTouch_Event;
                ReturnDate1.Click += ReturnDateTouch_Event1;
                ReturnDestination1.Click += ReturnDestinationTouch_Event1;

                // The default travel date is tomorrow, written in the same "MMMM dd, yyyy" form
                // the pickers use. Search_Event can then parse both the shown text and the hidden
                // copy.
                Date.Text = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");
                Date.PrivateImeOptions = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");

                // The round-trip departure date gets the same default. The return date keeps the
                // three-days-ahead value the loaders wrote.
                Date1.Text = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");
                Date1.PrivateImeOptions = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");

              
                UIValidateAlert.AtivityServices = this;
            }
            catch (Exception Ex)
            {
                // An exception part-way through is swallowed, so handlers and defaults after the
                // throwing line are simply never set up.
                Ex.Message.ToString();
            }
        }

        /// <summary>
        /// Checks connectivity with IsConnectionSuccess and, if that fails, with a host ping. Only
        /// when one succeeds and GPS or network location is enabled does it hand both state fields
        /// and the state and departure lists to ClassicBookingHealpers.StartGPS. As an async void
        /// method it reports nothing: any failure ends in the empty catch and the screen carries
        /// on.
        /// </summary>
        private async void AddTerminalByLocationx()
        {
            try
            {
                var NetworkConnections = new Connections(this);
                var TestConnections = await NetworkConnections.IsConnectionSuccess();
                if (!TestConnections)
                {
                    // The ping is a second chance after the first check fails; a failure of both
                    // leaves the location step skipped.
                    TestConnections = await NetworkConnections.IsConnectionSuccessPingHost();
                }

                if (TestConnections)
                {
                    // A new Connections object is used to read the GPS and network flags after
                    // connectivity is confirmed.
                    var NetworkObject = new Connections(this);
                    if (NetworkObject.GPS_Enabled || NetworkObject.Isnetwork_Enabled)
                    {
                        // Posts the helper to the UI thread, where it may safely change the
                        // EditTexts it is given.
                        RunOnUiThread(() =>
                        {

                            var LoadStateNow = new ClassicBookingHealpers(this, this);
                            LoadStateNow.StartGPS(new EditText[] { State, State1 }, _StateItemPickModel, _DeparturePickModel);
                        });


                    }
                }
            }
            catch (Exception)
            {

            }
        }
        private void DateTouch_Event1(object sender, EventArgs e)
        {
            try
            {
                EditText _EditText = sender as EditText;
                frag = DatePickerFragment.NewInstance(delegate (DateTime time)
                {
                    DateTime _QueryDate = DateTime.Parse(time.ToLongDateString());
                    _EditText.Text = time.ToString("MMMM dd, yyyy");
                    _EditText.PrivateImeOptions = time.AddMonths(1).ToString("MMMM dd, yyyy");

                }, 1);

                frag.Show(this.FragmentManager, DatePickerFragment.TAG);
            }
            catch (Exception)
            {
                ToastAlert.Load(this, "Invalid date selected try again.", ToastLength.Long, true, Resource.Drawable.PELVETECBlack_Large);
            }
        }

        /// <summary>
        /// Opens the child-count picker for whichever child field was clicked, bounded by
        /// UIValidation.Settings; without settings the click does nothing. When the picker reports
        /// ExitingRegistraion, the chosen count is written to both Text and the hidden value.
        /// Search_Event later reads Text for the maximum check and the hidden value for ChildSeats.
        /// </summary>
        private void TicketPicker_Event(object sender, EventArgs e)
        {
            if (UIValidation.Settings != null)
            {
                var editFeild = sender as EditText;
                ClassicTicketPicker ticketPicker = new ClassicTicketPicker(this);
                ticketPicker.Propertices("No of child(ren)", "OK", "OK", UIValidation.Settings);
                // The handler captures this picker and the clicked field, so the result always
                // goes to the field that opened it.
                ticketPicker.ExitingRegistraion += delegate
                {
                    editFeild.Text = ticketPicker.SelectedTickets.ToString();
                    editFeild.PrivateImeOptions = ticketPicker.SelectedTickets.ToString();
                };

                ticketPicker.PresentClassicDoubleAlert();
            }

        }
        /// <summary>
        /// One-way state picker. Departure, destination and the date are reset before the picker
        /// opens, so closing it without a choice still loses them. A pick stores the upper-cased
        /// name plus "  State" and the state id, then LoadDeparture rebuilds the terminals. An
        /// empty state list means loading failed or was cleared: every one-way field and list is
        /// wiped and LoadState fetches again, and the user taps once more after it finishes.
        /// </summary>
        private void StateTouch_Event(object sender, EventArgs e)
        {
            try
            {
                EditText _EditText = sender as EditText;
                Departure.Text = "";
                Departure.PrivateImeOptions = "";
                Date.Text = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");
                Date.PrivateImeOptions = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");

                Destination.Text = "";
                Destination.PrivateImeOptions = "";

                if (_StateItemPickModel.Count > 0)
                {
                    // Distinct relies on ItemPickModel's own equality, so whether repeated states
                    // collapse depends on that type. The result replaces the field with a new list
                    // object.
                    _StateItemPickModel = _StateItemPickModel.Distinct().ToList();
                    _StateItemPickModel = _StateItemPickModel.Distinct().ToList();
                    // A fresh picker is created on every tap, so the handlers attached below never
                    // pile up on one instance.
                    var statePicker = new ItemPicker(this, "DEPARTING STATES");
                    statePicker.SetPickerItems(_StateItemPickModel);

                    try
                    {
                        // The handlers are attached after the picker is shown; they still run,
                        // because the pick and close events only fire when the user acts.
                        statePicker.PresentPicker();

                        statePicker.PickerPickItem += delegate
                        {
                            // For example, a state named Lagos is stored as "LAGOS  STATE", with
                            // two spaces. Search_Event later cuts the last six characters, leaving
                            // "LAGOS " for the route summary.
                            _EditText.Text = (statePicker.ItemPick.Name + "  State").ToUpper();
                            _EditText.PrivateImeOptions = statePicker.ItemPick.Id;

                            // Rebuilds departure terminals for the new state; LoadDeparture also
                            // clears the departure, destination and ticket lists first.
                            LoadDeparture();
                        };

                        // Closing the picker puts each value back as it stood, so the field keeps
                        // whatever it held when the picker closed.
                        statePicker.ClosePicker += (object s, EventArgs ee) =>
                        {
                            _EditText.Text = _EditText.Text;
                            _EditText.PrivateImeOptions = _EditText.PrivateImeOptions;
                        };
                    }
                    catch (Exception ex)
                    {
                        ex.Message.ToString();
                    }
                }
                else
                {
                    // The reset covers the state itself as well, because an empty list means no
                    // state can be trusted. LoadState repeats these resets before choosing between
                    // the cache and the server.
                    State.Text = "";
                    State.PrivateImeOptions = "";

                    Departure.Text = "";
                    Departure.PrivateImeOptions = "";
                    Date.Text = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");
                    Date.PrivateImeOptions = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");

                    Destination.Text = "";
                    Destination.PrivateImeOptions = "";
                    // The state list is cleared twice here; LoadState then fills it again.
                    _StateItemPickModel.Clear();
                    _DeparturePickModel.Clear();
                    _DestinationPickModel.Clear();
                    _StateItemPickModel.Clear();
                    LoadState();
                }

            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// One-way terminal picker. Opening it resets the date and the destination; a pick stores
        /// the name with "  Terminal" upper-cased plus the terminal id, then LoadDestination
        /// rebuilds the destinations. With no terminals loaded it wipes the state, terminal and
        /// destination fields and all three lists, and asks for a state first. Because the state
        /// list is cleared too, the next State tap takes StateTouch_Event's reload path.
        /// </summary>
        private void DepartureTouch_Event(object sender, EventArgs e)
        {
            try
            {
                EditText _EditText = sender as EditText;
                if (_DeparturePickModel.Count > 0)
                {
                    // Deduplicated with ItemPickModel's equality before being handed to the
                    // picker, replacing the field with a new list.
                    _DeparturePickModel = _DeparturePickModel.Distinct().ToList();
                    var DeparturePicker = new ItemPicker(this, "DEPARTING TERMINALS");
                    DeparturePicker.SetPickerItems(_DeparturePickModel);
                    // The date goes back to tomorrow on every opening, because a new terminal may
                    // offer different travel days.
                    Date.Text = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");
                    Date.PrivateImeOptions = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");
                    Destination.Text = "";
                    Destination.PrivateImeOptions = "";
                    try
                    {
                        DeparturePicker.PresentPicker();

                        DeparturePicker.PickerPickItem += delegate
                        {
                            // For example, "IKEJA  TERMINAL" has 15 characters. Search_Event
                            // removes the last nine, " TERMINAL", leaving "IKEJA " for the route
                            // summary.
                            _EditText.Text = (DeparturePicker.ItemPick.Name + "  Terminal").ToUpper();
                            _EditText.PrivateImeOptions = DeparturePicker.ItemPick.Id;

                            // Starts the destination rebuild for this terminal; the destination
                            // list is refilled from the cache or the server.
                            LoadDestination();
                        };

                        DeparturePicker.ClosePicker += (object s, EventArgs ee) =>
                        {
                            _EditText.Text = _EditText.Text;
                            _EditText.PrivateImeOptions = _EditText.PrivateImeOptions;

                        };
                    }
                    catch (Exception ex)
                    {
                        ex.Message.ToString();
                    }
                }
                else
                {
                    // The empty-list branch clears back to the state level, so the user has to
                    // rebuild the whole chain from the state field.
                    State.Text = "";
                    State.PrivateImeOptions = "";

                    Departure.Text = "";
                    Departure.PrivateImeOptions = "";
                    Date.Text = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");
                    Date.PrivateImeOptions = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");

                    Destination.Text = "";
                    Destination.PrivateImeOptions = "";
                    _DeparturePickModel.Clear();
                    _DestinationPickModel.Clear();
                    // Clearing the state list makes the next State tap refetch states rather than
                    // show a stale list.
                    _StateItemPickModel.Clear();
                    ToastAlert.Load(this, "Please select state to load Departure Terminals.", ToastLength.Long, true, Resource.Drawable.PELVETECBlack_Large);


                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Destination picker for the one-way tab. A pick writes the upper-cased name with no
        /// suffix plus the destination id. LoadTickets then runs only when both are non-empty;
        /// otherwise the destination is cleared. With no destinations loaded it resets the date and
        /// destination, clears all three lists including the states, and asks for a departure
        /// terminal.
        /// </summary>
        private void DestinationTouch_Event(object sender, EventArgs e)
        {
            try
            {

                EditText _EditText = sender as EditText;
                if (_DestinationPickModel.Count > 0)
                {

                    _DestinationPickModel = _DestinationPickModel.Distinct().ToList();
                    var DestinationPicker = new ItemPicker(this, "DESTINATION");
                    DestinationPicker.SetPickerItems(_DestinationPickModel);

                    // The date resets before the picker opens, just as it does in the state and
                    // terminal handlers.
                    Date.Text = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");
                    Date.PrivateImeOptions = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");

                    try
                    {
                        DestinationPicker.PresentPicker();

                        DestinationPicker.PickerPickItem += (object s, EventArgs ee) =>
                        {
                            // No suffix is added here. Search_Event appends " TERMINAL" when the
                            // text does not contain "TERMINAL", and later cuts those nine
                            // characters back off for the summary.
                            _EditText.Text = DestinationPicker.ItemPick.Name.ToUpper();
                            _EditText.PrivateImeOptions = DestinationPicker.ItemPick.Id;
                            // A pick whose name or id is empty does not count as a destination;
                            // the field is cleared so the search's fill-in check catches it.
                            if (!string.IsNullOrEmpty(_EditText.Text) && !string.IsNullOrEmpty(_EditText.PrivateImeOptions))
                            {
                                LoadTickets();
                            }
                            else
                            {
                                Destination.Text = "";
                                Destination.PrivateImeOptions = "";

                            }
                        };

                        DestinationPicker.ClosePicker += (object s, EventArgs ee) =>
                        {
                            _EditText.Text = _EditText.Text;
                            _EditText.PrivateImeOptions = _EditText.PrivateImeOptions;
                        };
                    }
                    catch (Exception ex)
                    {
                        ex.Message.ToString();
                    }
                }
                else
                {


                    Date.Text = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");
                    Date.PrivateImeOptions = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");

                    // Only the destination is cleared here; the state and terminal labels stay,
                    // although their lists are emptied just below.
                    Destination.Text = "";
                    Destination.PrivateImeOptions = "";

                    // With all three lists cleared, the next tap on the departure or state field
                    // also falls into its own empty-list branch.
                    _DeparturePickModel.Clear();
                    _DestinationPickModel.Clear();
                    _StateItemPickModel.Clear();
                    ToastAlert.Load(this, "Please select Departure Terminal to load Destination Terminals.", ToastLength.Long, true, Resource.Drawable.PELVETECBlack_Large);


                }





            }
            catch (Exception ex)
            {
                ex.Message.ToString();
            }
        }
        private void TicketTouch_Event(object sender, EventArgs e)
        {
            try
            {
                EditText _EditText = sender as EditText;
                if (_ItemPickModel.Count >= 1)
                {

                    var _ItemPicker = new ItemPicker(this, "No of child(ren)");
                    _ItemPicker.SetPickerItems(_ItemPickModel);

                    try
                    {
                        _ItemPicker.PresentPicker();

                        _ItemPicker.PickerPickItem += (object s, EventArgs ee) =>
                        {
                            _EditText.Text = _ItemPicker.ItemPick.Name;
                            _EditText.PrivateImeOptions = _ItemPicker.ItemPick.Id;
                        };

                        _ItemPicker.ClosePicker += (object s, EventArgs ee) =>
                        {
                            _EditText.Text = _EditText.Text;
                            _EditText.PrivateImeOptions = _EditText.PrivateImeOptions;
                        };
                    }
                    catch (Exception ex)
                    {
                        ex.Message.ToString();
                    }
                }
                else
                {
                    Destination.Text = "";
                    Destination.PrivateImeOptions = "";

                    ToastAlert.Load(this, "Please select Destination Terminal to load available tickets.", ToastLength.Long, true, Resource.Drawable.PELVETECBlack_Large);

                }
            }
            catch (Exception)
            {

            }
        }
        /// <summary>
        /// Rebuilds the one-way departure list for the chosen state. With a cached model holding
        /// states and terminals, it filters the cached terminals by the state id in State's hidden
        /// value; otherwise it asks the server for that state's terminals. Both branches first
        /// reset the departure, destination, date and child count and clear the departure,
        /// destination and ticket lists. Choices below the state are therefore dropped whenever the
        /// state changes.
        /// </summary>
        protected async void LoadDeparture()
        {
            try
            {
                // The cache path needs the model and both its state and terminal lists to be
                // non-empty; anything less sends the request to the server.
                if (UIValidation.AllTerminalsAndRouteModels != null && UIValidation.AllTerminalsAndRouteModels.data.States.Count > 0 && UIValidation.AllTerminalsAndRouteModels.data.Terminals.Count > 0)
                {
                    Departure.Text = "";
                    Departure.PrivateImeOptions = "";
                    Date.Text = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");
                    Date.PrivateImeOptions = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");

                    Destination.Text = "";
                    Destination.PrivateImeOptions = "";
                    try
                    {
                        // The child field returns to its placeholder text with an empty hidden
                        // value. Search_Event reads that as zero children, and int.TryParse on the
                        // placeholder fails, so the maximum check is skipped.
                        if (ChildTicket != null)
                        {
                            ChildTicket.Text = "No of child(ren)";
                            ChildTicket.PrivateImeOptions = "";
                        }
                    }
                    catch (Exception)
                    {

                    }
                    // Clearing these lists now means a Departure tap before the new items arrive
                    // shows the select-state toast rather than the old state's terminals.
                    _DeparturePickModel.Clear();
                    _DestinationPickModel.Clear();
                    _ItemPickModel.Clear();

                    // Both the label and the hidden id must be non-blank. A state cleared
                    // elsewhere takes the else branch, which also empties the state list.
                    if (!string.IsNullOrEmpty(State.Text) && !string.IsNullOrEmpty(State.PrivateImeOptions.ToString()) && !string.IsNullOrWhiteSpace(State.Text) && !string.IsNullOrWhiteSpace(State.PrivateImeOptions.ToString()))
                    {
                        // Cached terminals are matched by comparing their StateID string with the
                        // hidden id. Each match contributes LoadinID as Id and Loading_Office as
                        // Name.
                        foreach (var _State in UIValidation.AllTerminalsAndRouteModels.data.Terminals.Where(t => t.StateID == State.PrivateImeOptions.ToString()).ToList())
                        {
                            var _State_ = new ItemPickModel
                            {
                                Id = _State.LoadinID.ToString(),
                                Name = _State.Loading_Office
                            };
                            _DeparturePickModel.Add(_State_);
                        }
                    }
                    else
                    {
                        // No usable state: the reset also clears the state list, so the next State
                        // tap reloads the states.
                        Departure.Text = "";
                        Departure.PrivateImeOptions = "";
                        Date.Text = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");
                        Date.PrivateImeOptions = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");

                        Destination.Text = "";
                        Destination.PrivateImeOptions = "";
                        try
                        {
                            if (ChildTicket != null)
                            {
                                ChildTicket.Text = "No of child(ren)";
                                ChildTicket.PrivateImeOptions = "";
                            }
                        }
                        catch (Exception)
                        {

                        }
                        _StateItemPickModel.Clear();
                        _DeparturePickModel.Clear();
                        _DestinationPickModel.Clear();
                        _ItemPickModel.Clear();
                    }
                }
                else
                {
                    Departure.Text = "";
                    Departure.PrivateImeOptions = "";
                    Date.Text = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");
                    Date.PrivateImeOptions = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");

                    Destination.Text = "";
                    Destination.PrivateImeOptions = "";
                    try
                    {
                        if (ChildTicket != null)
                        {
                            ChildTicket.Text = "No of child(ren)";
                            ChildTicket.PrivateImeOptions = "";
                        }
                    }
                    catch (Exception)
                    {

                    }
                    _DeparturePickModel.Clear();
                    _DestinationPickModel.Clear();
                    _ItemPickModel.Clear();

                    // The server branch only needs non-empty text and id. int.Parse needs a
                    // numeric id; a non-numeric one throws into the outer catch, ending the method
                    // with the list still empty.
                    if (!string.IsNullOrEmpty(State.Text) && !string.IsNullOrEmpty(State.PrivateImeOptions.ToString()))
                    {
                        var _Ring = new ClassicProgressDialog(this, "Getting Departing Terminals. Please wait....");
                        _Ring.PresentClassicProgressSpriner();

                        // The state id goes to the departure endpoint with GET; the spinner stays
                        // up until the await completes.
                        var Response = await _MainService.GetAllDepartureTerminalsByStateId(url.GetBookingDepartureUrl, int.Parse(State.PrivateImeOptions), HttpMethod.Get);

                        _Ring.DissmissClassicProgressSpriner();

                        // Only a DepatureTerminalModel fills the list; any other response leaves
                        // it empty, and the next Departure tap then shows the select-state toast.
                        if (Response is DepatureTerminalModel)
                        {
                            var rest = Response as DepatureTerminalModel;
                            foreach (var _State in rest.DptTerminalDetails)
                            {
                                var _State_ = new ItemPickModel
                                {
                                    Id = _State.Id.ToString(),
                                    Name = _State.Name
                                };
                                _DeparturePickModel.Add(_State_);
                            }
                        }

                    }
                    else
                    {
                        Departure.Text = "";
                        Departure.PrivateImeOptions = "";
                        Date.Text = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");
                        Date.PrivateImeOptions = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");

                        Destination.Text = "";
                        Destination.PrivateImeOptions = "";
                        try
                        {
                            if (ChildTicket != null)
                            {
                                ChildTicket.Text = "No of child(ren)";
                                ChildTicket.PrivateImeOptions = "";
                            }
                        }
                        catch (Exception)
                        {

                        }
                        _StateItemPickModel.Clear();
                        _DeparturePickModel.Clear();
                        _DestinationPickModel.Clear();
                        _ItemPickModel.Clear();
                    }
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Builds fourteen ticket-count items with ids "1" to "14". Only 1 uses the singular label,
        /// giving "1 Ticket", "2 Tickets" and so on up to "14 Tickets". The list is cleared first,
        /// so repeated calls rebuild it instead of appending.
        /// </summary>
        public void LoadTickets()
        {
            try
            {
                _ItemPickModel.Clear();
                // For the values 1 to 14 the two branches cover every case: i < 2 matches only 1,
                // and i > 1 matches the rest.
                for (int i = 1; i <= 14; i++)
                {
                    if (i < 2)
                    {
                        var TickeCountInList = new ItemPickModel { Id = i.ToString(), Name = i + " Ticket" };
                        _ItemPickModel.Add(TickeCountInList);
                    }
                    else if (i > 1)
                    {
                        var TickeCountInList = new ItemPickModel { Id = i.ToString(), Name = i + " Tickets" };
                        _ItemPickModel.Add(TickeCountInList);
                    }

                }

            }
            catch (Exception)
            {

            }
        }


        /// <summary>
        /// Fills the shared state list and resets every one-way field, including the state itself.
        /// It uses the cached states when the model exists and holds any; otherwise it fetches them
        /// from the server behind a progress spinner. A response of another type resets everything
        /// again and leaves the list empty, so the next State tap repeats the fetch.
        /// </summary>
        private async void LoadState()
        {
            try
            {
                // Only the state list is checked here, because terminals and destinations are
                // checked by the later loaders when they are needed.
                if (UIValidation.AllTerminalsAndRouteModels != null && UIValidation.AllTerminalsAndRouteModels.data.States.Count > 0)
                {
                    State.Text = "";
                    State.PrivateImeOptions = "";

                    Departure.Text = "";
                    Departure.PrivateImeOptions = "";
                    Date.Text = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");
                    Date.PrivateImeOptions = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");

                    Destination.Text = "";
                    Destination.PrivateImeOptions = "";
                    try
                    {
                        if (ChildTicket != null)
                        {
                            ChildTicket.Text = "No of child(ren)";
                            ChildTicket.PrivateImeOptions = "";
                        }
                    }
                    catch (Exception)
                    {

                    }
                    // The departure and destination lists are cleared as well, since they belonged
                    // to the previous state.
                    _StateItemPickModel.Clear();
                    _DeparturePickModel.Clear();
                    _DestinationPickModel.Clear();
                    _ItemPickModel.Clear();
                    foreach (var _State in UIValidation.AllTerminalsAndRouteModels.data.States)
                    {
                        // The cached StateID becomes the item Id. StateTouch_Event stores it as
                        // State's hidden value, and LoadDeparture compares it with the terminals'
                        // StateID.
                        var _State_ = new ItemPickModel
                        {
                            Id = _State.StateID.ToString(),
                            Name = _State.StateName
                        };
                        _StateItemPickModel.Add(_State_);
                    }
                }
                else
                {
                    State.Text = "";
                    State.PrivateImeOptions = "";

                    Departure.Text = "";
                    Departure.PrivateImeOptions = "";
                    Date.Text = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");
                    Date.PrivateImeOptions = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");

                    Destination.Text = "";
                    Destination.PrivateImeOptions = "";
                    try
                    {
                        if (ChildTicket != null)
                        {
                            ChildTicket.Text = "No of child(ren)";
                            ChildTicket.PrivateImeOptions = "";
                        }
                    }
                    catch (Exception)
                    {

                    }
                    _StateItemPickModel.Clear();
                    _DeparturePickModel.Clear();
                    _DestinationPickModel.Clear();
                    _ItemPickModel.Clear();

                    // The spinner is created and shown for the server fetch only; the cache path
                    // finishes without one.
                    var _Ring = new ClassicProgressDialog(this, "Getting States. Please wait....");
                    _Ring.PresentClassicProgressSpriner();

                    // States from the server use Id rather than StateID. The server departure path
                    // later turns this id back into an integer with int.Parse.
                    var Response = await _MainService.GetAllStates(url.GetBookingStatesUrl, HttpMethod.Get);

                    _Ring.DissmissClassicProgressSpriner();
                    // Only a Response object is accepted; anything else falls to the reset branch
                    // below.
                    if (Response is Response)
                    {
                        var rest = Response as Response;
                        foreach (var _State in rest.StateDetails)
                        {
                            var _State_ = new ItemPickModel
                            {
                                Id = _State.Id.ToString(),
                                Name = _State.Name
                            };
                            _StateItemPickModel.Add(_State_);
                        }
                    }
                    else
                    {
                        // The failed fetch leaves every one-way field at its default and all lists
                        // empty.
                        State.Text = "";
                        State.PrivateImeOptions = "";

                        Departure.Text = "";
                        Departure.PrivateImeOptions = "";
                        Date.Text = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");
                        Date.PrivateImeOptions = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");

                        Destination.Text = "";
                        Destination.PrivateImeOptions = "";
                        try
                        {
                            if (ChildTicket != null)
                            {
                                ChildTicket.Text = "No of child(ren)";
                                ChildTicket.PrivateImeOptions = "";
                            }
                        }
                        catch (Exception)
                        {

                        }
                        _StateItemPickModel.Clear();
                        _DeparturePickModel.Clear();
                        _DestinationPickModel.Clear();
                        _ItemPickModel.Clear();
                    }
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Rebuilds one-way destinations for the chosen departure terminal. The cache path needs
        /// states, terminals and destinations all non-empty; it resets the date, destination and
        /// child count, then lists the destinations a cached route reaches from that terminal.
        /// Otherwise the server is asked for destinations, keyed on the terminal id.
        /// </summary>
        protected async void LoadDestination()
        {
            try
            {
                if (UIValidation.AllTerminalsAndRouteModels != null && UIValidation.AllTerminalsAndRouteModels.data.States.Count > 0 && UIValidation.AllTerminalsAndRouteModels.data.Terminals.Count > 0 && UIValidation.AllTerminalsAndRouteModels.data.Destinations.Count > 0)
                {
                    Date.Text = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");
                    Date.PrivateImeOptions = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");

                    Destination.Text = "";
                    Destination.PrivateImeOptions = "";

                    try
                    {
                        if (ChildTicket != null)
                        {
                            ChildTicket.Text = "No of child(ren)";
                            ChildTicket.PrivateImeOptions = "";
                        }
                    }
                    catch (Exception)
                    {

                    }
                    // Only the destination and ticket lists are cleared; the departure list stays
                    // so the user can pick another terminal without reloading.
                    _DestinationPickModel.Clear();
                    _ItemPickModel.Clear();

                    // Needs both the state and the departure terminal set, label and id, non-empty
                    // and non-blank.
                    if (!string.IsNullOrEmpty(State.Text) && !string.IsNullOrEmpty(State.PrivateImeOptions) && !string.IsNullOrEmpty(Departure.Text) && !string.IsNullOrEmpty(Departure.PrivateImeOptions) && !string.IsNullOrWhiteSpace(State.Text) && !string.IsNullOrWhiteSpace(State.PrivateImeOptions) && !string.IsNullOrWhiteSpace(Departure.Text) && !string.IsNullOrWhiteSpace(Departure.PrivateImeOptions))
                    {

                        // Joins destinations to routes on DestinationID and keeps the routes whose
                        // LoadinID equals the departure id. For example, routes (LoadinID 7,
                        // DestinationID 20), (7, 21) and (8, 20) with departure 7 give
                        // destinations 20 and 21. A destination reached by two routes from the
                        // same terminal appears twice, and the handler's Distinct then applies.
                        foreach (var _Destination in UIValidation.AllTerminalsAndRouteModels.data.Destinations.Join(
                            UIValidation.AllTerminalsAndRouteModels.data.Routes,
                            dt => dt.DestinationID,
                            dr => dr.DestinationID,
                            (dt, dr) => new { dt, dr }).Where(a => a.dr.LoadinID == Departure.PrivateImeOptions.ToString()).Select(a => a.dt).ToList())
                        {
                            var _Destination_ = new ItemPickModel
                            {
                                Id = _Destination.DestinationID.ToString(),
                                Name = _Destination.Destination
                            };
                            _DestinationPickModel.Add(_Destination_);
                        }
                    }
                    else
                    {
                        // Unlike the reset at the top, this one also clears the departure
                        // terminal, because the check found the state or terminal incomplete.
                        Departure.Text = "";
                        Departure.PrivateImeOptions = "";
                        Date.Text = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");
                        Date.PrivateImeOptions = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");

                        Destination.Text = "";
                        Destination.PrivateImeOptions = "";
                        try
                        {
                            if (ChildTicket != null)
                            {
                                ChildTicket.Text = "No of child(ren)";
                                ChildTicket.PrivateImeOptions = "";
                            }
                        }
                        catch (Exception)
                        {

                        }
                        _DestinationPickModel.Clear();
                        _ItemPickModel.Clear();
                    }
                }
                else
                {
                    Date.Text = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");
                    Date.PrivateImeOptions = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");

                    Destination.Text = "";
                    Destination.PrivateImeOptions = "";
                    try
                    {
                        if (ChildTicket != null)
                        {
                            ChildTicket.Text = "No of child(ren)";
                            ChildTicket.PrivateImeOptions = "";
                        }
                    }
                    catch (Exception)
                    {

                    }
                    _DestinationPickModel.Clear();
                    _ItemPickModel.Clear();

                    // The server path checks only for non-empty values, not for blank ones.
                    if (!string.IsNullOrEmpty(State.Text) && !string.IsNullOrEmpty(State.PrivateImeOptions) && !string.IsNullOrEmpty(Departure.Text) && !string.IsNullOrEmpty(Departure.PrivateImeOptions))
                    {
                        var _Ring = new ClassicProgressDialog(this, "Getting Destination Terminals. Please wait....");
                        _Ring.PresentClassicProgressSpriner();

                        // GetAllDestinationTerminalsByStateId is given the departure terminal's
                        // id, parsed from Departure's hidden value.
                        var Response = await _MainService.GetAllDestinationTerminalsByStateId(url.GetBookingDestinationUrl, int.Parse(Departure.PrivateImeOptions), HttpMethod.Get);

                        _Ring.DissmissClassicProgressSpriner();


                        // Only a DestinationTerminalModel fills the list; any other response
                        // leaves it empty and the destination tap shows its toast.
                        if (Response is DestinationTerminalModel)
                        {
                            var rest = Response as DestinationTerminalModel;
                            foreach (var _Destination in rest.DestinationDetails)
                            {
                                var _Destination_ = new ItemPickModel
                                {
                                    Id = _Destination.Id.ToString(),
                                    Name = _Destination.Name
                                };
                                _DestinationPickModel.Add(_Destination_);
                            }
                        }

                    }
                    else
                    {
                        Departure.Text = "";
                        Departure.PrivateImeOptions = "";
                        Date.Text = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");
                        Date.PrivateImeOptions = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");

                        Destination.Text = "";
                        Destination.PrivateImeOptions = "";
                        try
                        {
                            if (ChildTicket != null)
                            {
                                ChildTicket.Text = "No of child(ren)";
                                ChildTicket.PrivateImeOptions = "";
                            }
                        }
                        catch (Exception)
                        {

                        }
                        _DestinationPickModel.Clear();
                        _ItemPickModel.Clear();
                    }
                }
            }
            catch (Exception)
            {

            }
        }

        protected async void LoadReturnDestination()
        {
            try
            {
                if (UIValidation.AllTerminalsAndRouteModels != null && UIValidation.AllTerminalsAndRouteModels.data.States.Count > 0 && UIValidation.AllTerminalsAndRouteModels.data.Terminals.Count > 0 && UIValidation.AllTerminalsAndRouteModels.data.Destinations.Count > 0)
                {
                    Date.Text = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");
                    Date.PrivateImeOptions = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");

                    ReturnDestination1.Text = "";
                    ReturnDestination1.PrivateImeOptions = "";

                    ReturnDate1.Text = DateTime.Now.AddDays(3).ToString("MMMM dd, yyyy");
                    ReturnDate1.PrivateImeOptions = DateTime.Now.AddDays(3).ToString("MMMM dd, yyyy");

                    Destination1.Text = "";
                    Destination1.PrivateImeOptions = "";
                    ReturnDestination1.Text = "";
                    ReturnDestination1.PrivateImeOptions = "";
                    try
                    {
                        if (ChildTicket1 != null)
                        {
                            ChildTicket1.Text = "No of child(ren)";
                            ChildTicket1.PrivateImeOptions = "";
                        }
                    }
                    catch (Exception)
                    {

                    }
                    _ReturnDestinationPickModel.Clear();
                    _ItemPickModel.Clear();

                    if (!string.IsNullOrEmpty(State1.Text) && !string.IsNullOrEmpty(State1.PrivateImeOptions) && !string.IsNullOrEmpty(Departure1.Text) && !string.IsNullOrEmpty(Departure1.PrivateImeOptions) && !string.IsNullOrWhiteSpace(State1.Text) && !string.IsNullOrWhiteSpace(State1.PrivateImeOptions) && !string.IsNullOrWhiteSpace(Departure1.Text) && !string.IsNullOrWhiteSpace(Departure1.PrivateImeOptions))
                    {
                        string RouteDestinationId = Destination1.PrivateImeOptions;

                        var ReturnDestinationId = UIValidation.AllTerminalsAndRouteModels.data.Destinations.Where(dt => dt.DestinationID == RouteDestinationId).FirstOrDefault();

                        if (ReturnDestinationId != null && UIValidation.AllTerminalsAndRouteModels != null && UIValidation.AllTerminalsAndRouteModels.data != null)
                        {
                            var ReturnDestinationIdd = UIValidation.AllTerminalsAndRouteModels.data.States.Where(dt => dt.StateID == ReturnDestinationId.MainTerminalID).FirstOrDefault();

                            if (ReturnDestinationIdd != null && UIValidation.AllTerminalsAndRouteModels != null && UIValidation.AllTerminalsAndRouteModels.data != null && UIValidation.AllTerminalsAndRouteModels.data.Destinations.Count > 0)
                            {

                                var PickUpTerminal = UIValidation.AllTerminalsAndRouteModels.data.Terminals.Where(u => u.StateID == ReturnDestinationIdd.StateID).ToList();
                                if (PickUpTerminal != null)
                                {
                                    foreach (var Terminal in PickUpTerminal)
                                    {
                                        var _Terminal = new ItemPickModel
                                        {
                                            Id = Terminal.LoadinID,
                                            Name = Terminal.Loading_Office
                                        };
                                        _ReturnDestinationPickModel.Add(_Terminal);
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        Departure1.Text = "";
                        Departure1.PrivateImeOptions = "";
                        Date1.Text = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");
                        Date1.PrivateImeOptions = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");

                        Destination1.Text = "";
                        Destination1.PrivateImeOptions = "";

                        ReturnDate1.Text = DateTime.Now.AddDays(3).ToString("MMMM dd, yyyy");
                        ReturnDate1.PrivateImeOptions = DateTime.Now.AddDays(3).ToString("MMMM dd, yyyy");

                        Destination1.Text = "";
                        Destination1.PrivateImeOptions = "";
                        ReturnDestination1.Text = "";
                        ReturnDestination1.PrivateImeOptions = "";
                        try
                        {
                            if (ChildTicket1 != null)
                            {
                                ChildTicket1.Text = "No of child(ren)";
                                ChildTicket1.PrivateImeOptions = "";
                            }
                        }
                        catch (Exception)
                        {

                        }
                        _ReturnDestinationPickModel.Clear();
                        _ItemPickModel.Clear();
                    }
                }
                else
                {
                    Date1.Text = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");
                    Date1.PrivateImeOptions = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");

                    ReturnDate1.Text = DateTime.Now.AddDays(3).ToString("MMMM dd, yyyy");
                    ReturnDate1.PrivateImeOptions = DateTime.Now.AddDays(3).ToString("MMMM dd, yyyy");

                    Destination1.Text = "";
                    Destination1.PrivateImeOptions = "";

                    ReturnDestination1.Text = "";
                    ReturnDestination1.PrivateImeOptions = "";
                    try
                    {
                        if (ChildTicket1 != null)
                        {
                            ChildTicket1.Text = "No of child(ren)";
                            ChildTicket1.PrivateImeOptions = "";
                        }
                    }
                    catch (Exception)
                    {

                    }
                    _ReturnDestinationPickModel.Clear();
                    _ItemPickModel.Clear();

                    if (!string.IsNullOrEmpty(State1.Text) && !string.IsNullOrEmpty(State1.PrivateImeOptions) && !string.IsNullOrEmpty(Departure1.Text) && !string.IsNullOrEmpty(Departure1.PrivateImeOptions))
                    {
                        var _Ring = new ClassicProgressDialog(this, "Getting Destination Terminals. Please wait....");
                        _Ring.PresentClassicProgressSpriner();

                        var Response = await _MainService.GetAllDestinationTerminalsByStateId(url.GetBookingDestinationUrl, int.Parse(Departure1.PrivateImeOptions), HttpMethod.Get);

                        _Ring.DissmissClassicProgressSpriner();


                        if (Response is DestinationTerminalModel)
                        {
                            var rest = Response as DestinationTerminalModel;
                            foreach (var _Destination in rest.DestinationDetails)
                            {
                                var _Destination_ = new ItemPickModel
                                {
                                    Id = _Destination.Id.ToString(),
                                    Name = _Destination.Name
                                };
                                _ReturnDestinationPickModel.Add(_Destination_);
                            }
                        }

                    }
                    else
                    {
                        Departure1.Text = "";
                        Departure1.PrivateImeOptions = "";
                        Date1.Text = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");
                        Date1.PrivateImeOptions = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");

                        Destination1.Text = "";
                        Destination1.PrivateImeOptions = "";
                        try
                        {
                            if (ChildTicket1 != null)
                            {
                                ChildTicket1.Text = "No of child(ren)";
                                ChildTicket1.PrivateImeOptions = "";
                            }
                        }
                        catch (Exception)
                        {

                        }
                        _ReturnDestinationPickModel.Clear();
                        _ItemPickModel.Clear();
                    }
                }
            }
            catch (Exception)
            {

            }
        }
        /// <summary>
        /// Round-trip counterpart of LoadState. It resets the round-trip fields (state, terminal,
        /// both destinations, both dates and child count) but fills the same shared state,
        /// departure and destination lists. Running it therefore also empties the lists the one-way
        /// fields were using.
        /// </summary>
        private async void LoadState1()
        {
            try
            {
                // The same cache test as LoadState: the model must exist and hold at least one
                // state.
                if (UIValidation.AllTerminalsAndRouteModels != null && UIValidation.AllTerminalsAndRouteModels.data.States.Count > 0)
                {
                    State1.Text = "";
                    State1.PrivateImeOptions = "";

                    Departure1.Text = "";
                    Departure1.PrivateImeOptions = "";
                    Date1.Text = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");
                    Date1.PrivateImeOptions = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");

                    // The return date defaults to three days ahead, two days after the default
                    // departure. The untouched defaults therefore pass Search_Event's rule that
                    // departure must come before return.
                    ReturnDate1.Text = DateTime.Now.AddDays(3).ToString("MMMM dd, yyyy");
                    ReturnDate1.PrivateImeOptions = DateTime.Now.AddDays(3).ToString("MMMM dd, yyyy");


                    Destination1.Text = "";
                    Destination1.PrivateImeOptions = "";
                    ReturnDestination1.Text = "";
                    ReturnDestination1.PrivateImeOptions = "";
                    ReturnDate1.Text = DateTime.Now.AddDays(3).ToString("MMMM dd, yyyy");
                    ReturnDate1.PrivateImeOptions = DateTime.Now.AddDays(3).ToString("MMMM dd, yyyy");
                    try
                    {
                        if (ChildTicket1 != null)
                        {
                            ChildTicket1.Text = "No of child(ren)";
                            ChildTicket1.PrivateImeOptions = "";
                        }
                    }
                    catch (Exception)
                    {

                    }
                    // These are the lists shared with the one-way tab, not separate round-trip
                    // lists.
                    _StateItemPickModel.Clear();
                    _DeparturePickModel.Clear();
                    _DestinationPickModel.Clear();
                    _ItemPickModel.Clear();
                    foreach (var _State in UIValidation.AllTerminalsAndRouteModels.data.States)
                    {
                        var _State_ = new ItemPickModel
                        {
                            Id = _State.StateID.ToString(),
                            Name = _State.StateName
                        };
                        _StateItemPickModel.Add(_State_);
                    }
                }
                else
                {
                    State1.Text = "";
                    State1.PrivateImeOptions = "";

                    Departure1.Text = "";
                    Departure1.PrivateImeOptions = "";
                    Date1.Text = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");
                    Date1.PrivateImeOptions = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");

                    Destination1.Text = "";
                    Destination1.PrivateImeOptions = "";

                    ReturnDestination1.Text = "";
                    ReturnDestination1.PrivateImeOptions = "";

                    ReturnDate1.Text = DateTime.Now.AddDays(3).ToString("MMMM dd, yyyy");
                    ReturnDate1.PrivateImeOptions = DateTime.Now.AddDays(3).ToString("MMMM dd, yyyy");
                    try
                    {
                        if (ChildTicket1 != null)
                        {
                            ChildTicket1.Text = "No of child(ren)";
                            ChildTicket1.PrivateImeOptions = "";
                        }
                    }
                    catch (Exception)
                    {

                    }
                    _StateItemPickModel.Clear();
                    _DeparturePickModel.Clear();
                    _DestinationPickModel.Clear();
                    _ItemPickModel.Clear();

                    var _Ring = new ClassicProgressDialog(this, "Getting States. Please wait....");
                    _Ring.PresentClassicProgressSpriner();

                    // Uses the same state endpoint as LoadState, so both tabs end up with the same
                    // state ids.
                    var Response = await _MainService.GetAllStates(url.GetBookingStatesUrl, HttpMethod.Get);

                    _Ring.DissmissClassicProgressSpriner();
                    if (Response is Response)
                    {
                        var rest = Response as Response;
                        foreach (var _State in rest.StateDetails)
                        {
                            var _State_ = new ItemPickModel
                            {
                                Id = _State.Id.ToString(),
                                Name = _State.Name
                            };
                            _StateItemPickModel.Add(_State_);
                        }
                    }
                    else
                    {
                        State1.Text = "";
                        State1.PrivateImeOptions = "";

                        Departure1.Text = "";
                        Departure1.PrivateImeOptions = "";
                        Date1.Text = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");
                        Date1.PrivateImeOptions = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");

                        Destination1.Text = "";
                        Destination1.PrivateImeOptions = "";

                        ReturnDestination1.Text = "";
                        ReturnDestination1.PrivateImeOptions = "";

                        ReturnDate1.Text = DateTime.Now.AddDays(3).ToString("MMMM dd, yyyy");
                        ReturnDate1.PrivateImeOptions = DateTime.Now.AddDays(3).ToString("MMMM dd, yyyy");
                        try
                        {
                            if (ChildTicket1 != null)
                            {
                                ChildTicket1.Text = "No of child(ren)";
                                ChildTicket1.PrivateImeOptions = "";
                            }
                        }
                        catch (Exception)
                        {

                        }
                        _StateItemPickModel.Clear();
                        _DeparturePickModel.Clear();
                        _DestinationPickModel.Clear();
                        _ItemPickModel.Clear();
                    }
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Round-trip departure loader. It uses the same cache-or-server choice as LoadDeparture,
        /// keyed on State1's hidden id, and also resets the return terminal and return date because
        /// both depend on the outbound route.
        /// </summary>
        protected async void LoadDeparture1()
        {
            try
            {
                // The cache path again needs the model plus non-empty state and terminal lists.
                if (UIValidation.AllTerminalsAndRouteModels != null && UIValidation.AllTerminalsAndRouteModels.data.States.Count > 0 && UIValidation.AllTerminalsAndRouteModels.data.Terminals.Count > 0)
                {
                    Departure1.Text = "";
                    Departure1.PrivateImeOptions = "";
                    Date1.Text = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");
                    Date1.PrivateImeOptions = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");

                    Destination1.Text = "";
                    Destination1.PrivateImeOptions = "";

                    // The return terminal is cleared because its choices come from the outbound
                    // destination, which is cleared too.
                    ReturnDestination1.Text = "";
                    ReturnDestination1.PrivateImeOptions = "";

                    ReturnDate1.Text = DateTime.Now.AddDays(3).ToString("MMMM dd, yyyy");
                    ReturnDate1.PrivateImeOptions = DateTime.Now.AddDays(3).ToString("MMMM dd, yyyy");
                    try
                    {
                        if (ChildTicket1 != null)
                        {
                            ChildTicket1.Text = "No of child(ren)";
                            ChildTicket1.PrivateImeOptions = "";
                        }
                    }
                    catch (Exception)
                    {

                    }
                    _DeparturePickModel.Clear();
                    _DestinationPickModel.Clear();
                    _ItemPickModel.Clear();

                    // State1 must be set, label and id; the terminals are then filtered by that
                    // state's id as in LoadDeparture.
                    if (!string.IsNullOrEmpty(State1.Text) && !string.IsNullOrEmpty(State1.PrivateImeOptions.ToString()) && !string.IsNullOrWhiteSpace(State1.Text) && !string.IsNullOrWhiteSpace(State1.PrivateImeOptions.ToString()))
                    {
                        foreach (var _State in UIValidation.AllTerminalsAndRouteModels.data.Terminals.Where(t => t.StateID == State1.PrivateImeOptions.ToString()).ToList())
                        {
                            var _State_ = new ItemPickModel
                            {
                                Id = _State.LoadinID.ToString(),
                                Name = _State.Loading_Office
                            };
                            _DeparturePickModel.Add(_State_);
                        }
                    }
                    else
                    {
                        Departure1.Text = "";
                        Departure1.PrivateImeOptions = "";
                        Date1.Text = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");
                        Date1.PrivateImeOptions = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");

                        Destination1.Text = "";
                        Destination1.PrivateImeOptions = "";

                        ReturnDestination1.Text = "";
                        ReturnDestination1.PrivateImeOptions = "";

                        ReturnDate1.Text = DateTime.Now.AddDays(3).ToString("MMMM dd, yyyy");
                        ReturnDate1.PrivateImeOptions = DateTime.Now.AddDays(3).ToString("MMMM dd, yyyy");
                        try
                        {
                            if (ChildTicket1 != null)
                            {
                                ChildTicket1.Text = "No of child(ren)";
                                ChildTicket1.PrivateImeOptions = "";
                            }
                        }
                        catch (Exception)
                        {

                        }
                        _StateItemPickModel.Clear();
                        _DeparturePickModel.Clear();
                        _DestinationPickModel.Clear();
                        _ItemPickModel.Clear();
                    }
                }
                else
                {
                    Departure1.Text = "";
                    Departure1.PrivateImeOptions = "";
                    Date1.Text = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");
                    Date1.PrivateImeOptions = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");

                    Destination1.Text = "";
                    Destination1.PrivateImeOptions = "";

                    ReturnDestination1.Text = "";
                    ReturnDestination1.PrivateImeOptions = "";

                    ReturnDate1.Text = DateTime.Now.AddDays(3).ToString("MMMM dd, yyyy");
                    ReturnDate1.PrivateImeOptions = DateTime.Now.AddDays(3).ToString("MMMM dd, yyyy");
                    try
                    {
                        if (ChildTicket1 != null)
                        {
                            ChildTicket1.Text = "No of child(ren)";
                            ChildTicket1.PrivateImeOptions = "";
                        }
                    }
                    catch (Exception)
                    {

                    }
                    _DeparturePickModel.Clear();
                    _DestinationPickModel.Clear();
                    _ItemPickModel.Clear();

                    // Server path: State1's hidden id must be numeric for int.Parse, as in
                    // LoadDeparture.
                    if (!string.IsNullOrEmpty(State1.Text) && !string.IsNullOrEmpty(State1.PrivateImeOptions.ToString()))
                    {
                        var _Ring = new ClassicProgressDialog(this, "Getting Departing Terminals. Please wait....");
                        _Ring.PresentClassicProgressSpriner();

                        // Fills the shared departure list, which DepartureTouch_Event1 then
                        // presents.
                        var Response = await _MainService.GetAllDepartureTerminalsByStateId(url.GetBookingDepartureUrl, int.Parse(State1.PrivateImeOptions), HttpMethod.Get);

                        _Ring.DissmissClassicProgressSpriner();

                        if (Response is DepatureTerminalModel)
                        {
                            var rest = Response as DepatureTerminalModel;
                            foreach (var _State in rest.DptTerminalDetails)
                            {
                                var _State_ = new ItemPickModel
                                {
                                    Id = _State.Id.ToString(),
                                    Name = _State.Name
                                };
                                _DeparturePickModel.Add(_State_);
                            }
                        }

                    }
                    else
                    {
                        Departure1.Text = "";
                        Departure1.PrivateImeOptions = "";
                        Date1.Text = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");
                        Date1.PrivateImeOptions = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");

                        Destination1.Text = "";
                        Destination1.PrivateImeOptions = "";

                        ReturnDestination1.Text = "";
                        ReturnDestination1.PrivateImeOptions = "";

                        ReturnDate1.Text = DateTime.Now.AddDays(3).ToString("MMMM dd, yyyy");
                        ReturnDate1.PrivateImeOptions = DateTime.Now.AddDays(3).ToString("MMMM dd, yyyy");
                        try
                        {
                            if (ChildTicket1 != null)
                            {
                                ChildTicket1.Text = "No of child(ren)";
                                ChildTicket1.PrivateImeOptions = "";
                            }
                        }
                        catch (Exception)
                        {

                        }
                        _StateItemPickModel.Clear();
                        _DeparturePickModel.Clear();
                        _DestinationPickModel.Clear();
                        _ItemPickModel.Clear();
                    }
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Round-trip destination loader, keyed on Departure1's hidden id. It fills the shared
        /// destination list, and also clears ReturnDestination1 and resets the return date, because
        /// the return choices follow from the destination.
        /// </summary>
        protected async void LoadDestination1()
        {
            try
            {
                // The cache path needs states, terminals and destinations all non-empty.
                if (UIValidation.AllTerminalsAndRouteModels != null && UIValidation.AllTerminalsAndRouteModels.data.States.Count > 0 && UIValidation.AllTerminalsAndRouteModels.data.Terminals.Count > 0 && UIValidation.AllTerminalsAndRouteModels.data.Destinations.Count > 0)
                {
                    Date1.Text = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");
                    Date1.PrivateImeOptions = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");

                    Destination1.Text = "";
                    Destination1.PrivateImeOptions = "";

                    // The return terminal is emptied here, and LoadReturnDestination1 refills its
                    // list once a destination is picked.
                    ReturnDestination1.Text = "";
                    ReturnDestination1.PrivateImeOptions = "";

                    ReturnDate1.Text = DateTime.Now.AddDays(3).ToString("MMMM dd, yyyy");
                    ReturnDate1.PrivateImeOptions = DateTime.Now.AddDays(3).ToString("MMMM dd, yyyy");
                    try
                    {
                        if (ChildTicket1 != null)
                        {
                            ChildTicket1.Text = "No of child(ren)";
                            ChildTicket1.PrivateImeOptions = "";
                        }
                    }
                    catch (Exception)
                    {

                    }
                    _DestinationPickModel.Clear();
                    _ItemPickModel.Clear();

                    // Both State1 and Departure1 must be set before cached routes are searched.
                    if (!string.IsNullOrEmpty(State1.Text) && !string.IsNullOrEmpty(State1.PrivateImeOptions) && !string.IsNullOrEmpty(Departure1.Text) && !string.IsNullOrEmpty(Departure1.PrivateImeOptions) && !string.IsNullOrWhiteSpace(State1.Text) && !string.IsNullOrWhiteSpace(State1.PrivateImeOptions) && !string.IsNullOrWhiteSpace(Departure1.Text) && !string.IsNullOrWhiteSpace(Departure1.PrivateImeOptions))
                    {

                        // The same join as in LoadDestination: destinations reached by a cached
                        // route whose LoadinID equals Departure1's id.
                        foreach (var _Destination in UIValidation.AllTerminalsAndRouteModels.data.Destinations.Join(
                            UIValidation.AllTerminalsAndRouteModels.data.Routes,
                            dt => dt.DestinationID,
                            dr => dr.DestinationID,
                            (dt, dr) => new { dt, dr }).Where(a => a.dr.LoadinID == Departure1.PrivateImeOptions.ToString()).Select(a => a.dt).ToList())
                        {
                            var _Destination_ = new ItemPickModel
                            {
                                Id = _Destination.DestinationID.ToString(),
                                Name = _Destination.Destination
                            };
                            _DestinationPickModel.Add(_Destination_);
                        }
                    }
                    else
                    {
                        Departure1.Text = "";
                        Departure1.PrivateImeOptions = "";
                        Date1.Text = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");
                        Date1.PrivateImeOptions = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");

                        Destination1.Text = "";
                        Destination1.PrivateImeOptions = "";

                        ReturnDestination1.Text = "";
                        ReturnDestination1.PrivateImeOptions = "";

                        ReturnDate1.Text = DateTime.Now.AddDays(3).ToString("MMMM dd, yyyy");
                        ReturnDate1.PrivateImeOptions = DateTime.Now.AddDays(3).ToString("MMMM dd, yyyy");
                        try
                        {
                            if (ChildTicket1 != null)
                            {
                                ChildTicket1.Text = "No of child(ren)";
                                ChildTicket1.PrivateImeOptions = "";
                            }
                        }
                        catch (Exception)
                        {

                        }
                        _DestinationPickModel.Clear();
                        _ItemPickModel.Clear();
                    }
                }
                else
                {
                    Date1.Text = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");
                    Date1.PrivateImeOptions = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");

                    Destination1.Text = "";
                    Destination1.PrivateImeOptions = "";

                    ReturnDestination1.Text = "";
                    ReturnDestination1.PrivateImeOptions = "";

                    ReturnDate1.Text = DateTime.Now.AddDays(3).ToString("MMMM dd, yyyy");
                    ReturnDate1.PrivateImeOptions = DateTime.Now.AddDays(3).ToString("MMMM dd, yyyy");

                    try
                    {
                        if (ChildTicket1 != null)
                        {
                            ChildTicket1.Text = "No of child(ren)";
                            ChildTicket1.PrivateImeOptions = "";
                        }
                    }
                    catch (Exception)
                    {

                    }
                    _DestinationPickModel.Clear();
                    _ItemPickModel.Clear();

                    // Server path: Departure1's hidden id must be numeric.
                    if (!string.IsNullOrEmpty(State1.Text) && !string.IsNullOrEmpty(State1.PrivateImeOptions) && !string.IsNullOrEmpty(Departure1.Text) && !string.IsNullOrEmpty(Departure1.PrivateImeOptions))
                    {
                        var _Ring = new ClassicProgressDialog(this, "Getting Destination Terminals. Please wait....");
                        _Ring.PresentClassicProgressSpriner();

                        // As in the one-way loader, the terminal id is what goes to the
                        // destination endpoint.
                        var Response = await _MainService.GetAllDestinationTerminalsByStateId(url.GetBookingDestinationUrl, int.Parse(Departure1.PrivateImeOptions), HttpMethod.Get);

                        _Ring.DissmissClassicProgressSpriner();


                        if (Response is DestinationTerminalModel)
                        {
                            var rest = Response as DestinationTerminalModel;
                            foreach (var _Destination in rest.DestinationDetails)
                            {
                                var _Destination_ = new ItemPickModel
                                {
                                    Id = _Destination.Id.ToString(),
                                    Name = _Destination.Name
                                };
                                _DestinationPickModel.Add(_Destination_);
                            }
                        }

                    }
                    else
                    {
                        Departure1.Text = "";
                        Departure1.PrivateImeOptions = "";
                        Date1.Text = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");
                        Date1.PrivateImeOptions = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");

                        Destination1.Text = "";
                        Destination1.PrivateImeOptions = "";

                        ReturnDestination1.Text = "";
                        ReturnDestination1.PrivateImeOptions = "";

                        ReturnDate1.Text = DateTime.Now.AddDays(3).ToString("MMMM dd, yyyy");
                        ReturnDate1.PrivateImeOptions = DateTime.Now.AddDays(3).ToString("MMMM dd, yyyy");
                        try
                        {
                            if (ChildTicket1 != null)
                            {
                                ChildTicket1.Text = "No of child(ren)";
                                ChildTicket1.PrivateImeOptions = "";
                            }
                        }
                        catch (Exception)
                        {

                        }
                        _DestinationPickModel.Clear();
                        _ItemPickModel.Clear();
                    }
                }
            }
            catch (Exception)
            {

            }
        }
        /// <summary>
        /// Builds the return-terminal choices after a round-trip destination is picked. With a full
        /// cache it finds the destination record for Destination1's hidden id, then the terminal
        /// whose LoadinID equals that record's MainTerminalID. Every cached terminal in that
        /// terminal's state then becomes a return option. Without the cache it asks the server for
        /// destinations by Departure1's id and offers those. On the cached path Destination1 stays
        /// as set.
        /// </summary>
        protected async void LoadReturnDestination1()
        {
            try
            {
                // Cache test as in the other destination loaders.
                if (UIValidation.AllTerminalsAndRouteModels != null && UIValidation.AllTerminalsAndRouteModels.data.States.Count > 0 && UIValidation.AllTerminalsAndRouteModels.data.Terminals.Count > 0 && UIValidation.AllTerminalsAndRouteModels.data.Destinations.Count > 0)
                {
                    Date1.Text = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");
                    Date1.PrivateImeOptions = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");

                    _ReturnDestinationPickModel.Clear();
                    _ItemPickModel.Clear();

                    // State1 and Departure1 must both be set; Destination1 is read next without a
                    // blank check.
                    if (!string.IsNullOrEmpty(State1.Text) && !string.IsNullOrEmpty(State1.PrivateImeOptions) && !string.IsNullOrEmpty(Departure1.Text) && !string.IsNullOrEmpty(Departure1.PrivateImeOptions) && !string.IsNullOrWhiteSpace(State1.Text) && !string.IsNullOrWhiteSpace(State1.PrivateImeOptions) && !string.IsNullOrWhiteSpace(Departure1.Text) && !string.IsNullOrWhiteSpace(Departure1.PrivateImeOptions))
                    {
                        // The destination id just stored by DestinationTouch_Event1.
                        string RouteDestinationId = Destination1.PrivateImeOptions;

                        var ReturnDestinationId = UIValidation.AllTerminalsAndRouteModels.data.Destinations.Where(dt => dt.DestinationID == RouteDestinationId).FirstOrDefault();

                        if (ReturnDestinationId != null && UIValidation.AllTerminalsAndRouteModels != null && UIValidation.AllTerminalsAndRouteModels.data != null)
                        {
                            // For example, destination 20 has MainTerminalID "5", and terminal 5
                            // has StateID "3". Every cached terminal with StateID "3" becomes a
                            // return option, using LoadinID and Loading_Office.
                            var ReturnDestinationIdd = UIValidation.AllTerminalsAndRouteModels.data.Terminals.Where(dt => dt.LoadinID == ReturnDestinationId.MainTerminalID).FirstOrDefault();

                            if (ReturnDestinationIdd != null)
                            {
                                var GetState = UIValidation.AllTerminalsAndRouteModels.data.States.Where(dt => dt.StateID == ReturnDestinationIdd.StateID).FirstOrDefault();
                            }

                            if (ReturnDestinationIdd != null && UIValidation.AllTerminalsAndRouteModels != null && UIValidation.AllTerminalsAndRouteModels.data != null && UIValidation.AllTerminalsAndRouteModels.data.Destinations.Count > 0)
                            {

                                // No match at either lookup above leaves the return list empty,
                                // and the return-terminal tap then shows its toast.
                                var PickUpTerminal = UIValidation.AllTerminalsAndRouteModels.data.Terminals.Where(u => u.StateID == ReturnDestinationIdd.StateID).ToList();
                                if (PickUpTerminal != null)
                                {
                                    foreach (var Terminal in PickUpTerminal)
                                    {
                                        var _Terminal = new ItemPickModel
                                        {
                                            Id = Terminal.LoadinID,
                                            Name = Terminal.Loading_Office
                                        };
                                        _ReturnDestinationPickModel.Add(_Terminal);
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        Departure1.Text = "";
                        Departure1.PrivateImeOptions = "";
                        Date1.Text = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");
                        Date1.PrivateImeOptions = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");

                        Destination1.Text = "";
                        Destination1.PrivateImeOptions = "";

                        ReturnDestination1.Text = "";
                        ReturnDestination1.PrivateImeOptions = "";

                        ReturnDate1.Text = DateTime.Now.AddDays(3).ToString("MMMM dd, yyyy");
                        ReturnDate1.PrivateImeOptions = DateTime.Now.AddDays(3).ToString("MMMM dd, yyyy");
                        try
                        {
                            if (ChildTicket1 != null)
                            {
                                ChildTicket1.Text = "No of child(ren)";
                                ChildTicket1.PrivateImeOptions = "";
                            }
                        }
                        catch (Exception)
                        {

                        }
                        _ReturnDestinationPickModel.Clear();
                        _ItemPickModel.Clear();
                    }
                }
                else
                {
                    Date1.Text = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");
                    Date1.PrivateImeOptions = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");

                    Destination1.Text = "";
                    Destination1.PrivateImeOptions = "";

                    ReturnDestination1.Text = "";
                    ReturnDestination1.PrivateImeOptions = "";

                    ReturnDate1.Text = DateTime.Now.AddDays(3).ToString("MMMM dd, yyyy");
                    ReturnDate1.PrivateImeOptions = DateTime.Now.AddDays(3).ToString("MMMM dd, yyyy");
                    try
                    {
                        if (ChildTicket1 != null)
                        {
                            ChildTicket1.Text = "No of child(ren)";
                            ChildTicket1.PrivateImeOptions = "";
                        }
                    }
                    catch (Exception)
                    {

                    }
                    _ReturnDestinationPickModel.Clear();
                    _ItemPickModel.Clear();

                    // Server path: State1 and Departure1 must be set, with a numeric Departure1
                    // id.
                    if (!string.IsNullOrEmpty(State1.Text) && !string.IsNullOrEmpty(State1.PrivateImeOptions) && !string.IsNullOrEmpty(Departure1.Text) && !string.IsNullOrEmpty(Departure1.PrivateImeOptions))
                    {
                        var _Ring = new ClassicProgressDialog(this, "Getting Destination Terminals. Please wait....");
                        _Ring.PresentClassicProgressSpriner();

                        // The server's destinations for the outbound departure terminal become the
                        // return choices.
                        var Response = await _MainService.GetAllDestinationTerminalsByStateId(url.GetBookingDestinationUrl, int.Parse(Departure1.PrivateImeOptions), HttpMethod.Get);

                        _Ring.DissmissClassicProgressSpriner();


                        // Only a DestinationTerminalModel adds items; otherwise the return list
                        // stays empty.
                        if (Response is DestinationTerminalModel)
                        {
                            var rest = Response as DestinationTerminalModel;
                            foreach (var _Destination in rest.DestinationDetails)
                            {
                                var _Destination_ = new ItemPickModel
                                {
                                    Id = _Destination.Id.ToString(),
                                    Name = _Destination.Name
                                };
                                _ReturnDestinationPickModel.Add(_Destination_);
                            }
                        }

                    }
                    else
                    {
                        Departure1.Text = "";
                        Departure1.PrivateImeOptions = "";
                        Date1.Text = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");
                        Date1.PrivateImeOptions = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");

                        Destination1.Text = "";
                        Destination1.PrivateImeOptions = "";

                        ReturnDestination1.Text = "";
                        ReturnDestination1.PrivateImeOptions = "";

                        ReturnDate1.Text = DateTime.Now.AddDays(3).ToString("MMMM dd, yyyy");
                        ReturnDate1.PrivateImeOptions = DateTime.Now.AddDays(3).ToString("MMMM dd, yyyy");
                        try
                        {
                            if (ChildTicket1 != null)
                            {
                                ChildTicket1.Text = "No of child(ren)";
                                ChildTicket1.PrivateImeOptions = "";
                            }
                        }
                        catch (Exception)
                        {

                        }
                        _ReturnDestinationPickModel.Clear();
                        _ItemPickModel.Clear();
                    }
                }
            }
            catch (Exception)
            {

            }
        }


        /// <summary>
        /// Checks the active tab's fields, queries bus availability, and opens BusDisplay with the
        /// results in intent extras. The work runs in an async lambda posted with RunOnUiThread, so
        /// the click returns at once and the awaits keep the screen responsive. One spinner
        /// instance is created up front so the failure branches and the outer catch can dismiss it.
        /// The one-way and round-trip blocks are separate ifs, and TripFrame's type selects at most
        /// one of them.
        /// </summary>
        private void Search_Event(object sender, EventArgs e)
        {
            RunOnUiThread(async () =>
            {
                UIValidateAlert.IsAlertPresented = false;
                // Only the round-trip block sets it; it is used for the return search and sent as
                // the ReturnTerminalId extra.
                double ReturnTerminalId = 0;
                // The spinner text comes from DevelopmentSettingsmsg; it is shown only after the
                // checks pass.
                var loadSpinner = new ClassicProgressDialog(this, new DevelopmentSettingsmsg().Searchingforbuses);
                try
                {
                    // One-way search: state, terminal, destination and date must all be filled,
                    // and the date must parse, before anything is requested.
                    if (TripFrame != null && TripFrame.BookingReadyType == BookingType.OneWay)
                    {
                        // Both the shown date and its hidden copy must parse; the search itself
                        // later uses Date.Text.
                        bool IsValidDate = DateTime.TryParse(Date.Text, out DateTime _DepartureDate);
                        bool IsValidDatex = DateTime.TryParse(Date.PrivateImeOptions, out _DepartureDate);

                        int mChildTicket;
                        bool IsValidChildTicket = true;
                        bool IsValidChildTicket_ = true;
                        bool ChildTicketIsValidated1 = false;


                        // For example, MaxNChildDiscount "3" with a picked count of 4: TryParse
                        // succeeds, 4 > 3 sets IsValidChildTicket_ to false, and the limit toast
                        // appears below. The placeholder "No of child(ren)" fails TryParse, so a
                        // count that was never picked does not block the search.
                        if (HasChildTicketPicker && UIValidation.ChildBookingIsEnabled && UIValidation.Settings != null)
                        {
                            ChildTicketIsValidated1 = true;
                            IsValidChildTicket = int.TryParse(ChildTicket.Text, out mChildTicket);

                            if (IsValidChildTicket && int.Parse(ChildTicket.Text) > int.Parse(UIValidation.Settings.data.MaxNChildDiscount))
                            {
                                IsValidChildTicket_ = false;
                            }
                        }


                        // Every one-way pair, label and hidden value, must be non-empty; otherwise
                        // the fill-in toast is shown.
                        if (!string.IsNullOrEmpty(State.Text) && !string.IsNullOrEmpty(State.PrivateImeOptions.ToString()) && !string.IsNullOrEmpty(Departure.Text) && !string.IsNullOrEmpty(Departure.PrivateImeOptions.ToString()) && !string.IsNullOrEmpty(Destination.Text) && !string.IsNullOrEmpty(Destination.PrivateImeOptions.ToString()) && !string.IsNullOrEmpty(Date.Text) && !string.IsNullOrEmpty(Date.PrivateImeOptions.ToString()))
                        {

                            if (IsValidDate == true && IsValidDatex == true)
                            {
                                // & binds tighter than &&, so this reads (child check applied &
                                // count parsed) && over the limit. The toast needs all three to
                                // hold.
                                if (ChildTicketIsValidated1 & IsValidChildTicket && IsValidChildTicket_ == false)
                                {
                                    ToastAlert.Load(this, "Maximum child ticket " + PickerSettings.data.ChildAgeStart + " to " + PickerSettings.data.ChildAgeEnd + " years old", ToastLength.Long, true, Resource.Drawable.PELVETECBlack_Large);

                                }
                                else
                                {

                                    // From here to the result check the spinner stays up across
                                    // three requests.
                                    loadSpinner.PresentClassicProgressSpriner();
                                    // Adds " TERMINAL" only when the word is missing, so the later
                                    // nine-character cut strips exactly this suffix. For example,
                                    // "ABUJA" becomes "ABUJA TERMINAL". The change stays in the
                                    // field, and the Contains check stops a second search from
                                    // adding it again.
                                    if (!Destination.Text.Contains("Terminal".ToUpper()))
                                    {
                                        Destination.Text = Destination.Text + " Terminal".ToUpper();


                                    }

                                    try
                                    {

                                        // ChildSeats is taken from the hidden value only when the
                                        // shown text is non-blank. The placeholder text with an
                                        // empty hidden value gives 0, and a picked count such as
                                        // "2" gives 2.
                                        if (ChildTicket != null && !string.IsNullOrEmpty(ChildTicket.Text) && !string.IsNullOrEmpty(ChildTicket.Text) && !string.IsNullOrWhiteSpace(ChildTicket.Text))
                                        {
                                            bool ChildTicketIsValidated = double.TryParse(ChildTicket.PrivateImeOptions.ToString(), out double ChildTicketDb);

                                            if (!ChildTicketIsValidated)
                                            {
                                                ChildSeats = 0;
                                            }
                                            else
                                            {
                                                ChildSeats = double.Parse(ChildTicket.PrivateImeOptions.ToString());
                                            }

                                        }
                                        else
                                        {
                                            ChildSeats = 0;
                                        }

                                    }
                                    catch (Exception)
                                    {
                                        ChildSeats = 0;
                                    }


                                    // Outbound availability for the departure id, the destination
                                    // id and the parsed shown date, sent with GET.
                                    var Response = await _MainService.GetAllAvailableBusesByPersonDetails(new ApiClientDevelopmentSettingsUrl().PostBusAvailableUrl(Departure.PrivateImeOptions.ToString(), Destination.PrivateImeOptions.ToString(), DateTime.Parse(Date.Text)), HttpMethod.Get);

                                    // The head-terminal list must come back with at least one
                                    // entry, or the search ends with the change-your-search toast
                                    // even if buses were found.
                                    var TerminalsResponse = await new ProvideMainBookingDetails(this).GPSAdvanceRetriveTerminals(new ApiClientDevelopmentSettingsUrl().TerminalsUrl, HttpMethod.Get, 1);


                                    string uri = "";
                                    string uria = "";
                                    try
                                    {
                                        // With "IKEJA  TERMINAL" and "LAGOS  STATE", removing "
                                        // TERMINAL" leaves "IKEJA ", giving "IKEJA +LAGOS  STATE"
                                        // followed by the country suffix. The destination query
                                        // has every space removed, while the origin keeps its
                                        // spaces.
                                        uri = Departure.Text.Trim().Replace(" Terminal".ToUpper(), "") + "+" + State.Text + "+Nigeria";
                                        uria = Destination.Text.Trim().Replace(" Terminal".ToUpper(), "") + "+Nigeria";
                                        uria = uria.Replace(" ", "");
                                    }
                                    catch (Exception)
                                    {
                                    }


                                    // A place-to-place distance lookup built from the two query
                                    // strings; its result is kept only when its Status is "OK".
                                    var Response0 = await new ProvideMainBookingDetails(this).GetCurrentPostionFromGoogleApi1(new ApiClientDevelopmentSettingsUrl().GoogleApiMapDistanceMatrixUrlByPlace(uri, uria));

                                    // Each value is the label and the hidden id run together; for
                                    // example, "LAGOS  STATE" and "25" give "LAGOS  STATE25". On
                                    // the one-way path these are set before the results are
                                    // checked, so they change even when no bus is found.
                                    Validating.Droid.UpcomingTrip.State = State.Text + State.PrivateImeOptions.ToString();
                                    Validating.Droid.UpcomingTrip.Departure = Departure.Text + Departure.PrivateImeOptions.ToString();
                                    Validating.Droid.UpcomingTrip.Destination = Destination.Text + Destination.PrivateImeOptions.ToString();
                                    Validating.Droid.UpcomingTrip.Date = DateTime.Parse(Date.Text).ToString();

                                    // A reply whose status is not "OK" leaves any earlier
                                    // RouteSummary in place.
                                    if (Response0 != null)
                                    {
                                        if (Response0.Status.Equals("OK"))
                                        {
                                            UIValidation.RouteSummary = Response0;
                                        }
                                    }



                                    // The spinner is dismissed before the branches so each outcome
                                    // can show its own toast.
                                    loadSpinner.DissmissClassicProgressSpriner();

                                    // Proceeds only when the outbound reply is a BusAvailableModel
                                    // and the head-terminal reply is a ClassicHeadTerminalModel
                                    // with at least one entry.
                                    if (Response is BusAvailableModel && TerminalsResponse != null && TerminalsResponse is ClassicHeadTerminalModel && (TerminalsResponse as ClassicHeadTerminalModel).Data.Count > 0)
                                    {

                                        loadSpinner.DissmissClassicProgressSpriner();

                                        var PickUpTerminal = Response as BusAvailableModel;
                                        // An empty bus list is reported with the no-bus toast
                                        // rather than opening BusDisplay.
                                        if (PickUpTerminal.BookingReturn.BusAvailableDetails.Count > 0)
                                        {
                                            try
                                            {

                                                // Plain labels for the route summary, rebuilt by
                                                // cutting off the suffixes the pickers added.
                                                string Sate = "";
                                                string Departing = "";
                                                string Destinatiing = "";
                                                try
                                                {
                                                    // Six characters come off the state label and nine
                                                    // off the terminal and destination labels. A label
                                                    // shorter than the cut makes Remove throw
                                                    // ArgumentOutOfRangeException, and each catch keeps
                                                    // the full text.
                                                    Sate = State.Text.Remove(State.Text.Length - 6);

                                                }
                                                catch (Exception)
                                                {
                                                    Sate = State.Text;

                                                }

                                                try
                                                {
                                                    Departing = Departure.Text.Remove(Departure.Text.Length - 9);

                                                }
                                                catch (Exception)
                                                {
                                                    Departing = Departure.Text;
                                                }

                                                try
                                                {
                                                    Destinatiing = Destination.Text.Remove(Destination.Text.Length - 9);

                                                }
                                                catch (Exception)
                                                {
                                                    Destinatiing = Destination.Text;
                                                }


                                                // Set just before BusDisplay starts; OnCreate sets
                                                // it back to false when this screen is created
                                                // again.
                                                UIValidation.IsBookingProcessing = true;
                                                var Lunch = new Intent(this, typeof(BusDisplay));
                                                // BusDisplay gets the outbound availability as JSON
                                                // under RootObject, a readable route line under
                                                // Root, the destination id and the child count as
                                                // text.
                                                Lunch.PutExtra("RootObject", JsonConvert.SerializeObject(PickUpTerminal));

                                                // For example, the pieces "LAGOS ", "IKEJA " and
                                                // "ABUJA" give "LAGOS   IKEJA  -> ABUJA,  Date: "
                                                // followed by the date in MM/dd/yyyy form.
                                                Lunch.PutExtra("Root", Sate + "  " + Departing + " -> " + Destinatiing + ",  Date: " + DateTime.Parse(Date.Text).ToString("MM/dd/yyyy"));
                                                Lunch.PutExtra("RootDestinationId", Destination.PrivateImeOptions.ToString());
                                                Lunch.PutExtra("RootChildTicket", ChildSeats.ToString());


                                                StartActivity(Lunch);
                                            }
                                            catch (Exception)
                                            {

                                                ToastAlert.Load(this, "Error", ToastLength.Long, true, Resource.Drawable.PELVETECBlack_Large);
                                            }
                                        }
                                        else
                                        {
                                            loadSpinner.DissmissClassicProgressSpriner();
                                            ToastAlert.Load(this, "No available bus, Please change your search option or call our support desk on 07000000000 for further assistance.", ToastLength.Long, true, Resource.Drawable.PELVETECBlack_Large);
                                        }

                                    }
                                    else
                                    {
                                        loadSpinner.DissmissClassicProgressSpriner();
                                        ToastAlert.Load(this, "Please change your search option or call our support desk on 07000000000 for further assistance.", ToastLength.Long, true, Resource.Drawable.PELVETECBlack_Large);

                                    }
                                }
                            }
                            else
                            {
                                ToastAlert.Load(this, "Invalid date selected.", ToastLength.Long, true, Resource.Drawable.PELVETECBlack_Large);
                            }

                        }
                        else
                        {
                            // Reached when a field is empty; the spinner was never shown here, so
                            // dismissing it only ensures nothing stays up.
                            loadSpinner.DissmissClassicProgressSpriner();
                            ToastAlert.Load(this, "Please fill the blank space and try again", ToastLength.Long, true, Resource.Drawable.PELVETECBlack_Large);
                        }
                    }
                    // Round-trip search: both legs are checked, both are queried, and BusDisplay
                    // receives the outbound and return results together.
                    if (TripFrame != null && TripFrame.BookingReadyType == BookingType.RoundTrip)
                    {
                        // Departure date: the shown text and the hidden copy must both parse.
                        bool IsValidDate = DateTime.TryParse(Date1.Text, out DateTime _DepartureDate);
                        bool IsValidDatex = DateTime.TryParse(Date1.PrivateImeOptions, out _DepartureDate);

                        // Return date: the same two-way parse is required.
                        bool IsValidReturnDate = DateTime.TryParse(ReturnDate1.Text, out DateTime _ReturnDate);
                        bool IsValidReturnDatex = DateTime.TryParse(ReturnDate1.PrivateImeOptions, out _ReturnDate);

                        int mChildTicket;
                        bool IsValidChildTicket = true;
                        bool IsValidChildTicket_ = true;
                        bool ChildTicketIsValidated1 = false;


                        // The child check works as on the one-way path, but on ChildTicket1.
                        if (HasChildTicketPicker && UIValidation.ChildBookingIsEnabled && UIValidation.Settings != null)
                        {
                            ChildTicketIsValidated1 = true;
                            IsValidChildTicket = int.TryParse(ChildTicket1.Text, out mChildTicket);

                            if (IsValidChildTicket && int.Parse(ChildTicket1.Text) > int.Parse(UIValidation.Settings.data.MaxNChildDiscount))
                            {
                                IsValidChildTicket_ = false;
                            }
                        }


                        // Every round-trip pair must be filled, including the return terminal and
                        // the return date.
                        if (!string.IsNullOrEmpty(State1.Text) && !string.IsNullOrEmpty(State1.PrivateImeOptions.ToString()) && !string.IsNullOrEmpty(Departure1.Text) && !string.IsNullOrEmpty(Departure1.PrivateImeOptions.ToString()) && !string.IsNullOrEmpty(Destination1.Text) && !string.IsNullOrEmpty(Destination1.PrivateImeOptions.ToString()) && !string.IsNullOrEmpty(Date1.Text) && !string.IsNullOrEmpty(Date1.PrivateImeOptions.ToString()) && !string.IsNullOrEmpty(ReturnDestination1.Text) && !string.IsNullOrEmpty(ReturnDestination1.PrivateImeOptions.ToString()) && !string.IsNullOrEmpty(ReturnDate1.Text) && !string.IsNullOrEmpty(ReturnDate1.PrivateImeOptions.ToString()))
                        {


                            // All four date strings must parse before the date order is checked.
                            if (IsValidDate == true && IsValidDatex == true && IsValidReturnDate == true && IsValidReturnDatex == true)
                            {
                                if (ChildTicketIsValidated1 & IsValidChildTicket && IsValidChildTicket_ == false)
                                {
                                    ToastAlert.Load(this, "Maximum child ticket " + PickerSettings.data.ChildAgeStart + " to " + PickerSettings.data.ChildAgeEnd + " years old", ToastLength.Long, true, Resource.Drawable.PELVETECBlack_Large);

                                }
                                else
                                {
                                    // The departure must be later than now, time of day included.
                                    // Because the picked date carries midnight, today's date fails
                                    // this test.
                                    if (DateTime.Parse(Date1.Text) > DateTime.Now)
                                    {

                                        var DataeRoundTrip1 = DateTime.Parse(Date1.Text).Date;
                                        var DataeRoundTrip2 = DateTime.Parse(ReturnDate1.Text).Date;

                                        // Compared by calendar date, departure must come strictly
                                        // before return: returning the same day is rejected, and
                                        // returning the next day is accepted. Both failures show
                                        // the same toast without the spinner.
                                        if (DataeRoundTrip1 < DataeRoundTrip2)
                                        {
                                            // From here the spinner stays up through up to four
                                            // requests: outbound, return, terminals and distance.
                                            loadSpinner.PresentClassicProgressSpriner();

                                            if (!Destination1.Text.Contains("Terminal".ToUpper()))
                                            {
                                                Destination1.Text = Destination1.Text + " Terminal".ToUpper();


                                            }

                                            try
                                            {

                                                // ChildSeats comes from ChildTicket1 by the same
                                                // rule as on the one-way path.
                                                if (ChildTicket1 != null && !string.IsNullOrEmpty(ChildTicket1.Text) && !string.IsNullOrEmpty(ChildTicket1.Text) && !string.IsNullOrWhiteSpace(ChildTicket1.Text))
                                                {
                                                    bool ChildTicketIsValidated = double.TryParse(ChildTicket1.PrivateImeOptions.ToString(), out double ChildTicketDb);

                                                    if (!ChildTicketIsValidated)
                                                    {
                                                        ChildSeats = 0;
                                                    }
                                                    else
                                                    {
                                                        ChildSeats = double.Parse(ChildTicket1.PrivateImeOptions.ToString());
                                                    }

                                                }
                                                else
                                                {
                                                    ChildSeats = 0;
                                                }

                                            }
                                            catch (Exception)
                                            {
                                                ChildSeats = 0;
                                            }


                                            // Outbound availability from Departure1 to
                                            // Destination1 on the departure date.
                                            var Response = await _MainService.GetAllAvailableBusesByPersonDetails(new ApiClientDevelopmentSettingsUrl().PostBusAvailableUrl(Departure1.PrivateImeOptions.ToString(), Destination1.PrivateImeOptions.ToString(), DateTime.Parse(Date1.Text)), HttpMethod.Get);

                                            // ReturnDestinationId holds the cached terminal record
                                            // for Departure1's id, and ReturnTerminal the cached
                                            // destination record for Destination1's id. The return
                                            // search runs only when both are found; otherwise
                                            // ReturnResponse stays null and the final check shows
                                            // the change-your-search toast. These lines read the
                                            // cached model directly, so a null model throws into
                                            // the outer catch.
                                            var ReturnDestinationId = UIValidation.AllTerminalsAndRouteModels.data.Terminals.Where(u => u.LoadinID == Departure1.PrivateImeOptions.ToString()).FirstOrDefault();
                                            var ReturnTerminal = UIValidation.AllTerminalsAndRouteModels.data.Destinations.Where(u => u.DestinationID == Destination1.PrivateImeOptions.ToString()).FirstOrDefault();
                                            object ReturnResponse = null;

                                            if (ReturnTerminal != null && ReturnDestinationId != null)
                                            {
                                                ReturnTerminalId = double.Parse(ReturnTerminal.MainTerminalID);

                                                if (!ReturnTerminalId.Equals(ReturnDestination1.PrivateImeOptions.ToString()))
                                                {
                                                    ReturnTerminalId = double.Parse(ReturnDestination1.PrivateImeOptions.ToString());

                                                }

                                                // The return leg searches from ReturnTerminalId to
                                                // the DestinationID stored on the departure
                                                // terminal's record, on the return date.
                                                ReturnResponse = await _MainService.GetAllAvailableBusesByPersonDetails(new ApiClientDevelopmentSettingsUrl().PostBusAvailableUrl(ReturnTerminalId.ToString(), ReturnDestinationId.DestinationID, DateTime.Parse(ReturnDate1.Text)), HttpMethod.Get);

                                            }





                                            // The same head-terminal check as the one-way path.
                                            var TerminalsResponse = await new ProvideMainBookingDetails(this).GPSAdvanceRetriveTerminals(new ApiClientDevelopmentSettingsUrl().TerminalsUrl, HttpMethod.Get, 1);


                                            string uri = "";
                                            string uria = "";
                                            try
                                            {
                                                uri = Departure1.Text.Trim().Replace(" Terminal".ToUpper(), "") + "+" + State1.Text + "+Nigeria";
                                                uria = Destination1.Text.Trim().Replace(" Terminal".ToUpper(), "") + "+Nigeria";
                                                uria = uria.Replace(" ", "");
                                            }
                                            catch (Exception)
                                            {
                                            }


                                            var Response0 = await new ProvideMainBookingDetails(this).GetCurrentPostionFromGoogleApi1(new ApiClientDevelopmentSettingsUrl().GoogleApiMapDistanceMatrixUrlByPlace(uri, uria));


                                            if (Response0 != null)
                                            {
                                                if (Response0.Status.Equals("OK"))
                                                {
                                                    UIValidation.RouteSummary = Response0;
                                                }
                                            }




                                            loadSpinner.DissmissClassicProgressSpriner();


                                            // Needs a non-empty head-terminal list and two
                                            // BusAvailableModel replies, outbound and return.
                                            if (TerminalsResponse != null && Response is BusAvailableModel && TerminalsResponse is ClassicHeadTerminalModel && (TerminalsResponse as ClassicHeadTerminalModel).Data.Count > 0 && ReturnResponse != null && ReturnResponse is BusAvailableModel)
                                            {

                                                // On this path the upcoming-trip values are written
                                                // only after all replies have the expected types.
                                                Validating.Droid.UpcomingTrip.State = State1.Text + State1.PrivateImeOptions.ToString();
                                                Validating.Droid.UpcomingTrip.Departure = Departure1.Text + Departure1.PrivateImeOptions.ToString();
                                                Validating.Droid.UpcomingTrip.Destination = Destination1.Text + Destination1.PrivateImeOptions.ToString();
                                                Validating.Droid.UpcomingTrip.Date = DateTime.Parse(Date1.Text).ToString();

                                                loadSpinner.DissmissClassicProgressSpriner();

                                                var PickUpTerminal = Response as BusAvailableModel;
                                                var AvailableBus = ReturnResponse as BusAvailableModel;
                                                // Both legs must offer at least one bus; otherwise
                                                // the round-trip no-bus toast is shown.
                                                if (PickUpTerminal.BookingReturn.BusAvailableDetails.Count > 0 && AvailableBus.BookingReturn.BusAvailableDetails.Count > 0)
                                                {
                                                    try
                                                    {

                                                        string Sate = "";
                                                        string Departing = "";
                                                        string Destinatiing = "";
                                                        try
                                                        {
                                                            // The same suffix cuts as on the one-way path,
                                                            // applied to the round-trip labels.
                                                            Sate = State1.Text.Remove(State1.Text.Length - 6);

                                                        }
                                                        catch (Exception)
                                                        {
                                                            Sate = State1.Text;

                                                        }

                                                        try
                                                        {
                                                            Departing = Departure1.Text.Remove(Departure1.Text.Length - 9);

                                                        }
                                                        catch (Exception)
                                                        {
                                                            Departing = Departure1.Text;
                                                        }

                                                        try
                                                        {
                                                            Destinatiing = Destination1.Text.Remove(Destination1.Text.Length - 9);

                                                        }
                                                        catch (Exception)
                                                        {
                                                            Destinatiing = Destination1.Text;
                                                        }




                                                        // The flag is set before the intent is built, as on
                                                        // the one-way path.
                                                        UIValidation.IsBookingProcessing = true;
                                                        var Lunch = new Intent(this, typeof(BusDisplay));
                                                        Lunch.PutExtra("RootObject", JsonConvert.SerializeObject(PickUpTerminal));
                                                        Lunch.PutExtra("Root", Sate + "  " + Departing + " -> " + Destinatiing + ",  Date: " + DateTime.Parse(Date1.Text).ToString("MM/dd/yyyy"));
                                                        Lunch.PutExtra("RootDestinationId", Destination1.PrivateImeOptions.ToString());
                                                        Lunch.PutExtra("RootChildTicket", ChildSeats.ToString());
                                                        // true.ToString() gives "True", which is what
                                                        // BusDisplay receives as the trip type.
                                                        Lunch.PutExtra("RootTripType", true.ToString());
                                                        // The return destination is the DestinationID from
                                                        // Departure1's cached terminal record.
                                                        Lunch.PutExtra("ReturnDestinationID", ReturnDestinationId.DestinationID.ToString());
                                                        // ReturnTerminalId is added as a double extra,
                                                        // unlike the other extras, which are strings.
                                                        Lunch.PutExtra("ReturnTerminalId", ReturnTerminalId);
                                                        // The return leg's availability is sent as JSON,
                                                        // next to the outbound JSON under RootObject.
                                                        Lunch.PutExtra("ReturnTripDetails", JsonConvert.SerializeObject(AvailableBus));
                                                        // Packs the same values as the extras, plus the
                                                        // plain state and terminal labels, into one
                                                        // ReturnTripBookingAXI. It is serialised under
                                                        // BookingActivities after the RootReturn lookup
                                                        // below, so it carries RootReturn only when that
                                                        // lookup succeeds.
                                                        var FurtherPopulation = new ReturnTripBookingAXI
                                                        {
                                                            DateRoute = DateTime.Parse(Date1.Text).ToString("MM/dd/yyyy"),
                                                            Destination = Destinatiing,
                                                            ReturnDestinationID = ReturnDestinationId.DestinationID.ToString(),
                                                            ReturnTerminalId = ReturnTerminalId.ToString(),
                                                            ReturnTripDetails = JsonConvert.SerializeObject(AvailableBus),
                                                            Root = Sate + "  " + Departing + " -> " + Destinatiing + ",  Date: " + DateTime.Parse(Date1.Text).ToString("MM/dd/yyyy"),
                                                            RootChildTicket = ChildSeats.ToString(),
                                                            RootDestinationId = Destination1.PrivateImeOptions.ToString(),
                                                            RootObject = JsonConvert.SerializeObject(PickUpTerminal),
                                                            RootTripType = true,
                                                            State = Sate,
                                                            Terminal = Departing
                                                        };
                                                        try
                                                        {
                                                            // A lookup chain for the return summary: terminal by
                                                            // ReturnTerminalId, its state, the terminal for
                                                            // Departure1's id, then that terminal's destination
                                                            // record. A miss at any step, or an exception,
                                                            // simply leaves RootReturn out.
                                                            var ReturnTerminalDetails = UIValidation.AllTerminalsAndRouteModels.data.Terminals.Where(u => u.LoadinID == ReturnTerminalId.ToString()).FirstOrDefault();
                                                            if (ReturnTerminalDetails != null)
                                                            {
                                                                var ReturnState = UIValidation.AllTerminalsAndRouteModels.data.States.Where(u => u.StateID == ReturnTerminalDetails.StateID.ToString()).FirstOrDefault();
                                                                if (ReturnState != null)
                                                                {
                                                                    // The return trip ends at the destination stored on
                                                                    // the outbound departure terminal's record, the same
                                                                    // value used for the return search.
                                                                    var ReturnDestination = UIValidation.AllTerminalsAndRouteModels.data.Terminals.Where(u => u.LoadinID == Departure1.PrivateImeOptions.ToString()).FirstOrDefault();
                                                                    if (ReturnDestination != null)
                                                                    {
                                                                        var ReturnDestinationDetails = UIValidation.AllTerminalsAndRouteModels.data.Destinations.Where(u => u.DestinationID == ReturnDestination.DestinationID.ToString()).FirstOrDefault();
                                                                        if (ReturnDestinationDetails != null)
                                                                        {
                                                                            // For example: state name, a space, the return
                                                                            // terminal's office, " -> ", the destination name,
                                                                            // then ",  Date: " and the return date in MM/dd/yyyy
                                                                            // form.
                                                                            Lunch.PutExtra("RootReturn", ReturnState.StateName + " " + ReturnTerminalDetails.Loading_Office + " -> " + ReturnDestinationDetails.Destination + ",  Date: " + DateTime.Parse(ReturnDate1.Text).ToString("MM/dd/yyyy"));
                                                                            FurtherPopulation.RootReturn = ReturnState.StateName + " " + ReturnTerminalDetails.Loading_Office + " -> " + ReturnDestinationDetails.Destination + ",  Date: " + DateTime.Parse(ReturnDate1.Text).ToString("MM/dd/yyyy");

                                                                        }

                                                                    }

                                                                }
                                                            }
                                                        }
                                                        catch (Exception)
                                                        {
                                                        }
                                                        // Added whether or not the RootReturn lookup worked,
                                                        // because that lookup has its own catch.
                                                        Lunch.PutExtra("BookingActivities", JsonConvert.SerializeObject(FurtherPopulation));

                                                        StartActivity(Lunch);
                                                    }
                                                    catch (Exception)
                                                    {

                                                        ToastAlert.Load(this, "Error", ToastLength.Long, true, Resource.Drawable.PELVETECBlack_Large);
                                                    }

                                                }


                                                else
                                                {
                                                    // Either leg empty ends here, after the
                                                    // upcoming-trip values were already written.
                                                    loadSpinner.DissmissClassicProgressSpriner();

                                                    ToastAlert.Load(this, "No available bus for round trip, Please change your search option or call our support desk on 07000000000 for further assistance.", ToastLength.Long, true, Resource.Drawable.PELVETECBlack_Large);




                                                }
                                            }
                                            else
                                            {
                                                // Any reply of an unexpected type, a missing return
                                                // search, or an empty head-terminal list ends here.
                                                loadSpinner.DissmissClassicProgressSpriner();

                                                ToastAlert.Load(this, "Please change your search option or call our support desk on 07000000000 for further assistance.", ToastLength.Long, true, Resource.Drawable.PELVETECBlack_Large);

                                            }
                                        }
                                        else
                                        {
                                            // The return date is not after the departure date.
                                            ToastAlert.Load(this, "Invalid travel date selected", ToastLength.Long, true, Resource.Drawable.PELVETECBlack_Large);
                                        }
                                    }
                                    else
                                    {
                                        // The departure date is not later than the current moment.
                                        ToastAlert.Load(this, "Invalid travel date selected", ToastLength.Long, true, Resource.Drawable.PELVETECBlack_Large);
                                    }

                                }
                            }
                            else
                            {
                                ToastAlert.Load(this, "Invalid date selected.", ToastLength.Long, true, Resource.Drawable.PELVETECBlack_Large);
                            }

                        }
                        else
                        {
                            // A round-trip field was left empty.
                            loadSpinner.DissmissClassicProgressSpriner();
                            ToastAlert.Load(this, "Please fill the blank space and try again", ToastLength.Long, true, Resource.Drawable.PELVETECBlack_Large);
                        }
                    }
                }
                catch (Exception)
                {
                    // Any exception in either block, including a failed parse or a missing cached
                    // model, ends with the fill-in toast and the spinner dismissed.
                    loadSpinner.DissmissClassicProgressSpriner();
                    ToastAlert.Load(this, "Please fill the blank space and try again", ToastLength.Long, true, Resource.Drawable.PELVETECBlack_Large);
                }
            });

        }

        /// <summary>
        /// Handler for the header's back image. It uses the same rule as OnBackPressed: finish in
        /// direct-booking mode, otherwise the default back handling, and Finish on any exception.
        /// </summary>
        private void Back_btn(object sender, EventArgs e)
        {
            try
            {
                if (!string.IsNullOrEmpty(ActivityType) && !string.IsNullOrWhiteSpace(ActivityType) && ActivityType.ToString() == PELVETECLunchActivity.AppActivityBookDirect)
                {
                    Finish();
                }
                else
                {

                    base.OnBackPressed();

                }

            }
            catch (Exception EX)
            {
                 EX.Message.ToString();
                Finish();
            }
        }
        protected override void OnResume()
        {
            base.OnResume();

        }

        /// <summary>
        /// Holds the last date picker shown; each date handler replaces it before calling Show.
        /// </summary>
        DatePickerFragment frag;
        /// <summary>
        /// One-way date picker, bounded by the StartDate and EndDate strings in
        /// UIValidation.Settings and opened at the field's current date. The settings are read
        /// before the picker is built, so missing settings or an unparseable date throw at once and
        /// the catch shows the invalid-date toast without opening anything. When a date is chosen
        /// the settings are checked again before it is accepted.
        /// </summary>
        private void DateTouch_Event(object sender, EventArgs e)
        {
            try
            {

                // These bounds are passed to the picker when it is created; changing them later in
                // the callback does not move that range.
                DateTime startDate = DateTime.Parse(UIValidation.Settings.data.StartDate);
                DateTime endDate = DateTime.Parse(UIValidation.Settings.data.EndDate);
                EditText _EditText = sender as EditText;
                // The picker opens on DateTime.Parse of the field's text, which is why every reset
                // writes the date in a parseable form.
                frag = DatePickerFragment.NewInstance(delegate (DateTime time)
                {
                    DateTime _QueryDate = DateTime.Parse(time.ToLongDateString());

                    // A chosen date is accepted only while the settings are still present and both
                    // bounds still parse.
                    if (UIValidation.Settings != null && UIValidation.Settings.data != null)
                    {

                        if (DateTime.TryParse(UIValidation.Settings.data.StartDate, out DateTime dt) && DateTime.TryParse(UIValidation.Settings.data.EndDate, out DateTime dt1))
                        {
                            startDate = DateTime.Parse(UIValidation.Settings.data.StartDate);
                            endDate = DateTime.Parse(UIValidation.Settings.data.EndDate);


                            // The chosen date goes to both the shown text and the hidden copy,
                            // which Search_Event checks together.
                            _EditText.Text = time.ToString("MMMM dd, yyyy");
                            _EditText.PrivateImeOptions = time.ToString("MMMM dd, yyyy");

                        }
                        else
                        {
                            // If the settings turn bad meanwhile, the field falls back to
                            // tomorrow, a toast is shown, and the booking settings are requested
                            // again.
                            _EditText.Text = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");
                            _EditText.PrivateImeOptions = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");

                            ToastAlert.Load(this, "Invalid date selected try again.", ToastLength.Long, true, Resource.Drawable.PELVETECBlack_Large);
                            BookingSettingReady BookingSettingReady = new BookingSettingReady(this);
                            BookingSettingReady.LoadBookingReady();
                        }
                    }
                    else
                    {
                        _EditText.Text = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");
                        _EditText.PrivateImeOptions = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");

                        ToastAlert.Load(this, "Invalid date selected try again.", ToastLength.Long, true, Resource.Drawable.PELVETECBlack_Large);
                        BookingSettingReady BookingSettingReady = new BookingSettingReady(this);
                        BookingSettingReady.LoadBookingReady();
                    }




                }, startDate, endDate, DateTime.Parse(_EditText.Text));

                // Shown with the fragment manager under the picker's own tag.
                frag.Show(this.FragmentManager, DatePickerFragment.TAG);
            }
            catch (Exception)
            {
                ToastAlert.Load(this, "Invalid date selected try again.", ToastLength.Long, true, Resource.Drawable.PELVETECBlack_Large);
            }
        }

        /// <summary>
        /// The same settings-bounded picker for ReturnDate1. It does not compare against Date1, so
        /// an early return date is caught only by Search_Event's departure-before-return rule.
        /// </summary>
        private void ReturnDateTouch_Event1(object sender, EventArgs e)
        {
            try
            {

                // Missing settings throw here too and end in the invalid-date toast.
                DateTime startDate = DateTime.Parse(UIValidation.Settings.data.StartDate);
                DateTime endDate = DateTime.Parse(UIValidation.Settings.data.EndDate);
                EditText _EditText = sender as EditText;
                frag = DatePickerFragment.NewInstance(delegate (DateTime time)
                {
                    DateTime _QueryDate = DateTime.Parse(time.ToLongDateString());

                    if (UIValidation.Settings != null && UIValidation.Settings.data != null)
                    {

                        if (DateTime.TryParse(UIValidation.Settings.data.StartDate, out DateTime dt) && DateTime.TryParse(UIValidation.Settings.data.EndDate, out DateTime dt1))
                        {
                            startDate = DateTime.Parse(UIValidation.Settings.data.StartDate);
                            endDate = DateTime.Parse(UIValidation.Settings.data.EndDate);


                            _EditText.Text = time.ToString("MMMM dd, yyyy");
                            _EditText.PrivateImeOptions = time.ToString("MMMM dd, yyyy");

                        }
                        else
                        {
                            _EditText.Text = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");
                            _EditText.PrivateImeOptions = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");

                            ToastAlert.Load(this, "Invalid date selected try again.", ToastLength.Long, true, Resource.Drawable.PELVETECBlack_Large);
                            BookingSettingReady BookingSettingReady = new BookingSettingReady(this);
                            BookingSettingReady.LoadBookingReady();
                        }
                    }
                    else
                    {
                        _EditText.Text = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");
                        _EditText.PrivateImeOptions = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");

                        ToastAlert.Load(this, "Invalid date selected try again.", ToastLength.Long, true, Resource.Drawable.PELVETECBlack_Large);
                        BookingSettingReady BookingSettingReady = new BookingSettingReady(this);
                        BookingSettingReady.LoadBookingReady();
                    }




                }, startDate, endDate, DateTime.Parse(_EditText.Text));

                frag.Show(this.FragmentManager, DatePickerFragment.TAG);
            }
            catch (Exception)
            {
                ToastAlert.Load(this, "Invalid date selected try again.", ToastLength.Long, true, Resource.Drawable.PELVETECBlack_Large);
            }
        }

        /// <summary>
        /// Round-trip terminal picker. Opening it resets both dates, the destination and the return
        /// terminal; a pick stores the upper-cased name plus "  Terminal" and the id, then
        /// LoadDestination1 runs. With no terminals loaded it wipes the round-trip fields back to
        /// the state, clears the shared lists and asks for a state.
        /// </summary>
        private void DepartureTouch_Event1(object sender, EventArgs e)
        {
            try
            {
                EditText _EditText = sender as EditText;
                // The list read here is the shared departure list, filled by whichever tab's state
                // was chosen last.
                if (_DeparturePickModel.Count > 0)
                {
                    var DeparturePicker = new ItemPicker(this, "DEPARTING TERMINALS");
                    _DeparturePickModel = _DeparturePickModel.Distinct().ToList();
                    DeparturePicker.SetPickerItems(_DeparturePickModel);
                    // The dates go back to their defaults, tomorrow and three days ahead, keeping
                    // departure before return.
                    Date1.Text = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");
                    Date1.PrivateImeOptions = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");
                    ReturnDate1.Text = DateTime.Now.AddDays(3).ToString("MMMM dd, yyyy");
                    ReturnDate1.PrivateImeOptions = DateTime.Now.AddDays(3).ToString("MMMM dd, yyyy");
                    Destination1.Text = "";
                    Destination1.PrivateImeOptions = "";
                    ReturnDestination1.Text = "";
                    ReturnDestination1.PrivateImeOptions = "";
                    try
                    {
                        DeparturePicker.PresentPicker();

                        // The pick handler captures this picker, so it reports only this tap's
                        // choice.
                        DeparturePicker.PickerPickItem += delegate
                        {
                            _EditText.Text = (DeparturePicker.ItemPick.Name + "  Terminal").ToUpper();
                            _EditText.PrivateImeOptions = DeparturePicker.ItemPick.Id;

                            LoadDestination1();
                        };

                        DeparturePicker.ClosePicker += (object s, EventArgs ee) =>
                        {
                            _EditText.Text = _EditText.Text;
                            _EditText.PrivateImeOptions = _EditText.PrivateImeOptions;
                        };
                    }
                    catch (Exception ex)
                    {
                        ex.Message.ToString();
                    }
                }
                else
                {
                    // The state is cleared too, so the user restarts from State1.
                    State1.Text = "";
                    State1.PrivateImeOptions = "";

                    Departure1.Text = "";
                    Departure1.PrivateImeOptions = "";
                    Date1.Text = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");
                    Date1.PrivateImeOptions = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");

                    ReturnDate1.Text = DateTime.Now.AddDays(3).ToString("MMMM dd, yyyy");
                    ReturnDate1.PrivateImeOptions = DateTime.Now.AddDays(3).ToString("MMMM dd, yyyy");

                    Destination1.Text = "";
                    Destination1.PrivateImeOptions = "";

                    ReturnDestination1.Text = "";
                    ReturnDestination1.PrivateImeOptions = "";
                    // The return list is not cleared here; the next destination pick rebuilds it.
                    _DeparturePickModel.Clear();
                    _DestinationPickModel.Clear();
                    _StateItemPickModel.Clear();
                    ToastAlert.Load(this, "Please select state to load Departure Terminals.", ToastLength.Long, true, Resource.Drawable.PELVETECBlack_Large);
                }

            }
            catch (Exception)
            {

            }
        }
        /// <summary>
        /// Round-trip destination picker. Opening it resets the return terminal and both dates. A
        /// pick stores the upper-cased name and the id, then builds the return choices and the
        /// ticket list. With no destinations loaded it resets the round-trip destination fields,
        /// clears the shared lists and asks for a departure terminal.
        /// </summary>
        private void DestinationTouch_Event1(object sender, EventArgs e)
        {
            try
            {
                EditText _EditText = sender as EditText;
                if (_DestinationPickModel.Count > 0)
                {

                    // The shared destination list, deduplicated with ItemPickModel's equality.
                    _DestinationPickModel = _DestinationPickModel.Distinct().ToList();
                    var DestinationPicker = new ItemPicker(this, "DESTINATION");
                    DestinationPicker.SetPickerItems(_DestinationPickModel);
                    // The return terminal is cleared because its choices depend on the destination
                    // about to be picked.
                    ReturnDestination1.Text = "";
                    ReturnDestination1.PrivateImeOptions = "";

                    Date1.Text = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");
                    Date1.PrivateImeOptions = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");


                    ReturnDate1.Text = DateTime.Now.AddDays(3).ToString("MMMM dd, yyyy");
                    ReturnDate1.PrivateImeOptions = DateTime.Now.AddDays(3).ToString("MMMM dd, yyyy");

                    try
                    {
                        DestinationPicker.PresentPicker();

                        DestinationPicker.PickerPickItem += (object s, EventArgs ee) =>
                        {
                            _EditText.Text = DestinationPicker.ItemPick.Name.ToUpper();
                            _EditText.PrivateImeOptions = DestinationPicker.ItemPick.Id;
                            // A pick counts only when both the name and the id are non-empty.
                            if (!string.IsNullOrEmpty(_EditText.Text) && !string.IsNullOrEmpty(_EditText.PrivateImeOptions))
                            {
                                // LoadReturnDestination1 is async void, so LoadTickets runs
                                // without waiting for return terminals that still have to come
                                // from the server.
                                LoadReturnDestination1();
                                LoadTickets();
                            }
                            else
                            {
                                Destination1.Text = "";
                                Destination1.PrivateImeOptions = "";

                            }
                        };

                        DestinationPicker.ClosePicker += (object s, EventArgs ee) =>
                        {
                            _EditText.Text = _EditText.Text;
                            _EditText.PrivateImeOptions = _EditText.PrivateImeOptions;
                        };
                    }
                    catch (Exception ex)
                    {
                        ex.Message.ToString();
                    }
                }
                else
                {


                    // The dates reset to their defaults even when nothing could be picked.
                    Date1.Text = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");
                    Date1.PrivateImeOptions = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");


                    ReturnDate1.Text = DateTime.Now.AddDays(3).ToString("MMMM dd, yyyy");
                    ReturnDate1.PrivateImeOptions = DateTime.Now.AddDays(3).ToString("MMMM dd, yyyy");

                    Destination1.Text = "";
                    Destination1.PrivateImeOptions = "";

                    ReturnDestination1.Text = "";
                    ReturnDestination1.PrivateImeOptions = "";

                    // Clearing the state list too sends the next State1 tap to the reload branch.
                    _DeparturePickModel.Clear();
                    _DestinationPickModel.Clear();
                    _StateItemPickModel.Clear();
                    ToastAlert.Load(this, "Please select Departure Terminal to load Destination Terminals.", ToastLength.Long, true, Resource.Drawable.PELVETECBlack_Large);


                }
            }
            catch (Exception ex)
            {
                ex.Message.ToString();
            }
        }
        /// <summary>
        /// Return-terminal picker, used only on the round-trip tab. Opening it resets both dates; a
        /// pick stores the upper-cased name and the terminal id, then rebuilds the ticket list.
        /// With no return terminals loaded it clears the return terminal and every list, including
        /// the return list, and asks for a departure terminal.
        /// </summary>
        private void ReturnDestinationTouch_Event1(object sender, EventArgs e)
        {
            try
            {
                EditText _EditText = sender as EditText;
                // The list is filled by LoadReturnDestination1 after a destination pick; before
                // that it is empty and this branch is skipped.
                if (_ReturnDestinationPickModel.Count > 0)
                {

                    _ReturnDestinationPickModel = _ReturnDestinationPickModel.Distinct().ToList();
                    // Deduplicated with ItemPickModel's equality before being shown under its own
                    // title.
                    var DestinationPicker = new ItemPicker(this, "RETURN DESTINATION");
                    DestinationPicker.SetPickerItems(_ReturnDestinationPickModel);

                    // Both dates reset on opening, as in the other round-trip pickers.
                    Date1.Text = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");
                    Date1.PrivateImeOptions = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");


                    ReturnDate1.Text = DateTime.Now.AddDays(3).ToString("MMMM dd, yyyy");
                    ReturnDate1.PrivateImeOptions = DateTime.Now.AddDays(3).ToString("MMMM dd, yyyy");

                    try
                    {
                        DestinationPicker.PresentPicker();

                        DestinationPicker.PickerPickItem += (object s, EventArgs ee) =>
                        {
                            _EditText.Text = DestinationPicker.ItemPick.Name.ToUpper();
                            _EditText.PrivateImeOptions = DestinationPicker.ItemPick.Id;
                            // A complete pick rebuilds the fourteen ticket-count items.
                            if (!string.IsNullOrEmpty(_EditText.Text) && !string.IsNullOrEmpty(_EditText.PrivateImeOptions))
                            {
                                LoadTickets();
                            }
                            else
                            {
                                Destination1.Text = "";
                                Destination1.PrivateImeOptions = "";

                            }
                        };

                        DestinationPicker.ClosePicker += (object s, EventArgs ee) =>
                        {
                            _EditText.Text = _EditText.Text;
                            _EditText.PrivateImeOptions = _EditText.PrivateImeOptions;
                        };
                    }
                    catch (Exception ex)
                    {
                        ex.Message.ToString();
                    }
                }
                else
                {


                    Date1.Text = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");
                    Date1.PrivateImeOptions = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");


                    ReturnDate1.Text = DateTime.Now.AddDays(3).ToString("MMMM dd, yyyy");
                    ReturnDate1.PrivateImeOptions = DateTime.Now.AddDays(3).ToString("MMMM dd, yyyy");

                    // Only the return terminal is cleared; the outbound destination label stays
                    // while its list is emptied.
                    ReturnDestination1.Text = "";
                    ReturnDestination1.PrivateImeOptions = "";

                    // The return list is cleared along with the shared ones, so a destination must
                    // be picked again to rebuild it.
                    _DeparturePickModel.Clear();
                    _DestinationPickModel.Clear();
                    _ReturnDestinationPickModel.Clear();
                    _StateItemPickModel.Clear();
                    ToastAlert.Load(this, "Please select Departure Terminal to load Destination Terminals.", ToastLength.Long, true, Resource.Drawable.PELVETECBlack_Large);


                }
            }
            catch (Exception ex)
            {
                ex.Message.ToString();
            }
        }
        /// <summary>
        /// Picker for the round-trip departure date, using the same settings-bounded logic as
        /// DateTouch_Event. Its result is checked against the return date only when Search_Event
        /// runs.
        /// </summary>
        private void RoundTripDateTouch_Event(object sender, EventArgs e)
        {
            try
            {

                // Missing settings or unparseable bounds throw here, and the catch shows the
                // invalid-date toast.
                DateTime startDate = DateTime.Parse(UIValidation.Settings.data.StartDate);
                DateTime endDate = DateTime.Parse(UIValidation.Settings.data.EndDate);
                EditText _EditText = sender as EditText;
                frag = DatePickerFragment.NewInstance(delegate (DateTime time)
                {
                    DateTime _QueryDate = DateTime.Parse(time.ToLongDateString());

                    if (UIValidation.Settings != null && UIValidation.Settings.data != null)
                    {
                        if (DateTime.TryParse(UIValidation.Settings.data.StartDate, out DateTime dt) && DateTime.TryParse(UIValidation.Settings.data.EndDate, out DateTime dt1))
                        {
                            startDate = DateTime.Parse(UIValidation.Settings.data.StartDate);
                            endDate = DateTime.Parse(UIValidation.Settings.data.EndDate);

                            // The chosen date is written to the shown text and the hidden copy, in
                            // the form Search_Event parses.
                            _EditText.Text = time.ToString("MMMM dd, yyyy");
                            _EditText.PrivateImeOptions = time.ToString("MMMM dd, yyyy");

                        }
                        else
                        {
                            _EditText.Text = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");
                            _EditText.PrivateImeOptions = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");

                            ToastAlert.Load(this, "Invalid date selected try again.", ToastLength.Long, true, Resource.Drawable.PELVETECBlack_Large);
                            BookingSettingReady BookingSettingReady = new BookingSettingReady(this);
                            BookingSettingReady.LoadBookingReady();
                        }
                    }
                    else
                    {
                        _EditText.Text = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");
                        _EditText.PrivateImeOptions = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");

                        ToastAlert.Load(this, "Invalid date selected try again.", ToastLength.Long, true, Resource.Drawable.PELVETECBlack_Large);
                        BookingSettingReady BookingSettingReady = new BookingSettingReady(this);
                        BookingSettingReady.LoadBookingReady();
                    }


                }, startDate, endDate, DateTime.Parse(_EditText.Text));

                frag.Show(this.FragmentManager, DatePickerFragment.TAG);
            }
            catch (Exception)
            {
                ToastAlert.Load(this, "Invalid date selected try again.", ToastLength.Long, true, Resource.Drawable.PELVETECBlack_Large);
            }
        }

        /// <summary>
        /// Round-trip state picker. Opening it resets Departure1, Destination1, ReturnDestination1
        /// and both dates. A pick stores the upper-cased name with "  State" and the state id, then
        /// LoadDeparture1 runs. An empty state list wipes the round-trip fields and shared lists
        /// and fetches the states again.
        /// </summary>
        private void StateTouch_Event1(object sender, EventArgs e)
        {
            try
            {
                EditText _EditText = sender as EditText;
                // These resets happen before the picker is shown, so closing it without a choice
                // still loses the later round-trip selections.
                Departure1.Text = "";
                Departure1.PrivateImeOptions = "";
                Date1.Text = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");
                Date1.PrivateImeOptions = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");

                ReturnDate1.Text = DateTime.Now.AddDays(3).ToString("MMMM dd, yyyy");
                ReturnDate1.PrivateImeOptions = DateTime.Now.AddDays(3).ToString("MMMM dd, yyyy");

                Destination1.Text = "";
                Destination1.PrivateImeOptions = "";

                ReturnDestination1.Text = "";
                ReturnDestination1.PrivateImeOptions = "";

                // The list read here is shared with the one-way tab, so states loaded for either
                // tab appear here.
                if (_StateItemPickModel.Count > 0)
                {
                    _StateItemPickModel = _StateItemPickModel.Distinct().ToList();
                    _StateItemPickModel = _StateItemPickModel.Distinct().ToList();
                    var statePicker = new ItemPicker(this, "DEPARTING STATES");
                    statePicker.SetPickerItems(_StateItemPickModel);

                    try
                    {
                        statePicker.PresentPicker();

                        statePicker.PickerPickItem += delegate
                        {
                            // The same "  State" suffix as the one-way picker, so Search_Event's
                            // six-character cut applies to both.
                            _EditText.Text = (statePicker.ItemPick.Name + "  State").ToUpper();
                            _EditText.PrivateImeOptions = statePicker.ItemPick.Id;

                            // Rebuilds the shared departure list from State1's id.
                            LoadDeparture1();

                        };

                        statePicker.ClosePicker += (object s, EventArgs ee) =>
                        {
                            _EditText.Text = _EditText.Text;
                            _EditText.PrivateImeOptions = _EditText.PrivateImeOptions;
                        };
                    }
                    catch (Exception ex)
                    {
                        ex.Message.ToString();
                    }
                }
                else
                {
                    // Clears the round-trip chain back to the state before reloading.
                    State1.Text = "";
                    State1.PrivateImeOptions = "";

                    Departure1.Text = "";
                    Departure1.PrivateImeOptions = "";
                    Date1.Text = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");
                    Date1.PrivateImeOptions = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");

                    ReturnDate1.Text = DateTime.Now.AddDays(3).ToString("MMMM dd, yyyy");
                    ReturnDate1.PrivateImeOptions = DateTime.Now.AddDays(3).ToString("MMMM dd, yyyy");

                    Destination1.Text = "";
                    Destination1.PrivateImeOptions = "";

                    ReturnDestination1.Text = "";
                    ReturnDestination1.PrivateImeOptions = "";
                    _StateItemPickModel.Clear();
                    _DeparturePickModel.Clear();
                    _DestinationPickModel.Clear();
                    _StateItemPickModel.Clear();
                    // LoadState refills the shared state list. It also resets the one-way fields;
                    // the round-trip fields were already cleared above.
                    LoadState();
                }

            }
            catch (Exception)
            {

            }
        }
    }
}
