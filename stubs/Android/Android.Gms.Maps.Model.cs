// Stand-in for the Android host (Google Play Services maps): Android.Gms.Maps.Model. Map objects keep
// what they are given; nothing is drawn.
using System;
using System.Collections.Generic;

namespace Android.Gms.Maps.Model
{
    /// <summary>A point in degrees.</summary>
    public class LatLng : Java.Lang.Object
    {
        public LatLng(double latitude, double longitude)
        {
            Latitude = Math.Max(-90, Math.Min(90, latitude));
            Longitude = longitude >= -180 && longitude < 180 ? longitude : ((longitude - 180) % 360 + 360) % 360 - 180;
        }

        public double Latitude { get; }
        public double Longitude { get; }

        public override bool Equals(object obj) => obj is LatLng other && other.Latitude == Latitude && other.Longitude == Longitude;
        public override int GetHashCode() => HashCode.Combine(Latitude, Longitude);
        public override string ToString() => "lat/lng: (" + Latitude.ToString(System.Globalization.CultureInfo.InvariantCulture) + ","
            + Longitude.ToString(System.Globalization.CultureInfo.InvariantCulture) + ")";
    }

    public sealed class LatLngBounds : Java.Lang.Object
    {
        /// <summary>
        /// Google's LatLngBounds throws when the southwest latitude is above the northeast one,
        /// while this stub accepts any pair.
        /// </summary>
        public LatLngBounds(LatLng southwest, LatLng northeast) { Southwest = southwest; Northeast = northeast; }

        public LatLng Southwest { get; }
        public LatLng Northeast { get; }

        /// <summary>
        /// Longitudes are averaged directly, with no handling of bounds that cross the 180th
        /// meridian as Google's Center has. Southwest longitude 170 and northeast -170 give 0 here,
        /// where Google gives 180, stored as -180.
        /// </summary>
        public LatLng Center => new LatLng((Southwest.Latitude + Northeast.Latitude) / 2, (Southwest.Longitude + Northeast.Longitude) / 2);

        public sealed class Builder : Java.Lang.Object
        {
            double south = double.NaN, north, west, east;

            public Builder Include(LatLng point)
            {
                if (double.IsNaN(south)) { south = north = point.Latitude; west = east = point.Longitude; }
                else
                {
                    south = Math.Min(south, point.Latitude); north = Math.Max(north, point.Latitude);
                    // When a point lies outside the current span, Google's builder widens the span
                    // east or west, whichever is shorter, even across the 180th meridian. This
                    // stub takes the plain minimum and maximum.
                    west = Math.Min(west, point.Longitude); east = Math.Max(east, point.Longitude);
                }
                return this;
            }

            public LatLngBounds Build()
            {
                if (double.IsNaN(south)) throw new InvalidOperationException("no included points");
                return new LatLngBounds(new LatLng(south, west), new LatLng(north, east));
            }
        }
    }

    public sealed class CameraPosition : Java.Lang.Object
    {
        public CameraPosition(LatLng target, float zoom, float tilt, float bearing)
        {
            // Google's constructor also throws for a tilt outside 0 to 90 and folds the bearing
            // into the range 0 to 360, while this stub keeps tilt and bearing as given.
            Target = target ?? throw new ArgumentNullException(nameof(target), "null camera target"); Zoom = zoom; Tilt = tilt; Bearing = bearing;
        }

        public LatLng Target { get; }
        public float Zoom { get; }
        public float Tilt { get; }
        public float Bearing { get; }

        public static Builder InvokeBuilder() => new Builder();

        public sealed class Builder : Java.Lang.Object
        {
            LatLng target;
            float zoom, tilt, bearing;

            public Builder Target(LatLng location) { target = location; return this; }
            public Builder Zoom(float zoom) { this.zoom = zoom; return this; }
            public Builder Tilt(float tilt) { this.tilt = tilt; return this; }
            public Builder Bearing(float bearing) { this.bearing = bearing; return this; }
            public CameraPosition Build() => new CameraPosition(target, zoom, tilt, bearing);
        }
    }

    /// <summary>An image for a marker or overlay: here the drawable resource it names.</summary>
    public sealed class BitmapDescriptor : Java.Lang.Object
    {
        internal BitmapDescriptor(int resourceId) { ResourceId = resourceId; }

        public int ResourceId { get; }
    }

    public sealed class BitmapDescriptorFactory : Java.Lang.Object
    {
        public static BitmapDescriptor FromResource(int resourceId) => new BitmapDescriptor(resourceId);
    }

