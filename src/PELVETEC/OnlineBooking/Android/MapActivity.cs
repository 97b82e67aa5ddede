/*
 * Shows one bus terminal from the current booking route on a Google map, with its address, vehicle
 * counts, distance labels, an invite dialog and a button that searches tomorrow's buses. OnCreate
 * reads the route from UIValidation.Data, and CreateInterface switches to MapLayout before handing
 * off to CreateEditFeild. CreateEditFeild sets the terminal position, requests the map, builds the
 * buttons and labels, then fetches terminals and fills the distance text. OnMapReady configures
 * the map, places the marker and circle, and draws a route from the user's first location fix. The
 * Continue Booking button and a marker tap both query buses and terminals, then open BusDisplay or
 * show a no-schedule alert.
 */
using System;
using System.Collections.Generic;
using ApiServiceModel.Shared;
using ApiServices.Droid;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Util;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Android.Support.V4.Content;
using Android.Support.V4.App;
using Android.Support.V7.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Support.V7.Widget;
using DialogBox.Droid;
using Newtonsoft.Json;
using InterfaceCreator.Droid;
using Validation.Droid;
using DialogPicker.Droid;
using NetworkConnections.Droid;

namespace PELVETEC.OnlineBooking.Android
{
    /// <summary>
    /// Portrait only. The activity handles the listed configuration changes itself, so rotation,
    /// keyboard, navigation or locale changes do not restart it. OnCreate and the one-time map
    /// setup therefore run once per launch.
    /// </summary>
    [Activity(Icon = "@drawable/Icon", ScreenOrientation = ScreenOrientation.Portrait,ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize | ConfigChanges.KeyboardHidden | ConfigChanges.Keyboard | ConfigChanges.Navigation | ConfigChanges.Locale,Theme = "@style/Themes_ActionBarResize")]
    public class MapActivity : Activity, IOnMapReadyCallback, GoogleMap.IInfoWindowAdapter, GoogleMap.IOnInfoWindowClickListener
    {
        /// <summary>
        /// Route data for the booking being viewed. The empty instance is replaced in OnCreate by
        /// UIValidation.Data, and every later step reads from it: the terminal position, the
        /// labels, the bus query and the distance.
        /// </summary>
        private RouteForCurrentBookingLocation Route { get; set; } = new RouteForCurrentBookingLocation();
        /// <summary>
        /// Holds the terminal list fetched at the end of CreateEditFeild. It is cleared before the
        /// request and replaced only when the response is a ClassicHeadTerminalModel with at least
        /// one entry.
        /// </summary>
        private ClassicHeadTerminalModel TerminalLocation = new ClassicHeadTerminalModel();
        /// <summary>
        /// Label filled by ProccessDestinationDestance with the formatted distance. It is created
        /// in CreateEditFeild before the async fetch that writes to it.
        /// </summary>
        private TextView txtView;
        /// <summary>
        /// Second label, for the distance-matrix result. It is created invisible.
        /// </summary>
        private TextView duration;

        MapView _map;
        /// <summary>
        /// The map
        /// </summary>
        GoogleMap map;
        /// <summary>
        /// Terminal position, built from Route in CreateEditFeild before GetMapAsync is requested.
        /// OnMapReady, the booking button and the my-location handler all read it after it is set.
        /// It stays null when none of the three Geoposition fields is non-null.
        /// </summary>
        LatLng location;
        /// <summary>
        /// User's latest position from the map's location updates. It is null until the first fix,
        /// and the my-location button handler does nothing while it is null.
        /// </summary>
        LatLng Currentlocation;
        /// <summary>
        /// Raised from OnMapReady right after the GoogleMap is stored, so subscribers can use the
        /// map at that point.
        /// </summary>
        public event System.EventHandler MapReady;
        /// <summary>
        /// Called when [create].
        /// </summary>
        /// <param name="savedInstanceState">The saved instance state.</param>
        protected override void OnCreate(Bundle savedInstanceState)
        {

            // The base call comes first, as Android requires, before any content view is set.
            base.OnCreate(savedInstanceState);

            try
            {
                // Route is read through the UIValidation type and must be filled before this
                // activity starts. Any exception here or in CreateInterface is swallowed without a
                // message.
                Route = UIValidation.Data;
                // Runs only after Route is assigned, because CreateEditFeild reads Route's
                // coordinates and counts.
                CreateInterface();
            }
            catch (Exception ) 
            {
             }
        }

        protected override void OnResume()
        {
            base.OnResume();
        }

        protected override void OnPause()
        {
            base.OnPause();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }

        public override void OnLowMemory()
        {
            base.OnLowMemory();
        }

