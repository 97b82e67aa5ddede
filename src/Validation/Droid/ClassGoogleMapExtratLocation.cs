/*
 * Turns a directions response into map points and fits a Google Map camera to them. RoutePoints
 * walks every route, leg and step and decodes each step's encoded polyline with DecodePoly, while
 * StepEndpoints keeps only each step's start and end. DrawPolyLineOnMap takes either list, builds
 * bounds around it, and moves and zooms the camera. Errors are swallowed: the list methods return
 * whatever points they gathered before a failure, and the draw method returns false.
 */
using System;
using System.Collections.Generic;
using Android.App;
using ApiServiceModel.Shared;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;

namespace Validation.Droid
{
    public class ClassGoogleMapExtratLocation
    {

        private readonly Activity Content;

        public ClassGoogleMapExtratLocation(Activity Content)
        {
            this.Content = Content;
        }

        /// <summary>
        /// Decodes the encoded polyline format. Each character minus 63 gives a 6-bit chunk whose
        /// low 5 bits are data, least significant chunk first, and whose 0x20 bit means another
        /// chunk follows. Each decoded number is a difference from the previous coordinate, in
        /// units of 1e-5 degrees.
        /// </summary>
        List<LatLng> DecodePoly(string encoded)
        {
            var poly = new List<LatLng>();
            try
            {
                var index = 0;
                var len = encoded.Length;
                var lat = 0;
                var lng = 0;

                // Numbers alternate latitude then longitude. For example, "AA" gives 'A' - 63 = 2
                // for each, sign bit 0, delta 2 >> 1 = 1, so the point is (0.00001, 0.00001). A
                // null string throws and returns an empty list.
                while (index < len)
                {
                    int b, shift = 0, result = 0;
                    do
                    {
                        // A string that ends in the middle of a number reads past its end here.
                        // The exception is caught and the points decoded so far are returned.
                        b = encoded[index++] - 63;
                        result |= (b & 0x1f) << shift;
                        shift += 5;
                    } while (b >= 0x20);
                    // An odd result is negative and becomes ~(result >> 1). For example, '@' gives
                    // 1, so the delta is ~0 = -1.
                    var dlat = ((result & 1) != 0 ? ~(result >> 1) : (result >> 1));
                    lat += dlat;

                    shift = 0;
                    result = 0;
                    do
                    {
                        b = encoded[index++] - 63;
                        result |= (b & 0x1f) << shift;
                        shift += 5;
                    } while (b >= 0x20);
                    var dlng = ((result & 1) != 0 ? ~(result >> 1) : (result >> 1));
                    lng += dlng;

                    // lat and lng stay running integer totals, so the division by 1e5 happens once
                    // per point and rounding never builds up.
                    LatLng p = new LatLng((((double) lat / 1E5)),
                        (((double) lng / 1E5)));
                    poly.Add(p);
                }
            }
            catch (Exception ex)
            {
            }
            return poly;
        }

        /// <summary>
        /// Points are appended step by step in route order. A null routes, legs, steps or polyline
        /// stops the walk and returns the points gathered so far.
        /// </summary>
        public List<LatLng> RoutePoints(ClassicDirectionModel directions)
        {
            var polylineList = new List<LatLng>();
            try
            {
                foreach (Route route in directions.routes)
                {
                    foreach (Leg Leg in route.legs)
                    {
                        foreach (Step Steps in Leg.steps)
                        {

                            string encodedString = Steps.polyline.points;
                            List<LatLng> list = DecodePoly(encodedString);

                            foreach (var Location in list)
                            {
                                // Copies each decoded point into a new LatLng instead of adding
                                // the decoded object itself.
                                LatLng position = new LatLng(Location.Latitude, Location.Longitude);
                                polylineList.Add(position);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
            }
            return polylineList;
        }

        /// <summary>
        /// Uses only each step's start and end locations, two points per step, giving a coarser
        /// line than RoutePoints.
        /// </summary>
        public List<LatLng> StepEndpoints(ClassicDirectionModel directions)
        {
            // A failure partway through returns what was collected up to that step, as in
            // RoutePoints.
            var polylineList = new List<LatLng>();
            try
            {
                foreach (Route route in directions.routes)
                {
                    foreach (Leg Leg in route.legs)
                    {
                        foreach (Step Steps in Leg.steps)
                        {
                            LatLng position = new LatLng(Steps.start_location.lat, Steps.start_location.lng);
                            polylineList.Add(position);

                            LatLng position1 = new LatLng(Steps.end_location.lat, Steps.end_location.lng);
                            polylineList.Add(position1);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
            }
            return polylineList;
        }

        /// <summary>
        /// Performs the same decoding as DecodePoly, step for step.
        /// </summary>
        List<LatLng> DecodePoly1(string encoded)
        {
            var poly = new List<LatLng>();
            try
            {
                var index = 0;
                var len = encoded.Length;
                var lat = 0;
                var lng = 0;

                while (index < len)
                {
                    int b, shift = 0, result = 0;
                    do
                    {
                        b = encoded[index++] - 63;
                        result |= (b & 0x1f) << shift;
                        shift += 5;
                    } while (b >= 0x20);
                    var dlat = ((result & 1) != 0 ? ~(result >> 1) : (result >> 1));
                    lat += dlat;

                    shift = 0;
                    result = 0;
                    do
                    {
                        b = encoded[index++] - 63;
                        result |= (b & 0x1f) << shift;
                        shift += 5;
                    } while (b >= 0x20);
                    var dlng = ((result & 1) != 0 ? ~(result >> 1) : (result >> 1));
                    lng += dlng;

                    LatLng p = new LatLng((((double) lat / 1E5)),
                        (((double) lng / 1E5)));
                    poly.Add(p);
                }
            }
            catch (Exception ex)
            {
            }
            return poly;
        }

        public bool DrawPolyLineOnMap(List<LatLng> list, GoogleMap Map, int BOUND_PADDING, float Zoom)
        {
            try
            {
                // Build throws when no point was included, so an empty list returns false without
                // moving the camera.
                var builder = new LatLngBounds.Builder();
                foreach (var latLng in list)
                {
                    builder.Include(latLng);
                }
                LatLngBounds bounds = builder.Build();
                // The padding is in pixels, kept clear around the fitted bounds.
                CameraUpdate cu = CameraUpdateFactory.NewLatLngBounds(bounds, BOUND_PADDING);

                // MoveCamera jumps to the fitted view at once, and the animated updates below
                // start from there.
                Map.MoveCamera(cu);
                cu = CameraUpdateFactory.NewLatLngBounds(bounds, BOUND_PADDING);
                Map.AnimateCamera(cu);
                // Each AnimateCamera call cancels the one still running, so the camera ends at
                // the given zoom after a 2000 ms animation.
                Map.AnimateCamera(CameraUpdateFactory.ZoomTo(Zoom));
                Map.AnimateCamera(CameraUpdateFactory.ZoomTo(Zoom), 2000, null);
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

    }
}
