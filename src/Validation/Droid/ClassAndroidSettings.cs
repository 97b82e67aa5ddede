/*
 * Opens Android system settings screens. Each public method passes one settings action string to
 * PresentSettingsCalled, which builds an intent for that action and starts it from the stored
 * activity. Failures are silent, so callers get no signal about whether a screen actually opened.
 */
using Android.App;
using Android.Content;
using System;

namespace Validation.Droid
{
    public class ClassAndroidSettings

    {
        /// <summary>
        /// The activity that starts every settings intent. A null here makes every call throw
        /// inside the try and do nothing.
        /// </summary>
        private readonly Activity _content;

        public ClassAndroidSettings(Activity content)

        {
            _content = content;
        }

        public void showNotificationScreen()

        {
            PresentSettingsCalled("android.settings.NOTIFICATION_SETTINGS");
        }

        public void showBatterySaverScreen()
        {
            PresentSettingsCalled("android.settings.BATTERY_SAVER_SETTINGS");
        }

        public void showNfcScreen()
        {
            PresentSettingsCalled("android.settings.NFC_SETTINGS");
        }

        public void showInternalStorageScreen()
        {
            PresentSettingsCalled("android.settings.INTERNAL_STORAGE_SETTINGS");
        }

        public void showDictionarySettingScreen()
        {
            PresentSettingsCalled("android.settings.USER_DICTIONARY_SETTINGS");
        }


        public void showManageApplicationsScreen()
        {
            PresentSettingsCalled("android.settings.MANAGE_APPLICATIONS_SETTINGS");
        }

        public void showManageAllApplicationsScreen()
        {
            PresentSettingsCalled("android.settings.MANAGE_ALL_APPLICATIONS_SETTINGS");
        }

        public void showMemoryCardScreen()
        {
            PresentSettingsCalled("android.settings.MEMORY_CARD_SETTINGS");
        }

        public void showSettingScreen()
        {
            PresentSettingsCalled("android.settings.SETTINGS");
        }

        public void showAPNScreen()
        {
            PresentSettingsCalled("android.settings.APN_SETTINGS");
        }

        public void showLocationScreen()
        {
            // Location source settings are where the user turns on the providers whose state
            // Connections.StableGPS reads.
            PresentSettingsCalled("android.settings.LOCATION_SOURCE_SETTINGS");
        }

        public void showSecurityScreen()
        {
            PresentSettingsCalled("android.settings.SECURITY_SETTINGS");
        }

        public void showWifiScreen()
        {
            PresentSettingsCalled("android.settings.WIFI_SETTINGS");
        }

        public void showBluetoothScreen()
        {
            PresentSettingsCalled("android.settings.BLUETOOTH_SETTINGS");
        }

        public void showDateScreen()
        {
            PresentSettingsCalled("android.settings.DATE_SETTINGS");
        }

        public void showSoundScreen()
        {
            PresentSettingsCalled("android.settings.SOUND_SETTINGS");
        }

        public void showDisplayScreen()
        {
            PresentSettingsCalled("android.settings.DISPLAY_SETTINGS");
        }

        public void showApplicationScreen()
        {
            PresentSettingsCalled("android.settings.APPLICATION_SETTINGS");
        }


        public void showAirPlaneScreen()
        {
            PresentSettingsCalled("android.settings.AIRPLANE_MODE_SETTINGS");
        }

        public void showWirelessScreen()
        {
            PresentSettingsCalled("android.settings.WIRELESS_SETTINGS");
        }

        /// <summary>
        /// Shared by all the show methods. The string is used directly as the intent action.
        /// </summary>
        private void PresentSettingsCalled(String intentStr)
        {

            try
            {
                var Intent = new Intent(intentStr);
                // NewTask asks Android to start the screen as a new task rather than inside the
                // calling activity's task.
                Intent.SetFlags(ActivityFlags.NewTask);
                // If no installed activity handles the action, StartActivity throws and the
                // exception is swallowed below, so the call does nothing.
                _content.StartActivity(Intent);
            }
            catch (Exception ex)
            {
            }
        }
    }
}
