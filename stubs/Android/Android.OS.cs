// Stand-in for the Android host (Mono.Android): Android.OS — bundles, build information, binder and message.
using System.Collections.Generic;

namespace Android.OS
{
    /// <summary>A map of keys to values, as carried by an intent's extras.</summary>
    public sealed class Bundle : Java.Lang.Object
    {
        readonly Dictionary<string, Java.Lang.Object> _map;

        public Bundle() { _map = new Dictionary<string, Java.Lang.Object>(); }

        public Bundle(Bundle b) { _map = new Dictionary<string, Java.Lang.Object>(b._map); }

        public bool ContainsKey(string key) => key != null && _map.ContainsKey(key);

        public Java.Lang.Object Get(string key) => key != null && _map.TryGetValue(key, out var value) ? value : null;

        public string GetString(string key) => Get(key) is Java.Lang.String s ? s.ToString() : null;

        internal void Put(string key, Java.Lang.Object value) { _map[key] = value; }
    }

    public enum BuildVersionCodes
    {
        M = 23,
        OMr1 = 27,
        P = 28
    }

    /// <summary>Description of the stand-in device; the host may change any value before the app starts.</summary>
    public static class Build
    {
        public static string Board { get; set; } = "standin";
        public static string Brand { get; set; } = "standin";
        public static string CpuAbi { get; set; } = "x86_64";
        public static string CpuAbi2 { get; set; } = "";
        public static string Device { get; set; } = "standin";
        public static string Display { get; set; } = "standin-1";
        public static string Hardware { get; set; } = "standin";
        public static string Host { get; set; } = "localhost";
        public static string Id { get; set; } = "STANDIN";
        public static string Manufacturer { get; set; } = "Stand-in";
        public static string Model { get; set; } = "Stand-in Phone";
        public static string Product { get; set; } = "standin";
        public static string Serial { get; set; } = "unknown";
        /// <summary>Build time in milliseconds since the Unix epoch.</summary>
        public static long Time { get; set; }
        public static string User { get; set; } = "standin";

        public static class VERSION
        {
            public static string Release { get; set; } = "8.1.0";
            public static BuildVersionCodes SdkInt { get; set; } = BuildVersionCodes.OMr1;
        }
    }

    public interface IBinder { }

    /// <summary>Base of the handlers the WebView hands to its client (SslErrorHandler).</summary>
    public class Handler : Java.Lang.Object { }

    /// <summary>A message a WebView hands to its client (cancel/continue after too many redirects).</summary>
    public sealed class Message : Java.Lang.Object { }
}
