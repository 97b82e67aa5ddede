// Stand-in for the Android host (Google Play Services maps): Android.Gms.Maps. The map draws
// nothing; it keeps its markers, lines, camera and settings, follows the device's location while its
// my-location layer is on, and raises its events when the host plays a tap.
using System;
using System.Collections.Generic;
using System.Threading;
using Android.Content;
using Android.Gms.Maps.Model;
using Android.Locations;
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
        readonly Func<Android.App.Activity> owner;
        bool myLocationEnabled;

        internal GoogleMap(Func<Android.App.Activity> owner) { this.owner = owner; }

        public IReadOnlyList<Marker> Markers => markers;
        public IReadOnlyList<Polyline> Polylines => polylines;
        public IReadOnlyList<Circle> Circles => circles;
        public IReadOnlyList<GroundOverlay> GroundOverlays => groundOverlays;

        public CameraPosition CameraPosition { get; private set; } = new CameraPosition(new LatLng(0, 0), 2, 0, 0);
        public int MapType { get; set; } = MapTypeNormal;

        /// <summary>The marker whose info window is open, or null.</summary>
        public Marker InfoWindowMarker { get; private set; }

        /// <summary>The my-location layer. While it is on, the map follows the device's location: each fix
        /// raises MyLocationChange, the first being the last known position, if any, once the layer is on.</summary>
        public bool MyLocationEnabled
        {
            get => myLocationEnabled;
            set
            {
                if (value == myLocationEnabled) return;
                myLocationEnabled = value;
                var device = (LocationManager)Device.Current.GetSystemService(Context.LocationService);
                if (!value) { device.LocationSet -= OnLocationSet; return; }
                device.LocationSet += OnLocationSet;
                global::Android.Locations.Location last = device.LastKnownLocation;
                if (last != null) Post(() => OnLocationSet(device, last));
            }
        }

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

        /// <summary>A tap on a marker. Unless a handler marks it handled, the camera centres on the marker
        /// and its info window opens.</summary>
        public bool PerformMarkerClick(Marker marker)
        {
            var args = new MarkerClickEventArgs(false, marker);
            MarkerClick?.Invoke(this, args);
            if (args.Handled) return true;
            CameraPosition = new CameraPosition(marker.Position, CameraPosition.Zoom, CameraPosition.Tilt, CameraPosition.Bearing);
            InfoWindowMarker = marker;
            return false;
        }

        /// <summary>A tap on a marker's info window. As in the binding, handlers of the event take the
        /// place of a listener set before them.</summary>
        public void PerformInfoWindowClick(Marker marker)
        {
            if (InfoWindowClick != null) InfoWindowClick(this, new InfoWindowClickEventArgs(marker));
            else infoWindowClickListener?.OnInfoWindowClick(marker);
        }

        public bool PerformMyLocationButtonClick()
        {
            if (!MyLocationEnabled) return false;
            var args = new MyLocationButtonClickEventArgs(false);
            MyLocationButtonClick?.Invoke(this, args);
            return args.Handled;
        }

        // A fix of the device's location; a map whose activity has finished stops following the device.
        void OnLocationSet(object sender, global::Android.Locations.Location location)
        {
            if (owner()?.IsFinishing == true) ((LocationManager)sender).LocationSet -= OnLocationSet;
            else if (myLocationEnabled) MyLocationChange?.Invoke(this, new MyLocationChangeEventArgs(location));
        }

        /// <summary>Runs the action later from the UI thread's queue, or at once when there is none.</summary>
        internal static void Post(Action action)
        {
            SynchronizationContext ui = Android.App.Activity.UiThread ?? SynchronizationContext.Current;
            if (ui != null) ui.Post(_ => action(), null);
            else action();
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
        readonly GoogleMap map;

        public MapFragment() { map = new GoogleMap(() => Activity); }

        /// <summary>The fragment's map, the one GetMapAsync hands over.</summary>
        public GoogleMap Map => map;

        public void GetMapAsync(IOnMapReadyCallback callback)
        {
            if (callback == null) throw new ArgumentNullException(nameof(callback));
            GoogleMap.Post(() => callback.OnMapReady(map));
        }
    }

    public class MapView : Android.Widget.FrameLayout
    {
        readonly GoogleMap map;

        public MapView(Context context) : base(context) { map = new GoogleMap(() => context as Android.App.Activity); }

        /// <summary>The view's map, the one GetMapAsync hands over.</summary>
        public GoogleMap Map => map;

        public void GetMapAsync(IOnMapReadyCallback callback)
        {
            if (callback == null) throw new ArgumentNullException(nameof(callback));
            GoogleMap.Post(() => callback.OnMapReady(map));
        }

        /// <summary>Where the activity's lifecycle, which the view must be told of, has got to.</summary>
        public string LifecycleState { get; private set; } = "new";

        public void OnCreate(Android.OS.Bundle savedInstanceState) => LifecycleState = "created";

        public void OnResume() => LifecycleState = "resumed";
        public void OnPause() => LifecycleState = "paused";
        public void OnDestroy() => LifecycleState = "destroyed";
        /// <summary>A map that draws nothing holds no caches to free.</summary>
        public void OnLowMemory() { }
    }
}