        /// <summary>
        /// Builds a header bar and a scroll view, then makes MapLayout the content and hands off to
        /// CreateEditFeild, which fills the map and detail views from that layout.
        /// </summary>
        public void CreateInterface()
        {
            try
            {
                var topview = new LinearLayout(this, null, 2131493367);
                var LinearMainLayout = new LinearLayout(this);
                new ViewCreator(this).CreateStandardLinearLayout(LinearMainLayout, Orientation.Vertical, 1, -1, -1, new int[4] { 0, 0, 0, 0 }, new int[4] { 0, 22, 0, 0 }, global::Android.Graphics.Color.Transparent, 0);
                LinearMainLayout.AddView(new ViewCreator(this).CreateStandardLinearLayout(topview, Orientation.Horizontal, 1, -1, -2, new int[4] { 0, 0, 0, 0 }, new int[4] { 0, 15, 0, 15 }, global::Android.Graphics.Color.ParseColor("#000080"), 0));
                topview.SetBackgroundResource(Resource.Drawable.widgetbadgeblue);

                ImageButton leftcontent = new ImageButton(this);
                topview.AddView(new ButtonCreator(this).CreateSubStandardImageButton(leftcontent, 2, -2, -2, new int[4] { 0, 0, 0, 0 }, new int[4] { 20, 8, 20, 8 }, "", 1, global::Android.Graphics.Color.Transparent, global::Android.Graphics.Color.Transparent, 0, Resource.Drawable.ic_back));
                leftcontent.Click += Back_btn;

                //creating header text
                TextView headertext = new TextView(this);
                topview.AddView(new DisplayCreator(this).SetSubStandardTextView(headertext, 3, -1, -2, new int[4] { 0, 0, 0, 0 }, new int[4] { 40, 8, 10, 8 }, global::Android.Graphics.Color.White, 20, global::Android.Graphics.Color.Transparent, 0, "Address and Map", TextAlignment.Center, PaintFlags.LinearText, GravityFlags.Left));

                //change gui
                new ClassicGlobalLayout().GlobalLayout(this, 100, 350);
                // scroll view

                ScrollView scrollback = new ScrollView(this);

                LinearLayout.LayoutParams scrollbackParma = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent,
                               LinearLayout.LayoutParams.MatchParent);
                scrollbackParma.Height = LinearLayout.LayoutParams.MatchParent;
                scrollbackParma.Width = LinearLayout.LayoutParams.MatchParent;
                scrollbackParma.SetMargins(0, 0, 0, 0);
                scrollback.LayoutParameters = scrollbackParma;
                scrollback.Id = 4;
                scrollback.SetBackgroundColor(global::Android.Graphics.Color.White);
                scrollback.ScrollBy(0, 0);
                scrollback.ScrollTo(0, 0);
                scrollback.ScrollBarStyle = ScrollbarStyles.InsideOverlay;
                LinearMainLayout.AddView(scrollback);

                // SetContentView keeps only the last layout set, so this view tree is replaced by
                // the next call.
                SetContentView(LinearMainLayout);


                // MapLayout must be the content before CreateEditFeild runs. That method looks up
                // the map fragment by Resource.Id.map and the Head layout by Resource.Id.Head
                // inside this layout.
                SetContentView(Resource.Layout.MapLayout);
                // CreateEditFeild is async void, so exceptions it raises are not caught by this
                // try. They are raised on the UI thread's synchronization context instead.
                CreateEditFeild(scrollback);
            }
            catch (Exception ) 
            {
             }
        }

        /// <summary>
        /// Sets the terminal position, requests the map, and builds the invite and booking buttons
        /// plus the detail labels inside the Head layout. It then fetches terminals and fills the
        /// distance label. The awaits resume on the UI thread, so the later label updates stay on
        /// it.
        /// </summary>
        private async void CreateEditFeild(ScrollView BodyView)
        {

            // Whichever of the three Geoposition fields is non-null, the position comes from
            // Route.Latitude and Route.Longitude; the checks only decide whether location is set
            // at all. Route.GeoPostionPoint itself must be non-null or this line throws.
            if (Route.GeoPostionPoint.Geoposition != null)
            {
                location = new LatLng(Route.Latitude, Route.Longitude);

            }
            else if (Route.GeoPostionPoint.Geoposition1 != null)
            {
                location = new LatLng(Route.Latitude, Route.Longitude);
            }
            else if (Route.GeoPostionPoint.Geoposition2 != null)
            {
                location = new LatLng(Route.Latitude, Route.Longitude);
            }



            // map is null on first run, so the map is always requested here. GetMapAsync later
            // calls OnMapReady on the main thread, after location has been set above.
            if (map == null)
            {

                ((MapFragment)FragmentManager.FindFragmentById(Resource.Id.map)).GetMapAsync(this);
            }

            // Head comes from MapLayout. If it were missing, linearLayout would be null and the
            // AddView below would throw.
            LinearLayout linearLayout = FindViewById<LinearLayout>(Resource.Id.Head);


            // scroll view

            ScrollView scrollback = new ScrollView(this);

            LinearLayout.LayoutParams scrollbackParma = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent,
                           LinearLayout.LayoutParams.MatchParent);
            scrollbackParma.Height = LinearLayout.LayoutParams.MatchParent;
            scrollbackParma.Width = LinearLayout.LayoutParams.MatchParent;
            scrollbackParma.SetMargins(0, 0, 0, 0);
            scrollback.LayoutParameters = scrollbackParma;
            scrollback.Id = 4;
            scrollback.SetBackgroundColor(global::Android.Graphics.Color.White);
            scrollback.ScrollBy(0, 0);
            scrollback.ScrollTo(0, 0);
            scrollback.ScrollBarStyle = ScrollbarStyles.InsideOverlay;
            // This scroll view, not the one from CreateInterface, is the one shown. It holds a
            // vertical CalculatePayment layout, which holds Lay2Layout, where every button and
            // label below is added.
            linearLayout.AddView(scrollback);

            var CalculatePayment = new LinearLayout(this);
            var Lay2Layout = new LinearLayout(this);

            scrollback.AddView(new ViewCreator(this).CreateStandardLinearLayout(CalculatePayment, Orientation.Vertical, 1, -1, -2, new int[4] { 0, 0, 0, 0 }, new int[4] { 0, 0, 0, 0 }, global::Android.Graphics.Color.Transparent, 0));

            CalculatePayment.AddView(new ViewCreator(this).CreateStandardLinearLayout(Lay2Layout, Orientation.Vertical, 105, -1, -2, new int[4] { 0, 0, 0, 0 }, new int[4] { 0, 0, 0, 0 }, global::Android.Graphics.Color.White, 0));



            global::Android.Graphics.Drawables.GradientDrawable shap = new global::Android.Graphics.Drawables.GradientDrawable();
            shap.SetColor(global::Android.Graphics.Color.DarkBlue);
            shap.SetStroke(0, global::Android.Graphics.Color.LightGray);



