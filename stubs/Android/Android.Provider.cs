// Stand-in for the Android host (Mono.Android): Android.Provider.Settings — the system settings screens' actions.
namespace Android.Provider
{
    public static class Settings
    {
        public const string ActionApplicationDetailsSettings = "android.settings.APPLICATION_DETAILS_SETTINGS";
        public const string ActionDataRoamingSettings = "android.settings.DATA_ROAMING_SETTINGS";
        public const string ActionLocationSourceSettings = "android.settings.LOCATION_SOURCE_SETTINGS";
        public const string ActionNetworkOperatorSettings = "android.settings.NETWORK_OPERATOR_SETTINGS";
        public const string ActionWifiSettings = "android.settings.WIFI_SETTINGS";
        public const string ActionWirelessSettings = "android.settings.WIRELESS_SETTINGS";
    }
}
