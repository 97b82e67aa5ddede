/*
 * Launcher screen that shows the splash layout, lets UIValidation set up the user drivers, and
 * then routes the user onward. DisplayMainPage starts a BackgroundWorker whose work step is empty,
 * so the routing happens in its completion handler. Unregistered users go to AskRegisterActivity;
 * registered users go to OptionMenu when IsAppFinalizingSettings reports true, and to
 * AppSettingsActivity otherwise. GoOver, set before each launch, and the static IsOnReumeSplash
 * flag make OnResume finish the splash when the user comes back to it.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Net;
using Android.OS;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using ApiServices.Droid;
using DialogPicker.Droid;
using InterfaceCreator.Droid;
using Model.Droid;
using Validating.Droid;
using Validation.Droid;
using System;
using System.Net.Http;
using System.ComponentModel;
using Debug = System.Diagnostics.Debug;
using Android.Content.PM;

namespace PELVETEC.OnlineBooking.Android
{
    [Activity(MainLauncher = true, ConfigurationChanges = ConfigChanges.Keyboard | ConfigChanges.KeyboardHidden | ConfigChanges.Navigation | ConfigChanges.Orientation | ConfigChanges.ScreenSize, ScreenOrientation = ScreenOrientation.Portrait, Theme = "@style/SplashScreen", Icon = "@drawable/Icon")]
	public class SplashScreen : Activity
	{
        // On boarding ...
        bool GoOver;

        /// save instance ...
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.SplashScreenAndroid);

            // Any exception during setup or while starting the worker is swallowed; if it is
            // thrown before DisplayMainPage runs, no routing takes place.
            try
            {
                UIValidation validate = new global::Validation.Droid.UIValidation();
                validate.SetAllUserDrivers(this);
                this.DisplayMainPage();
            }
            catch (Exception ex) { }
        }

        public override void OnLowMemory()
        {
            base.OnLowMemory();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }

        protected override void OnResume()
        {
            base.OnResume();
            // Either flag finishes the splash, so Back from the next screen does not show it
            // again. The static flag is cleared so it takes effect only once.
            if (UIValidation.IsOnReumeSplash || GoOver == true)
            {
                UIValidation.IsOnReumeSplash = false;
                Finish();
            }
        }

        /// DisplayMainPage ...
        void DisplayMainPage()
        {
            /// Create thread to BackgroundWorker ...
            BackgroundWorker Worker = new BackgroundWorker();
            // DoWork does nothing, so the worker only defers the completion handler until after
            // OnCreate has returned.
            Worker.DoWork += new DoWorkEventHandler(backgroundWorker_DoWork);

            /// was complete ...
            Worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BackgroundWorkerRunWorkerCompleted);
            Worker.RunWorkerAsync();
		}


        /// Status Complete ...
        async void BackgroundWorkerRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{

            UIValidation validate = new global::Validation.Droid.UIValidation();

            // Registration is checked first; only registered users reach the awaited settings
            // check below.
            if (validate.IsRegisterd(this))
            {
                ///
                /// Update Settings 
                ///
                UIValidation ValidatePin = new global::Validation.Droid.UIValidation();
                if (await ValidatePin.IsAppFinalizingSettings(this))
                {
                    // Push to welcome ...
                    GoOver = true;
                    StartActivity(typeof(OptionMenu));
                }
                else
                {
                    // Push to welcome ...
                    GoOver = true;
                    Intent intent = new Intent(this, typeof(AppSettingsActivity));
                    // Passes PELVETECLunchActivity.AppActivityMenu under ActivityType for the
                    // settings screen to read.
                    intent.PutExtra("ActivityType", PELVETECLunchActivity.AppActivityMenu);
                    this.StartActivity(intent);                     
                }
            }
            else
            {
                // Push to welcome ...
                GoOver = true;
                StartActivity(typeof(AskRegisterActivity));
            }
		}

		/// <summary>
		/// Empty, so the worker completes at once and RunWorkerCompleted fires straight away.
		/// </summary>
		async void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
        }

        /// <summary>
        ///  Overiding app on backpress control
        /// </summary>
        public override void OnBackPressed()
        {
            base.OnBackPressed();
        }

        /// finish ...
        public override void Finish()
        {
            base.Finish();
        }

        /// on enter transaction
        protected void OverridePendingTransitionEnter()
        {
        }

        /// on exit transaction
        protected void OverridePendingTransitionExit()
        {
        }
	}

}