            Button cmdAccept = new Button(this);
            Lay2Layout.AddView(new ButtonCreator(this).CreateSubStandardButtonV1(cmdAccept, 98009, -1, -2, new int[4] { 0, 0, 0, 0 }, new int[4] { 5, 6, 5, 6 }, "Invite your friends to join you and book a trip.", 14, global::Android.Graphics.Color.White, global::Android.Graphics.Color.Blue, 0));
            // Replaces the button's background with the solid DarkBlue shape built above.
            cmdAccept.Background = (shap);
            // Opens a ClassicInvite dialog whose events each try to launch another app by package,
            // activity name or URI. Most handlers catch their own exceptions, so a failed launch
            // produces no message.
            cmdAccept.Click += delegate
            {


              

                    ClassicInvite registrationMenu = new ClassicInvite(this);
                    registrationMenu.Propertices("Invite Friends", "Invite you friend to book a trip with you.", "Close", "Close", null);

                    registrationMenu.FacebookEvent += delegate
                    {
                        try
                        {
                            // The fallbacks below are tried only when OpenActivity reports failure
                            // by returning false. Each fallback sits in the catch of the one
                            // before it.
                            if (!new UIValidation().OpenActivity(this, "fb://friends"))
                            {
                                try
                                {
                                    // First fallback is an explicit component in the package. If
                                    // starting it throws, the package's launcher intent is tried.
                                    // GetLaunchIntentForPackage returns null for a package that is
                                    // not installed, so StartActivity then throws and the third
                                    // explicit component is tried.
                                    Intent intent = new Intent(Intent.CategoryLauncher);
                                    intent.SetClassName("com.facebook.katana", "com.facebook.katana.LoginActivity");
                                    StartActivity(intent);
                                }
                                catch (Exception )
                                {
                                    try
                                    {
                                        Intent launchIntent = PackageManager.GetLaunchIntentForPackage("com.facebook.katana");
                                        StartActivity(launchIntent);
                                    }
                                    catch (Exception )
                                    {
                                        Intent intent = new Intent(Intent.ActionView);
                                        intent.SetClassName("com.facebook.katana",
                                                                      "com.facebook.katana.ProfileTabHostActivity");
                                        intent.PutExtra("extra_user_id", "123456789l");
                                        StartActivity(intent);

                                    }

                                }

                            }
                        }
                        catch (Exception ) { }
                    };
                    // Tries a send intent to the package first, then falls back to the URI scheme
                    // if that throws.
                    registrationMenu.FacebookMessenagerEvent += delegate
                    {
                        try
                        {
                            new UIValidation().OpenSendActivity(this, "com.facebook.orca");
                        }
                        catch (Exception )
                        {
                            try
                            {
                                new UIValidation().OpenActivity(this, "fb://messaging");
                            }
                            catch (Exception ) { }
                        }
                    };
                    // Three attempts in order, each started only if the previous one throws: a
                    // Hangout-specific send, a generic send with the activity name, then a send
                    // with the web URL.
                    registrationMenu.GoogleMessenagerEvent += delegate
                    {
                        try
                        {
                            new UIValidation().OpenSendHangoutActivity(this, "com.google.android.talk");
                        }
                        catch (Exception )
                        {
                            try
                            {
                                new UIValidation().OpenSendActivity(this, "com.google.android.talk.SigningInActivity");
                            }
                            catch (Exception )
                            {
                                try
                                {
                                    new UIValidation().OpenSendActivity(this, "https://talkgadget.google.com/hangouts/extras/talk.google.com/myhangout");
                                }
                                catch (Exception ) { }
                            }
                        }
                    };
                    registrationMenu.Twitter += delegate
                    {
                        try
                        {
                            new UIValidation().OpenAdvanceActivity(this, "com.twitter.app.dm.DMActivity");
                        }
                        catch (Exception ) { }
                    };
                    registrationMenu.WhatsAppEvent += delegate
                    {
                        try
                        {
                            new UIValidation().ShareWhatsApp(this);

                        }
                        catch (Exception ) { }
                    };
                    registrationMenu.GoogleEvent += delegate
                    {
                        new UIValidation().OpenAdvanceActivityv2(this);
                    };
                    registrationMenu.Linkedin += delegate
                    {
                        try
                        {
                            new UIValidation().OpenAdvanceActivity(this, "com.linkedin.android.l2m.deeplink.DeepLinkHelperActivity");
                        }
                        catch (Exception ) { }
                    };
                    // The dialog is shown only after all of its event handlers are attached.
                    registrationMenu.PresentView();
                

            };

            global::Android.Graphics.Drawables.GradientDrawable shap1 = new global::Android.Graphics.Drawables.GradientDrawable();
            shap1.SetColor(global::Android.Graphics.Color.DeepSkyBlue);
            shap1.SetStroke(0, global::Android.Graphics.Color.SkyBlue);


