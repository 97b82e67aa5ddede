// Stand-in for the Android host (Mono.Android): Android.Util — display metrics, dimension units and the log.
using System.Collections.Generic;

namespace Android.Util
{
    public enum ComplexUnitType { Px = 0, Dip = 1, Sp = 2 }

    public class DisplayMetrics : Java.Lang.Object
    {
        public float Density { get; set; }
        public float ScaledDensity { get; set; }
        public int WidthPixels { get; set; }
        public int HeightPixels { get; set; }
        public float Xdpi { get; set; }
        public float Ydpi { get; set; }
    }

    public static class TypedValue
    {
        /// <summary>Converts a dimension in <paramref name="unit"/> to pixels.</summary>
        public static float ApplyDimension(ComplexUnitType unit, float value, DisplayMetrics metrics) => unit switch
        {
            ComplexUnitType.Dip => value * metrics.Density,
            ComplexUnitType.Sp => value * metrics.ScaledDensity,
            _ => value
        };
    }

    /// <summary>The device log; the host reads <see cref="Entries"/>.</summary>
    public static class Log
    {
        public static List<string> Entries { get; } = new List<string>();

        public static int Debug(string tag, string msg)
        {
            lock (Entries) Entries.Add("D/" + tag + ": " + msg);
            return 0;
        }
    }
}
