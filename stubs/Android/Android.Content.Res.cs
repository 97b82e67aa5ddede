// Stand-in for the Android host (Mono.Android): Android.Content.Res — the app's resources and assets.
using System;
using System.Collections.Generic;
using Android.Util;

namespace Android.Content.Res
{
    public class Resources : Java.Lang.Object
    {
        /// <summary>The stand-in phone's screen: 1080 x 1920 pixels at density 3 (480 dpi).</summary>
        public DisplayMetrics DisplayMetrics { get; } = new DisplayMetrics
        {
            WidthPixels = 1080, HeightPixels = 1920, Density = 3f, ScaledDensity = 3f, Xdpi = 480f, Ydpi = 480f
        };

        /// <summary>Dimension resources in dp, by resource id (filled from the app's resources).</summary>
        public Dictionary<int, float> Dimensions { get; } = new Dictionary<int, float>();

        public int GetDimensionPixelSize(int id)
        {
            if (!Dimensions.TryGetValue(id, out var dp))
                throw new NotFoundException("Resource ID #0x" + id.ToString("x"));
            return (int)Math.Round(TypedValue.ApplyDimension(ComplexUnitType.Dip, dp, DisplayMetrics));
        }

        public class NotFoundException : Exception
        {
            public NotFoundException(string name) : base(name) { }
        }
    }

    /// <summary>The app's assets folder (Assets/ beside its resources).</summary>
    public sealed class AssetManager : Java.Lang.Object { }
}