            Button cmdAccept1 = new Button(this);
            // Continue Booking button. Its handler follows the same query and navigation steps as
            // MapOnMarkerClick.
            Lay2Layout.AddView(new ButtonCreator(this).CreateSubStandardButtonV1(cmdAccept1, 345, -1, -2, new int[4] { 0, 0, 0, 0 }, new int[4] { 5, 6, 5, 6 }, "Continue Booking", 14, global::Android.Graphics.Color.White, global::Android.Graphics.Color.DeepSkyBlue, 0));
            cmdAccept1.Background = (shap1);
            // Booking flow: zoom to the terminal, show progress, close open alerts, then request
            // tomorrow's buses for Route's departure and destination plus the terminal list. It
            // opens BusDisplay when both answers are usable and shows the no-schedule alert
            // otherwise. Until OnMapReady has stored map, the first line throws and the catch
            // shows that alert.
            cmdAccept1.Click += async delegate
            {
                ClassicProgressFrame clsframe = null;
                try
                {
                    // The camera animation starts before the requests and does not wait for them.
                    map.AnimateCamera(CameraUpdateFactory.NewLatLngZoom(location, 16));
                    clsframe = new ClassicProgressFrame(this);
                    clsframe.Propertices(new DevelopmentSettingsmsg().Searchingforbuses);
                    clsframe.PresentClassicProgress();

                   
                    // Dismisses each alert listed in UIValidateAlert.AlertViews before the new
                    // request. The Count check only skips an empty loop.
                    if(UIValidateAlert.AlertViews.Count>0)
                    {
                        foreach (var item in UIValidateAlert.AlertViews) 
                        {
                            item.DissmissClassicDoubleAlertRight();
                        }
                    }
                    // Tomorrow at the current time is written with the current culture and parsed
                    // back with the same culture, so the same day is passed on. For example, a tap
                    // at 21:30 searches the next day's buses.
                    string Datestring;
                    Datestring = DateTime.Now.AddDays(1).ToString();


                    // The two requests run one after the other, not in parallel. Each returns
                    // object, so its type is checked below before use.
                    Object Result = await new ProvideMainBookingDetails(this).GetAllAvailableBusesByPersonDetails(new ApiClientDevelopmentSettingsUrl().PostBusAvailableUrl(Route.DepartingId, Route.DestinationId, DateTime.Parse(Datestring)), global::System.Net.Http.HttpMethod.Get);
              
                    Object TerminalsRootObject = await new ProvideMainBookingDetails(this).GPSAdvanceRetriveTerminals(new ApiClientDevelopmentSettingsUrl().TerminalsUrl, global::System.Net.Http.HttpMethod.Get, 1);


                    // Both answers must be the expected model types and the terminal list must be
                    // non-empty. A null or differently typed result goes to the else branch.
                    if (Result != null && Result is BusAvailableModel && TerminalsRootObject != null && TerminalsRootObject is ClassicHeadTerminalModel && (TerminalsRootObject as ClassicHeadTerminalModel).Data.Count > 0)
                    {


                        // Even with a valid model, zero available buses shows the alert. A null
                        // BookingReturn throws into the catch, which shows the same alert.
                        if ((Result as BusAvailableModel).BookingReturn.BusAvailableDetails.Count > 0)
                        {
                            clsframe.DissmissClassicProgress();
                            var rootback = TerminalsRootObject as ClassicHeadTerminalModel;
                            // BusDisplay receives both models as JSON strings, plus a display line
                            // and the destination id as a string.
                            Intent intent = new Intent(this, typeof(BusDisplay));
                            intent.PutExtra("TerminalsRootObject", JsonConvert.SerializeObject(rootback));
                            intent.PutExtra("RootObject", JsonConvert.SerializeObject(Result));
                            // In the 'MM/dd/yyyy' pattern, .NET replaces '/' with the current
                            // culture's date separator.
                            intent.PutExtra("Root", Route.StateName + "  " + Route.DepartingName + " -> " + Route.DestinationName + ",  Date: " + DateTime.Now.AddDays(1).ToString("MM/dd/yyyy"));
                            intent.PutExtra("RootDestinationId",Route.DestinationId.ToString());

                            StartActivity(intent);
                        }
                        else
                        {
                            // Every path dismisses the progress frame before an alert is shown.
                            clsframe.DissmissClassicProgress();
                            ClassicSingleAlert mRInfo = new ClassicSingleAlert(this);
                            mRInfo.Propertices("No schedule available", "Change your search option For Assistance: Kindly use the livechat below or call our support desk on 08000000000", "Retry",null);
                            mRInfo.PresentClassicDoubleAlert();
                        }

                    }
                    else
                    {
                        clsframe.DissmissClassicProgress();

                        ClassicSingleAlert mRInfo = new ClassicSingleAlert(this);
                        mRInfo.Propertices("No schedule available", "Change your search option For Assistance: Kindly use the livechat below or call our support desk on 08000000000", "Retry",null);
                        mRInfo.PresentClassicDoubleAlert();
                    }
                }
                catch (Exception )
                {
                    // On any exception, the progress frame is dismissed if it was created, then
                    // the alert is shown.
                    try { clsframe?.DissmissClassicProgress(); } catch (Exception ) { }
                    ClassicSingleAlert mRInfo = new ClassicSingleAlert(this);
                    mRInfo.Propertices("No schedule available", "Change your search option For Assistance: Kindly use the livechat below or call our support desk on 08000000000", "Retry",null);
                    mRInfo.PresentClassicDoubleAlert();
                 }



            };
            TextView headertext = new TextView(this);
            // Terminal address label, followed by a label with Route's count for each vehicle
            // type.
            Lay2Layout.AddView(new DisplayCreator(this).SetSubStandardTextView(headertext, 112, -2, -2, new int[4] { 0, 0, 0, 0 }, new int[4] { 15, 10, 15, 10 }, global::Android.Graphics.Color.Brown, 13, global::Android.Graphics.Color.Transparent, 0, "Terminal Address : " + Route.Address, TextAlignment.Gravity, PaintFlags.LinearText, GravityFlags.Left));

            TextView headertext2 = new TextView(this);
            Lay2Layout.AddView(new DisplayCreator(this).SetSubStandardTextView(headertext2, 114, -2, -2, new int[4] { 0, 0, 0, 0 }, new int[4] { 15, 10, 15, 10 }, global::Android.Graphics.Color.Black, 13, global::Android.Graphics.Color.Transparent, 0, "Haice Bus: " + Route.TotalBus + ", Sienna: " + Route.TotalCar + ", Sprinter Bus: " + Route.TotalSprinter + ", Luxury Bus: " + Route.TotalLongBus, TextAlignment.Gravity, PaintFlags.LinearText, GravityFlags.Left));

