/*
 * Shows a loading screen that checks whether booking, general and coupon settings are already
 * stored, and downloads them when they are not. LoadMainApp drives the flow. When all three checks
 * pass, it clears the spinner and calls LoadBookingReady, and the ActivityType extra read in
 * OnCreate then picks the next screen: Booking, or the app's launch activity with the task
 * cleared. Otherwise LoadBookingTrips saves terminals and routes and chains into GetAppSettings,
 * which saves general settings and the default coupon. Success reruns LoadMainApp; failure shows
 * an alert that restarts the app. ActivityType is cleared once used, and OnResume backs out of the
 * screen when it is empty.
 */
using System;
using System.Threading.Tasks;
using Android.App;
using Android.OS;
using Android.Graphics;
using Android.Content;
using Android.Content.PM;
using Android.Graphics.Drawables;
using Android.Util;
using Android.Views.InputMethods;
using Android.Views;
using Android.Widget;
using InterfaceCreator.Droid;
using Validation.Droid;
using Android.Locations;
using System.Net.Http;

using DialogBox.Droid;
using ApiServices.Droid;
using Newtonsoft.Json;
using ApiServiceModel.Shared;
using DialogPicker.Droid;

namespace PELVETEC.OnlineBooking.Android
{
    /// <summary>
    /// Portrait only; the listed configuration changes are handled without recreating the activity,
    /// so rotation or a locale or keyboard change does not rerun OnCreate and its loading flow.
    /// </summary>
    [Activity(Icon = "@drawable/Icon", Theme = "@style/Themes_ActionBarResize", ConfigurationChanges = (ConfigChanges.Orientation | ConfigChanges.KeyboardHidden | ConfigChanges.Keyboard | ConfigChanges.Navigation | ConfigChanges.Locale | ConfigChanges.ScreenSize), ScreenOrientation = ScreenOrientation.Portrait)]
    public class AppSettingsActivity : Activity
    {
        #region .: On Activity Event :.

        public override void OnLowMemory()
        {
            base.OnLowMemory();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }

        /// <summary>
        /// Builds a white root layout holding a ScrollView whose inner layout (_LogIn) is the area
        /// LoadMainApp draws into; any exception is swallowed, leaving the screen as far as it was
        /// built.
        /// </summary>
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            try
            {

                LinearLayout _MainLayout = new LinearLayout(this);
                new ViewCreator(this).CreateStandardLinearLayout(_MainLayout, Orientation.Vertical, 1, LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.MatchParent,
                new int[4] { 0, 0, 0, 0 }, new int[4] { 0, 0, 0, 0 }, Color.White, 0);

                new ClassicGlobalLayout().GlobalLayout(this, 100.0f, 425.0f);
                ScrollView ScrollLayout = new ScrollView(this);
                LinearLayout.LayoutParams ScrollLayoutMargin = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.MatchParent);
                ScrollLayoutMargin.Height = LinearLayout.LayoutParams.MatchParent; ScrollLayoutMargin.Width = LinearLayout.LayoutParams.MatchParent;
                ScrollLayoutMargin.SetMargins(0, 0, 0, 0);
                ScrollLayout.LayoutParameters = ScrollLayoutMargin;
                ScrollLayout.Id = 4;
                ScrollLayout.SetBackgroundColor(Color.Transparent);
                ScrollLayout.ScrollBy(0, 0); ScrollLayout.ScrollTo(0, 0);
                ScrollLayout.ScrollBarStyle = ScrollbarStyles.InsideOverlay;
                _MainLayout.AddView(ScrollLayout);

                LinearLayout _LogIn = new LinearLayout(this); ScrollLayout.AddView(new ViewCreator(this).CreateStandardLinearLayout(_LogIn, Orientation.Vertical, 4,
                    LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.MatchParent, new int[4] { 0, 0, 0, 0 }, new int[4] { 0, 0, 0, 0 }, Color.Transparent, 0));
                
                SetContentView(_MainLayout);

                // Reads the extras directly, so the starting intent is expected to carry them;
                // when present, ActivityType later decides where LoadMainApp navigates.
                if (Intent.Extras.ContainsKey("ActivityType"))
                {
                    string _Value = Intent.Extras.Get("ActivityType").ToString();
                    ActivityType = _Value;
                }
                

