using System;
using Android.App;
using Android.Content;
using Android.Gms.Maps.Model;
using Android.Locations;

namespace StandardGPS
{
    /// <summary>
    /// Device positioning for one activity. StartGPS asks the LocationManager for fixes from the
    /// enabled GPS and network providers; each fix is raised as StandardCurrentLocation with its
    /// LatLng. Calling StartGPS again renews the same request rather than adding a second one.
    /// </summary>
    public class StandardLocationGPS : Java.Lang.Object, ILocationListener
    {
        const long MinTimeBetweenUpdates = 1000; // 1 second
        const float MinDistanceForUpdates = 0; // every move

        readonly Activity _activity;

        public event EventHandler<LatLng> StandardCurrentLocation;

        public StandardLocationGPS(Activity activity)
        {
            _activity = activity;
        }

        public void StartGPS()
        {
            LocationManager manager = (LocationManager)_activity.GetSystemService(Context.LocationService);
            foreach (string provider in new[] { LocationManager.GpsProvider, LocationManager.NetworkProvider })
            {
                if (manager.IsProviderEnabled(provider))
                {
                    manager.RequestLocationUpdates(provider, MinTimeBetweenUpdates, MinDistanceForUpdates, this);
                }
            }
        }

        public void OnLocationChanged(Location location)
        {
            StandardCurrentLocation?.Invoke(this, new LatLng(location.Latitude, location.Longitude));
        }
    }
}