            txtView = new TextView(this);
            // Empty until ProccessDestinationDestance sets its text.
            Lay2Layout.AddView(new DisplayCreator(this).SetSubStandardTextView(txtView, 115, -2, -2, new int[4] { 0, 0, 0, 0 }, new int[4] { 15, 10, 15, 10 }, global::Android.Graphics.Color.Black, 13, global::Android.Graphics.Color.Transparent, 0, "", TextAlignment.Gravity, PaintFlags.LinearText, GravityFlags.Left));

            duration = new TextView(this);
            Lay2Layout.AddView(new DisplayCreator(this).SetSubStandardTextView(duration, 116, -2, -2, new int[4] { 0, 0, 0, 0 }, new int[4] { 15, 10, 15, 10 }, global::Android.Graphics.Color.Black, 13, global::Android.Graphics.Color.Transparent, 0, "", TextAlignment.Gravity, PaintFlags.LinearText, GravityFlags.Left));
            // Invisible still reserves the label's space in the layout, unlike Gone. Text written
            // here later is not displayed while it stays invisible.
            duration.Visibility = ViewStates.Invisible;


            // Cleared before the request, so a failed or empty response leaves the list empty
            // rather than holding old entries.
            TerminalLocation.Data.Clear();
            Object TerminalsRootObject1 = await new ProvideMainBookingDetails(this).GPSAdvanceRetriveTerminals(new ApiClientDevelopmentSettingsUrl().TerminalsUrl, global::System.Net.Http.HttpMethod.Get, 1);


