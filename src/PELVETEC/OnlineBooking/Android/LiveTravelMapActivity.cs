/*
 * Runs a bus-tracking screen. The user enters a booking reference and a phone number and the trip
 * is looked up. On the trip's day the destination is geocoded, and a map then follows the phone's
 * own location towards it. CreateInterface builds a fixed header, a scrolling content area and a
 * bottom strip once; each later state (form, progress, message, GPS prompt, map) clears and
 * refills that one content layout, so only one state shows at a time. The form's button drives the
 * chain: connectivity check, location-provider check, LoadStatus, date comparison, destination
 * lookup, then SetTracking1. Each map fix updates the bus marker, the camera and the distance
 * label through the distance and bearing helpers, and the lifecycle overrides forward to the
 * MapView once it exists.
 */
using Android;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Media;
using Android.OS;
using Android.Support.V4.Content;
using Android.Text;
using Android.Views;
using Android.Widget;
using ApiServices.Droid;
using ApiServiceModel.Shared;
using DialogBox.Droid;
using DialogPicker.Droid;
using InterfaceCreator.Droid;
using NetworkConnections.Droid;
using ObjectEvents.Droid;
using System;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Validation.Droid;

namespace PELVETEC.OnlineBooking.Android
{
    /// <summary>
    /// The activity handles orientation, screen size, keyboard, navigation and locale changes
    /// itself, so it is not recreated and the views and MapView built at run time survive those
    /// changes. The screen is also locked to portrait.
    /// </summary>
    [Activity(
        ConfigurationChanges = global::Android.Content.PM.ConfigChanges.Orientation |
        global::Android.Content.PM.ConfigChanges.ScreenSize |
        global::Android.Content.PM.ConfigChanges.KeyboardHidden |
        global::Android.Content.PM.ConfigChanges.Keyboard |
        global::Android.Content.PM.ConfigChanges.Navigation |
        global::Android.Content.PM.ConfigChanges.Locale,
        ScreenOrientation = ScreenOrientation.Portrait,
        Theme = "@style/Themes_ActionBarResize",
        Icon = "@drawable/Icon")]
    public class LiveTravelMapActivity : Activity, IOnMapReadyCallback
    {
        private global::Android.Graphics.Color Linecolor = global::Android.Graphics.Color.ParseColor("#efefef");
        /// <summary>
        /// Used as the root frame's background and as the text colour of the distance label.
        /// </summary>
        private global::Android.Graphics.Color Textcolor = global::Android.Graphics.Color.ParseColor("#084698");
        /// <summary>
        /// Distance writes this on every call: true for its default statute-mile result, false
        /// after a "K" or "N" conversion.
        /// </summary>
        private bool IsMetters = true;
        private LinearLayout _LinearLayout { get; set; }

        private float Tpet;
        private global::Android.Locations.Location PreviousLocation;
        private global::Android.Locations.Location NewLocation;
        /// <summary>
        /// Previous map fix. It stays null until the first MyLocationChange, which makes the first
        /// marker rotation 0 instead of a bearing.
        /// </summary>
        private global::Android.Gms.Maps.Model.LatLng OldLocation;
        /// <summary>
        /// The most recent fix from the map's location layer, set at the start of each
        /// MyLocationChange.
        /// </summary>
        private global::Android.Gms.Maps.Model.LatLng FreshLocation;
        private global::Android.Gms.Maps.Model.LatLng location;
        /// <summary>
        /// Set from the first lookup result just before SetTracking1. OnMapReady places the
        /// destination marker here and measures each fix's distance to it.
        /// </summary>
        private global::Android.Gms.Maps.Model.LatLng Destination;
        private global::Android.Gms.Maps.Model.LatLng Currentlocation;
        private ScrollView ScrollFrame1;
        private LinearLayout LinearLayout { get; set; }
        public FragmentManager fragmentManager;
        /// <summary>
        /// Null until SetTracking1 builds the map, which is why every lifecycle override checks it
        /// before forwarding.
        /// </summary>
        private MapView MapView;

        /// <summary>
        /// Share button in the bottom strip. It is visible only while the tracking view is shown;
        /// every other state builder hides it again.
        /// </summary>
        private Button preview;
        /// <summary>
        /// Header title; each state builder resets its padding, size and text.
        /// </summary>
        private TextView Mark;
        /// <summary>
        /// Assigned in OnMapReady. OnBackPressed turns its location layer off when it is set.
        /// </summary>
        private GoogleMap map;
        /// <summary>
        /// Bottom strip under the scroll area that holds the share button.
        /// </summary>
        private LinearLayout FrameLayOut { get; set; }

        private SingleViewDialogBox _SingleViewDialogBox;
        /// <summary>
        /// Kept because MapView.OnCreate in SetTracking1 runs long after OnCreate and needs the
        /// same bundle. GpsMsg also passes it to the settings helper.
        /// </summary>
        private Bundle savedInstanceState;
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            this.savedInstanceState = savedInstanceState;

            this.OverridePendingTransitionEnter();

