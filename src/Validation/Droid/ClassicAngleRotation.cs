/*
 * Computes the initial compass bearing from one latitude/longitude point to another, converting
 * degrees to radians with the class's own PI constant.
 */
using System;
using Android.App;

namespace Validation.Droid
{
    public class ClassicAngleRotation
    {
        private readonly Activity content;
        double PI = 3.141592653589793;
        double diameterOfEarthMeters = 12742000;

        public ClassicAngleRotation(Activity content)
        {
            this.content = content;
        }

        double degreeToRadian(double degree)
        {
            return ((degree * PI) / 180.0);
        }

        double radianToDegree(double radian)
        {
            return ((radian * 180.0) / PI);
        }

        /// <summary>
        /// The result is in degrees from -180 to 180, where 0 means north and 90 means east. For
        /// example, from (0,0) to (0,1): y = 0 and x = sin(1°) &gt; 0, so Atan2 gives 90.
        /// </summary>
        public double CoordinatesToAngle(double latitude1, double longitude1, double latitude2, double longitude2)
        {
            var dLon = degreeToRadian((longitude2) - (longitude1));

            var lat1 = degreeToRadian(latitude1);
            var lat2 = degreeToRadian(latitude2);

            var y = Math.Cos(lat1) * Math.Sin(lat2) - Math.Sin(lat1) * Math.Cos(lat2) * Math.Cos(dLon);
            var x = Math.Sin(dLon) * Math.Cos(lat2);


            return radianToDegree(Math.Atan2(x, y));
        }
    }
}
