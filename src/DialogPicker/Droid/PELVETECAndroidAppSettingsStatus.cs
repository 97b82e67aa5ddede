/*
 * Two writable static texts, "1" and "0", named Ative and NotAtive.
 */
namespace DialogPicker.Droid
{
    public class PELVETECAndroidAppSettingsStatus
    {
        public static string Ative = @"1";
        public static string NotAtive = @"0";
    }
}
