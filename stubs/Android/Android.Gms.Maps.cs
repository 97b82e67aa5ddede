// Stand-in for the Android host (Google Play Services maps): Android.Gms.Maps. The map draws
// nothing; it keeps its markers, lines, camera and settings, and raises its events when the host
// plays a tap or a location fix.
using System;
using System.Collections.Generic;
using System.Threading;
using Android.Content;
using Android.Gms.Maps.Model;
using Android.Views;

namespace Android.Gms.Maps
{
    public interface IOnMapReadyCallback
    {
        void OnMapReady(GoogleMap googleMap);
    }

    public sealed class GoogleMap : Java.Lang.Object
    {
        public const int MapTypeNormal = 1;
        public const int MapTypeSatellite = 2;

        readonly List<Marker> markers = new List<Marker>();
        readonly List<Polyline> polylines = new List<Polyline>();
        readonly List<Circle> circles = new List<Circle>();
        readonly List<GroundOverlay> groundOverlays = new List<GroundOverlay>();
        IInfoWindowAdapter infoWindowAdapter;
        IOnInfoWindowClickListener infoWindowClickListener;

        internal GoogleMap() { }

        public IReadOnlyList<Marker> Markers => markers;
        public IReadOnlyList<Polyline> Polylines => polylines;
        public IReadOnlyList<Circle> Circles => circles;
        public IReadOnlyList<GroundOverlay> GroundOverlays => groundOverlays;

        public CameraPosition CameraPosition { get; private set; } = new CameraPosition(new LatLng(0, 0), 2, 0, 0);
        public int MapType { get; set; } = MapTypeNormal;
        public bool MyLocationEnabled { get; set; }
        public bool BuildingsEnabled { get; set; } = true;
        public bool IsIndoorEnabled { get; private set; } = true;
        public UiSettings UiSettings { get; } = new UiSettings();

        public event EventHandler<InfoWindowClickEventArgs> InfoWindowClick;
        public event EventHandler<MarkerClickEventArgs> MarkerClick;
        public event EventHandler<MarkerDragEventArgs> MarkerDrag;
        public event EventHandler<MarkerDragEndEventArgs> MarkerDragEnd;
        public event EventHandler<MarkerDragStartEventArgs> MarkerDragStart;
        public event EventHandler<MyLocationButtonClickEventArgs> MyLocationButtonClick;
        public event EventHandler<MyLocationChangeEventArgs> MyLocationChange;

        public Marker AddMarker(MarkerOptions options)
        {
            var marker = new Marker(options, markers);
            markers.Add(marker);
            return marker;
        }

        public Polyline AddPolyline(PolylineOptions options)
        {
            var polyline = new Polyline(options, polylines);
            polylines.Add(polyline);
            return polyline;
        }

        public Circle AddCircle(CircleOptions options)
        {
            var circle = new Circle(options);
            circles.Add(circle);
            return circle;
        }

        public GroundOverlay AddGroundOverlay(GroundOverlayOptions options)
        {
            var overlay = new GroundOverlay(options);
            groundOverlays.Add(overlay);
            return overlay;
        }

        public void MoveCamera(CameraUpdate update) => CameraPosition = update.ApplyTo(CameraPosition);

        /// <summary>The stand-in does not animate: the camera is where the animation would end.</summary>
        public void AnimateCamera(CameraUpdate update) => MoveCamera(update);

        public void AnimateCamera(CameraUpdate update, int durationMs, ICancelableCallback callback)
        {
            MoveCamera(update);
            callback?.OnFinish();
        }

        public bool SetIndoorEnabled(bool enabled) { IsIndoorEnabled = enabled; return true; }
        public void SetInfoWindowAdapter(IInfoWindowAdapter adapter) => infoWindowAdapter = adapter;
        public void SetOnInfoWindowClickListener(IOnInfoWindowClickListener listener) => infoWindowClickListener = listener;

        /// <summary>The view shown as the marker's info window: the adapter's window, else its
        /// contents, else null for the default window (title and snippet).</summary>
        public View GetInfoWindowView(Marker marker) => infoWindowAdapter?.GetInfoWindow(marker) ?? infoWindowAdapter?.GetInfoContents(marker);

        /// <summary>A tap on a marker. Unless a handler marks it handled, the camera centres on the marker.</summary>
        public bool PerformMarkerClick(Marker marker)
        {
            var args = new MarkerClickEventArgs(false, marker);
            MarkerClick?.Invoke(this, args);
            if (!args.Handled) CameraPosition = new CameraPosition(marker.Position, CameraPosition.Zoom, CameraPosition.Tilt, CameraPosition.Bearing);
            return args.Handled;
        }

        /// <summary>A tap on a marker's info window. As in the binding, handlers of the event take the
        /// place of a listener set before them.</summary>
        public void PerformInfoWindowClick(Marker marker)
        {
            if (InfoWindowClick != null) InfoWindowClick(this, new InfoWindowClickEventArgs(marker));
            else infoWindowClickListener?.OnInfoWindowClick(marker);
        }

        /// <summary>A drag of a draggable marker to a new position.</summary>
        public void PerformMarkerDrag(Marker marker, LatLng position)
        {
            if (!marker.Draggable) return;
            MarkerDragStart?.Invoke(this, new MarkerDragStartEventArgs(marker));
            marker.Position = position;
            MarkerDrag?.Invoke(this, new MarkerDragEventArgs(marker));
            MarkerDragEnd?.Invoke(this, new MarkerDragEndEventArgs(marker));
        }

