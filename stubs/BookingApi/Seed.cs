// Stand-in for the booking web API's data: the shape of seed.json, the trips generated from its route and
// departure templates for every day of the travel window, and the place lookups the map stand-in answers from.
using System.Globalization;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace BookingApi;

public class SeedState { public int StateID { get; set; } public string StateName { get; set; } }

public class SeedTerminal
{
    public int LoadinID { get; set; }
    public string Loading_Office { get; set; }
    public int StateID { get; set; }
    public int DestinationID { get; set; }
    public string Address { get; set; }
    public string City { get; set; }
    public string Phone1 { get; set; }
    public string Phone2 { get; set; }
    public string Email { get; set; }
    public string Contact_Person { get; set; }
    public double Latitude { get; set; }
    public double Longitude { get; set; }
}

public class SeedDestination { public int DestinationID { get; set; } public string Destination { get; set; } public int MainTerminalID { get; set; } }
public class SeedRoute { public int LoadinID { get; set; } public int DestinationID { get; set; } public double Fare { get; set; } }
public class SeedVehicleType { public int VehicleGroupTagID { get; set; } public string Name { get; set; } public int Seats { get; set; } public double FareFactor { get; set; } }
public class SeedVehicle { public int VehicleID { get; set; } public string VIN { get; set; } public string Plate { get; set; } public int VehicleGroupTagID { get; set; } }
public class SeedDeparture { public int BookingPeriodID { get; set; } public string BookingPeriod { get; set; } public string Time { get; set; } public int VehicleGroupTagID { get; set; } }
public class SeedCoupon { public string id { get; set; } public string couponname { get; set; } public string usePercent { get; set; } public string couponpercent { get; set; } public string couponvalue { get; set; } }
public class SeedAdvert { public string Description { get; set; } }
public class SeedGateway { public int ProductID { get; set; } public int PayItemID { get; set; } public string Currency { get; set; } public string MacKey { get; set; } }

public class Customer
{
    public int CustomerID { get; set; }
    public string Name { get; set; }
    public string Sex { get; set; }
    public string Phone { get; set; }
    public string Email { get; set; }
    public string Next_Of_Kin_Name { get; set; }
    public string Next_Of_Kin_Addy { get; set; }
    public string vusername { get; set; }
    public string vpassword { get; set; }
    public string dob { get; set; }
    public string DateCreated { get; set; }
    public string ModifiedLast { get; set; }
    public int ResetCode { get; set; }
    public DateTime ResetExpiry { get; set; }
}

/// <summary>One bus on one day, made from a route and a departure template.</summary>
public class Trip
{
    public int TripID { get; init; }
    public DateTime Departure { get; init; }
    public SeedRoute Route { get; init; }
    public SeedDeparture Slot { get; init; }
    public SeedVehicleType Type { get; init; }
    public SeedVehicle Vehicle { get; init; }
    public SeedTerminal From { get; init; }
    public SeedDestination To { get; init; }
    public double Fare { get; init; }
}

/// <summary>A named place with coordinates, as the map stand-in resolves it.</summary>
public record Place(string Name, SeedTerminal Terminal, SeedState State, double Lat, double Lng);

public class Seed
{
    static readonly DateTime DayZero = new(2020, 1, 1);

    public List<SeedState> States { get; set; } = new();
    public List<SeedTerminal> Terminals { get; set; } = new();
    public List<SeedDestination> Destinations { get; set; } = new();
    public List<SeedRoute> Routes { get; set; } = new();
    public List<SeedVehicleType> VehicleTypes { get; set; } = new();
    public List<SeedVehicle> Vehicles { get; set; } = new();
    public List<SeedDeparture> Departures { get; set; } = new();
    public JsonObject Settings { get; set; } = new();
    public List<SeedCoupon> Coupons { get; set; } = new();
    public List<JsonObject> Terms { get; set; } = new();
    public List<JsonObject> AppVersions { get; set; } = new();
    public List<SeedAdvert> Adverts { get; set; } = new();
    public List<Customer> Customers { get; set; } = new();
    public SeedGateway Gateway { get; set; } = new();

    public static Seed Load(string path) =>
        JsonSerializer.Deserialize<Seed>(File.ReadAllText(path), new JsonSerializerOptions { PropertyNameCaseInsensitive = true });

    public string Setting(string name) => Settings[name]?.GetValue<string>() ?? "";

    /// <summary>First and last bookable travel day: today plus AdvBookingStart, today plus AdvNBookingDays.</summary>
    public DateTime WindowStart => DateTime.Today.AddDays(int.TryParse(Setting("AdvBookingStart"), out var d) ? d : 0);
    public DateTime WindowEnd => DateTime.Today.AddDays(int.TryParse(Setting("AdvNBookingDays"), out var d) ? d : 30);

