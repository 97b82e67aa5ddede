/*
 * Android activity fixed in portrait that creates a SingleViewDialogBox bound to itself when
 * created; its other lifecycle overrides only call the base class.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using DialogBox.Droid;

namespace PELVETEC.OnlineBooking.Android 
{
    /// <summary>
    /// Because these configuration changes are listed, rotation, locale or keyboard changes don't
    /// recreate the activity, so the dialog box built in OnCreate is kept.
    /// </summary>
    [Activity(ConfigurationChanges = ConfigChanges.Locale | ConfigChanges.Navigation | ConfigChanges.KeyboardHidden | ConfigChanges.Keyboard | ConfigChanges.Orientation | ConfigChanges.ScreenSize, ScreenOrientation = ScreenOrientation.Portrait, Icon = "@drawable/Icon", Theme = "@style/Themes_ActionBarResize")]
    public class MyTrripDetailsBarCodeActivity : Activity
    {
        #region Variables
        SingleViewDialogBox _SingleViewDialogBox;
        #endregion

        #region OnLowMemory
        public override void OnLowMemory()
        {
            base.OnLowMemory();
        }

        #endregion 

        #region OnDestroy
        protected override void OnDestroy()
        {
            base.OnDestroy();
        }
        #endregion

        #region OnCreate
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Built after base.OnCreate, so the activity passed in is already initialized.
            _SingleViewDialogBox = new SingleViewDialogBox(this, false);
        }
        #endregion
    }
}
