using Android.OS;

namespace Validating.Droid
{
    /// <summary>
    /// Android version gates. IsLessP is true below Android 9 (Pie, API 28), where the app's own
    /// GPS positioning and the booking map flow are supported.
    /// </summary>
    public static class AppVersion
    {
        public static bool IsLessP
        {
            get { return (int)Build.VERSION.SdkInt < 28; }
        }
    }
}
