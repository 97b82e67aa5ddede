/*
 * Copies Android Build values into static fields once, when the class is first used, so every
 * reader sees those same values. UNKNOWN is a fixed fallback text, not read from Build.
 */
namespace Validating.Droid
{
    using System;
    using Android.OS;

    public class UsersDevice
    {
        public UsersDevice()
        {

        }

        public static String RELEASE = Build.VERSION.Release;
        public static String DEVICE = Build.Device;
        public static String MODEL = Build.Model;
        public static String PRODUCT = Build.Product;
        public static String BRAND = Build.Brand;
        public static String DISPLAY = Build.Display;
        public static String CPU_ABI = Build.CpuAbi;
        public static String CPU_ABI2 = Build.CpuAbi2;
        public static String UNKNOWN = "unknown";
        public static String HARDWARE = Build.Hardware;
        public static String ID = Build.Id;
        public static String MANUFACTURER = Build.Manufacturer;
        public static String SERIAL = Build.Serial;
        public static String USER = Build.User;
        public static String HOST = Build.Host;
        /// <summary>
        /// Build.Time is the build timestamp in milliseconds since the Unix epoch.
        /// </summary>
        public static long BuildTime = Build.Time;
        public static String Board = Build.Board;
    }
}
