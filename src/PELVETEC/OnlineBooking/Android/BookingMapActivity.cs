/*
 * Shows a map step in a bus booking flow. It reads the search results, the terminal list and the
 * trip details passed as intent extras, then matches the chosen departure and destination names
 * against that terminal list. When both names match, it shows the departure terminal on a Google
 * map, with address, date, distance and duration details and buttons to invite friends or
 * continue. OnCreate picks the path, CreateInterface sets the GoogleMap layout, CreateEditFeild
 * fills the panel and requests the map, and OnMapReady configures the map and draws a route from
 * the device to the terminal on the first usable location fix. Whenever the device check fails, a
 * name does not match or an exception is caught, the same extras are forwarded to BusDisplay and
 * IsLocationAccepted stays false, which makes OnResume close this screen.
 */
using System;
using System.Linq;
using Android.App;
using Android.Content.PM;
using Android.Content;
using Android.Locations;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Android.Graphics;
using Android.OS;
using DialogPicker.Droid;
using DialogBox.Droid;
using ApiServiceModel.Shared;
using ApiServices.Droid;
using Validating.Droid;
using System.Collections.Generic;
using Validation.Droid;
using NetworkConnections.Droid;
using Android.Gms.Common;
using Android.Util;
using InterfaceCreator.Droid;
using Android.Widget;
using Android.Views;
using Android.Graphics.Drawables;