    public sealed class MarkerOptions : Java.Lang.Object
    {
        public LatLng Position { get; private set; }
        public string Title { get; private set; }
        public string Snippet { get; private set; }
        public BitmapDescriptor Icon { get; private set; }
        public bool IsDraggable { get; private set; }

        public MarkerOptions SetPosition(LatLng latlng) { Position = latlng; return this; }
        public MarkerOptions SetTitle(string title) { Title = title; return this; }
        public MarkerOptions SetSnippet(string snippet) { Snippet = snippet; return this; }
        public MarkerOptions SetIcon(BitmapDescriptor iconDescriptor) { Icon = iconDescriptor; return this; }
        public MarkerOptions Draggable(bool draggable) { IsDraggable = draggable; return this; }
    }

    public sealed class Marker : Java.Lang.Object
    {
        readonly List<Marker> owner;

        internal Marker(MarkerOptions options, List<Marker> owner)
        {
            if (options.Position == null) throw new ArgumentException("no position");
            this.owner = owner;
            Position = options.Position; Title = options.Title; Snippet = options.Snippet;
            Icon = options.Icon; Draggable = options.IsDraggable;
        }

        public LatLng Position { get; set; }
        public string Title { get; set; }
        public string Snippet { get; set; }
        public BitmapDescriptor Icon { get; }
        public bool Draggable { get; set; }
        public float Rotation { get; set; }
        public float AnchorU { get; private set; } = 0.5f;
        public float AnchorV { get; private set; } = 1f;

        public void SetAnchor(float anchorU, float anchorV) { AnchorU = anchorU; AnchorV = anchorV; }
        public void Remove() => owner.Remove(this);
    }

    public sealed class PolylineOptions : Java.Lang.Object
    {
        public IList<LatLng> Points { get; } = new List<LatLng>();
        public int Color { get; private set; } = unchecked((int)0xFF000000);
        public float Width { get; private set; } = 10f;
        public float ZIndex { get; private set; }

        public PolylineOptions Add(LatLng point) { Points.Add(point); return this; }
        public PolylineOptions InvokeColor(int color) { Color = color; return this; }
        public PolylineOptions InvokeWidth(float width) { Width = width; return this; }
        public PolylineOptions InvokeZIndex(float zIndex) { ZIndex = zIndex; return this; }
    }

    public sealed class Polyline : Java.Lang.Object
    {
        readonly List<Polyline> owner;

        internal Polyline(PolylineOptions options, List<Polyline> owner)
        {
            this.owner = owner;
            Points = new List<LatLng>(options.Points); Color = options.Color; Width = options.Width; ZIndex = options.ZIndex;
        }

        public IList<LatLng> Points { get; set; }
        public int Color { get; set; }
        public float Width { get; set; }
        public float ZIndex { get; set; }

        public void Remove() => owner.Remove(this);
    }

    public sealed class CircleOptions : Java.Lang.Object
    {
        public LatLng Center { get; private set; }
        public double Radius { get; private set; }
        public int StrokeColor { get; private set; } = unchecked((int)0xFF000000);

        public CircleOptions InvokeCenter(LatLng center) { Center = center; return this; }
        public CircleOptions InvokeRadius(double radius) { Radius = radius; return this; }
        public CircleOptions InvokeStrokeColor(int color) { StrokeColor = color; return this; }
    }

    public sealed class Circle : Java.Lang.Object
    {
        internal Circle(CircleOptions options) { Center = options.Center; Radius = options.Radius; StrokeColor = options.StrokeColor; }

        public LatLng Center { get; set; }
        public double Radius { get; set; }
        public int StrokeColor { get; set; }
    }

    public sealed class GroundOverlayOptions : Java.Lang.Object
    {
        public LatLng Location { get; private set; }
        public float Width { get; private set; }
        public float Height { get; private set; }
        public BitmapDescriptor Image { get; private set; }

        public GroundOverlayOptions InvokeImage(BitmapDescriptor imageDescriptor) { Image = imageDescriptor; return this; }
        public GroundOverlayOptions Position(LatLng location, float width, float height)
        {
            // Google's options reject a null location and a negative width or height, while this
            // stub stores any values.
            Location = location; Width = width; Height = height; return this;
        }
    }

    public sealed class GroundOverlay : Java.Lang.Object
    {
        internal GroundOverlay(GroundOverlayOptions options)
        {
            Position = options.Location; Width = options.Width; Height = options.Height; Image = options.Image;
        }

        public LatLng Position { get; set; }
        public float Width { get; }
        public float Height { get; }
        public BitmapDescriptor Image { get; }
    }
}
