// Stand-in for the Android host (Mono.Android): Android.Locations — the device's location service.
using System;
using System.Collections.Generic;

namespace Android.Locations
{
    public class Location : Java.Lang.Object
    {
        public Location(string provider) { Provider = provider; }

        public string Provider { get; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
    }

    public class Address : Java.Lang.Object { }

    public interface ILocationListener
    {
        void OnLocationChanged(Location location);
    }

    /// <summary>
    /// The device's location providers (both on until the host turns one off) and the listeners asking
    /// for their fixes; the host reports a new position with <see cref="PerformLocationChanged"/>.
    /// </summary>
    public class LocationManager : Java.Lang.Object
    {
        public const string GpsProvider = "gps";
        public const string NetworkProvider = "network";

        readonly List<(string Provider, ILocationListener Listener)> _requests = new List<(string, ILocationListener)>();

        /// <summary>Whether each provider is on, by name.</summary>
        public Dictionary<string, bool> Providers { get; } = new Dictionary<string, bool>
        {
            [GpsProvider] = true,
            [NetworkProvider] = true
        };

        public bool IsProviderEnabled(string provider) => Providers.TryGetValue(provider, out var on) && on;

        /// <summary>Registers the listener for the provider's fixes; asking again renews the same request.</summary>
        public void RequestLocationUpdates(string provider, long minTime, float minDistance, ILocationListener listener)
        {
            lock (_requests)
            {
                if (_requests.Contains((provider, listener))) return;
                _requests.Add((provider, listener));
            }
            // A device that already has a position reports it to a new listener as its next fix.
            var known = LastKnownLocation;
            if (known != null && IsProviderEnabled(provider))
                Android.Content.Device.Current.Post(() => listener.OnLocationChanged(new Location(provider) { Latitude = known.Latitude, Longitude = known.Longitude }));
        }

        /// <summary>The last position the device was given (null until the host sets one).</summary>
        public Location LastKnownLocation { get; private set; }

        /// <summary>Raised on the UI thread each time the device is given a position (the map's my-location layer listens).</summary>
        public event EventHandler<Location> LocationSet;

        /// <summary>
        /// A new fix from each enabled provider: every listener of those providers gets it, on the UI thread
        /// when the phone has started.
        /// </summary>
        public void PerformLocationChanged(double latitude, double longitude)
        {
            var device = Android.Content.Device.Current;
            var fix = new Location(GpsProvider) { Latitude = latitude, Longitude = longitude };
            LastKnownLocation = fix;
            device.Post(() => LocationSet?.Invoke(this, fix));
            List<(string Provider, ILocationListener Listener)> requests;
            lock (_requests) requests = new List<(string, ILocationListener)>(_requests);
            foreach (var (provider, listener) in requests)
            {
                if (!IsProviderEnabled(provider)) continue;
                var location = new Location(provider) { Latitude = latitude, Longitude = longitude };
                device.Post(() => listener.OnLocationChanged(location));
            }
        }
    }
}