    public SeedTerminal Terminal(int id) => Terminals.FirstOrDefault(t => t.LoadinID == id);
    public SeedDestination Destination(int id) => Destinations.FirstOrDefault(d => d.DestinationID == id);
    public SeedState State(int id) => States.FirstOrDefault(s => s.StateID == id);

    /// <summary>Buses from a terminal to a destination on a day inside the window.</summary>
    public List<Trip> Trips(DateTime day, int loadinId, int destinationId)
    {
        var list = new List<Trip>();
        if (day.Date < WindowStart || day.Date > WindowEnd) return list;
        for (int r = 0; r < Routes.Count; r++)
        {
            if (Routes[r].LoadinID != loadinId || Routes[r].DestinationID != destinationId) continue;
            for (int s = 0; s < Departures.Count; s++) list.Add(MakeTrip(day.Date, r, s));
        }
        return list;
    }

    /// <summary>The trip a TripID stands for (day number * 1000 + route * 10 + departure), or null.</summary>
    public Trip Trip(int tripId)
    {
        int day = tripId / 1000, r = tripId % 1000 / 10, s = tripId % 10;
        if (tripId <= 0 || r >= Routes.Count || s >= Departures.Count) return null;
        return MakeTrip(DayZero.AddDays(day), r, s);
    }

    Trip MakeTrip(DateTime day, int r, int s)
    {
        var route = Routes[r];
        var slot = Departures[s];
        var type = VehicleTypes.First(v => v.VehicleGroupTagID == slot.VehicleGroupTagID);
        var fleet = Vehicles.Where(v => v.VehicleGroupTagID == type.VehicleGroupTagID).ToList();
        return new Trip
        {
            TripID = (int)(day - DayZero).TotalDays * 1000 + r * 10 + s,
            Departure = day + TimeSpan.ParseExact(slot.Time, @"hh\:mm", CultureInfo.InvariantCulture),
            Route = route,
            Slot = slot,
            Type = type,
            Vehicle = fleet[r % fleet.Count],
            From = Terminal(route.LoadinID),
            To = Destination(route.DestinationID),
            Fare = Math.Round(route.Fare * type.FareFactor / 100) * 100
        };
    }

    /// <summary>
    /// Resolves a place text as the app writes it ("IKEJA+LAGOS STATE+Nigeria", "PORTHARCOURT+Nigeria" or "6.6,3.35"):
    /// the terminal or destination whose name it holds (the longest such), else the state, else coordinates.
    /// </summary>
    public Place FindPlace(string text)
    {
        if (string.IsNullOrWhiteSpace(text)) return null;
        if (Coordinates(text) is { } c) return Nearest(c.lat, c.lng) with { Lat = c.lat, Lng = c.lng };
        var q = Letters(text);
        var named = Terminals.Select(t => (key: Letters(t.Loading_Office), t))
            .Concat(Destinations.Select(d => (key: Letters(d.Destination), t: Terminal(d.MainTerminalID))))
            .Where(x => x.t != null && x.key.Length > 0 && q.Contains(x.key))
            .OrderByDescending(x => x.key.Length).FirstOrDefault();
        if (named.t != null) return PlaceOf(named.t);
        var state = States.Where(s => q.Contains(Letters(s.StateName))).OrderByDescending(s => s.StateName.Length).FirstOrDefault();
        var capital = state == null ? null : Terminals.FirstOrDefault(t => t.StateID == state.StateID);
        return capital == null ? null : new Place(state.StateName, null, state, capital.Latitude, capital.Longitude);
    }

    /// <summary>The terminal nearest to a point, as a place at that terminal.</summary>
    public Place Nearest(double lat, double lng) =>
        PlaceOf(Terminals.OrderBy(t => Maps.Metres(lat, lng, t.Latitude, t.Longitude)).First());

    Place PlaceOf(SeedTerminal t) => new(t.Loading_Office, t, State(t.StateID), t.Latitude, t.Longitude);

    static string Letters(string s) => new string(s.ToUpperInvariant().Where(char.IsLetterOrDigit).ToArray());

    /// <summary>"lat,lng".</summary>
    static (double lat, double lng)? Coordinates(string text)
    {
        var p = text.Trim().Split(',');
        if (p.Length == 2 && double.TryParse(p[0], NumberStyles.Float, CultureInfo.InvariantCulture, out var lat)
            && double.TryParse(p[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var lng)) return (lat, lng);
        return null;
    }
}