            // The dialog helper is created before the interface is built.
            _SingleViewDialogBox = new SingleViewDialogBox(this, false);
            // Builds the shell and shows the reference form. Everything after that is driven by
            // the form's button.
            CreateInterface();
        }
        /// <summary>
        /// Creates the interface.
        /// </summary>
        public void CreateInterface()
        {
            // Any failure while building is caught, and only the exception message is read into a
            // local. Nothing is shown to the user, and the activity stays open with whatever was
            // built so far.
            try
            {
                fragmentManager = this.FragmentManager;
                // create the interface to fill all the variable needed .
                var Header = new LinearLayout(this);
                var ContactFrame = new LinearLayout(this);
                var Frame = new LinearLayout(this);
                // Root vertical frame. The header, the fixed-height scroll area and the bottom
                // strip are added to it in that order.
                new ViewCreator(this).CreateStandardLinearLayout(Frame, Orientation.Vertical, 1, -1, -1, new int[] { 0, 0, 0, 0 }, new int[] { 0, 22, 0, 0 }, Textcolor, 0);
                Frame.SetFitsSystemWindows(true);

                Frame.AddView(new ViewCreator(this).CreateStandardLinearLayout(Header, Orientation.Horizontal, 1, -1, -2, new int[] { 0, 0, 0, 0 }, new int[] { 0, 15, 0, 25 }, Textcolor, 0));
                Header.SetBackgroundResource(Resource.Drawable.InsurerRegBack);
                var BackButton = new ImageButton(this);
                Header.AddView(new ButtonCreator(this).CreateSubStandardImageButton(BackButton, 2, -2, -2, new int[] { 00, 0, 0, 0 }, new int[] { 20, 8, 20, 8 }, "", 1, global::Android.Graphics.Color.Transparent, global::Android.Graphics.Color.Transparent, 0, Resource.Drawable.WhiteArrow));
                // Back_btn leaves the screen. It is attached to the button's Click and Touch
                // events.
                BackButton.Click += Back_btn;
                BackButton.Focusable = false;
                BackButton.Touch += new EventHandler<View.TouchEventArgs>(Back_btn);
                BackButton.Click += Back_btn;

                GradientDrawable gd = new GradientDrawable();
                gd.SetColor((int)global::Android.Graphics.Color.White);
                gd.SetStroke(1, global::Android.Graphics.Color.LightGray);
                gd.SetCornerRadius(8);
                gd.SetShape(ShapeType.Rectangle);// set shape

                var Size = new ClassicGlobalLayout().GlobalLayout(this, 220, 50);
                var Marginless = new ClassicGlobalLayout().GlobalDirectMarginPx(this, new int[] { 10, 0, 0, 0 });
                var DefMargin = new ClassicGlobalLayout().GlobalDirectMarginPx(this, new int[] { 10, 5, 10, 5 });

                Header.AddView(new DisplayCreator(this).SetSubStandardTextView(Mark = new TextView(this), 3, -1, -2, new int[] { 00, 0, 0, 0 }, new int[] { 16, 8, 15, 8 }, global::Android.Graphics.Color.White, 20, global::Android.Graphics.Color.Transparent, 0, "Live Travel Tracking", TextAlignment.Gravity, PaintFlags.LinearText, GravityFlags.Left));

                // Size[1] from this call becomes the scroll area's height in place of MatchParent.
                Size = new ClassicGlobalLayout().GlobalLayout(this, 100, 350);

                ScrollFrame1 = new ScrollView(this);
                LinearLayout.LayoutParams mParam = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.MatchParent);
                mParam.Height = Size[1];
                mParam.Width = LinearLayout.LayoutParams.MatchParent;
                mParam.SetMargins(0, 0, 0, 0);
                ScrollFrame1.LayoutParameters = mParam;
                ScrollFrame1.Id = 4;
                ScrollFrame1.SetBackgroundColor(global::Android.Graphics.Color.White);
                ScrollFrame1.ScrollBy(0, 0);
                ScrollFrame1.ScrollTo(0, 0);
                ScrollFrame1.ScrollBarStyle = ScrollbarStyles.InsideOverlay;
                Frame.AddView(ScrollFrame1);

                ContactFrame = new LinearLayout(this);
                // ContactFrame is the single content layout. It is the _LinearLayout passed to
                // every state builder below, and each builder clears and refills it.
                ScrollFrame1.AddView(new ViewCreator(this).CreateStandardLinearLayout(ContactFrame, Orientation.Vertical, 4, -1, 370, new int[] { 0, 0, 0, 0 }, new int[] { 0, 0, 0, 0 }, global::Android.Graphics.Color.White, 0));

                GradientDrawable gd2 = new GradientDrawable();
                gd2.SetColor((int)global::Android.Graphics.Color.White);
                gd2.SetStroke(1, global::Android.Graphics.Color.LightGray);
                FrameLayOut = new LinearLayout(this);
                FrameLayOut.BaselineAligned = false;
                FrameLayOut.SetGravity(GravityFlags.Left);
                // Bottom strip below the scroll area; it holds the share button.
                Frame.AddView(new ViewCreator(this).CreateStandardLinearLayout(FrameLayOut, Orientation.Horizontal, 105, -1, -1, new int[] { 0, 0, 0, 0 }, new int[] { 0, 0, 0, 0 }, global::Android.Graphics.Color.White, 0));

                var Width = WindowManager.DefaultDisplay.Width / 3;

                preview = new Button(this);
                FrameLayOut.AddView(new ButtonCreator(this).CreateSubStandardButtonv1(preview, 7899, -1, -2, new int[] { 0, 0, 0, 0 }, new int[] { 20, 9, 20, 9 }, "Click here, Keep your family informed about your journey", 14, global::Android.Graphics.Color.White, global::Android.Graphics.Color.ParseColor("#0437b0"), 0, GravityFlags.Center));
                // Invisible rather than Gone, so the strip keeps the button's space while it is
                // hidden.
                preview.Visibility = ViewStates.Invisible;
                preview.Gravity = GravityFlags.Center;

                // Opens the invite dialog and gives each of its events a handler that opens a
                // different messaging app. Several handlers try one way of opening their app and
                // fall to the next when it throws, and most end in an empty catch.
                preview.Click += (s, e) =>
                {
                    ClassicInvite _ActiveInvite = new ClassicInvite(this);
                    _ActiveInvite.Propertices("Live Tracking", "Keep your family informed about your journey.", "Close", "Close", null);
                    _ActiveInvite.FacebookEvent += (a, c) =>
                    {
                        try
                        {
                            // OpenActivity reports failure by returning false. Only then are the
                            // explicit launcher intent, the package's launch intent and finally a
                            // view intent tried, each one reached only when the one before throws.
                            if (!new UIValidation().OpenActivity(this, "fb://friends"))
                            {
                                try
                                {
                                    global::Android.Content.Intent intent = new global::Android.Content.Intent("android.intent.category.LAUNCHER");
                                    intent.SetClassName("com.facebook.katana", "com.facebook.katana.LoginActivity");
                                    StartActivity(intent);
                                }
                                catch (Exception exx)
                                {
                                    try
                                    {
                                        global::Android.Content.Intent intent = this.PackageManager.GetLaunchIntentForPackage("com.facebook.katana");
                                        StartActivity(intent);
                                    }
                                    catch (Exception ex)
                                    {
                                        global::Android.Content.Intent intent = new global::Android.Content.Intent(global::Android.Content.Intent.ActionView);
                                        intent.SetClassName("com.facebook.katana", "com.facebook.katana.ProfileTabHostActivity");
                                        intent.PutExtra("extra_user_id", "123456789l");
                                        StartActivity(intent);
                                    }
                                }
                            }
                        }
                        catch (Exception ex) { }
                    };
                    _ActiveInvite.FacebookMessenagerEvent += (a, c) =>
                    {
                        try
                        {
                            // The send intent is tried first. If it throws, a deep link through
                            // OpenActivity is tried, and its result is not checked.
                            new UIValidation().OpenSendActivity(this, "com.facebook.orca");
                        }
                        catch (Exception ex)
                        {
                            try
                            {
                                new UIValidation().OpenActivity(this, "fb://messaging");
                            }
                            catch (Exception ex2) { }
                        }
                    };
                    _ActiveInvite.GoogleMessenagerEvent += (a, c) =>
                    {

                        try
                        {
                            // Three attempts, each run only when the previous one throws. The last
                            // failure is dropped.
                            new UIValidation().OpenSendHangoutActivity(this, "com.google.android.talk");
                        }
                        catch (Exception ex1)
                        {
                            try
                            {
                                new UIValidation().OpenSendActivity(this, "com.google.android.talk.SigningInActivity");
                            }
                            catch (Exception ex2)
                            {
                                try
                                {
                                    new UIValidation().OpenSendActivity(this, "https://talkgadget.google.com/hangouts/extras/talk.google.com/myhangout");
                                }
                                catch (Exception ext) { }
                            }
                        }
                    };
                    _ActiveInvite.Twitter += (a, c) =>
                    {
                        try
                        {
                            new UIValidation().OpenAdvanceActivity(this, "com.twitter.app.dm.DMActivity");
                        }
                        catch (Exception ex) { }
                    };
                    _ActiveInvite.WhatsAppEvent += (a, c) =>
                    {
                        try
                        {
                            new UIValidation().ShareWhatsApp(this);
                        }
                        catch (Exception ex) { }
                    };
                    _ActiveInvite.GoogleEvent += (a, c) =>
                    {
                        new UIValidation().OpenAdvanceActivityv2(this);
                    };
                    _ActiveInvite.Linkedin += (a, c) =>
                    {
                        try
                        {
                            new UIValidation().OpenAdvanceActivity(this, "com.linkedin.android.l2m.deeplink.DeepLinkHelperActivity");
                        }
                        catch (Exception ex)
                        {
                        }
                    };
                    // The dialog is shown only after all handlers are attached.
                    _ActiveInvite.PresentView();
                };

                // The frame becomes the content view before AddNotices fills ContactFrame, so the
                // form is built inside an already attached layout.
                SetContentView(Frame);

                // Touching empty parts of the content area closes the soft keyboard.
                ContactFrame.Touch += (s, t) => { OnHideKeyBoard(s, t); };
                // The screen starts on the reference form.
                AddNotices(ContactFrame);
            }
            catch (Exception ex)
            {
                string message = ex.Message;
            }
        }
        /// <summary>
        /// Builds the text for DistanceView from the caller's distance. The coordinate pairs are
        /// used only in the under-1 branch.
        /// </summary>
        private string FormatDistance(double distance, double lat1, double lon1, double lat2, double lon2)
        {
            string unit = " Km";

            // Under 1 the value is recomputed in kilometres through Distance and shown in
            // Meters. At 1 or more the caller's value is
            // shown unchanged with " Km". For example, 12.345 becomes "12.3 Km".
            if (distance < 1)
            {
                // The caller's value is discarded here. If Distance returns 0.42, the label ends
                // in 420.0 Meters.
                distance = Distance(lat1, lon1, lat2, lon2, new ClassicGEOLocationMeasure().Kilometers) * 1000;
                unit = " Meters";
            }

            // The {0:0.0} format rounds to one decimal (3.46 shows as 3.5) and uses the current
            // culture's decimal separator.
            return "Distance from current location to your Destination: " + string.Format("{0:0.0}{1}", distance, unit);
        }

        /// <summary>
        /// Computes great-circle distance by the spherical law of cosines. d is the central angle,
        /// converted to degrees, then multiplied by 60 nautical miles per degree and by 1.1515 to
        /// give statute miles.
        /// </summary>
        private double Distance(double lat1, double lon1, double lat2, double lon2, string unit)
        {
            double d;
            double theta = lon1 - lon2;
            d = (Math.Sin(Deg2rad(lat1)) * Math.Sin(Deg2rad(lat2))) + (Math.Cos(Deg2rad(lat1)) * Math.Cos(Deg2rad(lat2)) * Math.Cos(Deg2rad(theta)));
            d = Math.Acos(d);
            d = Rad2deg(d);
            // Worked example: two points one degree of latitude apart on the same meridian give d
            // = 1 degree, so 69.09 miles, or about 111.19 after the "K" scaling below.
            d = (double)d * 60 * 1.1515;
            // IsMetters is set to true on every call and cleared only for "K" or "N". Any other
            // unit string leaves the result in statute miles.
            IsMetters = true;
            if (unit == "K")
            {
                IsMetters = false;
                // "K" scales miles by 1.609344; "N" below scales them by 0.8684.
                d = d * 1.609344;
            }
            else if (unit == "N")
            {
                IsMetters = false;
                d = d * 0.8684;
            }
            return d;
        }

        private double Rad2deg(double rad)
        {
            return (rad * 180 / Math.PI);
        }

        private double Deg2rad(double deg)
        {
            return deg * Math.PI / 180.0;
        }

        /// <summary>
        /// Created by SetTracking1 and rewritten by the MyLocationChange handler in OnMapReady, so
        /// it exists before any fix arrives.
        /// </summary>
        private TextView DistanceView;

        /// <summary>
        /// The tracking view: the distance left above a map of the destination and the bus, which
        /// OnMapReady then moves with each location fix; the share button shows.
        /// </summary>
        private void SetTracking1(LinearLayout _LinearLayout)
        {
            try
            {
                Mark.Text = "Live Travel Tracking";
                // This is the only place the share button is made visible.
                preview.Visibility = ViewStates.Visible;
                // Clears whatever state was showing, normally the progress view, before the map
                // layout is built.
                _LinearLayout.RemoveAllViews();
                _LinearLayout.Orientation = Orientation.Vertical;
                DistanceView = new TextView(this);
                // Shows Please wait until the first location fix replaces the text with a
                // distance.
                _LinearLayout.AddView(new DisplayCreator(this).SetSubStandardTextView(DistanceView, 7883, -1, -2, new int[] { 0, 0, 0, 0 }, new int[] { 20, 5, 20, 5 }, Textcolor, 14, global::Android.Graphics.Color.Transparent, 0, "Please wait....", TextAlignment.Center, PaintFlags.LinearText, GravityFlags.Center));
                MapView = new MapView(this);
                MapView.LayoutParameters = new LinearLayout.LayoutParams(-1, -1);
                _LinearLayout.AddView(MapView);
                // The MapView is created after the activity has already resumed, so its OnCreate
                // and OnResume are called by hand here. The lifecycle overrides below forward only
                // later events.
                MapView.OnCreate(savedInstanceState);
                MapView.OnResume();
                // OnMapReady runs once the map is ready, so Destination has to be set before this
                // method is called.
                MapView.GetMapAsync(this);
            }
            catch (Exception) { base.OnBackPressed(); }
        }

        /// <summary>
        /// Marks the destination and follows the phone, which travels on the bus: each fix moves the
        /// bus marker, turns it to its heading, centres the camera on it and updates the distance.
        /// </summary>
        public void OnMapReady(GoogleMap googleMap)
        {
            // The map is stored so OnBackPressed can stop location updates.
            map = googleMap;
            map.UiSettings.ZoomControlsEnabled = true;
            // The destination marker is added once and never moves; only the bus marker follows
            // the fixes.
            map.AddMarker(new MarkerOptions().SetPosition(Destination).SetTitle("Destination"));
            // Captured by the handler below, so the bus marker is created on the first fix and
            // reused afterwards.
            Marker Bus = null;
            map.MyLocationChange += (s, e) =>
            {
                FreshLocation = new LatLng(e.Location.Latitude, e.Location.Longitude);
                if (Bus == null)
                {
                    Bus = map.AddMarker(new MarkerOptions().SetPosition(FreshLocation).SetTitle("Current Location").SetIcon(BitmapDescriptorFactory.FromResource(Resource.Drawable.carpickupmarker)));
                }
                Bus.Position = FreshLocation;
                // The first fix has no previous point, so the rotation is 0. Later fixes turn the
                // marker by the bearing from the previous fix to this one, and the camera moves to
                // zoom 16.
                RotateMarker(Bus, OldLocation == null ? 0 : (float)BearingBetweenLocations(OldLocation, FreshLocation), map, 16f);
                // Must run after the bearing is computed so the next fix measures from this one.
                OldLocation = FreshLocation;
                // The distance is computed with the Kilometers unit, and FormatDistance switches
                // to meters when it is below 1.
                DistanceView.Text = FormatDistance(Distance(FreshLocation.Latitude, FreshLocation.Longitude, Destination.Latitude, Destination.Longitude, new ClassicGEOLocationMeasure().Kilometers), FreshLocation.Latitude, FreshLocation.Longitude, Destination.Latitude, Destination.Longitude);
            };
            // The location layer is enabled after the handler is attached, so the first fix it
            // delivers already reaches the handler.
            map.MyLocationEnabled = true;
        }

        /// <summary>
        /// Converts radians to degrees with the degrees-per-radian factor and folds negative angles
        /// into 0 to 360. For example, -π/2 becomes -90 and then 270.
        /// </summary>
        private double RadToDeg(double rad)
        {
            try
            {
                rad *= 57.29577951308232;
                if (rad < 0)
                {
                    rad = 360 + rad;
                }

                return rad;

            }
            catch (Exception ex)
            {
                return 0;
            }
        }

        /// <summary>
        /// Returns the initial great-circle bearing from the first point to the second, in degrees
        /// clockwise from north, from 0 up to but not including 360. Any exception gives 0.
        /// </summary>
        private double BearingBetweenLocations(LatLng latLng1, LatLng latLng2)
        {
            try
            {

                // The input conversion uses this rounded PI, while RadToDeg uses a full-precision
                // factor for the output.
                double PI = 3.14159;
                double lat1 = latLng1.Latitude * PI / 180;
                double long1 = latLng1.Longitude * PI / 180;
                double lat2 = latLng2.Latitude * PI / 180;
                double long2 = latLng2.Longitude * PI / 180;

                double dLon = (long2 - long1);

                double y = Math.Sin(dLon) * Math.Cos(lat2);
                double x = Math.Cos(lat1) * Math.Sin(lat2) - Math.Sin(lat1)
                        * Math.Cos(lat2) * Math.Cos(dLon);

                // Atan2 gives the angle from north. A point due east on the equator gives y > 0
                // and x = 0, so π/2, which becomes 90 degrees. Due west gives -π/2, which RadToDeg
                // turns into 270.
                double brng = Math.Atan2(y, x);

                brng = RadToDeg(brng);
                // RadToDeg has already made the value non-negative, so this step leaves 0 to just
                // under 360 unchanged and maps exactly 360 to 0.
                brng = (brng + 360) % 360;

                return brng;

            }
            catch (Exception ex)
            {
                return 0;
            }
        }

        private double DegreeToRadian(double angle)
        {
            return Math.PI * angle / 180.0;
        }

        private double RadianToDegree(double angle)
        {
            return angle * (180.0 / Math.PI);
        }

        private bool IsOnMapRoad;
        private bool IsMarkerRotating;


        /// <summary>
        /// Turns the marker and snaps the camera onto it. IsMarkerRotating is set and cleared
        /// within this one synchronous call.
        /// </summary>
        private void RotateMarker(Marker marker, float toRotation, GoogleMap map, float Zoom)
        {
            if (!IsMarkerRotating)
            {
                float startRotation = marker.Rotation;
                IsMarkerRotating = true;

                // The new rotation is the requested bearing plus the marker's current rotation.
                // With a current rotation of 30 and a bearing of 90, rot is 120 and the marker
                // shows 120. Only when rot is below -180 is it halved.
                float rot = toRotation + 1f * startRotation;
                float bearing = -rot > 180 ? rot / 2 : rot;

                // Anchoring at the centre makes the icon turn about its middle and sit centred on
                // the fix.
                marker.SetAnchor(0.5f, 0.5f);
                marker.Rotation = bearing;

                var position = CameraPosition.InvokeBuilder();
                position.Zoom(Zoom);
                // The camera bearing is always 40 and the tilt 0, regardless of the marker's
                // rotation. The target is the marker's new position.
                position.Bearing(40);
                position.Tilt(0);
                position.Target(marker.Position);
                var yourLocation = CameraUpdateFactory.NewCameraPosition(position.Build());
                // MoveCamera jumps to the new position without animation.
                map.MoveCamera(yourLocation);

                IsMarkerRotating = false;

            }
        }

        #region 
        /// <summary>
        /// The MapView exists only after SetTracking1, so each of these overrides forwards to it
        /// only when it is set.
        /// </summary>
        protected override void OnResume()
        {
            base.OnResume();
            if (this.MapView != null) { this.MapView.OnResume(); }
        }

        protected override void OnPause()
        {
            base.OnPause();
            if (this.MapView != null) { this.MapView.OnPause(); }
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            if (this.MapView != null) { this.MapView.OnDestroy(); }
        }

        public override void OnLowMemory()
        {
            base.OnLowMemory();
            if (this.MapView != null) { this.MapView.OnLowMemory(); }

        }

        #endregion

        /// <summary>
        /// Adds the notices.
        /// </summary>
        private void AddNotices(LinearLayout _LinearLayout)
        {
            // Draws the reference form in place of any view in _LinearLayout. Any exception leaves
            // the screen through the base back handling.
            try
            {
                // Every state builder resets the header title's padding, size and text, hides the
                // share button and whitens the bottom strip. This undoes what SetTracking1 changed
                // whenever another state replaces the map.
                var Margin = new ClassicGlobalLayout().GlobalDirectMarginPx(this, new int[] { 16, 8, 15, 8 });
                Mark.SetPadding(Margin[0], Margin[1], Margin[2], Margin[3]);
                Mark.SetTextSize(new DisplayCreator(this).ComplexUnitType(), 20);
                Mark.Text = "Live Travel Tracking";
                preview.Visibility = ViewStates.Invisible;
                FrameLayOut.SetBackgroundColor(global::Android.Graphics.Color.White);

                // Because the layout is cleared and new fields are created, each call (from Retry
                // or the GPS button) starts with empty fields.
                _LinearLayout.RemoveAllViews();
                _LinearLayout.BaselineAligned = false;
                _LinearLayout.SetGravity(GravityFlags.Center);
                var Size = new ClassicGlobalLayout().GlobalLayout(this, 60, 60);

                var MarginComp = new ClassicGlobalLayout().GlobalDirectMarginPx(this, new int[] { 20, 50, 20, 5 });

                var Marginless = new ClassicGlobalLayout().GlobalDirectMarginPx(this, new int[] { 0, 0, 0, 0 });

                _LinearLayout.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this), 3, -1, -2, new int[] { 00, 0, 0, 0 }, new int[] { 20, MarginComp[1] + 15, 20, 5 }, global::Android.Graphics.Color.Black, 24, global::Android.Graphics.Color.Transparent, 0, "Live Tracking", TextAlignment.Center, PaintFlags.LinearText, GravityFlags.Center));
                _LinearLayout.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this), 3, -1, -2, new int[] { 00, 0, 0, 0 }, new int[] { 20, 10, 20, 10 }, global::Android.Graphics.Color.Gray, 14, global::Android.Graphics.Color.Transparent, 0, "Track your bus with our feature and know the exact location in real-time.Stay informed and keep your family informed!", TextAlignment.Center, PaintFlags.LinearText, GravityFlags.Center));

                GradientDrawable FirstNameBack = new GradientDrawable();
                FirstNameBack.SetColor((int)global::Android.Graphics.Color.White);
                FirstNameBack.SetStroke(1, global::Android.Graphics.Color.LightGray);

                GradientDrawable FirstNameBack1x = new GradientDrawable();
                FirstNameBack1x.SetColor((int)global::Android.Graphics.Color.LightGray);
                FirstNameBack1x.SetStroke(1, global::Android.Graphics.Color.Gray);
                FirstNameBack1x.SetCornerRadius(3f);
                FirstNameBack1x.SetShape(ShapeType.Rectangle);// set shape                                                 

                // Reference number field. Its background is finally set from the InsurerBackTwo
                // resource.
                EditText txtEdit = new EditText(this);
                _LinearLayout.AddView(new InterfaceCreator.Droid.InputTextCreator(this).SetInputText(txtEdit, 5, new int[] { -1, -2 }, new int[] { 20, 10, 20, 5 }, "", TextAlignment.TextStart, global::Android.Graphics.Color.Gray, 16, new int[] { 10, 10, 10, 10 }, new int[] { -1, -2 }, true, global::Android.Graphics.Color.Transparent, 16, "Enter your reference number", global::Android.Graphics.Color.Gray, 1, 16, global::Android.Graphics.Color.Transparent, TypefaceStyle.Normal, global::Android.Graphics.Color.Transparent, global::Android.Graphics.Color.Transparent));
                txtEdit.Background = FirstNameBack1x;
                txtEdit.Id = 12313;
                txtEdit.FocusChange += (R, N) =>
                {

                };
                txtEdit.SetCursorVisible(true);
                txtEdit.FocusableInTouchMode = true;
                txtEdit.ShowSoftInputOnFocus = true;
                txtEdit.SetBackgroundResource(Resource.Drawable.InsurerBackTwo);

                // Phone field. ClassNumber requests a numeric keypad.
                EditText phone = new EditText(this);
                _LinearLayout.AddView(new InterfaceCreator.Droid.InputTextCreator(this).SetInputText(phone, 895, new int[] { -1, -2 }, new int[] { 20, 5, 20, 5 }, "", TextAlignment.TextStart, global::Android.Graphics.Color.Gray, 16, new int[] { 10, 10, 10, 10 }, new int[] { -1, -2 }, true, global::Android.Graphics.Color.Transparent, 16, "Enter your phone number", global::Android.Graphics.Color.Gray, 1, 16, global::Android.Graphics.Color.Transparent, TypefaceStyle.Normal, global::Android.Graphics.Color.Transparent, global::Android.Graphics.Color.Transparent));
                phone.Background = FirstNameBack1x;
                phone.Id = 12313;
                phone.FocusChange += (R, N) =>
                {

                };
                phone.SetCursorVisible(true);
                phone.InputType = InputTypes.ClassNumber;
                phone.FocusableInTouchMode = true;
                phone.ShowSoftInputOnFocus = true;
                phone.SetBackgroundResource(Resource.Drawable.InsurerBackTwo);

                GradientDrawable gd2 = new GradientDrawable();
                gd2.SetColor((int)global::Android.Graphics.Color.DarkOrange);
                gd2.SetStroke(0, global::Android.Graphics.Color.DarkOrange);
                gd2.SetCornerRadius(60f);

                var Button = new Button(this);
                _LinearLayout.AddView(new ButtonCreator(this).CreateSubStandardButtonv1(Button, 9, -1, -2, new int[] { 20, 15, 20, 5 }, new int[] { 20, 0, 20, 0 }, "Track Now", 15, global::Android.Graphics.Color.White, global::Android.Graphics.Color.Blue, 0, GravityFlags.Center));
                Button.Background = gd2;


                // The handler is async void. Each await resumes on the UI thread, and the state
                // builders it calls replace the form while requests run.
                Button.Click += async (s, e) =>
                {

                    // Both fields must be non-empty. Otherwise a message replaces the form, and
                    // its Retry button rebuilds an empty form.
                    if (!string.IsNullOrEmpty(txtEdit.Text) && !string.IsNullOrEmpty(phone.Text))
                    {

                        // If the first check fails, a host ping is tried. The connection error is
                        // shown only if both fail.
                        var JMessage = await new Connections(this).IsConnectionSuccess();
                        if (!JMessage)
                        {
                            JMessage = await new Connections(this).IsConnectionSuccessPingHost();
                        }

                        if (JMessage)
                        {
                            Connections _Connections = new Connections(this);
                            // Either the GPS or the network location provider is enough. With both
                            // off, the GPS prompt is shown instead.
                            if (_Connections.GPS_Enabled || _Connections.Isnetwork_Enabled)
                            {

                                // The progress view replaces the form. txtEdit and phone are still
                                // read below through the closure after they leave the layout.
                                AddProgressBar(_LinearLayout, 2.0);
                                // LoadStatus returns a model only when it has at least one detail,
                                // so Details[0] below always exists. Every other outcome is false
                                // and leads to the invalid-reference message.
                                var LoadedResut = await LoadStatus(txtEdit.Text, phone.Text);

                                if (LoadedResut is RootClassicPaymentStatusModel)
                                {
                                    RootClassicPaymentStatusModel RootClassicPaymentStatusModelResult = LoadedResut as RootClassicPaymentStatusModel;
                                    // Trip_Date is parsed with the current culture, and only the
                                    // date parts are compared, so the time of day is ignored. A
                                    // trip dated today at any hour is tracked, yesterday's shows
                                    // as expired, and tomorrow's shows as not active yet.
                                    var ActiveDate = DateTime.Parse(RootClassicPaymentStatusModelResult.data.Details[0].Trip_Date);
                                    var CurrentDate = DateTime.Now;


                                    if (ActiveDate.Date == CurrentDate.Date)
                                    {
                                        ClassictTicRootObject _ClassictTicRootObject = null;
                                        // The geocoding query is "pelvetec+transport+" plus the
                                        // destination passed through RemoveWhitespace1, plus
                                        // "+nigeria".
                                        var Link = "pelvetec+transport+" + new UIValidation().RemoveWhitespace1(RootClassicPaymentStatusModelResult.data.Details[0].Destination) + "+nigeria";
                                        _ClassictTicRootObject = await new UIValidation().SetGoogleApi(Link);


                                        // On ZERO_RESULTS or a null response, the lookup is
                                        // retried once without the "pelvetec+transport+" prefix. A
                                        // non-null reply with any other status is kept as it is.
                                        if (_ClassictTicRootObject != null && _ClassictTicRootObject.status.Equals("ZERO_RESULTS"))
                                        {
                                            Link = new UIValidation().RemoveWhitespace1(RootClassicPaymentStatusModelResult.data.Details[0].Destination) + "+nigeria";
                                            _ClassictTicRootObject = await new UIValidation().SetGoogleApi(Link);
                                        }
                                        else if (_ClassictTicRootObject == null)
                                        {
                                            Link = new UIValidation().RemoveWhitespace1(RootClassicPaymentStatusModelResult.data.Details[0].Destination) + "+nigeria";
                                            _ClassictTicRootObject = await new UIValidation().SetGoogleApi(Link);
                                        }

                                        // Any status other than ZERO_RESULTS with at least one result
                                        // is accepted here, and the first result's coordinates become Destination.
                                        if (_ClassictTicRootObject != null && !_ClassictTicRootObject.status.Equals("ZERO_RESULTS") && _ClassictTicRootObject.results != null && _ClassictTicRootObject.results.Any())
                                        {
                                            Destination = new global::Android.Gms.Maps.Model.LatLng(_ClassictTicRootObject.results[0].geometry.location.lat, _ClassictTicRootObject.results[0].geometry.location.lng);
                                            // Destination is set on the line above, before the map
                                            // is built, because OnMapReady reads it.
                                            SetTracking1(_LinearLayout);
                                        }
                                        else
                                        {
                                            // A failed lookup shows the same text as a lost
                                            // connection.
                                            AddNoticesMsg(_LinearLayout, "Internet Connection", "Error occur , Please check internet connection and try again.");
                                        }

                                    }
                                    else if (ActiveDate.Date < CurrentDate.Date) { AddNoticesMsg(_LinearLayout, "Notification", "Dear customer your trip has expired"); }
                                    else { AddNoticesMsg(_LinearLayout, "Notification", "Your trip is not active yet for the tracking"); }
                                }
                                else
                                {
                                    AddNoticesMsg(_LinearLayout, "Notification", "Invalid phone number or refrence code.");
                                }
                            }
                            else
                            {
                                GpsMsg(_LinearLayout);
                            }
                        }
                        else
                        {
                            AddNoticesMsg(_LinearLayout, "Internet Connection", "Error occur , Please check internet connection and try again.");
                        }
                    }
                    else { AddNoticesMsg(_LinearLayout, "Notification", "Provide your phone number and refrence code."); }
                };
            }
            catch (Exception ex) { base.OnBackPressed(); }
        }

        /// <summary>
        /// Shows a title and a message with a Retry button in place of the current view. Every
        /// notice and error in the form flow goes through here.
        /// </summary>
        private void AddNoticesMsg(LinearLayout _LinearLayout, string title, string message)
        {
            try
            {
                var Margin = new ClassicGlobalLayout().GlobalDirectMarginPx(this, new int[] { 16, 8, 15, 8 });
                Mark.SetPadding(Margin[0], Margin[1], Margin[2], Margin[3]);
                Mark.SetTextSize(new DisplayCreator(this).ComplexUnitType(), 20);
                Mark.Text = "Live Travel Tracking";
                preview.Visibility = ViewStates.Invisible;
                FrameLayOut.SetBackgroundColor(global::Android.Graphics.Color.White);

                _LinearLayout.RemoveAllViews();
                _LinearLayout.BaselineAligned = false;
                _LinearLayout.SetGravity(GravityFlags.Center);
                var Size = new ClassicGlobalLayout().GlobalLayout(this, 60, 60);

                var MarginComp = new ClassicGlobalLayout().GlobalDirectMarginPx(this, new int[] { 20, 70, 20, 5 });

                var Marginless = new ClassicGlobalLayout().GlobalDirectMarginPx(this, new int[] { 0, 0, 0, 0 });

                // MarginComp[1] plus 15 gives the title extra top space above the message.
                _LinearLayout.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this), 3, -1, -2, new int[] { 00, 0, 0, 0 }, new int[] { 20, MarginComp[1] + 15, 20, 5 }, global::Android.Graphics.Color.Black, 24, global::Android.Graphics.Color.Transparent, 0, title, TextAlignment.Center, PaintFlags.LinearText, GravityFlags.Center));
                _LinearLayout.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this), 3, -1, -2, new int[] { 00, 0, 0, 0 }, new int[] { 20, 10, 20, 10 }, global::Android.Graphics.Color.Gray, 14, global::Android.Graphics.Color.Transparent, 0, message, TextAlignment.Center, PaintFlags.LinearText, GravityFlags.Center));

                GradientDrawable FirstNameBack1x = new GradientDrawable();
                FirstNameBack1x.SetColor((int)global::Android.Graphics.Color.White);
                FirstNameBack1x.SetStroke(1, global::Android.Graphics.Color.LightGray);
                FirstNameBack1x = new GradientDrawable();
                FirstNameBack1x.SetColor((int)global::Android.Graphics.Color.LightGray);
                FirstNameBack1x.SetStroke(1, global::Android.Graphics.Color.Gray);
                FirstNameBack1x.SetCornerRadius(3f);
                FirstNameBack1x.SetShape(ShapeType.Rectangle);// set shape   

                var Button = new Button(this);
                _LinearLayout.AddView(new ButtonCreator(this).CreateSubStandardButton(Button, 9, -2, -2, new int[] { 20, 27, 20, 40 }, new int[] { 30, 9, 30, 9 }, "Retry", 15, global::Android.Graphics.Color.Black, global::Android.Graphics.Color.Blue, 0));
                Button.Background = FirstNameBack1x;


                // Retry re-runs the connectivity check. On success it rebuilds an empty form;
                // otherwise it redraws this view with the connection error, whatever the original
                // message was.
                Button.Click += async (s, e) =>
                {
                    var JMessage = await new Connections(this).IsConnectionSuccess();
                    if (!JMessage)
                    {
                        JMessage = await new Connections(this).IsConnectionSuccessPingHost();
                    }

                    if (JMessage)
                    {
                        AddNotices(_LinearLayout);
                    }
                    else
                    {
                        AddNoticesMsg(_LinearLayout, "Internet Connection", "Error occur , Please check internet connection and try again.");
                    }
                };
            }
            catch (Exception ex) { base.OnBackPressed(); }
        }


        /// <summary>
        /// Replaces the form with a spinner and a Please wait line while LoadStatus and the
        /// destination lookup run. It stays until the result leads to another state builder.
        /// </summary>
        private void AddProgressBar(LinearLayout _LinearLayout, double Interval)
        {
            try
            {
                var Margin = new ClassicGlobalLayout().GlobalDirectMarginPx(this, new int[] { 16, 8, 15, 8 });
                Mark.SetPadding(Margin[0], Margin[1], Margin[2], Margin[3]);
                Mark.SetTextSize(new DisplayCreator(this).ComplexUnitType(), 20);
                Mark.Text = "Live Travel Tracking";
                preview.Visibility = ViewStates.Invisible;
                FrameLayOut.SetBackgroundColor(global::Android.Graphics.Color.White);

                _LinearLayout.RemoveAllViews();
                _LinearLayout.BaselineAligned = false;
                _LinearLayout.SetGravity(GravityFlags.Center);

                var ImageIcon = new ProgressBar(this);
                // Vertical orientation stacks the text under the spinner.
                _LinearLayout.Orientation = Orientation.Vertical;
                var Size = new ClassicGlobalLayout().GlobalLayout(this, 60, 60);
                var MarginComp = new ClassicGlobalLayout().GlobalDirectMarginPx(this, new int[] { 20, 200, 20, 0 });
                LinearLayout.LayoutParams ImageIconParase = new LinearLayout.LayoutParams(Size[0], Size[1]);
                ImageIconParase.SetMargins(MarginComp[0], MarginComp[1], MarginComp[2], MarginComp[3]);
                ImageIconParase.Width = Size[0];
                ImageIconParase.Height = Size[1];
                ImageIcon.Id = 67843;
                ImageIcon.LayoutParameters = ImageIconParase;
                ImageIcon.SetBackgroundResource(Resource.Drawable.WhiteProgress);
                _LinearLayout.AddView(ImageIcon);
                ImageIcon.Animate();

                _LinearLayout.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this), 7883, -1, -2, new int[] { 00, 0, 0, 0 }, new int[] { 20, 5, 20, 5 }, global::Android.Graphics.Color.LightGray, 16, global::Android.Graphics.Color.Transparent, 0, "Please wait....", TextAlignment.Center, PaintFlags.LinearText, GravityFlags.Center));
            }
            catch (Exception ex) { base.OnBackPressed(); }
        }

        /// <summary>
        /// Shown when neither location provider is on. Its button either opens the settings screen
        /// or returns to the form.
        /// </summary>
        private void GpsMsg(LinearLayout _LinearLayout)
        {
            try
            {
                var Margin = new ClassicGlobalLayout().GlobalDirectMarginPx(this, new int[] { 16, 8, 15, 8 });
                Mark.SetPadding(Margin[0], Margin[1], Margin[2], Margin[3]);
                Mark.SetTextSize(new DisplayCreator(this).ComplexUnitType(), 20);
                Mark.Text = "Live Travel Tracking";
                preview.Visibility = ViewStates.Invisible;
                FrameLayOut.SetBackgroundColor(global::Android.Graphics.Color.White);

                _LinearLayout.RemoveAllViews();
                _LinearLayout.BaselineAligned = false;
                _LinearLayout.SetGravity(GravityFlags.Center);
                var Size = new ClassicGlobalLayout().GlobalLayout(this, 60, 60);

                var MarginComp = new ClassicGlobalLayout().GlobalDirectMarginPx(this, new int[] { 20, 70, 20, 5 });

                var Marginless = new ClassicGlobalLayout().GlobalDirectMarginPx(this, new int[] { 0, 0, 0, 0 });
                var ImageIcon = new ImageView(this);
                LinearLayout.LayoutParams ImageIconParase = new LinearLayout.LayoutParams(Size[0], Size[1]);
                ImageIconParase.SetMargins(MarginComp[0], MarginComp[1], MarginComp[2], MarginComp[3]);
                ImageIconParase.Width = Size[0];
                ImageIconParase.Height = Size[1];
                ImageIcon.LayoutParameters = ImageIconParase;
                ImageIcon.Id = 1151;
                ImageIcon.SetBackgroundColor(global::Android.Graphics.Color.White);
                ImageIcon.SetPadding(Marginless[0], Marginless[1], Marginless[2], Marginless[3]);
                ImageIcon.SetImageResource(Resource.Drawable.GPSWhite);
                _LinearLayout.AddView(ImageIcon);

                _LinearLayout.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this), 3, -1, -2, new int[] { 00, 0, 0, 0 }, new int[] { 20, 15, 20, 5 }, global::Android.Graphics.Color.Black, 24, global::Android.Graphics.Color.Transparent, 0, "Location", TextAlignment.Center, PaintFlags.LinearText, GravityFlags.Center));
                _LinearLayout.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this), 3, -1, -2, new int[] { 00, 0, 0, 0 }, new int[] { 20, 10, 20, 28 }, global::Android.Graphics.Color.Gray, 14, global::Android.Graphics.Color.Transparent, 0, "Dear customer your smart phone GPS and Network is turn Off.  Please kindly click on the button below and turn On GPS and Nekwork Service.", TextAlignment.Center, PaintFlags.LinearText, GravityFlags.Center));

                GradientDrawable FirstNameBack1x = new GradientDrawable();
                FirstNameBack1x.SetColor((int)global::Android.Graphics.Color.White);
                FirstNameBack1x.SetStroke(1, global::Android.Graphics.Color.LightGray);
                FirstNameBack1x = new GradientDrawable();
                FirstNameBack1x.SetColor((int)global::Android.Graphics.Color.LightGray);
                FirstNameBack1x.SetStroke(1, global::Android.Graphics.Color.Gray);
                FirstNameBack1x.SetCornerRadius(3f);
                FirstNameBack1x.SetShape(ShapeType.Rectangle);// set shape   

                var Button = new Button(this);
                _LinearLayout.AddView(new ButtonCreator(this).CreateSubStandardButton(Button, 9, -2, -2, new int[] { 00, 10, 0, 0 }, new int[] { 30, 10, 30, 10 }, "Turn On GPS", 14, global::Android.Graphics.Color.Black, global::Android.Graphics.Color.Blue, 0));
                Button.Background = FirstNameBack1x;


                Button.Click += (j, c) =>
                {
                    Connections _Connections = new Connections(this);
                    // If both providers are still off, the settings screen from
                    // ClassicCheckGPSServices is started. Returning from it redraws nothing, so
                    // the user presses the button again; once a provider is on, that press
                    // rebuilds the form.
                    if (!_Connections.GPS_Enabled && !_Connections.Isnetwork_Enabled)
                    {
                        StartActivity(new ClassicCheckGPSServices(this, savedInstanceState).LunchSettings());
                    }
                    else
                    {
                        AddNotices(_LinearLayout);
                    }
                };
            }
            catch (Exception ex) { base.OnBackPressed(); }
        }
        /// <summary>
        /// Calls the base back handling directly, so the override below does not turn off the
        /// location layer or call RemoveAllReadClient on this path.
        /// </summary>
        private void Back_btn(object sender, EventArgs e)
        {
            try
            {
                base.OnBackPressed();
            }
            catch (Exception ex) { string message = ex.Message; }
        }

        /// <summary>
        /// Hides the soft keyboard through the activity, and any error is ignored.
        /// </summary>
        public void OnHideKeyBoard(object sender, EventArgs e)
        {
            try
            {
                new HiddenKeyboard(this).HideKeybyActivity(global::Android.Views.InputMethods.HideSoftInputFlags.NotAlways);
            }
            catch (Exception ex) { }
        }

        /// <summary>
        /// Posts the reference and phone number to the payment status endpoint and reduces the
        /// reply to either the model or false.
        /// </summary>
        private async Task<object> LoadStatus(string Refrence, string PhoneNumber)
        {
            try
            {
                var FullDetails =  await new ProvideMainBookingDetails(this).GetCurrentOnlinePaymentStatus( new ApiClientDevelopmentSettingsUrl().CurrentOnlinePaymentStatusUrl, Refrence, PhoneNumber, HttpMethod.Post);

                // The model is returned only when it has at least one detail. An empty list falls
                // through to false, which the caller shows as an invalid reference.
                if (FullDetails != null && FullDetails is RootClassicPaymentStatusModel && (FullDetails as RootClassicPaymentStatusModel).data.Details.Count > 0) { return FullDetails as RootClassicPaymentStatusModel; }
                else if (FullDetails is int)
                {
                    // Integer replies are codes from ProvideMainBookingDetails. Every code,
                    // including 20, 15 and 5, becomes false.
                    switch (int.Parse(FullDetails.ToString()))
                    {
                        case 20: return false;
                        case 15: return false;
                        case 5:
                        default:
                            int ret = int.Parse(FullDetails.ToString());
                            return false;
                    }
                }
                else
                {
                    return false;
                }

           }
            catch (Exception ex) { return false; }
        }

        /// <summary>
        /// Every activity this screen starts, including the share targets and the settings screen,
        /// gets the enter transition.
        /// </summary>
        public override void StartActivity(Intent intent)
        {
            base.StartActivity(intent);
            this.OverridePendingTransitionEnter();
        }

        /// <summary>
        /// Finishing applies the exit transition after base.Finish.
        /// </summary>
        public override void Finish()
        {
            base.Finish();
            this.OverridePendingTransitionExit();
        }
        /// <summary>
        /// Turns the location layer off first so no more fixes reach the MyLocationChange handler,
        /// then calls RemoveAllReadClient before the base back handling and the exit transition.
        /// </summary>
        public override void OnBackPressed()
        {
            if (map != null)
            {
                map.MyLocationEnabled = false;
            }
            ProvideMainBookingDetails.RemoveAllReadClient();
            base.OnBackPressed();
            this.OverridePendingTransitionExit();
        }
        protected void OverridePendingTransitionEnter()
        {
            OverridePendingTransition(Resource.Drawable.activity_fade2_in, Resource.Drawable.activity_fade2_out);
        }

        /// <summary>
        /// The exit transition uses the same pair of fade resources as the enter transition.
        /// </summary>
        protected void OverridePendingTransitionExit()
        {
            OverridePendingTransition(Resource.Drawable.activity_fade2_in, Resource.Drawable.activity_fade2_out);
        }

    }
}