namespace PELVETEC.OnlineBooking.Android
{
    /// <summary>
    /// Because these configuration changes are declared as handled, rotation, locale and keyboard
    /// changes do not recreate the activity, so the fields filled in OnCreate and the map state
    /// survive them; the screen is also fixed to portrait.
    /// </summary>
    [Activity(ConfigurationChanges = global::Android.Content.PM.ConfigChanges.Locale | global::Android.Content.PM.ConfigChanges.Keyboard | global::Android.Content.PM.ConfigChanges.KeyboardHidden | global::Android.Content.PM.ConfigChanges.Navigation | global::Android.Content.PM.ConfigChanges.Orientation | global::Android.Content.PM.ConfigChanges.ScreenSize, ScreenOrientation = ScreenOrientation.Portrait, Theme = "@style/Themes_ActionBarResizexxxx", Icon = "@drawable/Icon")]
    public class BookingMapActivity : Activity, IOnMapReadyCallback, GoogleMap.IInfoWindowAdapter, GoogleMap.IOnInfoWindowClickListener
    {
        /// <summary>
        /// Terminal and Destination are the search strings matched against terminal office names
        /// and addresses; StateName and RouteDate are read from the extras, and RouteDate is shown
        /// as-is in the panel.
        /// </summary>
        string StateName, Terminal, Destination, RouteDate;
        /// <summary>
        /// False until CreateEditFeild finishes building the panel; every forward to BusDisplay
        /// leaves or sets it false, and OnResume then closes this activity.
        /// </summary>
        bool IsLocationAccepted;
        /// <summary>
        /// Raw Root extra kept as a Java object and forwarded through ToString; it stays null when
        /// the extra is absent.
        /// </summary>
        object RootAndDate;
        /// <summary>
        /// txtView receives the distance text and duration1 the duration text; both are created in
        /// CreateEditFeild and written later by the async distance and duration methods.
        /// </summary>
        TextView txtView, duration, txtView1, duration1;
        MapView _map;
        /// <summary>
        /// Set in OnMapReady and null until the map is ready, so handlers that can run earlier
        /// check it first.
        /// </summary>
        GoogleMap map;
        /// <summary>
        /// Coordinates of the matched departure terminal, set in CreateEditFeild before the map is
        /// requested; the camera, marker, circle, route end and both distance calculations use it.
        /// </summary>
        LatLng location;
        /// <summary>
        /// Bus search results deserialized from the RootObject extra and serialized again into each
        /// BusDisplay intent.
        /// </summary>
        BusAvailableModel ListOfBuses { get; set; } = new BusAvailableModel();
        /// <summary>
        /// Terminal list from TerminalsRootObject; its Data entries are searched by office name and
        /// address for both ends of the trip.
        /// </summary>
        ClassicHeadTerminalModel TerminalLocation = new ClassicHeadTerminalModel();
        /// <summary>
        /// Parsed with double.Parse from RootChildTicket and forwarded as a double extra.
        /// </summary>
        double TotalChild;
        /// <summary>
        /// Parsed with bool.Parse from RootTripType and forwarded as its ToString text, "True" or
        /// "False", which bool.Parse reads back.
        /// </summary>
        bool IsRoundTrip;
        /// <summary>
        /// Optional return-trip data; it is forwarded only when the BookingActivities extra was
        /// present and deserialized.
        /// </summary>
        ReturnTripBookingAXI ReturnTripBookingAXI;
        /// <summary>
        /// Latest device position from MyLocationChange; the my-location button shows a distance
        /// only once this has been set.
        /// </summary>
        LatLng Currentlocation;
        /// <summary>
        /// Last polyline added to the map; for a route with several segments it holds only the
        /// final one.
        /// </summary>
        Polyline pl;
        /// <summary>
        /// Becomes true when a route request is made after a connection check; once set, a
        /// ping-only connection no longer counts as connected in the route step.
        /// </summary>
        bool IsAllow;
        public override void OnLowMemory()
        {
            base.OnLowMemory();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }
        string DestinationId { get; set; }
        protected override void OnResume()
        {
            // When the activity resumes without an accepted location, for example right after
            // OnCreate forwarded to BusDisplay or when the user comes back from it, it closes
            // itself. It does this through Activity's own OnBackPressed, which bypasses this
            // class's override and its exit animation.
            if (!IsLocationAccepted)
            {
                base.OnBackPressed();
            }
            base.OnResume();
        }
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            try
            {
                // Applies the enter animation pair to the transition into this screen.
                OverridePendingTransitionEnter();                
                // Intent.Extras is read without a null check; with no extras the exception lands
                // in the empty catch below and no interface is built.
                if (Intent.Extras.ContainsKey("TerminalsRootObject"))
                {
                    string value = Intent.Extras.Get("TerminalsRootObject").ToString();

                    // Invalid JSON makes Newtonsoft throw, which ends the reading of the remaining
                    // extras through the catch.
                    TerminalLocation = Newtonsoft.Json.JsonConvert.DeserializeObject<ClassicHeadTerminalModel>(value);

                }
                if (Intent.Extras.ContainsKey("RootObject"))
                {
                    string value = Intent.Extras.Get("RootObject").ToString();

                    ListOfBuses = Newtonsoft.Json.JsonConvert.DeserializeObject<BusAvailableModel>(value);
                }
                if (Intent.Extras.ContainsKey("Root"))
                {
                    // Kept as a Java object rather than a string; it is converted only when
                    // forwarded.
                    Java.Lang.Object value = Intent.Extras.Get("Root");

                    RootAndDate = value;
                }

                if (Intent.Extras.ContainsKey("RootDestinationId"))
                {
                    string value = Intent.Extras.Get("RootDestinationId").ToString();

                    DestinationId = value;
                }
                if (Intent.Extras.ContainsKey("State"))
                {
                    string value = Intent.Extras.Get("State").ToString();

                    StateName = value;
                }

                if (Intent.Extras.ContainsKey("Terminal"))
                {
                    string value = Intent.Extras.Get("Terminal").ToString();

                    Terminal = value;
                }
                if (Intent.Extras.ContainsKey("Destination"))
                {
                    string value = Intent.Extras.Get("Destination").ToString();

                    Destination = value;
                }

                if (Intent.Extras.ContainsKey("DateRoute"))
                {
                    string value = Intent.Extras.Get("DateRoute").ToString();

                    RouteDate = value;
                }

                if (Intent.Extras.ContainsKey("RootChildTicket"))
                {
                    string value = Intent.Extras.Get("RootChildTicket").ToString();
                    // double.Parse uses the current culture; text it cannot parse throws, and
                    // every extra after this one is skipped.
                    TotalChild = double.Parse(value);
                }

                if (Intent.Extras.ContainsKey("RootTripType"))
                {
                    string value = Intent.Extras.Get("RootTripType").ToString();

                    // bool.Parse accepts "True" or "False" in any case with surrounding white
                    // space; any other text throws into the catch.
                    IsRoundTrip = bool.Parse(value);
                }

                if (Intent.Extras.ContainsKey("BookingActivities"))
                {
                    string value = Intent.Extras.Get("BookingActivities").ToString();

                    ReturnTripBookingAXI = Newtonsoft.Json.JsonConvert.DeserializeObject<ReturnTripBookingAXI>(value);
                }
                // AppVersion.IsLessP chooses the path: true builds the map screen, false skips it
                // and forwards straight to BusDisplay with a toast.
                if (AppVersion.IsLessP)
                {

                    CreateInterface();
                }
                else
                {
                    // Left false so that OnResume closes this screen once it resumes behind
                    // BusDisplay.
                    IsLocationAccepted = false;
                    Intent intent = new Intent(this, typeof(BusDisplay));

                    // These extras mirror the ones read above, so BusDisplay gets the same search
                    // context; RootTripType travels as text and RootChildTicket as a double.
                    intent.PutExtra("RootObject", Newtonsoft.Json.JsonConvert.SerializeObject(ListOfBuses));
                    intent.PutExtra("Root", RootAndDate.ToString());
                    intent.PutExtra("RootDestinationId", DestinationId);
                    intent.PutExtra("RootChildTicket", TotalChild);
                    intent.PutExtra("RootTripType", IsRoundTrip.ToString());
                    if (ReturnTripBookingAXI != null)
                    {
                        intent.PutExtra("BookingActivities", Newtonsoft.Json.JsonConvert.SerializeObject(ReturnTripBookingAXI));
                    }
                    StartActivity(intent);
                    // The toast is shown after the forward has been started.
                    ToastAlert.Load(this, "Auto location booking is currently not compactable with this device",
                       ToastLength.Long, true, Resource.Drawable.icoerror);
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Builds a header bar and a white scroll container, then sets Resource.Layout.GoogleMap as
        /// the content. The later SetContentView call replaces the earlier content, and
        /// CreateEditFeild depends on the GoogleMap layout because it looks up Resource.Id.map and
        /// Resource.Id.map_holder.
        /// </summary>
        public void CreateInterface()
        {
            try
            {
                LinearLayout TopLL = new LinearLayout(this);
                LinearLayout PaidFeeDate = new LinearLayout(this);
                new ViewCreator(this).CreateStandardLinearLayout(
                            PaidFeeDate, global::Android.Widget.Orientation.Vertical, 1, -1, -1, new int[4] { 0, 0, 0, 0 }, new int[4] { 0, 15, 0, 0 },
                            global::Android.Graphics.Color.Transparent, 0);
                PaidFeeDate.AddView(new ViewCreator(this).CreateStandardLinearLayout(
                            TopLL, global::Android.Widget.Orientation.Horizontal, 1, -1, -2, new int[4] { 0, 0, 0, 0 }, new int[4] { 0, 15, 0, 15 },
                            global::Android.Graphics.Color.Navy, 0));
                TopLL.SetBackgroundResource(Resource.Drawable.header_background);
                PaidFeeDate.SetFitsSystemWindows(true);

                ImageButton BackBtn = new ImageButton(this);
                TopLL.AddView(new ButtonCreator(this).CreateSubStandardImageButton(
                            BackBtn, 2, -2, -2, new int[4] { 0, 0, 0, 0 }, new int[4] { 20, 8, 20, 8 }, "", 1,
                            global::Android.Graphics.Color.Transparent, global::Android.Graphics.Color.Transparent, 0, Resource.Drawable.back_arrow));
                // Back_btn is wired to the back button in the built header.
                BackBtn.Click += Back_btn;

                TopLL.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this), 3, -1, -2,
                           new int[4] { 0, 0, 0, 0 }, new int[4] { 40, 8, 10, 8 }, global::Android.Graphics.Color.White,
                     20, global::Android.Graphics.Color.Transparent, 0, "Address and Map", TextAlignment.Center, global::Android.Graphics.PaintFlags.LinearText,
                     GravityFlags.Left));
                new ClassicGlobalLayout().GlobalLayout(this, 100, 350);

                ScrollView BookingView = new ScrollView(this);
                LinearLayout.LayoutParams sgd = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.MatchParent);
                sgd.Height = ViewGroup.LayoutParams.MatchParent;
                sgd.Width = ViewGroup.LayoutParams.MatchParent;
                sgd.SetMargins(0, 0, 0, 0);
                // Id 4 and the white background are the same values given to the ScrollView that
                // CreateEditFeild builds inside map_holder.
                BookingView.LayoutParameters = sgd; BookingView.Id = 4; BookingView.SetBackgroundColor(Color.White);
                BookingView.ScrollBy(0, 0); BookingView.ScrollTo(0, 0); BookingView.ScrollBarStyle = ScrollbarStyles.InsideOverlay;
                PaidFeeDate.AddView(BookingView);
                SetContentView(PaidFeeDate);
                // Must run before CreateEditFeild, because FindFragmentById and FindViewById
                // search the content view that was set last.
                SetContentView(Resource.Layout.GoogleMap);
                CreateEditFeild(BookingView);
            }
            catch (Exception syst)
            {
                // On any failure the exception message is toasted and the booking context is
                // forwarded to BusDisplay, the same fallback used elsewhere.
                ToastAlert.Load(this, syst.Message,
                      ToastLength.Long, true, Resource.Drawable.icoerror);
                IsLocationAccepted = false;

                Intent intent = new Intent(this, typeof(BusDisplay));

                intent.PutExtra("RootObject", Newtonsoft.Json.JsonConvert.SerializeObject(ListOfBuses));

                intent.PutExtra("Root", RootAndDate.ToString());
                intent.PutExtra("RootDestinationId", DestinationId);
                intent.PutExtra("RootChildTicket", TotalChild);
                intent.PutExtra("RootTripType", IsRoundTrip.ToString());
                if (ReturnTripBookingAXI != null)
                {
                    intent.PutExtra("BookingActivities", Newtonsoft.Json.JsonConvert.SerializeObject(ReturnTripBookingAXI));
                }
                StartActivity(intent);
            }
        }
        /// <summary>
        /// Matches Terminal and Destination against the terminal list. When both match, it stores
        /// the departure coordinates, requests the map and fills map_holder with a scrollable panel
        /// of buttons and trip details. It then starts the distance and duration lookups and marks
        /// the location as accepted. A missing match or any exception forwards to BusDisplay
        /// instead.
        /// </summary>
        private void CreateEditFeild(ScrollView BodyView)
        {
            try
            {
                // The StartsWith, IndexOf and Contains tests are all substring checks, so the
                // first entry in list order whose office name or address contains Terminal
                // anywhere wins; Terminal "ABC" matches an office named "ABC Central". A null
                // office name or address throws into the catch.
                var Loading = TerminalLocation.Data
                          .Where(t => t.TerminalLoading_Office.StartsWith(Terminal)
                      || t.TerminalLoading_Office.IndexOf(Terminal) != -1 ||  t.TerminalLoading_Office.Contains(Terminal)
                      || t.TerminalAddress.StartsWith(Terminal) || t.TerminalAddress.Contains(Terminal)
                          ).FirstOrDefault();
                // The same rule is applied to Destination; here only the match's existence
                // matters, because the async methods look up the destination coordinates again.
                var Destin = TerminalLocation.Data
                         .Where(t => t.TerminalLoading_Office.StartsWith(Destination)
                     || t.TerminalLoading_Office.IndexOf(Destination) != -1 || t.TerminalLoading_Office.Contains(Destination)
                     || t.TerminalAddress.StartsWith(Destination) || t.TerminalAddress.Contains(Destination)
                         ).FirstOrDefault();
                // Both ends must resolve; otherwise the else branch forwards to BusDisplay without
                // showing the map.
                if (Loading != null && Destin != null)
                {
                    // Assigned before GetMapAsync so that OnMapReady, which runs later on the UI
                    // thread, can centre on it.
                    location = new LatLng(Loading.TerminalLatitude, Loading.TerminalLongitude);

                    // The map is requested only while map is unset; OnMapReady stores the result
                    // in map.
                    if (map == null)
                    {
                        ((MapFragment)FragmentManager.FindFragmentById(Resource.Id.map)).GetMapAsync(this);
                    }
                    // map_holder comes from the GoogleMap layout, and the panel's ScrollView is
                    // added into it.
                    LinearLayout TopHolder = FindViewById<LinearLayout>(Resource.Id.map_holder);

                    ViewGroup.MarginLayoutParams BackLLParam = (ViewGroup.MarginLayoutParams)TopHolder.LayoutParameters;
                    ScrollView BookingView = new ScrollView(this);
                    LinearLayout.LayoutParams sgd = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.MatchParent);
                    sgd.Height = ViewGroup.LayoutParams.MatchParent;
                    sgd.Width = ViewGroup.LayoutParams.MatchParent;
                    sgd.SetMargins(0, 0, 0, 0);
                    BookingView.LayoutParameters = sgd; BookingView.Id = 4; BookingView.SetBackgroundColor(Color.White);
                    BookingView.ScrollBy(0, 0); BookingView.ScrollTo(0, 0); BookingView.ScrollBarStyle = ScrollbarStyles.InsideOverlay;
                    TopHolder.AddView(BookingView);

                    LinearLayout SenderLayout = new LinearLayout(this);
                    LinearLayout ErrorMessageLayout = new LinearLayout(this);
                    BookingView.AddView(new ViewCreator(this).CreateStandardLinearLayout(
                                SenderLayout, global::Android.Widget.Orientation.Vertical, 1, -1, -2, new int[4] { 0, 0, 0, 0 }, new int[4] { 0, 0, 0, 0 },
                                Color.Transparent, 0));
                    // ErrorMessageLayout holds the buttons and the detail lines, stacked
                    // vertically inside SenderLayout.
                    new ViewCreator(this).CreateStandardLinearLayout(
                                ErrorMessageLayout, global::Android.Widget.Orientation.Vertical, 105, -1, -2, new int[4] { 0, 0, 0, 0 }, new int[4] { 0, 0, 0, 0 },
                               Color.White, 0);

                    SenderLayout.AddView(ErrorMessageLayout);


                    GradientDrawable gradientDrawable3 = new GradientDrawable();
                    gradientDrawable3.SetColor((int)global::Android.Graphics.Color.DarkBlue);
                    gradientDrawable3.SetStroke(0, Color.LightGray);

                    Button InviteBtn = new Button(this);


                    ErrorMessageLayout.AddView(new ButtonCreator(this).CreateSubStandardButtonV1(
                     InviteBtn, 98009, -1, -2, new int[4] { 0, 0, 0, 0 },
                    new int[4] { 5, 0, 5, 0 }, "Invite your friends to join you and book a trip.", 14, Color.White, Color.Blue, 0
                    ));
                    InviteBtn.Background = gradientDrawable3;
                    // Opens an invite dialog whose events each try to launch a sharing target;
                    // most handlers catch their own failures so the dialog stays usable.
                    InviteBtn.Click += delegate
                    {

                        ClassicInvite ClassicVariableDialog = new ClassicInvite(this);

                        ClassicVariableDialog.Propertices("Invite Friends",
                             "Invite you friend to book a trip with you.", "Close", "Close",

                             null);

                        // Launch attempts run in order: the URI through OpenActivity, and only if
                        // that returns false, an explicit launcher class, then the package's
                        // launch intent, then a view intent. Each later step runs only when the
                        // step before it throws.
                        ClassicVariableDialog.FacebookEvent += delegate
                        {
                            try
                            {
                                if (!new UIValidation().OpenActivity(this, "fb://friends"))
                                {
                                    try
                                    {
                                        var intent = new Intent(Intent.CategoryLauncher);
                                        intent.SetClassName("com.facebook.katana", "com.facebook.katana.LoginActivity");
                                        StartActivity(intent);
                                    }
                                    catch (Exception)
                                    {
                                        try
                                        {
                                            // GetLaunchIntentForPackage returns null when the
                                            // package has no launch intent; starting a null intent
                                            // then throws and the next attempt runs.
                                            Intent facebook = PackageManager.GetLaunchIntentForPackage("com.facebook.katana");
                                            StartActivity(facebook);
                                        }
                                        catch (Exception)
                                        {
                                            Intent intent = new Intent(Intent.ActionView);
                                            intent.SetClassName("com.facebook.katana", "com.facebook.katana.ProfileTabHostActivity");
                                            intent.PutExtra("extra_user_id", "123456789l");
                                            StartActivity(intent);

                                        }
                                    }
                                }
                            }
                            catch (Exception)
                            {

                            }
                        };
                        // The messaging URI is tried only when OpenSendActivity throws; any value
                        // it returns is not checked.
                        ClassicVariableDialog.FacebookMessenagerEvent += delegate
                        {
                            try
                            {
                                new UIValidation().OpenSendActivity(this, "com.facebook.orca");
                            }
                            catch (Exception)
                            {
                                try
                                {
                                    new UIValidation().OpenActivity(this, "fb://messaging");
                                }
                                catch (Exception)
                                {


                                }
                            }
                        };
                        // Three attempts, each reached only when the call before it throws.
                        ClassicVariableDialog.GoogleMessenagerEvent += delegate
                        {
                            try
                            {
                                new UIValidation().OpenSendHangoutActivity(this, "com.google.android.talk");
                            }
                            catch (Exception)
                            {
                                try
                                {
                                    new UIValidation().OpenSendActivity(this, "com.google.android.talk.SigningInActivity");

                                }
                                catch (Exception)
                                {
                                    try
                                    {


                                        new UIValidation().OpenSendActivity(this, "https://talkgadget.google.com/hangouts/extras/talk.google.com/myhangout");
                                    }
                                    catch (Exception)
                                    {

                                    }
                                }
                            }
                        };
                        ClassicVariableDialog.Twitter += delegate
                        {
                            try
                            {
                                new UIValidation().OpenAdvanceActivity(this, "com.twitter.app.dm.DMActivity");
                            }
                            catch (Exception)
                            {

                            }
                        };
                        ClassicVariableDialog.WhatsAppEvent += delegate
                        {
                            try
                            {
                                new UIValidation().ShareWhatsApp(this);
                            }
                            catch (Exception)
                            {

                            }
                        };
                        // This handler has no try/catch, so an exception from
                        // OpenAdvanceActivityv2 leaves the handler.
                        ClassicVariableDialog.GoogleEvent += delegate
                        {
                            new UIValidation().OpenAdvanceActivityv2(this);
                        };
                        ClassicVariableDialog.Linkedin += delegate
                        {
                            try
                            {
                                new UIValidation().OpenAdvanceActivity(this, "com.linkedin.android.l2m.deeplink.DeepLinkHelperActivity");
                            }
                            catch (Exception)
                            {

                            }

                        };

                        // The dialog is presented after all handlers are attached, so every option
                        // is live when it appears.
                        ClassicVariableDialog.PresentView();
                    };
                    // A new GradientDrawable gives the Continue button its own background colour.
                    gradientDrawable3 = new GradientDrawable();
                    gradientDrawable3.SetColor((int)global::Android.Graphics.Color.DeepSkyBlue);
                    gradientDrawable3.SetStroke(0, Color.SkyBlue);

                    Button SubmitBtn = new Button(this);


                    ErrorMessageLayout.AddView(new ButtonCreator(this).CreateSubStandardButtonV1(
                     SubmitBtn, 345, -1, -2, new int[4] { 0, 0, 0, 0 },
                    new int[4] { 5, 0, 5, 0 }, "Continue Booking", 14, Color.White, Color.Blue, 0
                    ));
                    SubmitBtn.Background = gradientDrawable3;
                    // Zooms to the departure terminal if the map is ready, then forwards the
                    // booking context to BusDisplay; this intent carries no RootTripType extra.
                    SubmitBtn.Click += delegate
                    {
                        try
                        {
                            if (map != null)
                            {
                                map.AnimateCamera(CameraUpdateFactory.NewLatLngZoom(location, 16.0f));
                            }

                            Intent intent = new Intent(this, typeof(BusDisplay));
                            intent.PutExtra("RootObject", Newtonsoft.Json.JsonConvert.SerializeObject(ListOfBuses));
                            intent.PutExtra("Root", RootAndDate.ToString());
                            intent.PutExtra("RootDestinationId", DestinationId);
                            intent.PutExtra("RootChildTicket", TotalChild);
                            if (ReturnTripBookingAXI != null)
                            {
                                intent.PutExtra("BookingActivities", Newtonsoft.Json.JsonConvert.SerializeObject(ReturnTripBookingAXI));
                            }
                            StartActivity(intent);
                        }
                        catch (Exception)
                        {
                            // Any exception in the forward shows a single alert instead of leaving
                            // the screen.
                            ClassicSingleAlert SubmitSingleRouteLogin = new ClassicSingleAlert(this);
                            SubmitSingleRouteLogin.Propertices("No schedule available", "Change your search option For Assistance: Kindly use the livechat below or call our support desk on 08012345678", "Retry", null);
                            SubmitSingleRouteLogin.PresentClassicDoubleAlert();
                        }

                    };

                    // Unlike the earlier match, this one checks only office names that start with
                    // Terminal, and it uses SingleOrDefault. Two matches throw
                    // InvalidOperationException, and no match gives null, whose TerminalAddress
                    // read throws. Both cases land in the outer catch, which forwards to
                    // BusDisplay.
                    var advanceParam = TerminalLocation.Data.Where(t => t.TerminalLoading_Office.StartsWith(Terminal)).SingleOrDefault();
                    ErrorMessageLayout.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this), 112, -2, -2,
                         new int[4] { 0, 0, 0, 0 }, new int[4] { 15, 5, 15, 5 }, Color.Brown,
                       13, Color.Transparent, 0, "Terminal Address : " + advanceParam.TerminalAddress, TextAlignment.Gravity, global::Android.Graphics.PaintFlags.LinearText,
                       GravityFlags.Left));

                    ErrorMessageLayout.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this), 111, -2, -2,
                        new int[4] { 0, 0, 0, 0 }, new int[4] { 15, 5, 15, 5 },
                      Color.Black, 14, Color.Transparent, 0,
                      "Terminal & Destination : " + Terminal + " -> " + Destination,
                      TextAlignment.Gravity, PaintFlags.LinearText, GravityFlags.Left));


                    ErrorMessageLayout.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this), 113, -2, -2,
                       new int[4] { 0, 0, 0, 0 }, new int[4] { 15, 5, 15, 5 },
                     Color.Black, 13, Color.Transparent, 0,
                     "Departing Date : " + RouteDate,
                     TextAlignment.Gravity, PaintFlags.LinearText, GravityFlags.Left));
                    // Kept in a field because ProccessDestinationDestance writes it after its
                    // network call completes.
                    txtView = new TextView(this);
                    ErrorMessageLayout.AddView(new DisplayCreator(this).SetSubStandardTextView(txtView, 115, -2, -2,
                        new int[4] { 0, 0, 0, 0 }, new int[4] { 15, 5, 15, 5 },
                      Color.Black, 13, Color.Transparent, 0,
                      "",
                      TextAlignment.Gravity, PaintFlags.LinearText, GravityFlags.Left));
                    // Created invisible; ProccessDestinationDuration sets only its Text.
                    duration1 = new TextView(this);
                    ErrorMessageLayout.AddView(new DisplayCreator(this).SetSubStandardTextView(duration1, 118, -2, -2,
                        new int[4] { 0, 0, 0, 0 }, new int[4] { 15, 5, 15, 5 },
                      Color.Black, 13, Color.Transparent, 0,
                      "",
                      TextAlignment.Gravity, PaintFlags.LinearText, GravityFlags.Left));
                    duration1.Visibility = ViewStates.Invisible;

                    // Both methods are async void: each runs until its first await and then
                    // returns, so the panel is finished before the network replies, and their
                    // exceptions stay inside their own catch blocks.
                    ProccessDestinationDestance();
                    ProccessDestinationDuration();

                    // Reached only after the whole panel has been built; it keeps OnResume from
                    // closing the screen.
                    IsLocationAccepted = true;
                }
                else
                {
                    // Fallback for when either name fails to match.
                    IsLocationAccepted = false;

                    Intent intent = new Intent(this, typeof(BusDisplay));

                    intent.PutExtra("RootObject", Newtonsoft.Json.JsonConvert.SerializeObject(ListOfBuses));

                    intent.PutExtra("Root", RootAndDate.ToString());
                    intent.PutExtra("RootDestinationId", DestinationId);
                    intent.PutExtra("RootChildTicket", TotalChild);
                    intent.PutExtra("RootTripType", IsRoundTrip.ToString());
                    if (ReturnTripBookingAXI != null)
                    {
                        intent.PutExtra("BookingActivities", Newtonsoft.Json.JsonConvert.SerializeObject(ReturnTripBookingAXI));
                    }
                    StartActivity(intent);
                }
            }
            catch (Exception)
            {
                // The same forward handles any exception thrown while matching or building the
                // panel.
                IsLocationAccepted = false;

                Intent intent = new Intent(this, typeof(BusDisplay));

                intent.PutExtra("RootObject", Newtonsoft.Json.JsonConvert.SerializeObject(ListOfBuses));

                intent.PutExtra("Root", RootAndDate.ToString());
                intent.PutExtra("RootDestinationId", DestinationId);
                intent.PutExtra("RootChildTicket", TotalChild);
                intent.PutExtra("RootTripType", IsRoundTrip.ToString());
                if (ReturnTripBookingAXI != null)
                {
                    intent.PutExtra("BookingActivities", Newtonsoft.Json.JsonConvert.SerializeObject(ReturnTripBookingAXI));
                }
                StartActivity(intent);
            }
        }
        /// <summary>
        /// Writes the departure-to-destination distance into txtView: a local great-circle figure,
        /// followed by " Or " and the distance reported by the distance-matrix request.
        /// </summary>
        private async void ProccessDestinationDestance()
        {
            try
            {
                var DestinationR = TerminalLocation.Data
                                                   .Where(t => t.TerminalLoading_Office.StartsWith(Destination)
                                               || t.TerminalLoading_Office.IndexOf(Destination) != -1 || t.TerminalLoading_Office.Contains(Destination)
                                               || t.TerminalAddress.StartsWith(Destination) || t.TerminalAddress.Contains(Destination)
                ).FirstOrDefault();

                // Computed before the request, so the local value does not depend on the network;
                // a null DestinationR throws here into the empty catch and txtView stays empty.
                double LocalDistance = Distance(DestinationR.TerminalLatitude, DestinationR.TerminalLongitude, location.Latitude, location.Longitude, new ClassicGEOLocationMeasure().Kilometers);


                // The origin is the departure terminal and the destination is the destination
                // terminal.
                var ClassicGoogleMapRespones = await new ProvideMainBookingDetails(this).GetCurrentPostionFromGoogleApi(new ApiClientDevelopmentSettingsUrl().GoogleApiMapDistanceMatrixUrl(
               location.Latitude, location.Longitude, DestinationR.TerminalLatitude, DestinationR.TerminalLongitude));
                // Overwritten at once by the next line; all three assignments run after the await,
                // so txtView shows nothing while the request is pending.
                txtView.Text = "Distance : Not yet available";
                txtView.Text = FormatDistance1(LocalDistance,
                      DestinationR.TerminalLatitude, DestinationR.TerminalLongitude,
                     location.Latitude, location.Longitude);

                // Indexing Rows[0].Elements[0] throws when the reply is null or empty; txtView
                // then keeps the local text alone, such as "Distance: 5.0 Km,".
                txtView.Text = txtView.Text + " Or " + ClassicGoogleMapRespones.Rows[0].Elements[0].Distance.MasuredDistance;

                ClassicGoogleMapRespones = null;
               

            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Writes the travel duration between the same two terminals into duration1, repeating the
        /// terminal lookup and the distance-matrix request made by the distance method.
        /// </summary>
        private async void ProccessDestinationDuration()
        {
            try
            {
                var DestinationR = TerminalLocation.Data
                                 .Where(t => t.TerminalLoading_Office.StartsWith(Destination)
                             || t.TerminalLoading_Office.IndexOf(Destination) != -1 || t.TerminalLoading_Office.Contains(Destination)
                             || t.TerminalAddress.StartsWith(Destination) || t.TerminalAddress.Contains(Destination)
                ).FirstOrDefault();

                var ClassicGoogleMapRespones = await new ProvideMainBookingDetails(this).GetCurrentPostionFromGoogleApi(new ApiClientDevelopmentSettingsUrl().GoogleApiMapDistanceMatrixUrl(
               location.Latitude, location.Longitude, DestinationR.TerminalLatitude, DestinationR.TerminalLongitude));

                // Placeholder set after the await; it stays unless the reply is non-null, has at
                // least one row and has a status starting with "OK".
                duration1.Text = "Minimum Duration: Not yet available";
                if (ClassicGoogleMapRespones != null && ClassicGoogleMapRespones.Rows.Count > 0 && ClassicGoogleMapRespones.Status.StartsWith("OK"))
                {
                    // Elements is indexed without a count check; an empty element list throws into
                    // the catch and leaves the placeholder.
                    duration1.Text = "Minimum Duration: " + ClassicGoogleMapRespones.Rows[0].Elements[0].Duration.MasuredDuration;
                }
                ClassicGoogleMapRespones = null;
               
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Formats one decimal place with the unit appended, for example 12.345 gives "Distance:
        /// 12.3 Km,". Values below 1 are recomputed in kilometres, shown in metres and labelled "
        /// Meters,".
        /// </summary>
        String FormatDistance1(double distance, double lat1, double lon1,
            double lat2, double lon2)
        {
            string unit = " Km,";
            // For example, points about 0.42 km apart give 420.0 with " Meters,". A NaN distance
            // fails the < 1 test and is formatted with the Km unit.
            if (distance < 1)
            {
                distance = Distance(lat1, lon1, lat2, lon2,
                    new ClassicGEOLocationMeasure().Kilometers) * 1000;
                unit = " Meters,";
            }
            return "Distance: " + string.Format("{0:0.0}{1}", distance, unit);
        }
        /// <summary>
        /// Produces the same text as FormatDistance1; the my-location button handler in OnMapReady
        /// uses this copy.
        /// </summary>
        String FormatDistance(double distance, double lat1, double lon1,
            double lat2, double lon2)
        {
            string unit = " Km,";
            if (distance < 1)
            {
                distance = Distance(lat1, lon1, lat2, lon2,
                    new ClassicGEOLocationMeasure().Kilometers) * 1000;
                unit = " Meters,";
            }
            return "Distance: " + string.Format("{0:0.0}{1}", distance, unit);
        }

        /// <summary>
        /// Spherical law of cosines: the central angle between the points in degrees, times 60
        /// nautical miles per degree, times 1.1515 statute miles per nautical mile. For (0,0) and
        /// (0,1) the angle is 1 degree, which gives 69.09 miles, or 111.19 km with unit "K".
        /// </summary>
        double Distance(double lat1, double lon1, double lat2, double lon2, string unit)
        {
            double theta = lon1 - lon2;
            double dist = Math.Sin(Deg2rad(lat1)) * Math.Sin(Deg2rad(lat2)) + Math.Cos(Deg2rad(lat1)) * Math.Cos(Deg2rad(lat2)) * Math.Cos(Deg2rad(theta));
            // Math.Acos returns NaN for an argument outside -1 to 1, which rounding can produce
            // when the two points are identical or nearly so.
            dist = Math.Acos(dist);
            dist = Rad2deg(dist);
            dist = dist * 60 * 1.1515;
            // Only "K" converts to kilometres and only "N" to nautical miles; any other unit
            // string returns statute miles, so callers get kilometres only if
            // ClassicGEOLocationMeasure().Kilometers equals "K".
            if (unit == "K")
            {
                dist = dist * 1.609344;
            }
            else if (unit == "N")
            {
                dist = dist * 0.8684;
            }
            return (dist);
        }
        /// <summary>
        /// Turns the acos result back into degrees for the 60-per-degree step.
        /// </summary>
        double Rad2deg(double rad)
        {
            return (rad * 180.0 / Math.PI);
        }
        double Deg2rad(double deg)
        {
            return (deg * Math.PI / 180.0);
        }
        /// <summary>
        /// Reads the clicked marker and takes no further action.
        /// </summary>
        private void MapOnInfoWindowClick(object sender, GoogleMap.InfoWindowClickEventArgs e)
        {
            var marker = e.Marker;

        }
        /// <summary>
        /// A marker tap zooms to that marker and forwards to BusDisplay.
        /// </summary>
        private void MapOnMarkerClick(object sender, GoogleMap.MarkerClickEventArgs markerClickEventArgs)
        {
            try
            {
                // Setting Handled suppresses the map's default marker behaviour, so the camera
                // move below is the only one.
                markerClickEventArgs.Handled = true;
                var marker = markerClickEventArgs.Marker;
                map.AnimateCamera(CameraUpdateFactory.NewLatLngZoom(marker.Position, 16.0f));
                // This intent carries only RootObject, Root and RootDestinationId, fewer extras
                // than the other forwards.
                Intent intent = new Intent(this, typeof(BusDisplay));
                intent.PutExtra("RootObject", Newtonsoft.Json.JsonConvert.SerializeObject(ListOfBuses));

                intent.PutExtra("Root", RootAndDate.ToString());
                intent.PutExtra("RootDestinationId", DestinationId);
                StartActivity(intent);
            }
            catch (Exception)
            {
                ClassicSingleAlert SubmitSingleRouteLogin = new ClassicSingleAlert(this);
                SubmitSingleRouteLogin.Propertices("No schedule available", "Change your search option For Assistance: Kindly use the livechat below or call our support desk on 08012345678", "Retry", null);
                SubmitSingleRouteLogin.PresentClassicDoubleAlert();
            }

        }
        void Back_btn(object sender, EventArgs e)
        {
            try
            {
                // Calls Activity's own OnBackPressed, so this class's override and its exit
                // animation do not run; the error message is read into a local and otherwise
                // dropped.
                base.OnBackPressed();
            }
            catch (Exception eu)
            {

                var er = eu.Message;
            }
        }
        /// <summary>
        /// Raised from OnMapReady right after map is set, so subscribers can use the map.
        /// </summary>
        public event EventHandler MapReady;
        /// <summary>
        /// Called by the map fragment after GetMapAsync. It stores the map, raises MapReady, sets
        /// up the my-location button and map UI, and marks the departure terminal. When the
        /// destination resolves with non-zero coordinates, it attaches a location handler that
        /// draws a route on the first usable fix. Setup errors are swallowed by the catch.
        /// </summary>
        public void OnMapReady(GoogleMap GoogleMap)
        {
            // IsMapRoad is local to this call and captured by the location handler, so the route
            // step runs once per OnMapReady call; dat is a single alert reused for every
            // my-location tap.
            bool IsMapRoad = false; PolylineOptions Line;
            ClassicSingleAlert dat = new ClassicSingleAlert(this);
            try
            {
                map = GoogleMap;
                var handler = MapReady;
                if (handler != null)
                {
                    handler(this, EventArgs.Empty);
                }
                // Shows the distance from the last fix to the departure terminal; taps before the
                // first fix do nothing.
                map.MyLocationButtonClick += delegate
                {

                    if (Currentlocation != null)
                    {
                        double
                LocalDistance = Distance(Currentlocation.Latitude, Currentlocation.Longitude, location.Latitude, location.Longitude, new ClassicGEOLocationMeasure().Kilometers);

                        var apply = FormatDistance(LocalDistance, Currentlocation.Latitude, Currentlocation.Longitude, location.Latitude, location.Longitude);
                        // Dismisses every alert in UIValidateAlert.AlertViews first, so the new
                        // distance alert is shown alone.
                        if (UIValidateAlert.AlertViews.Count > 0)
                        {
                            foreach (ClassicSingleAlert alert in UIValidateAlert.AlertViews)
                            {
                                alert.DissmissClassicDoubleAlertRight();
                            }
                        }


                        dat.Propertices("Current Location",
                                               apply, "Ok", null);

                        dat.PresentClassicDoubleAlert();
                    }
                };
                MarkerOptions markerOpt1 = new MarkerOptions();
                if (map != null)
                {
                    map.MyLocationEnabled = true;
                    // Both map-type assignments run; the second one leaves the normal map type.
                    map.MapType = GoogleMap.MapTypeSatellite;
                    map.MapType = GoogleMap.MapTypeNormal;
                    map.UiSettings.ZoomControlsEnabled = true;
                    map.UiSettings.CompassEnabled = true;
                    // This zoom-out is replaced by the explicit camera position set just below.
                    map.MoveCamera(CameraUpdateFactory.ZoomOut());
                    map.UiSettings.RotateGesturesEnabled = true;

                    // Puts the camera on the departure terminal at zoom 16.3, facing north with no
                    // tilt.
                    CameraPosition.Builder builder = CameraPosition.InvokeBuilder();
                    builder.Target(location);
                    builder.Zoom(16.3f);
                    builder.Bearing(0);
                    builder.Tilt(0);
                    CameraUpdate cu = CameraUpdateFactory.NewCameraPosition(builder.Build());
                    map.MoveCamera(cu);

                    markerOpt1.SetPosition(new LatLng(location.Latitude, location.Longitude));
                    // Taps on this marker go to MapOnMarkerClick, which is registered at the end
                    // of this method.
                    markerOpt1.SetTitle("G U O Terminal");
                    markerOpt1.SetSnippet("Book Now");
                    markerOpt1.Draggable(false);
                    markerOpt1.SetIcon(BitmapDescriptorFactory.FromResource(Resource.Drawable.carpickupmarker));

                    map.AddMarker(markerOpt1);

                    // Set up Ground Overlay
                    BitmapDescriptor icon = BitmapDescriptorFactory
                             .FromResource(Resource.Drawable.carpickupmarker);

                    GroundOverlayOptions groundOverlayOptions = new GroundOverlayOptions();
                    groundOverlayOptions.Position(location, 0f,0f);
                    groundOverlayOptions.InvokeImage(icon);
                    map.AddGroundOverlay(groundOverlayOptions);

                    // Circle Overlay to become shadow for Ground icon
                    CircleOptions groundCircle = new CircleOptions();
                    groundCircle.InvokeCenter(new LatLng(location.Latitude, location.Longitude));
                    // The radius is in metres, so the circle extends one kilometre around the
                    // terminal.
                    groundCircle.InvokeRadius(1000);
                    groundCircle.InvokeStrokeColor(Color.ParseColor("#c1c0c0"));

                    map.AddCircle(groundCircle);

                    // The destination lookup only decides whether the location handler is
                    // attached; the route itself goes to location, the departure terminal.
                    var UserPickUpDestinationT = TerminalLocation.Data
                        .Where(t => t.TerminalLoading_Office.StartsWith(Destination)
                        || t.TerminalLoading_Office.Contains(Destination)
                              || t.TerminalAddress.StartsWith(Destination) || t.TerminalAddress.Contains(Destination))
                        .FirstOrDefault();
                    if (UserPickUpDestinationT != null)
                    {
                       

                       
                            // A double of exactly zero formats as "0", so the handler is attached
                            // only when neither coordinate is exactly zero.
                            if (UserPickUpDestinationT.TerminalLatitude.ToString() != "0")
                            {

                                if (UserPickUpDestinationT.TerminalLongitude.ToString() != "0")
                                {
                                
                                    // Runs on each location fix after the connectivity and
                                    // location-provider checks; only the first fix that reaches
                                    // the route step draws anything.
                                    map.MyLocationChange += async (s, e) =>
                                    {
                                        Connections internetConnect = new Connections(this);

                                        // When both connectivity checks fail, the my-location
                                        // layer is turned off, which ends these events.
                                        if (!(await internetConnect.IsConnectionSuccess()))
                                        {
                                            if (!(await internetConnect.IsConnectionSuccessPingHost()))
                                            {
                                                map.MyLocationEnabled = false; return;

                                            }
                                        }

                                        Connections connect = new Connections(this);

                                        // If neither GPS nor network location is enabled, the
                                        // layer is also turned off.
                                        if (!connect.GPS_Enabled && !connect.Isnetwork_Enabled)
                                        {
                                            map.MyLocationEnabled = false;
                                            return;
                                        }

                                        // Removes the placeholder polyline held in pl, only before
                                        // the route is requested.
                                        if (pl != null && !IsMapRoad)
                                        {
                                            pl.Remove();
                                        }
                                        if (Currentlocation == null)
                                        {
                                            Currentlocation = new LatLng(e.Location.Latitude, e.Location.Longitude);
                                        }
                                        else
                                        {
                                            // A new LatLng on every fix, so the my-location button
                                            // handler reads the latest values.
                                            Currentlocation = new LatLng(e.Location.Latitude, e.Location.Longitude);
                                        }
                                        try
                                        {
                                            if (!IsMapRoad)
                                            {
                                                // Set before any await, so a fix that arrives while
                                                // the request is pending does not start a second
                                                // request.
                                                IsMapRoad = true;
                                                bool IsConnected = await internetConnect.IsConnectionSuccess();
                                                if (!IsConnected)
                                                {
                                                    // When only the ping succeeds, it counts as
                                                    // connected only until an earlier request has set
                                                    // IsAllow.
                                                    IsConnected = await internetConnect.IsConnectionSuccessPingHost() && !IsAllow;
                                                }
                                                if (IsConnected)
                                                {
                                                    IsAllow = true;
                                                    // Directions are requested from this fix to the
                                                    // departure terminal.
                                                    var ClassicGoogleMapRespones = await new ProvideMainBookingDetails(this).GetCurrentPostionFromGoogleApiDirection(new ApiClientDevelopmentSettingsUrl().GoogleApiMapDirectionsUrl(
                                                    e.Location.Latitude, e.Location.Longitude, location.Latitude, location.Longitude));
                                                    if (ClassicGoogleMapRespones != null)
                                                    {


                                                        // A null reply or a null point list leaves nothing
                                                        // drawn, and because IsMapRoad is already true, no
                                                        // later fix retries.
                                                        var RoutePoints = new ClassGoogleMapExtratLocation(this).RoutePoints(ClassicGoogleMapRespones); if (RoutePoints != null)
                                                        {
                                                            // Polylines are added on the UI thread. Each
                                                            // consecutive pair of points becomes its own
                                                            // two-point polyline, so 4 points give 3 segments
                                                            // (cd from 0 to 2), and pl ends up holding the last
                                                            // one.
                                                            RunOnUiThread(() =>
                                                            {

                                                                for (int cd = 0; cd < RoutePoints.Count; cd++)
                                                                {
                                                                    if (cd + 1 < RoutePoints.Count)
                                                                    {
                                                                        var LatlngA = RoutePoints[cd]; var LatlngB = RoutePoints[cd + 1];

                                                                        Line = new PolylineOptions();
                                                                        Line.InvokeColor((int)Color.Blue);
                                                                        Line.InvokeWidth(3F);
                                                                        Line.InvokeZIndex(5.5f);

                                                                        Line.Add(new LatLng(LatlngA.Latitude, LatlngA.Longitude));

                                                                        Line.Add(new LatLng(LatlngB.Latitude, LatlngB.Longitude));

                                                                        pl = map.AddPolyline(Line);
                                                                    }
                                                                }

                                                            }); return;
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    // Without a connection, a single straight segment
                                                    // from the fix to the terminal is drawn instead;
                                                    // IsMapRoad is already true, so later fixes neither
                                                    // redraw nor remove it.
                                                    Line = new PolylineOptions();
                                                    Line.InvokeColor((int)Color.Blue);
                                                    Line.InvokeWidth(3F);
                                                    Line.InvokeZIndex(5.5f);
                                                    Line.Add(new LatLng(e.Location.Latitude, e.Location.Longitude));
                                                    Line.Add(new LatLng(location.Latitude, location.Longitude));
                                                    pl = map.AddPolyline(Line);
                                                }
                                            }

                                        }
                                        catch (Exception syStem)
                                        {

                                        }

                                    };
                                }
                            }
                    }
                }

                // The adapter's two methods return null, so the map keeps its default info window.
                map.SetInfoWindowAdapter(this); map.SetOnInfoWindowClickListener(this);
                // My-location is enabled again here, after the handler setup.
                map.BuildingsEnabled = true; map.MyLocationEnabled = true; map.SetIndoorEnabled(true);
                map.InfoWindowClick += MapOnInfoWindowClick;
                map.MarkerClick += MapOnMarkerClick;

                // The drag handlers only read the position; the marker is created non-draggable.
                map.MarkerDrag += delegate (object sd, GoogleMap.MarkerDragEventArgs ed)
                {
                    var st = ed.Marker.Position;
                };
                map.MarkerDragEnd += delegate (object sd, GoogleMap.MarkerDragEndEventArgs ed)
                {
                    var st = ed.Marker.Position;
                };
                map.MarkerDragStart += delegate (object sd, GoogleMap.MarkerDragStartEventArgs ed)
                {
                    var st = ed.Marker.Position;
                };
            }
            catch (Exception x)
            {

            }
        }
        /// <summary>
        /// Returning null here and from GetInfoWindow leaves the default info window in use.
        /// </summary>
        public View GetInfoContents(Marker marker)
        {
            return null;
        }
        public View GetInfoWindow(Marker marker)
        {
            return null;
        }
        protected override void OnPause()
        {
            base.OnPause();
        }

        /// <summary>
        /// Info-window taps that arrive through the listener are ignored.
        /// </summary>
        public void OnInfoWindowClick(Marker marker)
        {
        }

        /// <summary>
        /// Every start made from this class, including the BusDisplay forwards, gets the enter
        /// animation pair.
        /// </summary>
        public override void StartActivity(Intent intent)
        {
            base.StartActivity(intent);
            OverridePendingTransitionEnter();
        }

        /** Override for the exit animation */
        public override void Finish()
        {
            base.Finish();
            OverridePendingTransitionExit();
        }
        public override void OnBackPressed()
        {
            // Applies the exit animation after the base back handling; code that calls
            // base.OnBackPressed directly skips it.
            base.OnBackPressed();
            OverridePendingTransitionExit();
        }
        /**
         * Overrides the pending Activity transition by performing the "Enter" animation.
         */
        protected void OverridePendingTransitionEnter()
        {
            OverridePendingTransition(Resource.Animation.pull_in_right, Resource.Animation.push_hold_left);
        }

        /**
         * Overrides the pending Activity transition by performing the "Exit" animation.
         */
        protected void OverridePendingTransitionExit()
        {
            // The exit pair uses the same animation resources as the enter pair, so leaving and
            // entering look alike.
            OverridePendingTransition(Resource.Animation.pull_in_right, Resource.Animation.push_hold_left);
        }
    }
}
