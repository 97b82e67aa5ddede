/*
 * Interpolates linearly between two map coordinates so a value animator can move a LatLng
 * smoothly; fraction 0 gives the start, 1 the end, 0.5 the midpoint.
 */
using Android.Animation;
using Android.Gms.Maps.Model;
using Java.Lang;

namespace Validation.Droid
{
    public class LatLngEvaluator : Java.Lang.Object, Android.Animation.ITypeEvaluator
    {
        public Java.Lang.Object Evaluate(float fraction, Java.Lang.Object startValue, Java.Lang.Object endValue)
        {
            try
            {
                // Values that are not LatLng fail the cast, and null is returned.
                LatLng start = (LatLng)startValue;
                LatLng end = (LatLng)endValue;
                return new LatLng(start.Latitude + fraction * (end.Latitude - start.Latitude), start.Longitude + fraction * (end.Longitude - start.Longitude));
            }
            catch (System.Exception ex)
            {
                return null;
            }
        }
    }
}
