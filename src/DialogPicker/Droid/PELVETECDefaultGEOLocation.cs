/*
 * Default origin and destination coordinates kept as writable statics, so any assignment changes
 * them for every reader in the process.
 */
namespace DialogPicker.Droid
{
    public class PELVETECDefaultGEOLocation
    {
        public static double Latitude = 6.472328;
        public static double Longitude = 3.336387;

        public static double DestinationLatitude = 6.17159;
        public static double DestinationLongitude = 6.862791;
    }
}
