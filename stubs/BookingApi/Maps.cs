// Stand-in for Google's map web services (distance matrix, directions, geocoding both ways) under /maps/api/...,
// answered from the request and the seed's coordinates: great-circle distances, a straight two-point route,
// the nearest terminal and its state. Replies have the shape the app's models read.
using System.Globalization;
using System.Text;

namespace BookingApi;

public static class Maps
{
    const double EarthRadius = 6371000, Speed = 60 / 3.6;   // metres; metres per second (60 km/h)

    public static double Metres(double lat1, double lng1, double lat2, double lng2)
    {
        double r(double d) => d * Math.PI / 180;
        var h = Math.Pow(Math.Sin(r(lat2 - lat1) / 2), 2) + Math.Cos(r(lat1)) * Math.Cos(r(lat2)) * Math.Pow(Math.Sin(r(lng2 - lng1) / 2), 2);
        return 2 * EarthRadius * Math.Asin(Math.Min(1, Math.Sqrt(h)));
    }

    static string DistanceText(double m) => m < 1000 ? $"{m:0} m" : m < 100000 ? (m / 1000).ToString("0.0", CultureInfo.InvariantCulture) + " km" : $"{m / 1000:0} km";

    static string DurationText(int s)
    {
        int h = s / 3600, min = (s % 3600 + 30) / 60;
        return h == 0 ? $"{Math.Max(min, 1)} mins" : $"{h} hour{(h > 1 ? "s" : "")} {min} mins";
    }

    static string Address(Place p) => p == null ? "" : p.Terminal != null
        ? $"{p.Terminal.Loading_Office}, {p.Terminal.Address}, {p.State?.StateName}, Nigeria" : $"{p.State?.StateName}, Nigeria";

    static object Point(double lat, double lng) => new { lat = Math.Round(lat, 6), lng = Math.Round(lng, 6) };

    public static object DistanceMatrix(Seed seed, string origins, string destinations)
    {
        var from = origins.Split('|', StringSplitOptions.RemoveEmptyEntries).Select(seed.FindPlace).ToList();
        var to = destinations.Split('|', StringSplitOptions.RemoveEmptyEntries).Select(seed.FindPlace).ToList();
        if (from.Count == 0 || to.Count == 0)
            return new { destination_addresses = Array.Empty<string>(), origin_addresses = Array.Empty<string>(), rows = Array.Empty<object>(), status = "INVALID_REQUEST" };
        return new
        {
            destination_addresses = to.Select(Address),
            origin_addresses = from.Select(Address),
            rows = from.Select(a => new
            {
                elements = to.Select(b =>
                {
                    if (a == null || b == null) return (object)new { status = "NOT_FOUND" };
                    double m = Metres(a.Lat, a.Lng, b.Lat, b.Lng);
                    int s = (int)(m / Speed);
                    return new { distance = new { text = DistanceText(m), value = (int)m }, duration = new { text = DurationText(s), value = s }, status = "OK" };
                })
            }),
            status = "OK"
        };
    }