                // LoadMainApp is async void, so OnCreate goes on to restart the service without
                // waiting for the settings checks or downloads.
                LoadMainApp(_LogIn, 0);
                // Registers this activity for UIValidateAlert, then stops any running
                // ClassicGlobalServices before starting it again.
                UIValidateAlert.AtivityServices = this; this.StopService(new Intent(this, typeof(ClassicGlobalServices)));
                this.StartService(new Intent(this, typeof(ClassicGlobalServices)));
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Clears the given layout and shows a centred spinner above a "Please wait..." label while
        /// settings load.
        /// </summary>
        private void AddProgressBar(LinearLayout _LinearLayout, double Interval)
        {
            try
            {
                ProgressBar _Progress = new ProgressBar(this); _LinearLayout.RemoveAllViews(); _LinearLayout.Orientation = Orientation.Vertical;
                _LinearLayout.BaselineAligned = false; _LinearLayout.SetGravity(GravityFlags.Center);

                int Default = 60;
                // A 60 by 60 size is scaled through GlobalLayout; index 0 becomes the width and
                // index 1 the height.
                int[] GetHeight = new ClassicGlobalLayout().GlobalLayout(this, Default, Default);

                // Margins are converted to pixels; the top value of 230 pushes the spinner down
                // toward the middle of the screen.
                int[] GlobalPx = new ClassicGlobalLayout().GlobalDirectMarginPx(this, new int[4] { 20, 230, 20, 0 });

                LinearLayout.LayoutParams MainLayoutParams = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.MatchParent);
                MainLayoutParams.Width = GetHeight[0];
                MainLayoutParams.Height = GetHeight[1];
                MainLayoutParams.SetMargins(GlobalPx[0], GlobalPx[1], GlobalPx[2], GlobalPx[3]);
                _Progress.Id = 67843;
                _Progress.LayoutParameters = MainLayoutParams;
                _Progress.SetBackgroundResource(Resource.Drawable.ProgressBarHolder);
                _LinearLayout.AddView(_Progress);
                _Progress.Animate();

                _LinearLayout.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this), 7883, LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.WrapContent,
                new int[4] { 0, 0, 0, 0 }, new int[4] { 20, 5, 20, 5 }, Color.Blue, 14, Color.Transparent, 0, "Please wait...",
                TextAlignment.Center, PaintFlags.LinearText, GravityFlags.Center));                
            }
            catch (Exception) { }
        }

        private async void LoadMainApp(LinearLayout _LinearLayout, double Interval)
        {
            try
            {

                AddProgressBar(_LinearLayout, 0);

                UIValidation Validation = new UIValidation();
                // The checks run in order and stop at the first false, so any missing booking,
                // general or coupon setting sends control to the download branch.
                bool BookingReady = await Validation.IsAppBookingSettingsReady(this);
                if (BookingReady == true) { BookingReady = await Validation.IsAppSettingsReady(this); }
                if (BookingReady == true) { BookingReady = await Validation.IsAppCouponSettingsReady(this); }

                if (BookingReady == true)
                {
                    _LinearLayout.RemoveAllViews();
                    new BookingSettingReady(this).LoadBookingReady();

                    // ActivityType is cleared before Booking starts, so when the user comes back,
                    // OnResume finds it empty and leaves this screen.
                    if (!string.IsNullOrEmpty(ActivityType) && !string.IsNullOrWhiteSpace(ActivityType) && ActivityType == PELVETECLunchActivity.AppActivityBookDirect)
                    {
                        ActivityType = String.Empty;
                        Intent _NewActivity = new Intent(this, typeof(Booking));
                        _NewActivity.PutExtra("ActivityType", PELVETECLunchActivity.AppActivityBookDirect);
                        this.StartActivity(_NewActivity);
                    }


                    if (!string.IsNullOrEmpty(ActivityType) && !string.IsNullOrWhiteSpace(ActivityType) && ActivityType == PELVETECLunchActivity.AppActivityMenu)
                    {
                        ActivityType = String.Empty;
                        // Relaunches the package's launch activity with ClearTop and ClearTask,
                        // dropping this screen and the rest of the task; the return skips any
                        // later code.
                        Intent _NewActivity = this.BaseContext.PackageManager.GetLaunchIntentForPackage(this.BaseContext.PackageName);
                        _NewActivity.AddFlags(ActivityFlags.ClearTop);
                        _NewActivity.AddFlags(ActivityFlags.ClearTask);
                        this.StartActivity(_NewActivity);
                        return;
                    }
                }
                else
                {
                    // On a successful download LoadMainApp is called again without awaiting, so
                    // the spinner reappears and the three checks rerun against the newly saved
                    // data.
                    bool _Result = await LoadBookingTrips();
                    if (_Result == true) { LoadMainApp(_LinearLayout, 0); }
                    if (_Result == false)
                    {
                        ClassicSingleAlert _Alert = new ClassicSingleAlert(this);
                        _Alert.Propertices("Notification", "An error has occur. Check internet connection and try again", "Ok", null);
                        // Dismissing the alert restarts the app from its launch activity with the
                        // task cleared, instead of retrying from this screen.
                        _Alert.CancelRight += (ss, sx) =>
                        {
                            Intent RestartIntent = this.BaseContext.PackageManager.GetLaunchIntentForPackage(this.BaseContext.PackageName);
                            RestartIntent.AddFlags(ActivityFlags.ClearTop);
                            RestartIntent.AddFlags(ActivityFlags.ClearTask);
                            this.StartActivity(RestartIntent);
                            return;
                        };
                        _Alert.PresentClassicDoubleAlert();
                    }
                }

            }
            catch (Exception) { }
        }
        


        /// <summary>
        /// Fetches general settings, saves the raw response and a finalizing marker, then requests
        /// a coupon using the response's DefaultCouponCode and saves it. Returns true only when the
        /// response is non-blank, parsing and saving succeed, and the coupon reply is non-blank and
        /// saved; any exception gives false.
        /// </summary>
        public async Task<bool> GetAppSettings()
        {
            try
            {
                string _Response = await new ProvideMainBookingDetails(this).GetGeneralSettings(new ApiClientDevelopmentSettingsUrl().GeneralSettingUri, HttpMethod.Get, 0);
                if (_Response != null && !string.IsNullOrEmpty(_Response) && !string.IsNullOrWhiteSpace(_Response))
                {
                    try
                    {
                        ClassicGeneralSettingsModel RouteResult = JsonConvert.DeserializeObject<ClassicGeneralSettingsModel>(_Response);

                        // The raw JSON string is stored, not the parsed model; the model is used
                        // only to read the coupon code.
                        bool Result = await new UIValidation().SaveAppSettings(this, _Response);
                        // This finalizing marker is written whether or not the save above
                        // succeeded; it is written again after the coupon is saved.
                        await new UIValidation().SaveAppFinalizingSettings(this, PELVETECDatabaseFile.AppFinaliziSettings1);

                        if (Result == true && RouteResult != null)
                        {
                            // The coupon code is appended directly to the discount URL and sent as
                            // a POST.
                            string _Coupon = await new ProvideMainBookingDetails(this).AdvanceCoupon(new ApiClientDevelopmentSettingsUrl().GetDiscountAmountUrl + RouteResult.data.DefaultCouponCode, HttpMethod.Post, 1);
                            if (_Coupon != null && !string.IsNullOrEmpty(_Coupon) && !string.IsNullOrWhiteSpace(_Coupon))
                            {
                                bool _CouponResult = await new UIValidation().SaveAppCouponSettings(this, _Coupon);
                                if (_CouponResult == true) { await new UIValidation().SaveAppFinalizingSettings(this, PELVETECDatabaseFile.AppFinaliziSettings1); return true; }
                                else { return false; }
                            }
                            else { return false; }
                        }
                        else { return false; }
                    }
                    catch (Exception) { return false; }
                }
                else { return false; }
            }
            catch (Exception) { return false; }
        }

        /// <summary>
        /// Fetches all terminals and routes, saves their string form, and only then calls
        /// GetAppSettings. A true result therefore means all three kinds of settings checked in
        /// LoadMainApp were saved.
        /// </summary>
        public async Task<bool> LoadBookingTrips()
        {
            try {

                object _Response = await new ProvideMainBookingDetails(this).GetUniverserl(new ApiClientDevelopmentSettingsUrl().AllTerminalAndRoutesUri, HttpMethod.Get);

                if (_Response != null && !string.IsNullOrWhiteSpace(_Response.ToString()) && !string.IsNullOrEmpty(_Response.ToString()))
                {

                    bool Result = await new UIValidation().SaveAppBookingSettings(this, _Response.ToString());
                    if (Result == true) { bool _IsResults = await GetAppSettings(); return _IsResults; }
                    else { return false; }
                }
                else { return false; }
            }
            catch (Exception) { return false; }
        }

        public override void StartActivity(Intent intent)
        {
            base.StartActivity(intent);
        }

        public override void Finish()
        {
            base.Finish();
        }

        /// <summary>
        /// Back presses are ignored, so the user cannot leave while settings are loading.
        /// </summary>
        public override void OnBackPressed() { }

        /// <summary>
        /// OnResume also runs right after OnCreate, so a launch without an ActivityType extra sets
        /// the splash flag and backs out while LoadMainApp is still awaiting.
        /// </summary>
        protected override void OnResume()
        {
            base.OnResume();
            if (string.IsNullOrEmpty(ActivityType) || string.IsNullOrWhiteSpace(ActivityType))
            {
                UIValidation.IsOnReumeSplash = true;
                base.OnBackPressed();
            }
        }

        #endregion

        /// <summary>
        /// Holds the ActivityType extra; an empty value means no onward navigation and makes
        /// OnResume leave the screen.
        /// </summary>
        private string ActivityType = String.Empty;

    }
}
