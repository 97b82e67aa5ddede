/*
 * Static string keys and file names shared across screens, split over two classes.
 * PELVETECDatabaseFile holds the stored-settings keys and the query file names, and
 * PELVETECLunchActivity holds the activity and other screen keys. The fields are writable statics,
 * so an assignment anywhere changes the value every caller sees.
 */
namespace DialogPicker.Droid
{
    public class PELVETECDatabaseFile
    {
        //Global database key
        public static string AppLastBookingSettings = @"AppLastBookingSettings";
        public static string AppLastLocationSettings = @"AppLastLocationSettings";
        public static string AppLocationState = @"AppLocationState";
        public static string AppLocationDeparture = @"AppLocationDeparture";
        public static string AppLocationDestination = @"AppLocationDestination";
        public static string AppLocationTerminals = @"AppLocationTerminals";
        /// <summary>
        /// The value ends in "Locations" though the field name is singular, and anything that
        /// matches by text must use the value.
        /// </summary>
        public static string AppTerminalLocation = @"AppTerminalLocations";
        public static string AppDeviceInforSettings = @"AppDeviceInforSettings";

        //Global Query file name...
        public static string AppSettings = @"AppSettings.txt";
        public static string AppCouponSettings = @"AppCouponSettings.txt";
        public static string AppBookingSettings = @"AppBookingSettings.txt";
        public static string AppFinaliziSettings = @"AppFinaliziSettings.txt";
        /// <summary>
        /// Same text as AppFinaliziSettings, without the ".txt" ending.
        /// </summary>
        public static string AppFinaliziSettings1 = @"AppFinaliziSettings";
    }
    public class PELVETECLunchActivity
    {
        public static string AppActivityBookDirect = @"AppActivityBookDirect";
        public static string AppActivityMenu = @"AppActivityMenu";
        /// <summary>
        /// Contains spaces, unlike the other keys.
        /// </summary>
        public static string AppClosestTerminals = @"App Closest Terminals";
        public static string appPassengerReference = @"appPassengerReference";
        public static string appSelectedDate = @"appSelectedDate";
        public static string appDestinationTitle = @"appDestinationTitle";
        public static string appOriginTitle = @"appOriginTitle";
    }
}
