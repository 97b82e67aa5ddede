/*
 * Object shape for a directions reply: a status, the geocoded waypoints and a list of routes. Each
 * route holds bounds, an overview polyline and legs, and each leg holds steps. Lowercase property
 * names double as the JSON keys. Coordinate and text/value types that look alike (Northeast,
 * Southwest, StartLocation, EndLocation2 and the others) are separate classes, so each one can be
 * changed on its own.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
namespace ApiServiceModel.Shared
{
    public class ClassicDirectionModel
    {
        public List<GeocodedWaypoint> geocoded_waypoints { get; set; }
        public List<Route> routes { get; set; }
        public string status { get; set; }
    }

    public class GeocodedWaypoint
    {
        public string geocoder_status { get; set; }
        public string place_id { get; set; }
        public List<string> types { get; set; }
        /// <summary>
        /// Nullable, so a waypoint without a partial_match key reads as null instead of false.
        /// </summary>
        public bool? partial_match { get; set; }
    }

    public class Northeast
    {
        public double lat { get; set; }
        public double lng { get; set; }
    }

    public class Southwest
    {
        public double lat { get; set; }
        public double lng { get; set; }
    }

    public class Bounds
    {
        public Northeast northeast { get; set; }
        public Southwest southwest { get; set; }
    }

    public class Distance0
    {
        public string text { get; set; }
        public int value { get; set; }
    }

    public class Duration0
    {
        public string text { get; set; }
        public int value { get; set; }
    }

    public class EndLocation
    {
        public double lat { get; set; }
        public double lng { get; set; }
    }

    public class StartLocation
    {
        public double lat { get; set; }
        public double lng { get; set; }
    }

    public class Distance2
    {
        public string text { get; set; }
        public int value { get; set; }
    }

    public class Duration2
    {
        public string text { get; set; }
        public int value { get; set; }
    }

    public class EndLocation2
    {
        public double lat { get; set; }
        public double lng { get; set; }
    }

    public class Polylinek
    {
        /// <summary>
        /// points holds the encoded polyline string exactly as received; nothing here decodes it.
        /// </summary>
        public string points { get; set; }
    }

    public class StartLocation2
    {
        public double lat { get; set; }
        public double lng { get; set; }
    }

    public class Step
    {
        public Distance2 distance { get; set; }
        public Duration2 duration { get; set; }
        public EndLocation2 end_location { get; set; }
        public string html_instructions { get; set; }
        /// <summary>
        /// The PropertyName is capitalized, but when reading, Newtonsoft falls back to a
        /// case-insensitive match, so a lowercase polyline key still binds. When writing, the key
        /// comes out as Polyline.
        /// </summary>
        [JsonProperty(PropertyName = "Polyline")]
        public Polylinek polyline { get; set; }
        public StartLocation2 start_location { get; set; }
        public string travel_mode { get; set; }
        public string maneuver { get; set; }
    }

    public class Leg
    {
        public Distance0 distance { get; set; }
        public Duration0 duration { get; set; }
        public string end_address { get; set; }
        public EndLocation end_location { get; set; }
        public string start_address { get; set; }
        public StartLocation start_location { get; set; }
        public List<Step> steps { get; set; }
        /// <summary>
        /// Typed List&lt;object&gt;, so after Newtonsoft reads the list, each entry remains an
        /// untyped JSON value; JSON objects become JObject instances.
        /// </summary>
        public List<object> via_waypoint { get; set; }
    }

    public class OverviewPolyline
    {
        public string points { get; set; }
    }

    public class Route
    {
        public Bounds bounds { get; set; }
        public string copyrights { get; set; }
        public List<Leg> legs { get; set; }
        public OverviewPolyline overview_polyline { get; set; }
        public string summary { get; set; }
        /// <summary>
        /// warnings and waypoint_order likewise keep untyped entries, so callers must inspect each
        /// entry's type before using it.
        /// </summary>
        public List<object> warnings { get; set; }
        public List<object> waypoint_order { get; set; }
    }
}
