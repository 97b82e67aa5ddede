/*
 * Shows a landing screen over a background image with three stacked buttons: sign in, sign up, and
 * continue as guest. OnCreate builds a scrolling layout and hands its inner layout to Feild, which
 * adds the buttons. It then requests location permission, restarts ClassicGlobalServices with this
 * activity registered for alerts, and registers the device. The guest button opens
 * AppSettingsActivity with the BookDirect type, so that screen goes on to Booking once settings
 * are ready.
 */
using System;
using Android.App;
using Android.Widget;
using Android.OS;
using Android.Graphics;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Content.PM;
using InterfaceCreator.Droid;
using Validation.Droid;
using Android.Views;
using DialogPicker.Droid;

namespace PELVETEC.OnlineBooking.Android
{
    [Activity(Icon = "@drawable/Icon", Theme = "@style/Themes_ActionBarResize", ConfigurationChanges = (ConfigChanges.Orientation | ConfigChanges.KeyboardHidden | ConfigChanges.Keyboard | ConfigChanges.Navigation | ConfigChanges.Locale | ConfigChanges.ScreenSize), ScreenOrientation = ScreenOrientation.Portrait)]
    public class AskRegisterActivity : Activity
    {
        #region .: Custome Element :.

        /// <summary>
        /// Fill colour shared by the SIGN IN and SIGN UP buttons.
        /// </summary>
        Color Bodycolor = Color.ParseColor("#084698");

        #endregion

        #region .: On Create :.

        public override void OnLowMemory()
        {
            base.OnLowMemory();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            try
            {
                LinearLayout _MainLayout = new LinearLayout(this);
                new ViewCreator(this).CreateStandardLinearLayout(_MainLayout, Orientation.Vertical, 1, LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.MatchParent,
                new int[4] { 0, 0, 0, 0 }, new int[4] { 0, 0, 0, 0 }, Color.White, 0);
                // The background drawable replaces the white colour that
                // CreateStandardLinearLayout set just before.
                _MainLayout.SetBackgroundResource(Resource.Drawable.BG1);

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
                
                // The inner layout wraps its content in height, so the ScrollView scrolls only if
                // the buttons and their top margin exceed the screen.
                LinearLayout _LogIn = new LinearLayout(this); ScrollLayout.AddView(new ViewCreator(this).CreateStandardLinearLayout(_LogIn, Orientation.Vertical, 4,
                LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.WrapContent, new int[4] { 0, 0, 0, 0 }, new int[4] { 0, 0, 0, 0 }, Color.Transparent, 0));

                SetContentView(_MainLayout);

                    // Feild catches its own errors by finishing the task, so the permission,
                    // service and registration steps below still run after a failure there.
                    Feild(_LogIn);

                    UIValidation.RequestLocationPermission(this, this);

                    // Registers this activity for UIValidateAlert, then stops any running
                    // ClassicGlobalServices before starting a fresh one.
                    UIValidateAlert.AtivityServices = this;
                    this.StopService(new Intent(this, typeof(ClassicGlobalServices)));
                    this.StartService(new Intent(this, typeof(ClassicGlobalServices)));
                    UIValidation.RegisterDevice(this, "");
                }
            catch (Exception) { }
        }

