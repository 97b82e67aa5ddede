// Stand-in for the Android host (Mono.Android): Android.Graphics. Nothing is drawn; colours, paints,
// fonts and bitmaps keep the values they are given.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace Android.Graphics
{
    /// <summary>A 32-bit ARGB colour, as Android packs it into an int.</summary>
    public struct Color : IEquatable<Color>
    {
        readonly int argb;

        public Color(int argb) { this.argb = argb; }

        public byte A => (byte)(argb >> 24);
        public byte R => (byte)(argb >> 16);
        public byte G => (byte)(argb >> 8);
        public byte B => (byte)argb;

        public int ToArgb() => argb;

        public static implicit operator int(Color color) => color.argb;

        public static bool operator ==(Color left, Color right) => left.argb == right.argb;
        public static bool operator !=(Color left, Color right) => left.argb != right.argb;
        public bool Equals(Color other) => argb == other.argb;
        public override bool Equals(object obj) => obj is Color other && Equals(other);
        public override int GetHashCode() => argb;
        public override string ToString() => "#" + argb.ToString("X8", CultureInfo.InvariantCulture);

        static readonly Dictionary<string, uint> Names = new Dictionary<string, uint>(StringComparer.OrdinalIgnoreCase)
        {
            ["black"] = 0xFF000000, ["darkgray"] = 0xFF444444, ["gray"] = 0xFF888888, ["lightgray"] = 0xFFCCCCCC,
            ["white"] = 0xFFFFFFFF, ["red"] = 0xFFFF0000, ["green"] = 0xFF00FF00, ["blue"] = 0xFF0000FF,
            ["yellow"] = 0xFFFFFF00, ["cyan"] = 0xFF00FFFF, ["magenta"] = 0xFFFF00FF, ["aqua"] = 0xFF00FFFF,
            ["fuchsia"] = 0xFFFF00FF, ["darkgrey"] = 0xFF444444, ["grey"] = 0xFF888888, ["lightgrey"] = 0xFFCCCCCC,
            ["lime"] = 0xFF00FF00, ["maroon"] = 0xFF800000, ["navy"] = 0xFF000080, ["olive"] = 0xFF808000,
            ["purple"] = 0xFF800080, ["silver"] = 0xFFC0C0C0, ["teal"] = 0xFF008080,
        };

        /// <summary>Parses "#RRGGBB", "#AARRGGBB" or one of Android's colour names.</summary>
        public static Color ParseColor(string colorString)
        {
            if (colorString == null) throw new ArgumentNullException(nameof(colorString));
            if (colorString.StartsWith("#") && (colorString.Length == 7 || colorString.Length == 9)
                && uint.TryParse(colorString.Substring(1), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out uint value))
                return new Color(unchecked((int)(colorString.Length == 7 ? value | 0xFF000000 : value)));
            if (Names.TryGetValue(colorString, out uint named)) return new Color(unchecked((int)named));
            throw new ArgumentException("Unknown color: " + colorString, nameof(colorString));
        }

        static Color Argb(uint value) => new Color(unchecked((int)value));

        public static Color Transparent => Argb(0x00000000);
        public static Color Black => Argb(0xFF000000);
        public static Color White => Argb(0xFFFFFFFF);
        public static Color Blue => Argb(0xFF0000FF);
        public static Color Brown => Argb(0xFFA52A2A);
        public static Color DarkBlue => Argb(0xFF00008B);
        public static Color DarkGray => Argb(0xFFA9A9A9);
        public static Color DarkGreen => Argb(0xFF006400);
        public static Color DarkOrange => Argb(0xFFFF8C00);
        public static Color DarkRed => Argb(0xFF8B0000);
        public static Color DeepSkyBlue => Argb(0xFF00BFFF);
        public static Color DimGray => Argb(0xFF696969);
        public static Color Gray => Argb(0xFF808080);
        public static Color Green => Argb(0xFF008000);
        public static Color LightCoral => Argb(0xFFF08080);
        public static Color LightCyan => Argb(0xFFE0FFFF);
        public static Color LightGray => Argb(0xFFD3D3D3);
        public static Color Navy => Argb(0xFF000080);
        public static Color Orange => Argb(0xFFFFA500);
        public static Color OrangeRed => Argb(0xFFFF4500);
        public static Color Red => Argb(0xFFFF0000);
        public static Color RoyalBlue => Argb(0xFF4169E1);
        public static Color SkyBlue => Argb(0xFF87CEEB);
    }

    [Flags]
    public enum PaintFlags
    {
        AntiAlias = 1,
        UnderlineText = 8,
        StrikeThruText = 16,
        FakeBoldText = 32,
        LinearText = 64,
        SubpixelText = 128,
        DevKernText = 256,
    }

    public enum TypefaceStyle
    {
        Normal = 0,
    }

    public class Paint : Java.Lang.Object
    {
        public Color Color { get; set; } = Color.Black;
        public float StrokeWidth { get; set; }

        Style style = Style.Fill;
        public Style GetStyle() => style;
        public void SetStyle(Style style) => this.style = style;

        public float ShadowRadius { get; private set; }
        public float ShadowDx { get; private set; }
        public float ShadowDy { get; private set; }
        public Color ShadowColor { get; private set; }

        public void SetShadowLayer(float radius, float dx, float dy, Color shadowColor)
        {
            ShadowRadius = radius; ShadowDx = dx; ShadowDy = dy; ShadowColor = shadowColor;
        }

        public sealed class Style : Java.Lang.Object
        {
            readonly string name;
            Style(string name) { this.name = name; }
            public static Style Fill { get; } = new Style("FILL");
            public static Style Stroke { get; } = new Style("STROKE");
            public override string ToString() => name;
        }
    }

    public class Point : Java.Lang.Object
    {
        public Point() { }
        public Point(int x, int y) { X = x; Y = y; }
        public int X { get; set; }
        public int Y { get; set; }
    }

    public class Typeface : Java.Lang.Object
    {
        Typeface(string familyName, string assetPath) { FamilyName = familyName; AssetPath = assetPath; }

        /// <summary>The family a built-in face stands for, or null for a face loaded from an asset.</summary>
        public string FamilyName { get; }
        /// <summary>The asset path a face was loaded from, or null for a built-in face.</summary>
        public string AssetPath { get; }

        public static Typeface SansSerif { get; } = new Typeface("sans-serif", null);

        public static Typeface CreateFromAsset(Android.Content.Res.AssetManager mgr, string path)
        {
            if (mgr == null) throw new ArgumentNullException(nameof(mgr));
            if (path == null) throw new ArgumentNullException(nameof(path));
            // Android throws when the asset cannot be found or is not a font. This stub never
            // reads the asset, so any path gives a Typeface.
            return new Typeface(null, path);
        }

        public override string ToString() => FamilyName ?? AssetPath;
    }

    /// <summary>An image kept as the encoded bytes it was decoded from, with the size they give; nothing is rendered.</summary>
    public sealed class Bitmap : Java.Lang.Object
    {
        readonly byte[] data;

        internal Bitmap(byte[] data, int width, int height) { this.data = data; Width = width; Height = height; }

        public int Width { get; }
        public int Height { get; }

        /// <summary>Writes the image to the stream. The stand-in keeps the bytes as they came,
        /// whatever format and quality are asked for.</summary>
        public bool Compress(CompressFormat format, int quality, Stream stream)
        {
            if (format == null) throw new ArgumentNullException(nameof(format));
            if (quality < 0 || quality > 100) throw new ArgumentOutOfRangeException(nameof(quality));
            if (stream == null) throw new ArgumentNullException(nameof(stream));
            stream.Write(data, 0, data.Length);
            return true;
        }

        public sealed class CompressFormat : Java.Lang.Object
        {
            readonly string name;
            CompressFormat(string name) { this.name = name; }
            public static CompressFormat Jpeg { get; } = new CompressFormat("JPEG");
            public override string ToString() => name;
        }
    }

    public class BitmapFactory : Java.Lang.Object
    {
        /// <summary>The PNG, JPEG or GIF image held in data[offset..offset+length], sized from its header;
        /// null when those bytes are no such image, as Android returns for bytes it cannot decode.</summary>
        public static Bitmap DecodeByteArray(byte[] data, int offset, int length)
        {
            if (data == null) throw new ArgumentNullException(nameof(data));
            if (offset < 0 || length < 0 || offset + length > data.Length) throw new ArgumentOutOfRangeException(nameof(length));
            byte[] image = new byte[length];
            Array.Copy(data, offset, image, 0, length);
            (int width, int height) = Size(image);
            // Android decodes the whole image and also reads formats such as WebP and BMP. This
            // stub reads only the header, so other formats give null and a damaged image with a
            // sound header still gives a Bitmap.
            return width > 0 && height > 0 ? new Bitmap(image, width, height) : null;
        }

        static int Big(byte[] b, int at, int bytes) { int v = 0; for (int i = 0; i < bytes; i++) v = v << 8 | b[at + i]; return v; }

        static (int Width, int Height) Size(byte[] b)
        {
            if (b.Length >= 24 && Big(b, 0, 4) == unchecked((int)0x89504E47) && Big(b, 12, 4) == 0x49484452)   // PNG: its IHDR chunk
                return (Big(b, 16, 4), Big(b, 20, 4));
            if (b.Length >= 10 && b[0] == 'G' && b[1] == 'I' && b[2] == 'F')                                   // GIF: screen size, little-endian
                return (b[6] | b[7] << 8, b[8] | b[9] << 8);
            if (b.Length < 4 || b[0] != 0xFF || b[1] != 0xD8) return (0, 0);
            for (int at = 2; at + 9 < b.Length && b[at] == 0xFF; at += 2 + Big(b, at + 2, 2))                 // JPEG: the frame header
            {
                int marker = b[at + 1];
                if (marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC)
                    return (Big(b, at + 7, 2), Big(b, at + 5, 2));
            }
            return (0, 0);
        }
    }
}
