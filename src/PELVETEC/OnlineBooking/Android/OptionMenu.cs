/*
 * Runs the booking options screen. OnCreate loads the options layout, gets the location service,
 * runs the booking and trip setup, and copies the closest-terminal request from the launching
 * intent. ViewLeftMenu and SetViewAvailableInternet share the reference and date fields.
 * SetViewAvailableInternet refills those fields from intent extras, then checks connectivity:
 * offline sets the trip message, online refreshes the back panel and closes the loader.
 * IntanciateNewDesign is a separate path that replaces the content view with a header, three
 * booking rows and three trip-point rows. Most steps show their exception as a long toast rather
 * than stopping the activity.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Locations;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.View;
using Android.Support.V4.Widget;
using Android.Support.V7.App;
using Android.Text;
using Android.Text.Format;
using Android.Text.Method;
using Android.Text.Style;
using Android.Util;
using Android.Views;
using Android.Webkit;
using Android.Widget;

using Newtonsoft.Json;

using ApiServiceModel.Droid;
using ApiServiceModel.Shared;
using Validating.Droid;
using Validation.Droid;

namespace PELVETEC.OnlineBooking.Android
{
    [Activity(ScreenOrientation = global::Android.Content.PM.ScreenOrientation.Portrait, Theme = "@style/Themes_ActionBarResize", ConfigurationChanges = global::Android.Content.PM.ConfigChanges.Keyboard | global::Android.Content.PM.ConfigChanges.KeyboardHidden | global::Android.Content.PM.ConfigChanges.Navigation | global::Android.Content.PM.ConfigChanges.Orientation | global::Android.Content.PM.ConfigChanges.ScreenSize, Icon = "@drawable/Icon")]
    public partial class OptionMenu : AppCompatActivity
    {
        //Coordinate
        double CurrentFoundLatitude;
        double CurrentFoundLongitude;
        double CurrentFoundLatitude1;
        double CurrentFoundLongitude1;

        //Coordinate and Truning Location
        int AddMins;
        BusAvailableModel BusDetails;
        System.Timers.Timer TerminalSearchTimer;
        System.Timers.Timer RouteTimer;

        //Controlles
        ClassicGPSServices Gps;
        ClassicGPSServices GpsStarter;
        bool IsFirstLoading;
        bool IsMeasuringDistances;
        bool IsCompareRoutes;
        bool IsLoadDestinationTerminalFinish;
        ClassicGPSServices gps;
        /// <summary>
        /// Filled in OnCreate from the location system service; it stays null if that lookup
        /// throws, since the error is only toasted.
        /// </summary>
        LocationManager lm;
        /// <summary>
        /// Cleared at the start of every SetViewAvailableInternet call.
        /// </summary>
        bool IsAllowPush;
        bool Bool;
        ScrollView Scroll;
        ProgressBar _ring;
        DrawerLayout drawerLayout;
        TextView InviteFriends;
        LinearLayout ChildLayoutBody;
        LinearLayout viewBody;
        LinearLayout inforFrame;
        LinearLayout inforFrame1;
        LinearLayout BackChildLayout;
        LinearLayout MainFrameLayout;
        TextView HeaderLocation;
        /// <summary>
        /// Set to "No Internet" when the connectivity check reports no access.
        /// SetViewAvailableInternet uses it without a null check, so an unset field ends in a toast
        /// from that method's inner handler.
        /// </summary>
        TextView MessageTrip;
        /// <summary>
        /// Holds the bundle handed to OnCreate: null on a fresh start, saved state after a
        /// recreate.
        /// </summary>
        Bundle savedInstanceState;
        /// <summary>
        /// This field and Datepicker are only touched with null-conditional access, so the code
        /// here tolerates them not being built yet.
        /// </summary>
        EditText RefrenceCode;
        EditText Datepicker;
        Button pbuttonSkip;
        int AdvertPageIndex;
        bool SeachingStates;
        bool IsLooping;
        int id;
        RouteForCurrentBookingLocation LastListedRoute;
        bool IsLoadTerminalFinish;

        LinearLayout xLinearLayout;

        protected override void OnPause()
        {
            base.OnPause();
        }


        private string CurrentState { get; set; }

        private string StateStatus { get; set; }

        public override void OnLowMemory()
        {
            base.OnLowMemory();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }

        /// <summary>
        /// Stamped with the current time once in OnCreate, before any booking setup runs.
        /// </summary>
        DateTime TimerAction { get; set; }

        public override void StartActivity(Intent intent)
        {
            base.StartActivity(intent);
        }

        public override void Finish()
        {
            base.Finish();
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            this.savedInstanceState = savedInstanceState;
            try
            {
                try
                {
                    // If inflating fails, the error is toasted and OnCreate carries on with the
                    // remaining setup.
                    SetContentView(Resource.Layout.OptionsMenu);

                }
                catch (Exception exV)
                {
                    ToastAlert.Load(this, exV.Message, ToastLength.Long, true);
                }
                try
                {
                    lm = (LocationManager)this.GetSystemService(Context.LocationService);
                }
                catch (Exception exV)
                {
                    ToastAlert.Load(this, exV.Message, ToastLength.Long, true);
                }
                TimerAction = DateTime.Now;
                // Runs before the intent extra is read and before CreateControlles; the same call
                // is made again after the controls and trips are loaded.
                new BookingSettingReady(this).LoadBookingReady();
                // GetStringExtra gives null when the extra is absent or not stored as a string;
                // the block below may replace this value.
                this.RequestClosestTerminals = this.Intent.GetStringExtra(DialogPicker.Droid.PELVETECLunchActivity.AppClosestTerminals);
                CreateControlles();

                new LoadSettings(this).LoadBookingTrips();
                new BookingSettingReady(this).LoadBookingReady();
                // Called after CreateControlles. Because the method is async void, OnCreate goes
                // on without waiting for the network check to finish.
                SetViewAvailableInternet();
                SmartAppVersion.CheckAppUpdate(this);

                // Pull data from Clicked Terminal Passed List of Closest Terminals
                if (this.Intent.Extras != null && this.Intent.Extras.ContainsKey(DialogPicker.Droid.PELVETECLunchActivity.AppClosestTerminals))
                {
                    // Get(...).ToString() turns whatever value is stored into text, so this
                    // replaces the GetStringExtra result even when the extra was not a string.
                    string requesCfosestTerminals = this.Intent.Extras.Get(DialogPicker.Droid.PELVETECLunchActivity.AppClosestTerminals).ToString();
                    this.RequestClosestTerminals = requesCfosestTerminals;
                }

            }
            catch (Exception exV)
            {
                ToastAlert.Load(this, exV.Message, ToastLength.Long, true);
            }
        }

        public void IntanciateNewDesign()
        {
            try
            {
                SetContentView(Resource.Layout.NewDesign);

                LinearLayout HeaderBook = FindViewById<LinearLayout>(Resource.Id.HeaderBook);
                // Inflating with a null parent drops any layout parameters from the XML root,
                // which is why each row below gets explicit LayoutParams.
                View HeaderBookView = this.LayoutInflater.Inflate(Resource.Layout.HeaderBooking, null);
                HeaderBook.AddView(HeaderBookView);

                LinearLayout ListVeiwBook = FindViewById<LinearLayout>(Resource.Id.ListVeiwBook);
                // Adds three booking rows, each full width and as tall as its content.
                for (int i = 1; i <= 3; i++)
                {
                    View v = this.LayoutInflater.Inflate(Resource.Layout.BookList, null);
                    LinearLayout.LayoutParams p = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.WrapContent);

                    // Margins are given as left, top, right, bottom, the order SetMargins reads
                    // them; only the bottom gets 5, which spaces the rows apart.
                    int[] mMargins = new ClassicGlobalLayout().GlobalDirectMarginPx(this, new int[] { 0, 0, 0, 5 });

                    p.SetMargins(mMargins[0], mMargins[1], mMargins[2], mMargins[3]);
                    v.LayoutParameters = p;

                    ListVeiwBook.AddView(v);
                }

                for (int i = 1; i <= 3; i++)
                {
                    // Three trip-point rows go into the same container after the booking rows, so
                    // the list shows six rows in that order.
                    View v = this.LayoutInflater.Inflate(Resource.Layout.NewselectTripPoint, null);
                    LinearLayout.LayoutParams p = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.WrapContent);

                    int[] mMargins = new ClassicGlobalLayout().GlobalDirectMarginPx(this, new int[] { 0, 0, 0, 5 });
                    p.SetMargins(mMargins[0], mMargins[1], mMargins[2], mMargins[3]);
                    v.LayoutParameters = p;
                    ListVeiwBook.AddView(v);
                }

            }
            catch (Exception exV)
            {
                ToastAlert.Load(this, exV.Message, ToastLength.Long, true);
            }
        }

        /// <summary>
        /// Opens the drawer from the start edge, which is the left in left-to-right layouts. It
        /// then reruns the internet check so the trip message reflects the current connection
        /// each time the menu is shown, keeping the reference and date the user has typed.
        /// </summary>
        void ViewLeftMenu(object sender, EventArgs e)
        {
            try
            {
                drawerLayout.OpenDrawer(global::Android.Support.V4.View.GravityCompat.Start);
                // SetViewAvailableInternet overwrites both fields from intent extras before its
                // first await, so it runs synchronously here. Saving the text first and writing it
                // back afterwards undoes that overwrite. For example, if the user typed "ABC" and
                // the intent holds "XYZ", the field ends as "ABC".
                string typedReference = RefrenceCode?.Text;
                string typedDate = Datepicker?.Text;
                SetViewAvailableInternet();
                RefrenceCode?.Text = typedReference;
                Datepicker?.Text = typedDate;
            }
            catch (Exception exV)
            {
                ToastAlert.Load(this, exV.Message, ToastLength.Long, true);
            }
        }

        /// <summary>
        /// Because this is async void, a caller's try block catches only what is thrown before the
        /// first await. Later exceptions pass through the rethrow below to the synchronization
        /// context.
        /// </summary>
        public async void SetViewAvailableInternet()
        {
            try
            {
                // The reference and date are refilled from the launching intent on every call,
                // which overwrites anything typed since; the route panel may not have built them yet.
                RefrenceCode?.Text = this.Intent.GetStringExtra(DialogPicker.Droid.PELVETECLunchActivity.appPassengerReference);
                Datepicker?.Text = (this.Intent.GetStringExtra(DialogPicker.Droid.PELVETECLunchActivity.appSelectedDate));
                string destinationtitle = this.Intent.GetStringExtra(DialogPicker.Droid.PELVETECLunchActivity.appDestinationTitle);
                string Originatetitle = this.Intent.GetStringExtra(DialogPicker.Droid.PELVETECLunchActivity.appOriginTitle);
                this.IsAllowPush = false;
                try
                {
                    // When online, the trip message is left as it is; only the offline branch
                    // changes it.
                    if (true == await DataPackageConnection.GetAccessStateAsync())
                    {
                    }
                    else
                    {
                        this.MessageTrip.Text = "No Internet";
                    }
                }
                catch (Exception exV)
                {
                    ToastAlert.Load(this, exV.Message, ToastLength.Long, true);
                }

                // Access is queried a second time instead of reusing the first answer, so the two
                // checks can disagree if the connection changes between them.
                if (true == await DataPackageConnection.GetAccessStateAsync())
                {
                    // The panel refresh and CloseLoader run on a thread-pool thread; the await
                    // resumes this method only after both return.
                    var task = Task.Run(() =>
                    {
                        RefreshBackChildLayoutOnUiThread();
                        CloseLoader();
                    });
                    await task;
                    task.Wait();
                }
            }
            catch (Exception)
            {
                // A bare rethrow keeps the original stack trace.
                throw;
            }
        }
    }
}