    /// <summary>A straight route of one step from origin to destination.</summary>
    public static object Directions(Seed seed, string origin, string destination)
    {
        var a = seed.FindPlace(origin);
        var b = seed.FindPlace(destination);
        if (a == null || b == null) return new { geocoded_waypoints = Array.Empty<object>(), routes = Array.Empty<object>(), status = "NOT_FOUND" };
        double m = Metres(a.Lat, a.Lng, b.Lat, b.Lng);
        int s = (int)(m / Speed);
        var distance = new { text = DistanceText(m), value = (int)m };
        var duration = new { text = DurationText(s), value = s };
        var line = new { points = Polyline((a.Lat, a.Lng), (b.Lat, b.Lng)) };
        return new
        {
            geocoded_waypoints = new[] { a, b }.Select(p => new { geocoder_status = "OK", place_id = PlaceId(p), types = new[] { "establishment" } }),
            routes = new[]
            {
                new
                {
                    bounds = new { northeast = Point(Math.Max(a.Lat, b.Lat), Math.Max(a.Lng, b.Lng)), southwest = Point(Math.Min(a.Lat, b.Lat), Math.Min(a.Lng, b.Lng)) },
                    copyrights = "Stand-in map data",
                    legs = new[]
                    {
                        new
                        {
                            distance, duration, end_address = Address(b), end_location = Point(b.Lat, b.Lng), start_address = Address(a), start_location = Point(a.Lat, a.Lng),
                            steps = new[] { new { distance, duration, end_location = Point(b.Lat, b.Lng), html_instructions = $"Head to <b>{b.Name}</b>", polyline = line, start_location = Point(a.Lat, a.Lng), travel_mode = "DRIVING" } },
                            via_waypoint = Array.Empty<object>()
                        }
                    },
                    overview_polyline = line,
                    summary = $"{a.Name} - {b.Name}",
                    warnings = Array.Empty<object>(),
                    waypoint_order = Array.Empty<object>()
                }
            },
            status = "OK"
        };
    }

    /// <summary>latlng: the nearest terminal (its state among the address components); address: the named place.</summary>
    public static object Geocode(Seed seed, string latlng, string address)
    {
        Place p;
        if (latlng.Length > 0)
        {
            p = seed.FindPlace(latlng);
            if (p == null || p.Terminal == null) return new { results = Array.Empty<object>(), status = "INVALID_REQUEST" };
        }
        else
        {
            p = seed.FindPlace(address);
            if (p == null) return new { results = Array.Empty<object>(), status = address.Length == 0 ? "INVALID_REQUEST" : "ZERO_RESULTS" };
        }
        var parts = new List<object>();
        if (p.Terminal != null)
        {
            parts.Add(new { long_name = p.Terminal.Loading_Office, short_name = p.Terminal.Loading_Office, types = new[] { "establishment" } });
            parts.Add(new { long_name = p.Terminal.City, short_name = p.Terminal.City, types = new[] { "locality", "political" } });
        }
        if (p.State != null) parts.Add(new { long_name = p.State.StateName, short_name = p.State.StateName, types = new[] { "administrative_area_level_1", "political" } });
        parts.Add(new { long_name = "Nigeria", short_name = "NG", types = new[] { "country", "political" } });
        return new
        {
            results = new[]
            {
                new
                {
                    address_components = parts,
                    formatted_address = Address(p),
                    geometry = new { location = Point(p.Lat, p.Lng), location_type = "APPROXIMATE", viewport = new { northeast = Point(p.Lat + 0.01, p.Lng + 0.01), southwest = Point(p.Lat - 0.01, p.Lng - 0.01) } },
                    place_id = PlaceId(p),
                    types = new[] { p.Terminal != null ? "establishment" : "administrative_area_level_1" }
                }
            },
            status = "OK"
        };
    }

    static string PlaceId(Place p) => p.Terminal != null ? $"terminal-{p.Terminal.LoadinID}" : $"state-{p.State?.StateID}";

    /// <summary>Google's encoded polyline format (1e-5 degrees, zig-zag, 5-bit chunks).</summary>
    static string Polyline(params (double lat, double lng)[] points)
    {
        var sb = new StringBuilder();
        int lastLat = 0, lastLng = 0;
        foreach (var (lat, lng) in points)
        {
            int y = (int)Math.Round(lat * 1e5), x = (int)Math.Round(lng * 1e5);
            Chunk(sb, y - lastLat);
            Chunk(sb, x - lastLng);
            lastLat = y; lastLng = x;
        }
        return sb.ToString();
    }

    static void Chunk(StringBuilder sb, int v)
    {
        v = v < 0 ? ~(v << 1) : v << 1;
        while (v >= 0x20) { sb.Append((char)((0x20 | (v & 0x1f)) + 63)); v >>= 5; }
        sb.Append((char)(v + 63));
    }
}