            // Distance work starts only with a non-empty terminal list, even though the distance
            // itself uses Route's coordinates and not the list.
            if (TerminalsRootObject1 != null && TerminalsRootObject1 is ClassicHeadTerminalModel && (TerminalsRootObject1 as ClassicHeadTerminalModel).Data.Count > 0)
            {
                TerminalLocation = TerminalsRootObject1 as ClassicHeadTerminalModel;
                ProccessDestinationDestance(Route);
                ProccessDestinationDuration(Route);
            }
        }


        /// <summary>
        /// Fills txtView with the great-circle distance between Route's Geoposition and its
        /// Latitude and Longitude. It then uses a distance-matrix response for the same pair to
        /// write the duration label. Any exception, such as a null Geoposition or a non-numeric
        /// DestinationId, is caught and leaves the labels as they were at that point.
        /// </summary>
        private async void ProccessDestinationDestance(RouteForCurrentBookingLocation bookings)
        {
            try
            {
                // int.Parse throws for a null, non-numeric or out-of-range id, which ends the
                // method before any label is set.
                int intDestindationId = int.Parse(bookings.DestinationId);
                // Computed from Geoposition to Route's coordinates, with the unit from
                // ClassicGEOLocationMeasure().Kilometers. Distance converts to kilometres only
                // when that unit equals "K".
                double Distance = this.Distance(bookings.GeoPostionPoint.Geoposition.Latitude, bookings.GeoPostionPoint.Geoposition.Longitude, bookings.Latitude, bookings.Longitude, new ClassicGEOLocationMeasure().Kilometers);


                // The request is awaited before any label changes, so both labels stay empty while
                // it runs.
                ClassicGoogleMapRespones classicGooglePaymentResponse = await new ProvideMainBookingDetails(this).GetCurrentPostionFromGoogleApi(new ApiClientDevelopmentSettingsUrl().GoogleApiMapDistanceMatrixUrl(bookings.Latitude, bookings.Longitude, bookings.GeoPostionPoint.Geoposition.Latitude, bookings.GeoPostionPoint.Geoposition.Longitude));

                // The txtView placeholder is overwritten two statements later. Only duration keeps
                // its placeholder, and only when the matrix has no rows.
                txtView.Text = "Distance : Not yet available"; ;
                duration.Text = "Duration : Not yet available"; ;
                txtView.Text = FormatDistance1(Distance, bookings.GeoPostionPoint.Geoposition.Latitude, bookings.GeoPostionPoint.Geoposition.Longitude, bookings.Latitude, bookings.Longitude);

                // Rows must be non-null with at least one row. Elements[0] and its Distance and
                // Duration are then used directly, and an empty Elements list throws into the
                // catch.
                if (classicGooglePaymentResponse != null && classicGooglePaymentResponse.Rows != null && classicGooglePaymentResponse.Rows.Count >= 1)
                {
                    duration.Text = "Distance from Terminal to Destination: " + classicGooglePaymentResponse.Rows[0].Elements[0].Distance.MasuredDistance;
                    // This assignment replaces the distance text set just before it, so duration
                    // ends up showing only the minimum duration.
                    duration.Text = "Minimum Duration: " + classicGooglePaymentResponse.Rows[0].Elements[0].Duration.MasuredDuration;
                }
                classicGooglePaymentResponse = null;
            }
            catch ( Exception )
            {
              }
        }
        private async void ProccessDestinationDuration(RouteForCurrentBookingLocation bookings)
        {
        }

        /// <summary>
        /// Builds the current-location-to-terminal text with one decimal place. For example, 12.34
        /// gives "12.3 Km," and 0.42 gives "420.0 Meters," after the recompute below. The decimal
        /// separator follows the current culture.
        /// </summary>
        private string FormatDistance(double distance, double lat1, double lon1, double lat2, double lon2)
        {
            string value = " Km,";

            // Below 1, the distance is computed again in kilometres and shown in metres. The
            // caller's value is only used to choose the branch.
            if (distance < 1)
            {
                // The only caller passes the same points and unit, so this equals the caller's
                // distance times 1000.
                distance = Distance(lat1, lon1, lat2, lon2, new ClassicGEOLocationMeasure().Kilometers) * 1000;
                value = " Meters,";
            }
            return "Distance from My current location to the terminal: " + string.Format("{0:0.0}{1}", distance, value);
        }

        /// <summary>
        /// Same formatting as FormatDistance but with the terminal-to-destination prefix. Its
        /// result goes into txtView.
        /// </summary>
        private string FormatDistance1(double distance, double lat1, double lon1, double lat2, double lon2)
        {
            string value = " Km,";

            if (distance < 1)
            {
                distance = Distance(lat1, lon1, lat2, lon2, new ClassicGEOLocationMeasure().Kilometers) * 1000;
                value = " Meters,";
            }
            return "Distance from Terminal to Destination: " + string.Format("{0:0.0}{1}", distance, value);
        }

        /// <summary>
        /// Great-circle distance by the spherical law of cosines, with inputs in degrees. Any unit
        /// other than "K" or "N" returns statute miles. Example: (0,0) to (0,1) gives an angle of 1
        /// degree, which is 69.09 miles, 111.19 with "K" and 60.0 with "N".
        /// </summary>
        private double Distance(double lat1, double lon1, double lat2, double lon2, string unit)
        {

            double theta = lon1 - lon2;
            double dist = Math.Sin(Deg2rad(lat1)) * Math.Sin(Deg2rad(lat2)) + Math.Cos(Deg2rad(lat1)) * Math.Cos(Deg2rad(lat2)) * Math.Cos(Deg2rad(theta));
            // Math.Acos returns NaN for inputs outside -1..1, which rounding can produce for equal
            // or opposite points. NaN then passes through every later step unchanged.
            dist = Math.Acos(dist);
            dist = Rad2deg(dist);
            // The angle in degrees times 60 gives nautical miles, and times 1.1515 gives statute
            // miles.
            dist = dist * 60 * 1.1515;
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
        /// Radians to degrees; for example, π gives 180.
        /// </summary>
        private double Rad2deg(double rad)
        {
            return (rad * 180 / Math.PI);
        }
        /// <summary>
        /// Degrees to radians; for example, 180 gives π.
        /// </summary>
        private double Deg2rad(double deg)
        {
            return (deg * Math.PI / 180.0);

        }


        void MapOnInfoWindowClick(object sender, GoogleMap.InfoWindowClickEventArgs e)
        {

            var marker = e.Marker;
        }

        /// <summary>
        /// Marker taps run the same bus query as the Continue Booking button, but zoom to the
        /// tapped marker instead of the stored terminal position.
        /// </summary>
        private async void MapOnMarkerClick(object sender, GoogleMap.MarkerClickEventArgs markerClickEventArgs)
        {
            ClassicProgressFrame clsframe = null;
            try
            {
                // Handled = true stops the map's default marker behaviour, so moving the camera
                // and showing an info window are left to this handler.
                markerClickEventArgs.Handled = true;

                var marker = markerClickEventArgs.Marker;
                map.AnimateCamera(CameraUpdateFactory.NewLatLngZoom(marker.Position, 16));
                clsframe = new ClassicProgressFrame(this);
                clsframe.Propertices(new DevelopmentSettingsmsg().Searchingforbuses);
                clsframe.PresentClassicProgress();

                if (UIValidateAlert.AlertViews.Count > 0)
                {
                    foreach (var item in UIValidateAlert.AlertViews)
                    {
                        item.DissmissClassicDoubleAlertRight();
                    }
                }
                string Datestring;
                Datestring = DateTime.Now.AddDays(1).ToString();

                Object Result = await new ProvideMainBookingDetails(this).GetAllAvailableBusesByPersonDetails(new ApiClientDevelopmentSettingsUrl().PostBusAvailableUrl(Route.DepartingId, Route.DestinationId, DateTime.Parse(Datestring)), global::System.Net.Http.HttpMethod.Get);

                Object TerminalsRootObject = await new ProvideMainBookingDetails(this).GPSAdvanceRetriveTerminals(new ApiClientDevelopmentSettingsUrl().TerminalsUrl, global::System.Net.Http.HttpMethod.Get, 1);


                // Unlike the button handler, there is no separate null test on
                // TerminalsRootObject, because the is test already fails for null.
                if (Result != null && Result is BusAvailableModel && TerminalsRootObject is ClassicHeadTerminalModel && (TerminalsRootObject as ClassicHeadTerminalModel).Data.Count > 0)
                {

                    
                    if ((Result as BusAvailableModel).BookingReturn.BusAvailableDetails.Count > 0)
                    {
                        clsframe.DissmissClassicProgress();
                        var rootback = TerminalsRootObject as ClassicHeadTerminalModel;
                        Intent intent = new Intent(this, typeof(BusDisplay));
                        intent.PutExtra("TerminalsRootObject", JsonConvert.SerializeObject(rootback));
                        intent.PutExtra("RootObject", JsonConvert.SerializeObject(Result));
                        intent.PutExtra("Root", Route.StateName + "  " + Route.DepartingName + " -> " + Route.DestinationName + ",  Date: " + DateTime.Now.AddDays(1).ToString("MM/dd/yyyy"));
                        intent.PutExtra("RootDestinationId", Route.DestinationId.ToString());
                        StartActivity(intent);
                    }
                    else
                    {
                        clsframe.DissmissClassicProgress();
                        ClassicSingleAlert mRInfo = new ClassicSingleAlert(this);
                        mRInfo.Propertices("No schedule available", "Change your search option For Assistance: Kindly use the livechat below or call our support desk on 08000000000", "Retry",null);
                        mRInfo.PresentClassicDoubleAlert();
                    }

                }
                else
                {

                    clsframe.DissmissClassicProgress();

                    ClassicSingleAlert mRInfo = new ClassicSingleAlert(this);
                    mRInfo.Propertices("No schedule available", "Change your search option For Assistance: Kindly use the livechat below or call our support desk on 08000000000", "Retry",null);
                    mRInfo.PresentClassicDoubleAlert();

                }
            }
            catch (Exception )
            {
                // As in the button handler, the catch dismisses the progress frame if it was
                // created, then shows the alert.
                try { clsframe?.DissmissClassicProgress(); } catch (Exception ) { }
                ClassicSingleAlert mRInfo = new ClassicSingleAlert(this);
                mRInfo.Propertices("No schedule available", "Change your search option For Assistance: Kindly use the livechat below or call our support desk on 08000000000", "Retry",null);
                mRInfo.PresentClassicDoubleAlert();
             }

        }

        /// <summary>
        /// Back arrow in the header. OnBackPressed runs the activity's normal back handling, and
        /// any exception is caught and its message dropped.
        /// </summary>
        void Back_btn(object sender, EventArgs e)
        {
            try
            {
                OnBackPressed();
            }
            catch (Exception ex) 
            {
                var messge = ex.Message;
             }
        }

        /// <summary>
        /// Raises the map ready event.
        /// </summary>
        /// <param name="GoogleMap">Google map.</param>
        public void OnMapReady(GoogleMap GoogleMap)
        {
            try
            {
                // Captured by the location-change handler below, so the route is requested at most
                // once per OnMapReady call. It is set before the first await, so fixes that arrive
                // during the request do not start another.
                bool IsMapRoad = false;

                // Stored first so the booking button and marker handler can use it.
                map = GoogleMap;

                MapReady?.Invoke(this, EventArgs.Empty);

                // Shows the distance from the latest fix to the terminal in an alert. It does
                // nothing until a first fix has set Currentlocation.
                map.MyLocationButtonClick += (object sender, GoogleMap.MyLocationButtonClickEventArgs e) =>
            {
                if (Currentlocation != null)
                {
                    double Distance = this.Distance(Currentlocation.Latitude, Currentlocation.Longitude, location.Latitude, location.Longitude, new ClassicGEOLocationMeasure().Kilometers);
                    string locationm = FormatDistance(Distance, Currentlocation.Latitude, Currentlocation.Longitude, location.Latitude, location.Longitude);
                    // Open alerts are closed first, as in the booking flow.
                    if (UIValidateAlert.AlertViews.Count > 0)
                    {
                        foreach (var item in UIValidateAlert.AlertViews)
                        {
                            item.DissmissClassicDoubleAlertRight();
                        }
                    }
                    ClassicSingleAlert mRInfo = new ClassicSingleAlert(this);
                    mRInfo.Propertices("Current Location", locationm, "Ok", null);
                    mRInfo.PresentClassicDoubleAlert();
                }
            };


                MarkerOptions markerOpt1 = new MarkerOptions();
                if (map != null)
                {
                    map.MyLocationEnabled = true;
                    // Only the last MapType assignment, MapTypeNormal, stays in effect.
                    map.MapType = (GoogleMap.MapTypeSatellite);
                    map.MapType = (GoogleMap.MapTypeNormal);
                    map.UiSettings.ZoomControlsEnabled = true;
                    map.UiSettings.CompassEnabled = true;
                    // This zoom step is replaced by the camera move to the terminal further down.
                    map.MoveCamera(CameraUpdateFactory.ZoomOut());

                    map.UiSettings.RotateGesturesEnabled = true;

                    // Placeholder line with a single point at (0,0). A one-point polyline draws
                    // nothing, and it is removed on the first location fix.
                    Polyline pl = null;
                    var Line = new PolylineOptions();
                    Line.Add(new LatLng(0, 0));
                    Line.InvokeColor((int)global::Android.Graphics.Color.Blue);
                    Line.InvokeWidth(3.2f);
                    Line.InvokeZIndex(5.5f);
                    pl = map.AddPolyline(Line);

                    // Each location fix updates Currentlocation. Only the first one also draws a
                    // route, either from the Directions response or as a straight line when there
                    // is no connection.
                    map.MyLocationChange += async (object s, GoogleMap.MyLocationChangeEventArgs e) => {
                        // A new LatLng is created on every fix, so the my-location handler always
                        // reads the latest values.
                        if (Currentlocation == null)
                        {
                            Currentlocation = new LatLng(e.Location.Latitude, e.Location.Longitude);

                        }
                        else
                        {
                            Currentlocation = new LatLng(e.Location.Latitude, e.Location.Longitude);

                        }
                        // Removes the placeholder polyline held in pl, only before the route is
                        // requested.
                        if (!IsMapRoad) pl.Remove();
                        // Failures in the connection check, the request or the drawing are
                        // swallowed. Because IsMapRoad is already true, no route is tried again.
                        try
                        {
                            if (!IsMapRoad)
                            {
                                IsMapRoad = true;
                                bool IsNetConnect = await new Connections(this).IsConnectionSuccess();
                                // Falls back to a ping check when the first connection test
                                // reports no connection.
                                if (!IsNetConnect) { IsNetConnect = await new Connections(this).IsConnectionSuccessPingHost(); }
                                if (IsNetConnect)
                                {
                                    
                                    // Directions from this fix to the terminal. If the response or
                                    // its points are null, nothing is drawn.
                                    ClassicDirectionModel Result = await new ProvideMainBookingDetails(this).GetCurrentPostionFromGoogleApiDirection(new ApiClientDevelopmentSettingsUrl().GoogleApiMapDirectionsUrl(e.Location.Latitude, e.Location.Longitude, location.Latitude, location.Longitude));
                                    if (Result != null)
                                    {

                                        var RoutePoints = new ClassGoogleMapExtratLocation(this).RoutePoints(Result);
                                        if (RoutePoints != null)
                                        {
                                            // Drawing is posted to the UI thread explicitly, since
                                            // map objects must be changed there.
                                            RunOnUiThread(() =>
                                            {
                                                // Each adjacent pair of points becomes its own
                                                // two-point polyline. For example, 4 points give 3
                                                // segments, while 0 or 1 point gives none. pl ends
                                                // up holding only the last segment.
                                                for (int i = 0; i < RoutePoints.Count; i++)
                                                {
                                                    if (i + 1 < RoutePoints.Count)
                                                    {
                                                        var position1 = RoutePoints[i];
                                                        var position2 = RoutePoints[i + 1];
                                                        Line = new PolylineOptions();
                                                        Line.InvokeColor((int)global::Android.Graphics.Color.Blue);
                                                        Line.InvokeWidth(3.2f);
                                                        Line.InvokeZIndex(5.5f);

                                                        Line.Add(new LatLng(position1.Latitude, position1.Longitude));
                                                        Line.Add(new LatLng(position2.Latitude, position2.Longitude));
                                                        pl = map.AddPolyline(Line);
                                                    }

                                                }

                                            });
                                        }
                                    }
                                }
                                else
                                {
                                    // With no connection, one straight segment runs from this fix
                                    // to the terminal, slightly thinner (3.0) than the route
                                    // segments.
                                    Line = new PolylineOptions();
                                    Line.InvokeColor((int)global::Android.Graphics.Color.Blue);
                                    Line.InvokeWidth(3.0f);
                                    Line.InvokeZIndex(5.5f);
                                    Line.Add(new LatLng(e.Location.Latitude, e.Location.Longitude));
                                    Line.Add(new LatLng(location.Latitude, location.Longitude));
                                    pl = map.AddPolyline(Line);
                                }
                            }
                        }
                        catch (Exception ) { }
                    };
                    


                    // Camera centred on the terminal at zoom 16.5, facing north with no tilt.
                    // MoveCamera jumps there without animation.
                    var builder = CameraPosition.InvokeBuilder();
                    builder.Target(location);
                    builder.Zoom(16.5f);
                    builder.Bearing(0);
                    builder.Tilt(0);
                    CameraUpdate cameraUpdate = CameraUpdateFactory.NewCameraPosition(builder.Build());

                    map.MoveCamera(cameraUpdate);
                    //creating A Marker
                    markerOpt1.SetPosition(new LatLng(location.Latitude, location.Longitude));
                    markerOpt1.SetTitle("Northway Terminal");
                    markerOpt1.SetSnippet("Book Now");
                    markerOpt1.Draggable(false);
                    markerOpt1.SetIcon(BitmapDescriptorFactory.FromResource(Resource.Drawable.Icon));


                    // This non-draggable marker is what MapOnMarkerClick reacts to.
                    map.AddMarker(markerOpt1);


                    // you want to show rounded dot to me the location of terminals on map
                    BitmapDescriptor myIcon = BitmapDescriptorFactory.FromResource(Resource.Drawable.Icon);

                    // A ground overlay of the same icon, anchored at the terminal position.
                    GroundOverlayOptions oldScreen = new GroundOverlayOptions();
                    oldScreen.Position(location,0,0);
                    oldScreen.InvokeImage(myIcon);

                    map.AddGroundOverlay(oldScreen);




                    //Instantiates a new CircleOptions object and defines the center and radius
                    CircleOptions circleOptions = new CircleOptions();
                    circleOptions.InvokeCenter(new LatLng(location.Latitude, location.Longitude));
                    // The radius is in metres, so the circle marks 1 km around the terminal.
                    circleOptions.InvokeRadius(1000);
                    circleOptions.InvokeStrokeColor(global::Android.Graphics.Color.ParseColor("#c1c0c0"));
                    map.AddCircle(circleOptions);
                }

                // This activity is its own info-window adapter and info-window click listener.
                map.SetInfoWindowAdapter(this);
                map.SetOnInfoWindowClickListener(this);

                map.BuildingsEnabled = true;
                map.MyLocationEnabled = true;
                map.SetIndoorEnabled(true);

                // InfoWindowClick and MarkerClick are wired last. An exception anywhere earlier in
                // this method skips them, and marker taps then keep the map's default behaviour.
                map.InfoWindowClick += MapOnInfoWindowClick;
                map.MarkerClick += MapOnMarkerClick;
                map.MarkerDrag += (object sd, GoogleMap.MarkerDragEventArgs ed) =>
                {
                    var pto = ed.Marker.Position; ;
                };

                map.MarkerDragEnd += delegate (object sd, GoogleMap.MarkerDragEndEventArgs ed)
                {
                    var pto = ed.Marker.Position; ;
                };
                map.MarkerDragStart += delegate (object sd, GoogleMap.MarkerDragStartEventArgs ed)
                {
                    var pto = ed.Marker.Position; ;
                };


            }
            catch ( Exception su)
            {
                var messge = su.Message;
            }
        }

        /// <summary>
        /// Returning null from both adapter methods makes the Maps library draw its standard window
        /// with the marker's title and snippet.
        /// </summary>
        public global::Android.Views.View GetInfoContents(Marker marker)
        {
            return null;
        }

        /// <summary>
        /// Null here defers to GetInfoContents, which also returns null, so the default frame and
        /// contents are used.
        /// </summary>
        public global::Android.Views.View GetInfoWindow(Marker marker)
        {
            return null;
        }

        public void OnInfoWindowClick(Marker marker)
        {

        }
    }
}