        /// <summary>
        /// Adds a centred holder, pushed down by a top margin of 410, and stacks three full-width
        /// buttons in it. All three share one LayoutParams instance, assigned after each button is
        /// created, so it replaces the margins passed to CreateSubStandardButton and each button
        /// gets the 20/5/20/5 margins converted to pixels. On any exception it closes the whole
        /// task.
        /// </summary>
        private void Feild(LinearLayout Frame)
        {
            try
            {
                LinearLayout ButtonHolder = new LinearLayout(this);
                ButtonHolder.BaselineAligned = false;
                ButtonHolder.SetGravity(GravityFlags.Center);
                Frame.AddView(new ViewCreator(this).CreateStandardLinearLayout(ButtonHolder, Orientation.Vertical, 105, LinearLayout.LayoutParams.MatchParent, 
                LinearLayout.LayoutParams.WrapContent, new int[4] { 0, 410, 0, 0 }, new int[4] { 0, 0, 0, 0 }, Color.Transparent, 0));

                // Stroke width 0 leaves a solid rounded fill; this one drawable object is reused
                // for both SIGN IN and SIGN UP.
                GradientDrawable MainSectionGrad = new GradientDrawable(); MainSectionGrad.SetColor(Bodycolor); MainSectionGrad.SetStroke(0, Bodycolor); MainSectionGrad.SetCornerRadius(60f); 
                Button _Submit;

                int[] _SubMargin4 = new ClassicGlobalLayout().GlobalDirectMarginPx(this, new int[4] { 20, 5, 20, 5 });
                LinearLayout.LayoutParams ProceedHomeButtonMargin4 = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.WrapContent);
                ProceedHomeButtonMargin4.Height = LinearLayout.LayoutParams.WrapContent; ProceedHomeButtonMargin4.Width = LinearLayout.LayoutParams.MatchParent;
                ProceedHomeButtonMargin4.SetMargins(_SubMargin4[0], _SubMargin4[1], _SubMargin4[2], _SubMargin4[3]);

                _Submit = new Button(this); ButtonHolder.AddView(new ButtonCreator(this).CreateSubStandardButton(_Submit, 09, LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.WrapContent,
                 new int[4] { 30, 0, 30, 0 }, new int[4] { 10, 10, 10, 10 }, "SIGN IN", 16, Color.White, Color.Transparent, 0)); _Submit.Background = MainSectionGrad; _Submit.Visibility = ViewStates.Visible;
                _Submit.Click += delegate
                {
                    // Signing in opens AlreadyMemberActivity on top, so back returns to this
                    // screen.
                    this.StartActivity(typeof(AlreadyMemberActivity));
                }; _Submit.LayoutParameters = ProceedHomeButtonMargin4;

                _Submit = new Button(this); ButtonHolder.AddView(new ButtonCreator(this).CreateSubStandardButton(_Submit, 09, LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.WrapContent,
                 new int[4] { 30, 10, 30, 0 }, new int[4] { 10, 10, 10, 10 }, "SIGN UP", 16, Color.White, Color.Transparent, 0)); _Submit.Background = MainSectionGrad; _Submit.Visibility = ViewStates.Visible;
                _Submit.Click += delegate
                {
                    // Opens MainRegisterActivity.
                    this.StartActivity(typeof(MainRegisterActivity));
                }; _Submit.LayoutParameters = ProceedHomeButtonMargin4;

                // The guest button gets its own drawable, a transparent fill with a 1 pixel white
                // outline, and uses blue text, so it stands apart from the two filled buttons.
                MainSectionGrad = new GradientDrawable(); MainSectionGrad.SetColor(Color.Transparent); MainSectionGrad.SetStroke(1, Color.White); MainSectionGrad.SetCornerRadius(60f);
                _Submit = new Button(this); ButtonHolder.AddView(new ButtonCreator(this).CreateSubStandardButton(_Submit, 09, LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.WrapContent,
                 new int[4] { 30, 10, 30, 0 }, new int[4] { 10, 10, 10, 10 }, "CONTINUE AS GUEST", 16, Color.Blue, Color.Transparent, 0)); _Submit.Background = MainSectionGrad; _Submit.Visibility = ViewStates.Visible;
                // The BookDirect extra tells AppSettingsActivity to open Booking after settings
                // load; without it, that screen would leave as soon as it resumes.
                _Submit.Click += delegate
                {
                    Intent _NewActivity = new Intent(this, typeof(AppSettingsActivity));
                    _NewActivity.PutExtra("ActivityType", PELVETECLunchActivity.AppActivityBookDirect);
                    this.StartActivity(_NewActivity);
                }; _Submit.LayoutParameters = ProceedHomeButtonMargin4;

            }
            catch (Exception) { FinishAffinity(); this.Finish(); }
        }
        
        #endregion

        #region .: Button Action :.

        public override void StartActivity(Intent intent)
        {
            base.StartActivity(intent);
        }

        public override void Finish()
        {
            base.Finish();
        }

        /// <summary>
        /// Back keeps the default behaviour here, unlike the settings screen, which ignores it.
        /// </summary>
        public override void OnBackPressed()
        {
            base.OnBackPressed();
        }

        #endregion
    }
}
