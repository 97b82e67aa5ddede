// Stand-in for the Android host (Mono.Android): Java.Util — Date.Parse and the Locale/Timer types the app declares.
using System;
using System.Globalization;

namespace Java.Util
{
    public class Date : Java.Lang.Object
    {
        /// <summary>Milliseconds since the Unix epoch of a date text read in local time (FormatException when unreadable).</summary>
        public static long Parse(string s) =>
            new DateTimeOffset(DateTime.Parse(s, CultureInfo.CurrentCulture, DateTimeStyles.AssumeLocal)).ToUnixTimeMilliseconds();
    }

    public sealed class Locale : Java.Lang.Object { }

    public class Timer : Java.Lang.Object { }
}