        public bool PerformMyLocationButtonClick()
        {
            if (!MyLocationEnabled) return false;
            var args = new MyLocationButtonClickEventArgs(false);
            MyLocationButtonClick?.Invoke(this, args);
            return args.Handled;
        }

        /// <summary>A new fix of the device's location; the map reports it only while its
        /// my-location layer is on.</summary>
        public void RaiseMyLocationChange(global::Android.Locations.Location location)
        {
            if (MyLocationEnabled) MyLocationChange?.Invoke(this, new MyLocationChangeEventArgs(location));
        }

        public interface IInfoWindowAdapter
        {
            View GetInfoContents(Marker marker);
            View GetInfoWindow(Marker marker);
        }

        public interface IOnInfoWindowClickListener
        {
            void OnInfoWindowClick(Marker marker);
        }

        public interface ICancelableCallback
        {
            void OnCancel();
            void OnFinish();
        }

        public class InfoWindowClickEventArgs : EventArgs
        {
            public InfoWindowClickEventArgs(Marker marker) { Marker = marker; }
            public Marker Marker { get; }
        }

        public class MarkerClickEventArgs : EventArgs
        {
            public MarkerClickEventArgs(bool handled, Marker marker) { Handled = handled; Marker = marker; }
            public bool Handled { get; set; }
            public Marker Marker { get; }
        }

        public class MarkerDragEventArgs : EventArgs
        {
            public MarkerDragEventArgs(Marker marker) { Marker = marker; }
            public Marker Marker { get; }
        }

        public class MarkerDragEndEventArgs : EventArgs
        {
            public MarkerDragEndEventArgs(Marker marker) { Marker = marker; }
            public Marker Marker { get; }
        }

        public class MarkerDragStartEventArgs : EventArgs
        {
            public MarkerDragStartEventArgs(Marker marker) { Marker = marker; }
            public Marker Marker { get; }
        }

        public class MyLocationButtonClickEventArgs : EventArgs
        {
            public MyLocationButtonClickEventArgs(bool handled) { Handled = handled; }
            public bool Handled { get; set; }
        }

        public class MyLocationChangeEventArgs : EventArgs
        {
            public MyLocationChangeEventArgs(global::Android.Locations.Location location) { Location = location; }
            public global::Android.Locations.Location Location { get; }
        }
    }

    public sealed class UiSettings : Java.Lang.Object
    {
        internal UiSettings() { }

        public bool ZoomControlsEnabled { get; set; }
        public bool CompassEnabled { get; set; } = true;
        public bool RotateGesturesEnabled { get; set; } = true;
    }

    /// <summary>A change of the camera, applied to the position the map has.</summary>
    public sealed class CameraUpdate : Java.Lang.Object
    {
        readonly Func<CameraPosition, CameraPosition> apply;

        internal CameraUpdate(Func<CameraPosition, CameraPosition> apply) { this.apply = apply; }

        internal CameraPosition ApplyTo(CameraPosition current) => apply(current);
    }

    public sealed class CameraUpdateFactory : Java.Lang.Object
    {
        const float MinZoom = 2, MaxZoom = 21;

        static float Clamp(float zoom) => Math.Max(MinZoom, Math.Min(MaxZoom, zoom));

        public static CameraUpdate NewCameraPosition(CameraPosition cameraPosition) =>
            new CameraUpdate(c => new CameraPosition(cameraPosition.Target, Clamp(cameraPosition.Zoom), cameraPosition.Tilt, cameraPosition.Bearing));

        public static CameraUpdate NewLatLngZoom(LatLng latLng, float zoom) =>
            new CameraUpdate(c => new CameraPosition(latLng, Clamp(zoom), c.Tilt, c.Bearing));

        /// <summary>Centres the camera on the bounds; with no screen to fit them to, the zoom stays.</summary>
        public static CameraUpdate NewLatLngBounds(LatLngBounds bounds, int padding) =>
            new CameraUpdate(c => new CameraPosition(bounds.Center, c.Zoom, 0, 0));

        public static CameraUpdate ZoomTo(float zoom) =>
            new CameraUpdate(c => new CameraPosition(c.Target, Clamp(zoom), c.Tilt, c.Bearing));

        public static CameraUpdate ZoomOut() =>
            new CameraUpdate(c => new CameraPosition(c.Target, Clamp(c.Zoom - 1), c.Tilt, c.Bearing));
    }

    /// <summary>The fragment a layout's map element becomes. Its map is handed over from the UI
    /// thread's queue, after the caller of GetMapAsync has returned.</summary>
    public class MapFragment : Android.App.Fragment
    {
        readonly GoogleMap map = new GoogleMap();

        /// <summary>The fragment's map, the one GetMapAsync hands over.</summary>
        public GoogleMap Map => map;

        public void GetMapAsync(IOnMapReadyCallback callback)
        {
            if (callback == null) throw new ArgumentNullException(nameof(callback));
            SynchronizationContext context = SynchronizationContext.Current;
            if (context != null) context.Post(_ => callback.OnMapReady(map), null);
            else callback.OnMapReady(map);
        }
    }

    public class MapView : Android.Widget.FrameLayout
    {
        public MapView(Context context) : base(context) { }

        /// <summary>Where the activity's lifecycle, which the view must be told of, has got to.</summary>
        public string LifecycleState { get; private set; } = "created";

        public void OnResume() => LifecycleState = "resumed";
        public void OnPause() => LifecycleState = "paused";
        public void OnDestroy() => LifecycleState = "destroyed";
        /// <summary>A map that draws nothing holds no caches to free.</summary>
        public void OnLowMemory() { }
    }
}
