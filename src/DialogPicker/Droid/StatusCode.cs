/*
 * Writable static texts, including the Google Maps status values "OK" and "ZERO_RESULTS", plus
 * "success", "00" and two other labels.
 */
namespace DialogPicker.Droid
{
    public class StatusCode
    {
        public static string IdentifyChildBooker = @"IdentifyChildBooker";
        public static string GoogleMapOk = @"OK";
        public static string Active = @"Active";
        public static string GoogleMApBadResult = @"ZERO_RESULTS";
        public static string Success = @"success";
        public static string Success00 = @"00";
    }
}
