/*
 * Drives the search for the user's closest terminal and builds the panels shown while it runs: a
 * "Closest Terminals not found" panel with Refresh and Skip buttons, spinner-with-caption loading
 * panels, and intents that open device network settings. StartTimer runs a one-second
 * System.Timers.Timer that checks connectivity and location providers, reads a GPS position,
 * reverse geocodes it and, once an OK result with address components exists, calls Updatelocation
 * on the UI thread. Updatelocation chains LoadStates, GetAllStates, LoadTerminals and
 * GetAllSubTerminalLocation. Success stops the timer and binds CurrentDeparturePickModel into
 * viewBody; any failure calls StartTimer again. The shared fields IsAllowPush, SeachingStates and
 * StateStatus decide when a tick may geocode and when it may hand off.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Graphics.Drawables.Shapes;
using Android.OS;
using Android.Provider;
using Android.Runtime;
using Android.Support.V7.App;
using Android.Views;
using Android.Widget;
using ApiServiceModel.Shared;
using ApiServices.Droid;
using DialogPicker.Droid;
using InterfaceCreator.Droid;
using NetworkConnections.Droid;
using StandardGPS;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Validating.Droid;
using Validation.Droid;

namespace PELVETEC.OnlineBooking.Android
{
    public partial class OptionMenu : AppCompatActivity
    {
        /// <summary>
        /// Replaces everything in the given container with the empty-result panel. The whole build
        /// is posted with RunOnUiThread, so background threads may call it. The outer try only
        /// covers the posting, so an exception thrown inside the posted lambda is not caught here.
        /// </summary>
        private void RefreshClosestTerminal(LinearLayout _LinearLayout, double Interval)
        {
            try
            {
                RunOnUiThread(() =>
                {
                    _LinearLayout.RemoveAllViews();
                    _LinearLayout.Orientation = Orientation.Vertical;
                    _LinearLayout.BaselineAligned = false;
                    _LinearLayout.SetGravity(GravityFlags.Center);
                    _LinearLayout.RemoveAllViews();
                    _LinearLayout.RemoveAllViews();

                    // The arrays are read by index: _LayOutWH as width then height, and the margin
                    // and padding arrays in the left, top, right, bottom order that SetMargins and
                    // SetPadding take.
                    int[] _LayOutWH = new Validation.Droid.ClassicGlobalLayout().GlobalLayout(this, 60f, 60f);
                    int[] _Margins = new Validation.Droid.ClassicGlobalLayout().GlobalDirectMarginPx(this, new int[] { 20, 10, 20, 5 });
                    int[] _Paddings = new Validation.Droid.ClassicGlobalLayout().GlobalDirectMarginPx(this, new int[] { 0, 0, 0, 0 });

                    #region Icons

                    // The icon is added but set to Gone, so it takes no space in the vertical
                    // layout. The caption below is set to Invisible, which still reserves its
                    // height.
                    ImageView openIcon = new ImageView(this);
                    LinearLayout.LayoutParams OpenIconLayoutParams = new LinearLayout.LayoutParams(_LayOutWH[0], _LayOutWH[1]);
                    OpenIconLayoutParams.SetMargins(_Margins[0], _Margins[1], _Margins[2], _Margins[3]);
                    OpenIconLayoutParams.Width = _LayOutWH[0];
                    OpenIconLayoutParams.Height = _LayOutWH[1];
                    openIcon.LayoutParameters = OpenIconLayoutParams;
                    openIcon.Id = 1151;
                    openIcon.SetBackgroundColor(Color.White);
                    openIcon.SetPadding(_Paddings[0], _Paddings[1], _Paddings[2], _Paddings[3]);
                    openIcon.SetImageResource(Resource.Drawable.banking);
                    openIcon.Visibility = ViewStates.Gone;
                    _LinearLayout.AddView(openIcon);

                    TextView openIconLogoName = new TextView(this);
                    DisplayCreator DisplayCreator1 = new DisplayCreator(this);
                    _LinearLayout.AddView(DisplayCreator1.SetSubStandardTextView(openIconLogoName, 3, ViewGroup.LayoutParams.MatchParent, -2, new int[] { 0, 0, 0, 0 }, new int[] { 20, 15, 20, 5 }, Color.White, 17, Color.Transparent, 0, "Notification", TextAlignment.Center, PaintFlags.LinearText, GravityFlags.Center));
                    openIconLogoName.Visibility = ViewStates.Invisible;

                    // This gray caption is the only message the panel shows.
                    TextView enjoyTextViewTwo = new TextView(this);
                    DisplayCreator DisplayCreator2 = new DisplayCreator(this);
                    _LinearLayout.AddView(DisplayCreator2.SetSubStandardTextView(enjoyTextViewTwo, 3, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, new int[] { 0, 0, 0, 0 }, new int[] { 20, 10, 20, 28 }, Color.Gray, 14, Color.Transparent, 0, "Closest Terminals not found.", TextAlignment.Center, PaintFlags.LinearText, GravityFlags.Center));

                    #endregion

                    GradientDrawable gd = new GradientDrawable();
                    gd.SetColor(Color.White.ToArgb());
                    gd.SetStroke(1, Color.LightGray);

                    // This rounded light-gray rectangle with a gray stroke is the background used
                    // by both the Refresh and the Skip button.
                    gd = new GradientDrawable();
                    gd.SetColor(Color.LightGray.ToArgb());
                    gd.SetStroke(1,
                        Color.Gray);
                    gd.SetCornerRadius(3f);
                    gd.SetShape(ShapeType.Rectangle);

                    Button OpenStore = new Button(this);
                    ButtonCreator ButtonCreator1 = new ButtonCreator(this);
                    _LinearLayout.AddView(ButtonCreator1.CreateSubStandardButton(OpenStore, 9, ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent, new int[] { 25, 10, 25, 20 }, new int[] { 22, 5, 22, 5 }, "Refresh", 13, Color.Black, Color.Blue, 0));
                    OpenStore.Background = gd;
                    OpenStore.Click += delegate
                    {
                        // Refresh rebuilds the layout through ShowLocationStatus on the same
                        // container that this panel occupies.
                        ShowLocationStatus(_LinearLayout);
                    };

                    //Skip
                    try
                    {
                        // A failure while building the Skip button is swallowed, so the
                        // pbuttonSkip handling below still runs.
                        Button OpenStore2 = new Button(this);
                        ButtonCreator ButtonCreator2 = new ButtonCreator(this);
                        _LinearLayout.AddView(ButtonCreator2.CreateSubStandardButton(OpenStore2, 9012, ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent, new int[] { 25, 10, 25, 40 }, new int[] { 22, 5, 22, 5 }, "Skip", 13, Color.Black, Color.Blue, 0));
                        OpenStore2.Background = gd;
                        OpenStore2.Click += delegate
                        {
                            // Skip starts the Booking activity with a plain explicit intent. No
                            // flags are set and Finish is not called, so this activity stays on
                            // the back stack beneath it.
                            Intent GetControlRequest = new Intent(this, typeof(Booking));
                            StartActivity(GetControlRequest);
                        };
                    }
                    catch (Exception)
                    {
                    }
                    #region HideSkipButton


                    // pbuttonSkip is a field outside this panel. Invisible hides it but keeps its
                    // space in its parent's layout.
                    if (pbuttonSkip != null)
                    {
                        pbuttonSkip.Visibility = ViewStates.Invisible;
                    }

                    #endregion

                });
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Replaces the container's contents with a spinner and a caption. It changes views
        /// directly, without RunOnUiThread, so it must be called on the UI thread. The new
        /// ProgressBar replaces whatever _ring held before. The three AddProgressBar methods differ
        /// only in spinner top margin (10 or 5), caption text and text size (14 or 13).
        /// </summary>
        private void AddProgressBar1(LinearLayout _LinearLayout, double Interval)
        {
            try
            {
                _ring = new ProgressBar(this);
                _LinearLayout.RemoveAllViews();
                _LinearLayout.Orientation = Orientation.Vertical;
                _LinearLayout.BaselineAligned = false;
                _LinearLayout.SetGravity(GravityFlags.Center);
                _LinearLayout.RemoveAllViews();

                int[] _LayOutWH = new Validation.Droid.ClassicGlobalLayout().GlobalLayout(this, 60f, 60f);
                int[] _Margins = new Validation.Droid.ClassicGlobalLayout().GlobalDirectMarginPx(this, new int[] { 20, 10, 20, 0 });
                // The MatchParent values passed to the constructor are overwritten right away by
                // the width and height from GlobalLayout.
                LinearLayout.LayoutParams _ovalImageLayoutParams = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
                _ovalImageLayoutParams.Width = _LayOutWH[0];
                _ovalImageLayoutParams.Height = _LayOutWH[1];
                _ovalImageLayoutParams.SetMargins(_Margins[0], _Margins[1], _Margins[2], _Margins[3]);
                // All three variants use the same ids for the spinner and the caption. After the
                // container is cleared, only one view with each id exists in it.
                _ring.Id = 67843;
                _ring.LayoutParameters = _ovalImageLayoutParams;
                _ring.SetBackgroundResource(Resource.Drawable.progress);
                _LinearLayout.AddView(_ring);
                _ring.Animate();
                TextView DescriptionTextView = new TextView(this);
                DisplayCreator displayCreatorAgent = new DisplayCreator(this);
                _LinearLayout.AddView(displayCreatorAgent.SetSubStandardTextView(DescriptionTextView, 7883, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, new int[] { 0, 0, 0, 0 }, new int[] { 20, 5, 20, 5 }, Color.LightGray, 14, Color.Transparent, 0, "Searching for past transactions",
                    TextAlignment.Center, PaintFlags.LinearText, GravityFlags.Center));
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Same as AddProgressBar1, but with a 5-unit top margin on the spinner and the
        /// advertisement caption.
        /// </summary>
        private void AddProgressBar2(LinearLayout _LinearLayout, double Interval)
        {
            try
            {
                _ring = new ProgressBar(this);
                _LinearLayout.RemoveAllViews();
                _LinearLayout.Orientation = Orientation.Vertical;
                _LinearLayout.BaselineAligned = false;
                _LinearLayout.SetGravity(GravityFlags.Center);
                _LinearLayout.RemoveAllViews();

                int[] _LayOutWH = new Validation.Droid.ClassicGlobalLayout().GlobalLayout(this, 60f, 60f);
                int[] _Margins = new Validation.Droid.ClassicGlobalLayout().GlobalDirectMarginPx(this, new int[] { 20, 5, 20, 0 });
                LinearLayout.LayoutParams _ovalImageLayoutParams = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
                _ovalImageLayoutParams.Width = _LayOutWH[0];
                _ovalImageLayoutParams.Height = _LayOutWH[1];
                _ovalImageLayoutParams.SetMargins(_Margins[0], _Margins[1], _Margins[2], _Margins[3]);
                _ring.Id = 67843;
                _ring.LayoutParameters = _ovalImageLayoutParams;
                _ring.SetBackgroundResource(Resource.Drawable.progress);
                _LinearLayout.AddView(_ring);
                _ring.Animate();
                TextView DescriptionTextView = new TextView(this);
                DisplayCreator displayCreatorAgent = new DisplayCreator(this);
                _LinearLayout.AddView(displayCreatorAgent.SetSubStandardTextView(DescriptionTextView, 7883, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, new int[] { 0, 0, 0, 0 }, new int[] { 20, 5, 20, 5 }, Color.LightGray, 14, Color.Transparent, 0, "Loading Advertisement",
                    TextAlignment.Center, PaintFlags.LinearText, GravityFlags.Center));
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Same layout as AddProgressBar1, with the destinations caption at text size 13.
        /// </summary>
        private void AddProgressBarDestinations(LinearLayout _LinearLayout, double Interval)
        {
            try
            {
                _ring = new ProgressBar(this);
                _LinearLayout.RemoveAllViews();
                _LinearLayout.Orientation = Orientation.Vertical;
                _LinearLayout.BaselineAligned = false;
                _LinearLayout.SetGravity(GravityFlags.Center);
                int[] _LayOutWH = new Validation.Droid.ClassicGlobalLayout().GlobalLayout(this, 60f, 60f);
                int[] _Margins = new Validation.Droid.ClassicGlobalLayout().GlobalDirectMarginPx(this, new int[] { 20, 10, 20, 0 });
                LinearLayout.LayoutParams _ovalImageLayoutParams = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
                _ovalImageLayoutParams.Width = _LayOutWH[0];
                _ovalImageLayoutParams.Height = _LayOutWH[1];
                _ovalImageLayoutParams.SetMargins(_Margins[0], _Margins[1], _Margins[2], _Margins[3]);
                _ring.Id = 67843;
                _ring.LayoutParameters = _ovalImageLayoutParams;
                _ring.SetBackgroundResource(Resource.Drawable.progress);
                _LinearLayout.AddView(_ring);
                _ring.Animate();
                TextView DescriptionTextView = new TextView(this);
                DisplayCreator displayCreatorAgent = new DisplayCreator(this);
                _LinearLayout.AddView(displayCreatorAgent.SetSubStandardTextView(DescriptionTextView, 7883, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, new int[] { 0, 0, 0, 0 }, new int[] { 20, 5, 20, 5 }, Color.LightGray, 13, Color.Transparent, 0, "Searching for available destinations. Please wait....",
                    TextAlignment.Center, PaintFlags.LinearText, GravityFlags.Center));
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Removes every child of the container, not just the spinner. _ring still refers to the
        /// removed ProgressBar afterwards.
        /// </summary>
        private void RemoveProgressBar(LinearLayout _LinearLayout)
        {
            try
            {
                _LinearLayout.RemoveAllViews();
            }
            catch (Exception)
            {
            }
        }
        #region Settings
        /// <summary>
        /// Builds, but does not start, an explicit intent for the settings app's data usage screen,
        /// named by package and class. NewTask allows starting it from a non-activity context. If
        /// the device has no such class, StartActivity throws ActivityNotFoundException.
        /// </summary>
        public Intent DataUsageSettings()
        {
            Intent intent = new Intent("android.intent.action.MAIN");
            intent.SetComponent(new ComponentName("com.android.settings", "com.android.settings.Settings$DataUsageSummaryActivity"));
            intent.SetFlags(ActivityFlags.NewTask | ActivityFlags.ClearTop);
            return intent;
        }

        /// <summary>
        /// MAIN action aimed at the Wi-Fi settings class by name. Unlike DataUsageSettings, no
        /// flags are set.
        /// </summary>
        public Intent WifiSettingsByClass()
        {
            Intent i = new Intent("android.intent.action.MAIN");
            i.SetClassName("com.android.settings", "com.android.settings.wifi.WifiSettings");
            return i;
        }

        /// <summary>
        /// Component only, with no action or flags, aimed at the wireless settings class.
        /// </summary>
        public Intent WirelessSettingsByClass()
        {
            Intent intent = new Intent();
            intent.SetComponent(new ComponentName("com.android.settings", "com.android.settings.WirelessSettings"));
            return intent;
        }

        /// <summary>
        /// Same Wi-Fi target as WifiSettingsByClass, plus the LAUNCHER category and NewTask. It
        /// returns null if building the intent throws, so a caller should check for null before
        /// StartActivity.
        /// </summary>
        public Intent showWifiScreenSafe()
        {
            try
            {
                var intent = new Intent("android.intent.action.MAIN", null);
                intent.AddCategory("android.intent.category.LAUNCHER");

                var cn = new ComponentName("com.android.settings", "com.android.settings.wifi.WifiSettings");

                intent.SetComponent(cn);
                intent.SetFlags(ActivityFlags.NewTask);
                return intent;

            }
            catch (Exception)
            {
                return null;
            }
        }
        #endregion
        /// <summary>
        /// Reverse geocodes CurrentFoundLatitude1 and CurrentFoundLongitude1, which the timer tick
        /// sets just before it calls Updatelocation. On an OK status, address_components is
        /// replaced with the first result's components. A null response, a non-OK status, or an
        /// empty results array (index 0 throws) all end as false.
        /// </summary>
        private async Task<bool> LoadStates()
        {
            try
            {
                GetGoogleMapState GoogleMapState = await new ApiServices.Droid.ProvideMainBookingDetails(this).GetReverseGeocode(new ApiClientDevelopmentSettingsUrl().GoogleApiMapGeocodeUrl(CurrentFoundLatitude1, CurrentFoundLongitude1), HttpMethod.Get, 0);

                if (GoogleMapState != null && GoogleMapState.status.Equals(StatusCode.GoogleMapOk))
                {
                    // Clear and then AddRange, so the list holds only the latest lookup's
                    // components.
                    address_components.Clear();
                    address_components.AddRange(GoogleMapState.results[0].address_components);
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Sets up the terminal search loop. It is safe to call again while a search is running,
        /// because both existing timers are stopped first.
        /// </summary>
        private void StartTimer()
        {
            try
            {
                if (RouteTimer != null)
                {
                    RouteTimer.Stop();
                }
                if (TerminalSearchTimer != null)
                {
                    TerminalSearchTimer.Stop();
                }
                // Clearing IsAllowPush reopens the handoff, so a later tick may accept a geocode
                // result and call Updatelocation again.
                IsAllowPush = false;
                // Each call builds a new timer and assigns it to TerminalSearchTimer; the previous TerminalSearchTimer and RouteTimer
                // are stopped here first, so at most one timer keeps ticking.
                TerminalSearchTimer = new System.Timers.Timer();
                // The async lambda runs on a thread-pool thread each second and is not awaited by
                // the timer. A new tick can therefore start while an earlier tick is still
                // awaiting a network call.
                TerminalSearchTimer.Elapsed += async (s, e) =>
                {
                    Transport = true;
                    // The search stops for lack of network only when both the connection check and
                    // the ping-host check fail. In that case the Wi-Fi panel replaces viewBody.
                    if (!await new Connections(this).IsConnectionSuccess())
                    {
                        if (!await new Connections(this).IsConnectionSuccessPingHost())
                        {
                            TerminalSearchTimer.Stop();
                            SeachingStates = false;
                            IsAllowPush = false;
                            Transport = false;
                            IsAllowPush = false;
                            if (InviteFriends != null)
                            {
                                RunOnUiThread(() => InviteFriends.Visibility = ViewStates.Invisible);
                            }
                            AddWifi(viewBody);
                            return;
                        }
                    }

                    Connections _Connections = new Connections(this);
                    // With neither the GPS nor the network location provider enabled, the timer
                    // stops and ChildLayoutBody shows the location status instead.
                    if (!_Connections.GPS_Enabled && !_Connections.Isnetwork_Enabled)
                    {
                        TerminalSearchTimer.Stop();
                        SeachingStates = false;
                        IsAllowPush = false;
                        Transport = false;
                        #region HideSkipButton
                        if (InviteFriends != null)
                        {
                            RunOnUiThread(() => InviteFriends.Visibility = ViewStates.Invisible);
                        }
                        #endregion

                        ShowLocationStatus(ChildLayoutBody);
                        return;
                    }
                    try
                    {
                        // The first tick only creates and starts the GPS service with Minutes set
                        // to 3. Positions are read on later ticks, so the first tick never
                        // geocodes.
                        if (GpsStarter == null)
                        {
                            GpsStarter = new ClassicGPSServices(this, savedInstanceState);
                            GpsStarter.Minutes = 3;
                            GpsStarter.Start(DateTime.Now);
                        }
                        else
                        {

                            if (GpsStarter.Geo.Geoposition != null && GpsStarter.Geo.Geoposition1 != null && GpsStarter.Geo.Geoposition2 != null)
                            {

                                // Zero means no fix. The check below skips geocoding while either
                                // coordinate is still 0.
                                double FoundLatitude = 0, FoundLongitude = 0;

                                if (GpsStarter.Geo.Geoposition != null)
                                {
                                    FoundLatitude = GpsStarter.Geo.Geoposition.Latitude;
                                    FoundLongitude = GpsStarter.Geo.Geoposition.Longitude;
                                }
                                else if (GpsStarter.Geo.Geoposition1 != null)
                                {
                                    FoundLatitude = GpsStarter.Geo.Geoposition1.Latitude;
                                    FoundLongitude = GpsStarter.Geo.Geoposition1.Longitude;
                                }
                                else if (GpsStarter.Geo.Geoposition2 != null)
                                {
                                    FoundLatitude = GpsStarter.Geo.Geoposition2.Latitude;
                                    FoundLongitude = GpsStarter.Geo.Geoposition2.Longitude;
                                }

                                #region Addres Searcher

                                // SeachingStates is set before the await, so overlapping ticks
                                // skip geocoding while a request is in flight. It is cleared on
                                // both outcomes and in the catch.
                                if (GpsStarter != null && FoundLatitude != 0 && FoundLongitude != 0 && !SeachingStates)
                                {
                                    SeachingStates = true;
                                    GetGoogleMapState GoogleMapState = await new ApiServices.Droid.ProvideMainBookingDetails(this).GetReverseGeocode(new ApiClientDevelopmentSettingsUrl().GoogleApiMapGeocodeUrl(FoundLatitude, FoundLongitude), HttpMethod.Get, 0);

                                    // A result is accepted only while IsAllowPush is false.
                                    // StateStatus is never reset here, so after one OK lookup it
                                    // stays OK. For example, if Updatelocation later fails and
                                    // StartTimer runs, a tick whose geocode fails still hands off,
                                    // with the earlier address_components and the new coordinates.
                                    if (GoogleMapState != null && GoogleMapState.status.Equals(StatusCode.GoogleMapOk) && !IsAllowPush)
                                    {
                                        address_components.Clear();
                                        address_components.AddRange(GoogleMapState.results[0].address_components);
                                        StateStatus = StatusCode.GoogleMapOk;
                                        SeachingStates = false;
                                    }
                                    else
                                    {
                                        SeachingStates = false;
                                    }

                                }

                                #endregion

                                // The handoff runs on the UI thread. IsAllowPush is set before
                                // awaiting Updatelocation, so ticks that fire during the await
                                // skip both result acceptance and handoff. The timer keeps ticking
                                // until Updatelocation stops it or calls StartTimer.
                                RunOnUiThread(async () =>
                                {
                                    if (!IsAllowPush && StateStatus != null && StateStatus == StatusCode.GoogleMapOk && address_components != null && address_components.Count >= 1)
                                    {
                                        IsAllowPush = true;
                                        CurrentFoundLatitude1 = FoundLatitude; CurrentFoundLongitude1 = FoundLongitude;
                                        CurrentFoundLatitude1 = FoundLatitude; CurrentFoundLongitude1 = FoundLongitude;
                                        await Updatelocation();
                                    }
                                });
                            }
                        }
                    }
                    catch (Exception GpsEx)
                    {
                        // A GPS or geocode error clears SeachingStates, so the next tick can try
                        // again. The message is shown in a long toast.
                        SeachingStates = false;
                        ToastAlert.Load(this, GpsEx.Message, ToastLength.Long, true, Resource.Drawable.Error);
                    }
                };
                // A 1000 ms interval gives one tick per second. Start comes after the handler is
                // attached, so the first tick already has it.
                TerminalSearchTimer.Interval = 1000;
                TerminalSearchTimer.Start();
            }
            catch (Exception Ex)
            {
                // This catch covers only the timer setup. Exceptions inside a tick are handled by
                // the tick's own catch blocks.
                ToastAlert.Load(this, Ex.Message, ToastLength.Long, true, Resource.Drawable.Error);
            }
        }

        /// <summary>
        /// Picks the first non-null of the three GPS positions as CurrentFoundLatitude and
        /// CurrentFoundLongitude. It then matches every terminal against that point, appending each
        /// non-empty match from IsFoundMatchRoutePart2 to CurrentDeparturePickModel. It returns
        /// true from stored data or from a fresh download, and false when the download yields
        /// nothing usable or anything throws.
        /// </summary>
        private async Task<bool> GetAllSubTerminalLocation()
        {
            try
            {
                if (GpsStarter.Geo.Geoposition != null)
                {
                    CurrentFoundLatitude = GpsStarter.Geo.Geoposition.Latitude;
                    CurrentFoundLongitude = GpsStarter.Geo.Geoposition.Longitude;
                }
                else if (GpsStarter.Geo.Geoposition1 != null)
                {
                    CurrentFoundLatitude = GpsStarter.Geo.Geoposition1.Latitude;
                    CurrentFoundLongitude = GpsStarter.Geo.Geoposition1.Longitude;
                }
                else if (GpsStarter.Geo.Geoposition2 != null)
                {
                    CurrentFoundLatitude = GpsStarter.Geo.Geoposition2.Latitude;
                    CurrentFoundLongitude = GpsStarter.Geo.Geoposition2.Longitude;
                }
                else
                {
                    await GetAllSubTerminalLocation();
                }

                // These read the lists that SaveAppTerminals and SaveAppLocationDestination store
                // further down.
                List<ClassicTerminalModel> Terminals = await new UIValidation().GetAllAppTerminals(this);
                List<DepartingLocationModel> ResultState = await new UIValidation().GetAllAppLocationDestination(this);

                #region If it is not last booking location do nomorl

                // The stored lists are used only when IsLastBookingLocation is true for the
                // current point and both lists have at least one item. For example, if there are 5
                // stored terminals but no stored destinations, the method falls through to the
                // network request.
                if (await new UIValidation().IsLastBookingLocation(this, new double[] { CurrentFoundLatitude, CurrentFoundLongitude }) && ResultState != null && ResultState.Count >= 1 && Terminals != null && Terminals.Count >= 1)
                {
                    // The stored terminals are wrapped in a head model with placeholder status
                    // strings, so TerminalLocation has the same shape as a downloaded one.
                    TerminalLocation = new ApiServiceModel.Shared.ClassicHeadTerminalModel()
                    {
                        StateStatus = "Status",
                        StateCode = "Status",
                        Data = Terminals
                    };

                    foreach (ClassicTerminalModel DestinationTerminal in Terminals)
                    {
                        // Matches are appended, not replaced. Updatelocation clears
                        // CurrentDeparturePickModel before this method runs.
                        List<DepartingLocationModel> ClosestTerminal = await IsFoundMatchRoutePart2(_DeparturePickModel, DestinationTerminal, new double[] { CurrentFoundLatitude, CurrentFoundLongitude });
                        if (ClosestTerminal != null && ClosestTerminal.Count > 0)
                        {
                            CurrentDeparturePickModel.AddRange(ClosestTerminal);
                        }
                    }
                    return true;
                }

                #endregion

                #region 
                // The result is typed as object. Only a ClassicHeadTerminalModel passes the check
                // below; any other return leads to false.
                object Resultsdf = await new ProvideMainBookingDetails(this).GPSAdvanceRetriveTerminals(new ApiClientDevelopmentSettingsUrl().TerminalsUrl, HttpMethod.Get, 1);
                if (GpsStarter != null && CurrentFoundLatitude != 0 && CurrentFoundLongitude != 0 && Resultsdf != null && Resultsdf is ClassicHeadTerminalModel)
                {
                    TerminalLocation = Resultsdf as ClassicHeadTerminalModel;
                    // The downloaded terminals are stored before matching, so they are kept even
                    // if matching later throws.
                    await new UIValidation().SaveAppTerminals(this, TerminalLocation.Data);
                    foreach (ClassicTerminalModel DestinationTerminal in TerminalLocation.Data)
                    {
                        List<DepartingLocationModel> ClosestTerminal = await IsFoundMatchRoutePart2(_DeparturePickModel, DestinationTerminal, new double[] { CurrentFoundLatitude, CurrentFoundLongitude });
                        if (ClosestTerminal != null && ClosestTerminal.Count > 0)
                        {
                            CurrentDeparturePickModel.AddRange(ClosestTerminal);
                        }
                    }
                    // The matched list is stored here, and is read back as ResultState on a later
                    // call.
                    await new UIValidation().SaveAppLocationDestination(this, CurrentDeparturePickModel);
                    return true;
                }
                #endregion

                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// Runs the search steps in order on the UI thread, after the timer tick's handoff.
        /// </summary>
        private async Task Updatelocation()
        {
            // CurrentDeparturePickModel is cleared first because GetAllSubTerminalLocation only
            // appends. An exception at any step lands in the catch, which restarts the search.
            try
            {
                //Get Last States

                CurrentDeparturePickModel.Clear();
                // The && short-circuits, so GetAllStates runs only after LoadStates has filled
                // address_components.
                if (await LoadStates() && await GetAllStates())
                {
                    //Get Closest  Terminals
                    if (await LoadTerminals())
                    {
                        //Get All Terminals Models
                        if (await GetAllSubTerminalLocation())
                        {
                            // The timer stops before binding, so no tick starts another search
                            // while the closest terminals are drawn into viewBody.
                            TerminalSearchTimer.Interval = 1000;
                            TerminalSearchTimer.Stop();
                            await BindCloestTerminal(viewBody, CurrentDeparturePickModel);
                        }
                        else
                        {
                            TerminalSearchTimer.Interval = 1000;
                            TerminalSearchTimer.Stop();
                            // StartTimer stops the old TerminalSearchTimer and creates a fresh one.
                            StartTimer();
                        }
                    }
                    else
                    {
                        // A false from any step calls StartTimer, which clears IsAllowPush and
                        // searches again at one-second ticks.
                        StartTimer();
                    }
                }
                else
                {
                    StartTimer();
                }
            }
            catch (Exception)
            {
                // Failures keep looping through StartTimer until one pass succeeds, or until a
                // tick stops the timer because the network or the location providers are
                // unavailable.
                StartTimer();
            }

        }
    }
}
