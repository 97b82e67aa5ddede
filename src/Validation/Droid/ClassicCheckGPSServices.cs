/*
 * Finds bookable bus routes whose departure terminal lies near the device and draws them into a
 * shared layout; it also builds intents that open system settings screens. StartTimer polls every
 * second until Updatelocation has loaded states, their departure terminals, the terminal list and
 * each terminal's destinations, and CompareRoutes has matched these into candidate routes. A GPS
 * helper is then started once, and a second one-second timer drives IsRoundMap. IsRoundMap
 * measures the distance to each candidate terminal, queries travel time and the next day's vehicle
 * counts, and passes the routes in range to SetView on the UI thread. IsAllowPush and
 * IsMeasuringDistances keep ticks from overlapping, while TimerAction and AddMins space out
 * redraws. When no candidates remain, the route timer stops and the terminal search starts again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Locations;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using ApiServiceModel.Shared;
using ApiServices.Droid;
using PELVETEC.OnlineBooking.Android;
using InterfaceCreator.Droid;
using Model.Droid;

namespace Validation.Droid
{
    /// <summary>
    /// Each instance keeps its own timers and loaded lists. BodyBooking is static, though, so every
    /// instance draws into the layout most recently passed to StartTimer.
    /// </summary>
    public class ClassicCheckGPSServices
    {
        /// <summary>
        /// Minutes that must pass after TimerAction before IsRoundMap redraws. It starts at 0 and
        /// becomes 6 during the second redraw, so the first two redraws come without waiting and
        /// later ones come at least six minutes apart.
        /// </summary>
        private int AddMins;
        /// <summary>
        /// Holds the last bus availability result. GetAvaiableBuses empties its details list before
        /// each fetch, and IsFoundMatchRoute sets it to null.
        /// </summary>
        private BusAvailableModel BusDetails;
        /// <summary>
        /// One-second poll that retries Updatelocation until routes load. StartTimer replaces it
        /// with a new instance on every call.
        /// </summary>
        private System.Timers.Timer TerminalSearchTimer;
        /// <summary>
        /// Candidate routes built by CompareRoutes, one per matching destination at an enabled
        /// terminal. IsRoundMap writes its measured results onto these same objects.
        /// </summary>
        private List<RouteForCurrentBookingLocation> RoutesForLocationBooking = new List<RouteForCurrentBookingLocation>();
        /// <summary>
        /// Routes from the latest IsRoundMap pass that were in range and received both a valid
        /// travel time and vehicle counts. SetView draws this list.
        /// </summary>
        private  List<RouteForCurrentBookingLocation> MainRoutesForLocationBooking = new List<RouteForCurrentBookingLocation>();
        /// <summary>
        /// Start of the refresh clock. It is set in the constructor and again after each redraw in
        /// SetView.
        /// </summary>
        private DateTime TimerAction { get; set; }
        /// <summary>
        /// Drives Dispatcher_Tick once candidate routes exist. A new instance is created on each
        /// successful Updatelocation.
        /// </summary>
        private System.Timers.Timer RouteTimer;
        /// <summary>
        /// States from LoadStates as Id/Name pairs. LoadTerminals sends one request per entry.
        /// </summary>
        private List<ItemPickModel> _StateItemPickModel = new List<ItemPickModel>();
        /// <summary>
        /// Position source created on the first successful Updatelocation and kept after that;
        /// IsRoundMap reads its Geo positions.
        /// </summary>
        private ClassicGPSServices Gps;
        /// <summary>
        /// Departure terminals from LoadTerminals, each tagged with the id and name of its state.
        /// </summary>
        private List<DepartingLocationModel> _DeparturePickModel = new List<DepartingLocationModel>();
        /// <summary>
        /// Destinations from LoadRoute, each carrying its departure terminal and state, so
        /// CompareRoutes can match them against terminals.
        /// </summary>
        private List<AllDestinationLocationModel> _DestinationPickModel = new List<AllDestinationLocationModel>();
        /// <summary>
        /// False until the first redraw. IsRoundMap uses it to raise AddMins to 6 from the second
        /// redraw onward.
        /// </summary>
        private bool IsFirstLoading;
        /// <summary>
        /// Stays true while an IsRoundMap pass is measuring and awaiting, so later ticks skip. It
        /// is released in IsRoundMap when nothing gets drawn, on exceptions, and in SetView after
        /// drawing.
        /// </summary>
        private bool IsMeasuringDistances;
        private bool IsCompareRoutes;
        /// <summary>
        /// Layout the route list is drawn into. Because it is static, it is shared by all instances
        /// and set by StartTimer.
        /// </summary>
        static LinearLayout BodyBooking;
        /// <summary>
        /// Terminal list with coordinates, address and phones, loaded by LoadRoute. CompareRoutes
        /// pairs its entries with destinations by departure id.
        /// </summary>
        private ClassicHeadTerminalModel TerminalLocation = new ClassicHeadTerminalModel();
        private bool IsLoadDestinationTerminalFinish;

        private ClassicGPSServices gps;
        private Bundle extras;
        private LocationManager lm;
        private readonly Activity _content;

        private bool IsAllowPush;
        private bool IsLoadTerminalFinish;
        /// <summary>
        /// Views this class added to BodyBooking. SetView removes exactly these on the next redraw
        /// and leaves the layout's other children in place.
        /// </summary>
        private readonly List<View> RenderedViews = new List<View>();



        /// <summary>
        /// The refresh clock starts at construction. With AddMins at 0, the first measured routes
        /// can therefore be drawn at once. extras is later handed to ClassicGPSServices.
        /// </summary>
        public ClassicCheckGPSServices(Activity _content, Bundle extras)
        {
            this._content = _content;
            this.lm = (LocationManager)_content.GetSystemService(Context.LocationService);
            this.extras = extras;
            this.TimerAction = DateTime.Now;
        }

        /// <summary>
        /// Returns an intent for the location source settings screen, the same action that
        /// LocationSourceSettings uses. The caller has to start it.
        /// </summary>
        public Intent LunchSettings()
        {
            return new Intent(Android.Provider.Settings.ActionLocationSourceSettings);
        }

        public Intent NetworkOperatorSettings()
        {
            return new Intent(Android.Provider.Settings.ActionNetworkOperatorSettings);
        }

        public Intent DataRoamingSettings()
        {
            return new Intent(Android.Provider.Settings.ActionDataRoamingSettings);
        }
        /// <summary>
        /// Targets a settings activity by explicit package and class name instead of a public
        /// action, so it only opens where the settings app contains that class. SetFlags replaces
        /// any earlier flags with NewTask and ClearTop.
        /// </summary>
        public Intent DataUsageSettings()
        {
            var mobileData = new Intent(Intent.ActionMain, null);
            mobileData.SetComponent(new ComponentName(
                                    "com.android.settings",
                                    "com.android.settings.Settings$DataUsageSummaryActivity"));
            mobileData.SetFlags(ActivityFlags.NewTask | ActivityFlags.ClearTop);
            return mobileData;
        }

        /// <summary>
        /// Explicit WiFi settings class with the main action and no flags. showWifiScreenSafe
        /// builds a similar intent with the launcher category and NewTask added.
        /// </summary>
        public Intent WifiSettingsByClass()
        {
            var intent = new Intent(Intent.ActionMain);
            intent.SetClassName("com.android.settings", "com.android.settings.wifi.WifiSettings");
            return intent;
        }

        /// <summary>
        /// Carries only an explicit component and sets no action, so it resolves purely by class
        /// name.
        /// </summary>
        public Intent WirelessSettingsByClass()
        {
            var t = new Intent();
            t.SetComponent(new ComponentName("com.android.settings", "com.android.settings.WirelessSettings"));
            return t;
        }

        /// <summary>
        /// Same action as WirelessAndNetworkSettings.
        /// </summary>
        public Intent WirelessSettings()
        {
            return new Intent(Android.Provider.Settings.ActionWirelessSettings);
        }



        public Intent LocationSourceSettings()
        {
            return new Intent(Android.Provider.Settings.ActionLocationSourceSettings);
        }

        public Intent WirelessAndNetworkSettings()
        {
            return new Intent(Android.Provider.Settings.ActionWirelessSettings);
        }

        public Intent WifiSettings()
        {
            return new Intent(Android.Provider.Settings.ActionWifiSettings);
        }

        /// <summary>
        /// Unlike the other builders, this method starts the activity itself and also returns the
        /// intent. If building or starting throws, it returns null. The package URI built from the
        /// activity's own package name points the details screen at this app. NoHistory and
        /// ExcludeFromRecents keep the settings screen out of the back stack and recents.
        /// </summary>
        public static Intent OpenAppDetailsSettings(Activity context)
        {
            try
            {
                Intent t = new Intent();
                t.SetAction(Android.Provider.Settings.ActionApplicationDetailsSettings);
                var uri = Android.Net.Uri.FromParts("package", context.PackageName, null);
                t.AddCategory(Intent.CategoryDefault);
                t.SetData(uri);
                t.AddFlags(ActivityFlags.NewTask);
                t.AddFlags(ActivityFlags.NoHistory);
                t.AddFlags(ActivityFlags.ExcludeFromRecents);
                context.StartActivity(t);
                return t;
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Returns the intent without starting it, or null if building it throws. SetFlags leaves
        /// NewTask as the only flag.
        /// </summary>
        public Intent showWifiScreenSafe()
        {
            try
            {
                Intent intent = new Intent(Intent.ActionMain, null);
                intent.AddCategory(Intent.CategoryLauncher);
                ComponentName cn = new ComponentName("com.android.settings", "com.android.settings.wifi.WifiSettings");
                intent.SetComponent(cn);
                intent.SetFlags(ActivityFlags.NewTask);
                return intent;
            }
            catch (Exception ex)
            {
                return null;
            }
        }


        /// <summary>
        /// Same action as DataRoamingSettings.
        /// </summary>
        public Intent RoamingSettings()
        {
            return new Intent(Android.Provider.Settings.ActionDataRoamingSettings);
        }
        /// <summary>
        /// Rebuilds the state list from the states endpoint. It returns true only when the result
        /// is a Response with at least one state, and false for any other result or exception. The
        /// list is cleared first, so a failed call leaves it empty.
        /// </summary>
        private async Task<bool> LoadStates()
        {
            try
            {
                _StateItemPickModel.Clear();
                var NewResult = await new ProvideMainBookingDetails(this._content).GetAllStates1(new ApiClientDevelopmentSettingsUrl().GetBookingStatesUrl, System.Net.Http.HttpMethod.Get);
                if (NewResult != null && NewResult is Response && (NewResult as Response).StateDetails.Count > 0)
                {
                    foreach (StatesModel item in (NewResult as Response).StateDetails)
                    {
                        _StateItemPickModel.Add(new ItemPickModel
                        {
                            Id = item.Id.ToString(),
                            Name = item.Name
                        });
                    }
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
        /// <summary>
        /// The layout goes into static BodyBooking first, because every later redraw and every
        /// restart reuses it. Every failure path in Updatelocation calls back here, so a failed
        /// load is retried about one second later.
        /// </summary>
        public void StartTimer(LinearLayout _LinearLayout)
        {

            BodyBooking = _LinearLayout;


            // Stopping the previous timer before replacing it keeps two search timers from ticking
            // at once.
            TerminalSearchTimer?.Stop();
            IsAllowPush = false;
            TerminalSearchTimer = new System.Timers.Timer();

            // The handler runs on a thread-pool thread, not the UI thread, because the timer has
            // no synchronizing object.
            TerminalSearchTimer.Elapsed += async (s, e) =>
            {
                // Only one tick may start Updatelocation while it is running. The success path and
                // StartTimer set IsAllowPush back to false.
                if (!IsAllowPush)
                {
                    IsAllowPush = true;

                    await this.Updatelocation();
                }
            };
            TerminalSearchTimer.Interval = 1000;
            TerminalSearchTimer.Start();
        }
        /// <summary>
        /// The steps must run in this order because each one reads what the previous one left
        /// behind. LoadTerminals reads the states from LoadStates, LoadRoute reads the departures
        /// from LoadTerminals, and CompareRoutes matches LoadRoute's destinations against its
        /// terminal list. A false result or an exception at any step restarts the search timer
        /// instead of moving on.
        /// </summary>
        public async Task Updatelocation()
        {
            try
            {
                if (await this.LoadStates())
                {
                    if (await this.LoadTerminals())
                    {
                        if (await this.LoadRoute())
                        {
                            if (CompareRoutes(_DestinationPickModel, TerminalLocation))
                            {
                                // The GPS helper is created and started only once per instance,
                                // and later successful searches reuse it. Minutes is set to 3
                                // before Start is called.
                                if(Gps == null)
                                {
                                    Gps = new ClassicGPSServices(_content, extras);
                                    Gps.Minutes = 3;
                                    Gps.Start(DateTime.Now);
                                }
                               
                                // A fresh route timer is created for each successful search.
                                // Dispatcher_Tick stops it once the candidate list is empty.
                                RouteTimer = new System.Timers.Timer();

                                RouteTimer.Interval = 1000;
                                RouteTimer.Elapsed += Dispatcher_Tick;

                                TerminalSearchTimer.Interval = 1000;
                                // Stopping the search timer here hands control to the route timer.
                                // From this point only Dispatcher_Tick ticks until it restarts the
                                // search.
                                TerminalSearchTimer.Stop();
                                this.IsAllowPush = false;
                                RouteTimer.Start();
                                return;
                            }
                            else
                            {
                                this.StartTimer(BodyBooking);
                                return;
                            }
                        }
                        else
                        {
                            this.StartTimer(BodyBooking);
                            return;
                        }
                    }
                    else
                    {
                        this.StartTimer(BodyBooking);
                        return;
                    }
                }
                else
                {
                    this.StartTimer(BodyBooking);
                    return;
                }
            }
            catch (Exception ex)
            {
               // An exception from any load step also falls back to the polling loop.
               this.StartTimer(BodyBooking);
            }
        }
        /// <summary>
        /// Runs every second on a timer thread. While candidates exist it measures them. When the
        /// list is empty it clears the destinations, restarts the terminal search and stops its own
        /// timer. Exceptions are swallowed, so a failed tick just waits for the next one.
        /// </summary>
        private async void Dispatcher_Tick(object sender, EventArgs e)
        {
            try
            {
                if (RoutesForLocationBooking.Count > 0)
                {
                    await this.IsRoundMap(RoutesForLocationBooking);
                }


                if (RoutesForLocationBooking.Count <= 0)
                {
                    _DestinationPickModel.Clear();

                    this.StartTimer(BodyBooking);
                    RouteTimer.Stop();
                    return;
                }
            }
            catch (Exception ex)
            {
            }
        }
        /// <summary>
        /// Keeps the routes whose terminal is within 5.2 km of the device. For each one it fetches
        /// the travel time and tomorrow's vehicle counts, and renders them once the refresh
        /// interval has passed. IsMeasuringDistances blocks overlapping runs from one-second ticks while awaits
        /// are pending. It is cleared in SetView, or here when nothing is in range.
        /// </summary>
        private async Task<bool> IsRoundMap(List<RouteForCurrentBookingLocation> RoutesForLocationBooking)
        {
            bool IsCompleted = false;
            try
            {
                // The pass runs only when the GPS helper says it can get a position, all three
                // positions are present and no earlier pass is still measuring; otherwise the
                // method returns false. Gps is never null here, because Updatelocation creates it
                // before starting the route timer.
                if (Gps.Geo != null && Gps.Geo.CanGetPosition && !IsMeasuringDistances && Gps.Geo.Geoposition != null && Gps.Geo.Geoposition1 != null && Gps.Geo.Geoposition2 != null)
                {
                    IsMeasuringDistances = true;
                    RouteTimer.Interval = 1000;
                    // The device coordinates start at 0,0 and are replaced by the first non-null
                    // position, checked in the order Geoposition, Geoposition2, Geoposition1.
                    double FoundLatitude = 0;
                    double FoundLongitude = 0;
                    if (Gps.Geo.Geoposition != null)
                    {
                        FoundLatitude = Gps.Geo.Geoposition.Latitude;
                        FoundLongitude = Gps.Geo.Geoposition.Longitude;
                    }
                    else if (Gps.Geo.Geoposition2 != null)
                    {
                        FoundLatitude = Gps.Geo.Geoposition2.Latitude;
                        FoundLongitude = Gps.Geo.Geoposition2.Longitude;
                    }
                    else if (Gps.Geo.Geoposition1 != null)
                    {
                        FoundLatitude = Gps.Geo.Geoposition1.Latitude;
                        FoundLongitude = Gps.Geo.Geoposition1.Longitude;
                    }

                 
                    // The in-range list is rebuilt from scratch on each pass. A route that moves
                    // out of range or loses its API data therefore drops out of the next redraw.
                    MainRoutesForLocationBooking.Clear();
                    foreach (RouteForCurrentBookingLocation locationroute in RoutesForLocationBooking)
                    {
                        // Returns the distance in the unit that the measure's Kilometers string
                        // selects in Distance, and compares it with 5.2.
                        double Distance = this.Distance(locationroute.Latitude, locationroute.Longitude, FoundLatitude, FoundLongitude, new ClassicGEOLocationMeasure().Kilometers);
                        double MaximumKM = 5.2;
                        if (Distance <= MaximumKM)
                        {



                            // Each route in range needs two network calls, run one after the
                            // other: travel time from device to terminal through the Distance
                            // Matrix URL, and vehicle counts for the next day. A pass with several
                            // routes in range can therefore span many ticks, which
                            // IsMeasuringDistances covers.
                            ClassicGoogleMapRespones GetDuration =await new ProvideMainBookingDetails(this._content).GetCurrentPostionFromGoogleApi(new ApiClientDevelopmentSettingsUrl().GoogleApiMapDistanceMatrixUrl(FoundLatitude, FoundLongitude, locationroute.Latitude, locationroute.Longitude));
                            double[] TotalBuses =await  this.GetAvaiableBuses(locationroute);
                            // The route is kept only if the vehicle counts are non-null and
                            // non-empty, and the Distance Matrix status starts with "OK" with at
                            // least one row and both address lists non-empty.
                            if (GetDuration != null && TotalBuses != null && GetDuration.Rows.Count > 0 && GetDuration.Status != null && GetDuration.Status.StartsWith("OK") && GetDuration.Destination_Addresses.Count > 0 && GetDuration.Origin_addresses.Count > 0 && TotalBuses.Length > 0)
                            {
                                RouteForCurrentBookingLocation obj = new RouteForCurrentBookingLocation();
                                // After this assignment obj is the same instance as locationroute.
                                // The fields below are therefore written onto the entry in
                                // RoutesForLocationBooking, and the object created just above is
                                // discarded.
                                obj = locationroute;
                                // The indexes follow GetAvaiableBuses: 0 luxury, 1 sprinter, 2
                                // total of all vehicles, 3 sienna, 4 Haice.
                                obj.TotalLongBus = TotalBuses[0];
                                obj.TotalSprinter = TotalBuses[1];
                                obj.TotalVechicle = TotalBuses[2];
                                obj.TotalCar = TotalBuses[3];
                                obj.TotalBus = TotalBuses[4];
                                // Takes the duration text from the first element of the first row.
                                obj.Time = "Minimum Duration: " + GetDuration.Rows[0].Elements[0].Duration.MasuredDuration;
                                obj.Distance = Distance;
                                // FormatDistance1 also receives both points so it can recompute
                                // the value in meters for short distances.
                                obj.KilometerDisplay = FormatDistance1(Distance, locationroute.Latitude, locationroute.Longitude, FoundLatitude, FoundLongitude);
                                obj.GeoPostionPoint = Gps.Geo;
                                obj.GoogleRows.AddRange(GetDuration.Rows);

                                obj.GoogleOrigin_addresses.AddRange(GetDuration.Origin_addresses);

                                obj.GoogleDestination_Addresses.AddRange(GetDuration.Destination_Addresses);
                                this.MainRoutesForLocationBooking.Add(obj);
                            }
                        }
                    }

                    // A redraw requires that AddMins minutes have passed since TimerAction, by
                    // both the clock comparison and the span's Minutes part. Example: AddMins 6,
                    // TimerAction 10:00, now 10:07 gives a deadline of 10:06, which has passed,
                    // and t.Minutes 7 ≥ 6, so the routes are drawn. At 10:04, t.Minutes is 4 and
                    // nothing is drawn.
                    if (MainRoutesForLocationBooking != null && MainRoutesForLocationBooking.Count > 0)
                    {
                        bool IsValidTimeChacked = false;
                        DateTime currentTime = this.TimerAction;
                        DateTime newtime = DateTime.Now;
                        DateTime TotalTimeSecond = currentTime.AddMinutes(this.AddMins);
                        var CurrentDateTime = newtime;
                        TimeSpan t = CurrentDateTime - this.TimerAction;
                        if (CurrentDateTime >= TotalTimeSecond)
                            IsValidTimeChacked = true;

                        if (t.Minutes >= this.AddMins && IsValidTimeChacked)
                        {
                            // The check comes before IsFirstLoading is set. The first redraw
                            // therefore leaves AddMins at 0, and the second raises it to 6.
                            if (IsFirstLoading)
                                AddMins = 6;
                            IsCompleted = true;
                            
                            IsFirstLoading = true;
                            RouteTimer.Interval = 1000;
                            // SetView touches views, so it is posted to the UI thread.
                            // IsMeasuringDistances stays true until SetView finishes, which keeps
                            // ticks from starting a new pass in the meantime.
                            _content.RunOnUiThread(() => this.SetView(MainRoutesForLocationBooking));
                        }
                        else
                        {
                            // Too early to redraw: the flag is released so the next tick measures
                            // again with fresh positions.
                            this.IsMeasuringDistances = false;
                        }
                    }
                    else
                    {
                        // No route is in range, so nothing is drawn and the views from the last
                        // redraw stay on screen.
                        IsCompleted = false;
                        MainRoutesForLocationBooking.Clear();
                        this.RouteTimer.Interval = 1000;
                        this.IsMeasuringDistances = false;
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception anywhere in the pass releases the flag, so one failed call does not
                // block later measuring. The method returns true only when a redraw was posted.
                this.IsMeasuringDistances = false;
            }
            return IsCompleted;

        }
        /// <summary>
        /// Replaces the previously rendered header and route boxes in the shared layout with a new
        /// header and one box per route. It does nothing unless the
        /// layout already has children. It finishes by releasing IsMeasuringDistances and restarting the
        /// refresh clock.
        /// </summary>
        public void SetView(List<RouteForCurrentBookingLocation> MainRoutesForLocationBooking)
        {
            // Drawing, together with the flag release and clock reset at the end, happens only
            // when the layout exists and already has children.
            if (BodyBooking != null && BodyBooking.ChildCount > 0)
            {
                // Only views recorded by the previous call are removed, each from whatever parent
                // it currently has. A view that is already detached is skipped by the
                // null-conditional call.
                foreach (View OldView in RenderedViews)
                    (OldView.Parent as ViewGroup)?.RemoveView(OldView);
                RenderedViews.Clear();
                LinearLayout NewBodyBooking = new LinearLayout(_content)
                {
                    BaselineAligned = false,
                };
                NewBodyBooking.SetGravity(GravityFlags.Left);
                var NewBodyBookingParent = new ViewCreator(this._content).CreateStandardLinearLayout(NewBodyBooking, Orientation.Horizontal, 60900, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, new int[] { 0, 0, 0, 0 }, new int[] { 0, 0, 0, 0 }, Color.Transparent, 0);
                BodyBooking.AddView(NewBodyBookingParent);
                // The wrapper returned by ViewCreator is recorded, not the inner layout, because
                // the wrapper is what was added to BodyBooking and what the next call must remove.
                RenderedViews.Add(NewBodyBookingParent);

                //================== Headers ==================================
                string Text = "";

                // Header wording: 0 routes gives "No Terminal Found", 1 route the singular form,
                // and more the plural, e.g. 3 gives "3  Routes found close to your current
                // location". IsRoundMap only calls with a non-empty list.
                if (MainRoutesForLocationBooking.Count <= 0)
                    Text = "No Terminal Found";

                if (MainRoutesForLocationBooking.Count == 1)
                    Text = MainRoutesForLocationBooking.Count + "  Route found close to your current location";

                if (MainRoutesForLocationBooking.Count > 1)
                    Text = MainRoutesForLocationBooking.Count + "  Routes found close to your current location";
                NewBodyBooking.AddView(new DisplayCreator(_content).SetSubStandardTextView(new TextView(_content), 1112, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, new int[4], new int[4] { 20, 8, 20, 8 }, Color.Black, 14, Color.Transparent, 0, Text, TextAlignment.Center, PaintFlags.LinearText, GravityFlags.Left));

                // Index counts from 1 for each route. Only the first box gets a top margin of 20,
                // which separates the list from the header, and Index is added to the numeric
                // constants passed to the creators so each route's values differ.
                int Index = 0;
                int TopMargin = 0;
                if (MainRoutesForLocationBooking.Count > 0)
                {
                    foreach (RouteForCurrentBookingLocation Route in MainRoutesForLocationBooking)
                    {
                        Index++;
                        if (Index <= 1)
                            TopMargin = 20;
                        else
                            TopMargin = 0;

                        // Background of each route box: a white rectangle with a 1-pixel light
                        // gray border and square corners.
                        var shape = new Android.Graphics.Drawables.GradientDrawable();
                        shape.SetColor(Color.White);
                        shape.SetStroke(1, Color.LightGray);
                        shape.SetCornerRadius(0);
                        shape.SetShape(Android.Graphics.Drawables.ShapeType.Rectangle);

                        LinearLayout RouteBox = new LinearLayout(_content);
                        // The box holds, top to bottom: state, terminal and destination, vehicle
                        // counts, distance, travel time, and a bottom row with the date and the
                        // two buttons.
                        var RouteBoxParent = new ViewCreator(this._content).CreateStandardLinearLayout(RouteBox, Orientation.Vertical, Index, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, new int[] { 0, TopMargin, 0, 0 }, new int[] { 10, 5, 10, 5 }, Color.Transparent, 0);
                        BodyBooking.AddView(RouteBoxParent);
                        RenderedViews.Add(RouteBoxParent);
                        RouteBox.Background = shape;

                        LinearLayout RowLayout = new LinearLayout(_content)
                        {
                            BaselineAligned = false,
                        };
                        RowLayout.SetGravity(GravityFlags.Left);
                        RouteBox.AddView(new ViewCreator(this._content).CreateStandardLinearLayout(RowLayout, Orientation.Horizontal, 1772 + Index, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, new int[4], new int[4], Color.Transparent, 0));

                        LinearLayout ItemLayout = new LinearLayout(_content)
                        {
                            BaselineAligned = false,
                        };
                        ItemLayout.SetGravity(GravityFlags.Left);
                        RowLayout.AddView(new ViewCreator(this._content).CreateStandardLinearLayout(ItemLayout, Orientation.Vertical, 12 + Index, ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent, new int[4], new int[4], Color.Transparent, 0));
                        ItemLayout.AddView(new DisplayCreator(_content).SetSubStandardTextView(new TextView(_content), 22 + Index, ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent, new int[4], new int[4] { 10, 3, 10, 3 }, Color.Black, 14, Color.Transparent, 0, "State : " + Route.StateName, TextAlignment.Center, PaintFlags.LinearText, GravityFlags.Left));

                        ItemLayout = new LinearLayout(_content)
                        {
                            BaselineAligned = false,
                        };
                        ItemLayout.SetGravity(GravityFlags.Left);
                        RouteBox.AddView(new ViewCreator(this._content).CreateStandardLinearLayout(ItemLayout, Orientation.Vertical, 112 + Index, ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent, new int[4], new int[4], Color.Transparent, 0));
                        ItemLayout.AddView(new DisplayCreator(_content).SetSubStandardTextView(new TextView(_content), 111 + Index, ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent, new int[4], new int[4] { 10, 3, 10, 3 }, Color.Gray, 12, Color.Transparent, 0, "Terminal & Destination : " + Route.DepartingName + " -> " + Route.DestinationName, TextAlignment.Center, PaintFlags.LinearText, GravityFlags.Left));

                        ItemLayout = new LinearLayout(_content)
                        {
                            BaselineAligned = false,
                        };
                        ItemLayout.SetGravity(GravityFlags.Left);
                        RouteBox.AddView(new ViewCreator(this._content).CreateStandardLinearLayout(ItemLayout, Orientation.Vertical, 15512 + Index, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, new int[4], new int[4], Color.Transparent, 0));
                        // The counts are doubles, so whole values print without decimals, e.g. 3
                        // prints as "3". They are shown in the order Haice, Sienna, Sprinter,
                        // Luxury, and the overall total at index 2 is not displayed.
                        ItemLayout.AddView(new DisplayCreator(_content).SetSubStandardTextView(new TextView(_content), 15511 + Index, ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent, new int[4], new int[4] { 10, 3, 10, 3 }, Color.Gray, 12, Color.Transparent, 0, "Haice Bus: " + Route.TotalBus + ", Sienna: " + Route.TotalCar + ", Sprinter Bus: " + Route.TotalSprinter + ", Luxury Bus: " + Route.TotalLongBus, TextAlignment.Center, PaintFlags.LinearText, GravityFlags.Left));

                        ItemLayout = new LinearLayout(_content)
                        {
                            BaselineAligned = false,
                        };
                        ItemLayout.SetGravity(GravityFlags.Left);
                        RouteBox.AddView(new ViewCreator(this._content).CreateStandardLinearLayout(ItemLayout, Orientation.Vertical, 85512 + Index, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, new int[4], new int[4], Color.Transparent, 0));
                        ItemLayout.AddView(new DisplayCreator(_content).SetSubStandardTextView(new TextView(_content), 85511 + Index, ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent, new int[4], new int[4] { 10, 3, 10, 3 }, Color.Gray, 12, Color.Transparent, 0, Route.KilometerDisplay, TextAlignment.Center, PaintFlags.LinearText, GravityFlags.Left));

                        ItemLayout = new LinearLayout(_content)
                        {
                            BaselineAligned = false,
                        };
                        ItemLayout.SetGravity(GravityFlags.Left);
                        RouteBox.AddView(new ViewCreator(this._content).CreateStandardLinearLayout(ItemLayout, Orientation.Vertical, 95512 + Index, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, new int[4], new int[4], Color.Transparent, 0));
                        ItemLayout.AddView(new DisplayCreator(_content).SetSubStandardTextView(new TextView(_content), 95511 + Index, ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent, new int[4], new int[4] { 10, 3, 10, 3 }, Color.Gray, 12, Color.Transparent, 0, Route.Time, TextAlignment.Center, PaintFlags.LinearText, GravityFlags.Left));

                        RowLayout = new LinearLayout(_content)
                        {
                            BaselineAligned = false,
                        };
                        RowLayout.SetGravity(GravityFlags.Left);
                        RouteBox.AddView(new ViewCreator(this._content).CreateStandardLinearLayout(RowLayout, Orientation.Horizontal, 17772 + Index, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, new int[4], new int[4], Color.Transparent, 0));

                        ItemLayout = new LinearLayout(_content)
                        {
                            BaselineAligned = false,
                        };
                        ItemLayout.SetGravity(GravityFlags.Left);
                        RowLayout.AddView(new ViewCreator(this._content).CreateStandardLinearLayout(ItemLayout, Orientation.Vertical, 1812 + Index, ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent, new int[4], new int[4], Color.Transparent, 0));
                        // Tomorrow, the same day GetAvaiableBuses queried, printed as
                        // day/month/year without zero padding.
                        DateTime DepartingDate = DateTime.Now.AddDays(1);
                        string DepartingText = "Departing Date : " + DepartingDate.Day + "/" + DepartingDate.Month + "/" + DepartingDate.Year;
                        ItemLayout.AddView(new DisplayCreator(_content).SetSubStandardTextView(new TextView(_content), 111 + Index, ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent, new int[4], new int[4] { 10, 3, 10, 3 }, Color.Gray, 12, Color.Transparent, 0, DepartingText, TextAlignment.Center, PaintFlags.LinearText, GravityFlags.Left));

                        ItemLayout = new LinearLayout(_content)
                        {
                            BaselineAligned = false,
                        };
                        ItemLayout.SetGravity(GravityFlags.Right);
                        // A right-aligned horizontal layout that holds the two buttons, address
                        // first and then booking with a left margin of 5.
                        RowLayout.AddView(new ViewCreator(this._content).CreateStandardLinearLayout(ItemLayout, Orientation.Horizontal, 14812 + Index, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, new int[4], new int[4], Color.Transparent, 0));

                        shape = new Android.Graphics.Drawables.GradientDrawable();
                        shape.SetColor(Color.Navy);
                        shape.SetStroke(1, Color.Blue);
                        shape.SetCornerRadius(5);
                        shape.SetShape(Android.Graphics.Drawables.ShapeType.Rectangle);
                        var AddressText = new TextView(_content);
                        ItemLayout.AddView(new DisplayCreator(_content).SetSubStandardTextView(AddressText, 367883 + Index, ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent, new int[4], new int[4] { 5, 3, 5, 3 }, Color.White, 13, Color.Gray, 0, "View Address", TextAlignment.Center, PaintFlags.LinearText, GravityFlags.Center));
                        AddressText.Background = shape;
                        AddressText.Click += new EventHandler(Address_Event);
                        AddressText.Tag = 7;

                        shape = new Android.Graphics.Drawables.GradientDrawable();
                        shape.SetColor(Color.DarkGreen);
                        shape.SetStroke(1, Color.DarkGreen);
                        shape.SetCornerRadius(5);
                        shape.SetShape(Android.Graphics.Drawables.ShapeType.Rectangle);
                        var BookText = new TextView(_content);
                        ItemLayout.AddView(new DisplayCreator(_content).SetSubStandardTextView(BookText, 367883 + Index, ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent, new int[4] { 5, 0, 0, 0 }, new int[4] { 5, 3, 5, 3 }, Color.White, 13, Color.Gray, 0, "Book Now", TextAlignment.Center, PaintFlags.LinearText, GravityFlags.Center));
                        BookText.Background = shape;
                        BookText.Click += new EventHandler(book_Event);
                        BookText.Tag = 1;
                    }
                }
                // Runs on the UI thread after drawing. The clock restarts from now, so the next
                // redraw waits AddMins minutes from this moment.
                IsMeasuringDistances = false;
                TimerAction = DateTime.Now;
            }
        }
        private  void book_Event(object sender, EventArgs e)
        {
        }
        private  void Address_Event(object sender, EventArgs e)
        {
        }
 
        /// <summary>
        /// Builds the distance label with one decimal, e.g. 3.46 gives "3.5 Km,". Values under 1
        /// are converted to meters and labelled Meters.
        /// </summary>
        private string FormatDistance1(double distance,double lat1,double lon1,double lat2,double lon2)
        {
            string measure = " Km,";
            // The meters value is recomputed from the same points, so it equals the kilometer
            // value times 1000. Example: 0.45 becomes 450, giving "450.0 Meters,".
            if (distance < 1)
            {
                distance = this.Distance(lat1, lon1, lat2, lon2, new ClassicGEOLocationMeasure().Kilometers) * 1000;
                measure = " Meters,";
            }
           
            // The format rounds to one decimal using the current culture's decimal separator.
            return "Distance from your current location to the Terminal: " + string.Format(("{0:0.0}{1}"), distance, measure);
        }

        /// <summary>
        /// Returns five counts for the route's departure and destination on the next day. It
        /// returns null when the call throws, yields something other than a BusAvailableModel, or
        /// lists no vehicles, and IsRoundMap then drops the route.
        /// </summary>
        private async Task<double[]> GetAvaiableBuses(RouteForCurrentBookingLocation CurrentBooking)
        {
            double[] BusCount = new double[5];
            try
            {
                // The previous details are emptied before the fetch, so an old result never
                // survives a failed call.
                if (BusDetails != null)
                    this.BusDetails.BookingReturn.BusAvailableDetails.Clear();

                // Tomorrow is formatted with the month name and parsed back, which drops the time
                // of day, so the request uses tomorrow at midnight. Both steps use the current
                // culture.
                var CallControllers = await new ProvideMainBookingDetails(this._content).GetAllAvailableBusesByPersonDetails1(new ApiClientDevelopmentSettingsUrl().PostBusAvailableUrl(CurrentBooking.DepartingId.ToString(), CurrentBooking.DestinationId.ToString(), DateTime.Parse(DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy"))), System.Net.Http.HttpMethod.Get);

                if (CallControllers is BusAvailableModel && (CallControllers as BusAvailableModel).BookingReturn.BusAvailableDetails.Count > 0)
                {
                    BusDetails = null;
                    BusDetails = CallControllers as BusAvailableModel;

                    if (BusDetails != null && BusDetails.BookingReturn.BusAvailableDetails.Count > 0)
                    {
                        BusCount[0] = this.CountVechicleByType(BusDetails, new BusGrouping().Luxury);
                        BusCount[1] = this.CountVechicleByType(BusDetails, new BusGrouping().SprinterBus);
                        // The total counts every detail entry, whatever its group.
                        BusCount[2] = this.BusDetails.BookingReturn.BusAvailableDetails.Count;

                        BusCount[3] = this.CountVechicleByType(BusDetails, new BusGrouping().sienna);
                        BusCount[4] = this.CountVechicleByType(BusDetails, new BusGrouping().HaiceBsus);
                    }
                    return BusCount;
                }
            }
            catch (Exception ex)
            {
            }
            return null;
        }
        /// <summary>
        /// Counts entries whose BusVehicleGroupTagID equals the group value taken from BusGrouping.
        /// It returns 0 when none match, and the count reached so far if enumeration throws.
        /// </summary>
        private double CountVechicleByType(BusAvailableModel BusDetails, double VechicleByType)
        {
            double count = 0;
            try
            {

                foreach (BusAvailableDetails itm in BusDetails.BookingReturn.BusAvailableDetails)
                {
                    if (itm.BusVehicleGroupTagID == VechicleByType)
                    {
                        count += 1;
                    }
                }
            }
            catch (Exception ex)
            {

            }
            return count;
        }
        /// <summary>
        /// Great-circle distance by the spherical law of cosines. The arc in degrees times 60 gives
        /// nautical miles, and times 1.1515 gives statute miles. "K" converts miles to kilometers,
        /// "N" converts to nautical miles, and any other string leaves miles. Example: points one
        /// degree of latitude apart on the same meridian give 60 × 1.1515 = 69.09 miles, × 1.609344
        /// ≈ 111.19 km.
        /// </summary>
        private double Distance(double lat1, double lon1, double lat2, double lon2, string unit)
        {
            double theta = lon1 - lon2;
            double dist = Math.Sin(Deg2rad(lat1)) * Math.Sin(Deg2rad(lat2)) + Math.Cos(Deg2rad(lat1)) * Math.Cos(Deg2rad(lat2)) * Math.Cos(Deg2rad(theta));
            dist = Math.Acos(dist);
            dist = Rad2deg(dist);
            dist = dist * 60 * 1.1515;
            if (unit == "K")
            {
                dist = dist * 1.609344;
            }
            else if (unit == "N")
            {
                dist = dist * 0.8684;
            }
            return dist;
        }
        private double Rad2deg(double rad)
        {
            return (rad * 180.0 / Math.PI);
        }
        private double Deg2rad(double deg)
        {
            return (deg * Math.PI / 180.0);
        }

        /// <summary>
        /// Sends one request per state, one after another. The flag turns true when any state
        /// returns at least one terminal, and the result is true only if the flag is set and the
        /// departure list is non-empty. A state id that is not an integer throws, and the whole
        /// load then returns false.
        /// </summary>
        private async Task<bool> LoadTerminals()
        {
            IsLoadTerminalFinish = false;
            try
            {
                IsLoadTerminalFinish = false;

                _DeparturePickModel.Clear();
                if (_StateItemPickModel.Count > 0)
                {
                    foreach (ItemPickModel item in _StateItemPickModel)
                    {
                        var NewResult = await new ProvideMainBookingDetails(this._content).GetAllDepartureTerminalsByStateId1(new ApiClientDevelopmentSettingsUrl().GetBookingDepartureUrl, int.Parse(item.Id), System.Net.Http.HttpMethod.Get);

                        if (NewResult != null && NewResult is DepatureTerminalModel && (NewResult as DepatureTerminalModel).DptTerminalDetails.Count > 0)
                        {
                            foreach (DptTerminalModel Deparure in (NewResult as DepatureTerminalModel).DptTerminalDetails)
                            {
                                _DeparturePickModel.Add(new DepartingLocationModel
                                {
                                    DepartingId = Deparure.Id.ToString(),
                                    DepartingName = Deparure.Name,
                                    StateId = item.Id,
                                    StateName = item.Name,
                                });
                            }
                            IsLoadTerminalFinish = true;
                        }
                    }
                }
                else
                {
                    IsLoadTerminalFinish = false;

                }
                if (IsLoadTerminalFinish && _DeparturePickModel.Count > 0)
                {
                    IsLoadTerminalFinish = true;
                }
                else
                {
                    IsLoadTerminalFinish = false;

                }
                return IsLoadTerminalFinish;
            }
            catch (Exception ex)
            {
                return IsLoadTerminalFinish = false;
            }
        }

        /// <summary>
        /// Fetches the terminal list first, then one destination request per departure terminal, in
        /// sequence. It returns true only when at least one response was a
        /// DestinationTerminalModel, the terminal list has entries and at least one destination was
        /// added.
        /// </summary>
        private async Task<bool> LoadRoute()
        {

            IsLoadDestinationTerminalFinish = false;
            try
            {

                IsLoadDestinationTerminalFinish = false;

                _DestinationPickModel.Clear();
                // The current terminal data is cleared first. If the fetch below fails,
                // TerminalLocation therefore stays empty instead of keeping the previous list.
                TerminalLocation.Data.Clear();
                var TerminalCheck = await new ProvideMainBookingDetails(this._content).GPSAdvanceRetriveTerminals(new ApiClientDevelopmentSettingsUrl().TerminalsUrl, System.Net.Http.HttpMethod.Get, 1);
                if (TerminalCheck != null && TerminalCheck is ClassicHeadTerminalModel && (TerminalCheck as ClassicHeadTerminalModel).Data.Count > 0)
                {
                    // The fetched object replaces the old one; the two lists are not merged.
                    TerminalLocation = (TerminalCheck as ClassicHeadTerminalModel);
                    if (_DeparturePickModel.Count > 0)
                    {
                        foreach (DepartingLocationModel Deparure in _DeparturePickModel)
                        {
                            var NewResult = await new ProvideMainBookingDetails(this._content).GetAllDestinationTerminalsByStateId1(new ApiClientDevelopmentSettingsUrl().GetBookingDestinationUrl, int.Parse(Deparure.DepartingId), System.Net.Http.HttpMethod.Get);

                            string Url = new ApiClientDevelopmentSettingsUrl().GetBookingDestinationUrl + int.Parse(Deparure.DepartingId);

                            // An empty destination list still sets the flag here. The final check
                            // on the destination count decides the result.
                            if (NewResult is DestinationTerminalModel)
                            {
                                foreach (DestinationDetails Destination in (NewResult as DestinationTerminalModel).DestinationDetails)
                                {
                                    _DestinationPickModel.Add(new AllDestinationLocationModel
                                    {
                                        DestinationId = Destination.Id.ToString(),
                                        DestinationName = Destination.Name,
                                        StateId = Deparure.StateId,
                                        StateName = Deparure.StateName,
                                        DepartingId = Deparure.DepartingId,
                                        DepartingName = Deparure.DepartingName
                                    });
                                }
                                IsLoadDestinationTerminalFinish = true;
                            }
                        }
                    }
                }
                else
                {
                    IsLoadDestinationTerminalFinish = false;
                }
                if (IsLoadDestinationTerminalFinish && TerminalLocation.Data.Count > 0 && _DestinationPickModel.Count > 0)
                {
                    IsLoadDestinationTerminalFinish = true;
                    return IsLoadDestinationTerminalFinish;
                }
                else
                {
                    return IsLoadDestinationTerminalFinish;
                }
            }
            catch (Exception ex)
            {
                return IsLoadDestinationTerminalFinish = false;
            }
        }




        /// <summary>
        /// Builds the candidate list. For each enabled terminal, every destination whose departure
        /// id equals the terminal's TerminalLoadinID becomes a route carrying the terminal's
        /// address, phones and coordinates. Returns true when at least one route was built.
        /// </summary>
        public bool CompareRoutes(List<AllDestinationLocationModel> Routes, ClassicHeadTerminalModel TerminalLocation)
        {
            try
            {
                IsCompareRoutes = false;
                RoutesForLocationBooking.Clear();
                if (Routes != null && TerminalLocation != null && TerminalLocation.Data.Count > 0 && Routes.Count > 0)
                {
                    foreach (ClassicTerminalModel Destinations in TerminalLocation.Data)
                    {
                        var data = this.IsFoundMatchRoute(Routes, Destinations);
                        // TerminalIsEnable must parse to 1. A non-numeric value throws, and the
                        // whole comparison then returns false.
                        if (data != null && data.Count > 0 && int.Parse(Destinations.TerminalIsEnable) == 1)
                        {
                            foreach (AllDestinationLocationModel item in data)
                            {
                                RouteForCurrentBookingLocation RoutesForCurrentBooking = new RouteForCurrentBookingLocation
                                {
                                    Address = Destinations.TerminalAddress,
                                    DepartingId = item.DepartingId,
                                    DepartingName = item.DepartingName,
                                    DestinationId = item.DestinationId,
                                    DestinationName = item.DestinationName,
                                    IsExiting = true,
                                    Latitude = Destinations.TerminalLatitude,
                                    Longitude = Destinations.TerminalLongitude,
                                    Phone1 = Destinations.TerminalPhone1,
                                    Phone2 = Destinations.TerminalPhone2,
                                    StateId = item.StateId,
                                    StateName = item.StateName,

                                };
                                RoutesForLocationBooking.Add(RoutesForCurrentBooking);
                            }
                        }
                    }
                    // Once both inputs are non-empty, the three pick lists are cleared whether or
                    // not a route matched, so the next search cycle reloads them from the server.
                    _DestinationPickModel.Clear();
                    _DeparturePickModel.Clear();
                    _StateItemPickModel.Clear();

                    if (RoutesForLocationBooking != null && RoutesForLocationBooking.Count > 0)
                    {
                        IsCompareRoutes = true;
                    }
                    return IsCompareRoutes;
                }
            }
            catch (Exception ex)
            {
                IsCompareRoutes = false;
            }
            // Reached when an input is null or empty, or after an exception.
            return IsCompareRoutes=false;

        }



        /// <summary>
        /// Returns the routes that depart from this terminal, or an empty list when none match. It
        /// returns null when the route list is null or empty or a departure id fails to parse, and
        /// CompareRoutes treats null and empty alike. It also sets BusDetails to null on every call
        /// that gets past the list setup.
        /// </summary>
        private List<AllDestinationLocationModel> IsFoundMatchRoute(List<AllDestinationLocationModel> Routes, ClassicTerminalModel Terminal)
        {
            List<AllDestinationLocationModel> RoutesValidated = new List<AllDestinationLocationModel>();
            RoutesValidated.Clear();
            try
            {
                BusDetails = null;
                if (Routes != null && Routes.Count > 0)
                {
                    foreach (AllDestinationLocationModel Destinations in Routes)
                    {
                        if (int.Parse(Destinations.DepartingId) == Terminal.TerminalLoadinID)
                        {
                            RoutesValidated.Add(Destinations);
                        }
                    }
                    return RoutesValidated;
                }
                return null;
            }
            catch (Exception ex)
            {
                return null;
            }
        }
    }
}
