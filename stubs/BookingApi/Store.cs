// Stand-in for the booking web API's back end: customers, seat locks, orders and their payment state, kept in
// memory from seed.json. Each public method answers one API method with the reply object the app's models read.
using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json.Nodes;

namespace BookingApi;

/// <summary>Request values from the query string and the form body; missing keys read as "".</summary>
public class Params
{
    readonly Dictionary<string, string> values = new(StringComparer.OrdinalIgnoreCase);
    public Params(IEnumerable<KeyValuePair<string, string>> pairs) { foreach (var (k, v) in pairs) values.TryAdd(k, v); }
    public string this[string key] => values.TryGetValue(key, out var v) ? v ?? "" : "";
    public int Int(string key) => int.TryParse(this[key].Trim(), out var i) ? i : 0;
    public bool Has(string key) => values.ContainsKey(key);
}

public class SeatLock { public string LockedBy; public int LockId; public DateTime Start, End; }

public class Passenger { public string Seat, Name, Sex, Email, Phone, NextKin, NextKinPhone; public int CustomerID; public bool Child; }

public class Leg { public Trip Trip; public List<int> Seats; public int Children; public string LockRef; public double Fare, Discount, ChildDiscount; }

public class Order
{
    public string Ref; public int OrderNo, PaymentID, PaymentDetailID; public DateTime Created; public bool Paid;
    public List<Leg> Legs = new(); public List<Passenger> Passengers = new();
    public double Amount => Legs.Sum(l => l.Fare - l.Discount);
    public Passenger Lead => Passengers.FirstOrDefault(p => !p.Child) ?? Passengers.First();
}

public class Store
{
    public static readonly TimeSpan LockTime = TimeSpan.FromMinutes(10), HoldTime = TimeSpan.FromMinutes(30);
    const string Stamp = "yyyy-MM-dd HH:mm:ss";

    readonly Seed seed;
    readonly object gate = new();
    readonly List<Customer> customers;
    readonly Dictionary<(int trip, int seat), SeatLock> locks = new();
    readonly Dictionary<string, Order> orders = new(StringComparer.OrdinalIgnoreCase);
    readonly Dictionary<string, int> devices = new();
    int nextRef = 1, nextLock = 1, nextOrder = 1, nextCustomer;

    public Store(Seed seed)
    {
        this.seed = seed;
        customers = seed.Customers.ToList();
        nextCustomer = customers.Select(c => c.CustomerID).DefaultIfEmpty(0).Max() + 1;
    }

    public Seed Seed => seed;

    /// <summary>Raised with (phone, text) for each text message the server sends: the password reset code.</summary>
    public event Action<string, string> TextSent;

    static object Ok(object data) => new { code = 200, status = 1, data };
    static object Saved(int id) => new { code = 200, status = id > 0 ? 1 : 0, data = id };
    /// <summary>A phone's digits in the local form: "+234 803..." and "0803..." are one number.</summary>
    static string Digits(string s)
    {
        var d = new string((s ?? "").Where(char.IsDigit).ToArray());
        return d.StartsWith("234") && d.Length > 10 ? "0" + d[3..] : d;
    }
    static string Now => DateTime.Now.ToString(Stamp, CultureInfo.InvariantCulture);
    static string Money(double d) => d.ToString("0.##", CultureInfo.InvariantCulture);

    /// <summary>As the app's ClassicHasher stores a password: MD5 of the UTF-8 text, lowercase hex.</summary>
    public static string Hash(string plain) => Convert.ToHexStringLower(MD5.HashData(Encoding.UTF8.GetBytes(plain)));

    // ---- 1. start-up data -------------------------------------------------------------------------------

    public object AllRouteDetails() => Ok(new
    {
        States = seed.States.Select(s => new { StateID = s.StateID.ToString(), s.StateName }),
        Terminals = seed.Terminals.Select(t => new { LoadinID = t.LoadinID.ToString(), t.Loading_Office, StateID = t.StateID.ToString(), DestinationID = t.DestinationID.ToString() }),
        Destinations = seed.Destinations.Select(d => new { DestinationID = d.DestinationID.ToString(), d.Destination, MainTerminalID = d.MainTerminalID.ToString() }),
        Routes = seed.Routes.Select(r => new { LoadinID = r.LoadinID.ToString(), DestinationID = r.DestinationID.ToString() })
    });

    public object GeneralSetting()
    {
        var data = (JsonObject)seed.Settings.DeepClone();
        data["ServerDate"] = DateTime.Today.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
        data["StartDate"] = seed.WindowStart.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
        data["EndDate"] = seed.WindowEnd.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
        return Ok(data);
    }

    /// <summary>The order form sends the code JSON-quoted ("\"WELCOME\""); quotes are dropped before the lookup.</summary>
    public SeedCoupon Coupon(string code)
    {
        code = (code ?? "").Trim().Trim('"').Trim();
        return code.Length == 0 ? null : seed.Coupons.FirstOrDefault(c => c.couponname.Equals(code, StringComparison.OrdinalIgnoreCase));
    }

    public object DiscountAmount(string code) => Ok(Coupon(code) is { } c ? new[] { c } : Array.Empty<SeedCoupon>());

    public object AppVersionDetails(string deviceTypeId) => Ok(seed.AppVersions.Where(v => v["DeviceTypeID"]?.GetValue<string>() == deviceTypeId.Trim()));

    public object AuthMobileDev(Params p)
    {
        lock (gate)
        {
            var key = p["DeviceID"] + "|" + p["CustomerID"];
            devices[key] = devices.GetValueOrDefault(key) + 1;
            return Ok(new
            {
                MobiUser = new { DeviceID = p["DeviceID"], DeviceType = p["DeviceType"], DeviceTypeID = p["DeviceTypeID"], CustomerID = p["CustomerID"] },
                MobiUserDetails = new { MobiUserID = devices.Keys.ToList().IndexOf(key) + 1 + "", OSVersion = p["OSVersion"], AppVersion = p["AppVersion"], InstallCount = devices[key] }
            });
        }
    }

    public object MobileAd(string origin) => Ok(seed.Adverts.Select((a, i) => new { File = $"{origin}/ads/{i + 1}.png", a.Description }));

    public object Terms() => Ok(seed.Terms);

    // ---- 2. customers -----------------------------------------------------------------------------------

    Customer ByPhone(string phone) { var d = Digits(phone); return d.Length == 0 ? null : customers.FirstOrDefault(c => Digits(c.Phone) == d); }

    static object Profile(Customer c) => new
    {
        CustomerID = c.CustomerID.ToString(), c.Name, c.Sex, c.Phone, c.Email, c.Next_Of_Kin_Name, c.Next_Of_Kin_Addy,
        c.vusername, c.vpassword, securequestion = "", Note = "", CIty = "", StateID = "", Country = "Nigeria", Phone2 = "",
        c.dob, LoadingOfficeID = "", LoginID = "", BranchID = "", ModifiedLast = c.ModifiedLast ?? "", c.DateCreated, ModifiedBy = ""
    };

    public object ValidePhone(string phone) { lock (gate) return Ok(ByPhone(phone) is { } c ? new[] { Profile(c) } : Array.Empty<object>()); }

    public object NewCustomer(Params p)
    {
        lock (gate)
        {
            if (Digits(p["Phone"]).Length == 0 || p["Name"].Trim().Length == 0 || p["vpassword"].Length == 0 || ByPhone(p["Phone"]) != null) return Saved(0);
            var c = new Customer { CustomerID = nextCustomer++, Phone = p["Phone"].Trim(), DateCreated = Now, vpassword = "" };
            Apply(c, p);
            customers.Add(c);
            return Saved(c.CustomerID);
        }
    }

    /// <summary>Three forms share this method: walk-in completion (vPassword, CustomerID), profile edit (no CustomerID,
    /// empty vpassword) and the new password after a reset code (vpassword, Phone, CustomerID). Empty values leave a field as it is.</summary>
    public object UpdateCustomer(Params p)
    {
        lock (gate)
        {
            var c = customers.FirstOrDefault(x => x.CustomerID == p.Int("CustomerID") && p.Int("CustomerID") > 0) ?? ByPhone(p["Phone"]) ?? ByPhone(p["vusername"]);
            if (c == null) return Saved(0);
            var other = ByPhone(p["Phone"]);
            if (other != null && other != c) return Saved(0);
            if (Digits(p["Phone"]).Length > 0) c.Phone = p["Phone"].Trim();
            Apply(c, p);
            c.ModifiedLast = Now;
            return Saved(c.CustomerID);
        }
    }

    static void Apply(Customer c, Params p)
    {
        string Pick(string key, string old) => p[key].Trim().Length > 0 ? p[key].Trim() : old ?? "";
        c.Name = Pick("Name", c.Name); c.Sex = Pick("Sex", c.Sex); c.Email = Pick("Email", c.Email);
        c.Next_Of_Kin_Name = Pick("Next_Of_Kin_Name", c.Next_Of_Kin_Name); c.Next_Of_Kin_Addy = Pick("Next_Of_Kin_Addy", c.Next_Of_Kin_Addy);
        c.vusername = Pick("vusername", c.vusername); c.dob = Pick("dob", c.dob);
        if (p["vpassword"].Length > 0) c.vpassword = Hash(p["vpassword"]);   // the key is matched in any case: vpassword or vPassword
    }

    public object VerificationCode(string phone)
    {
        lock (gate)
        {
            var c = ByPhone(phone);
            if (c == null) return Ok(null);
            c.ResetCode = RandomNumberGenerator.GetInt32(100000, 1000000);
            c.ResetExpiry = DateTime.Now.AddMinutes(10);
            TextSent?.Invoke(c.Phone, "Your verification code is " + c.ResetCode);
            return Ok(new { CustomerID = c.CustomerID.ToString(), Status = c.ResetExpiry.ToString(Stamp, CultureInfo.InvariantCulture), ConfirmationCode = c.ResetCode });
        }
    }

    public object ResetPassword(Params p)
    {
        lock (gate)
        {
            var c = ByPhone(p["Phone"]);
            string why = c == null ? "Phone number not found"
                : c.ResetCode == 0 || c.ResetCode != p.Int("VerificationCode") ? "Invalid verification code"
                : DateTime.Now > c.ResetExpiry ? "The verification code has expired"
                : p["NewPassword"].Length == 0 ? "The new password is empty" : null;
            if (why != null) return Ok(new { Status = "Error Occurred", Reason = why });
            c.vpassword = Hash(p["NewPassword"]);
            c.ResetCode = 0;
            c.ModifiedLast = Now;
            return Ok(new { Status = "successful", Reason = "" });
        }
    }

    // ---- 3. states, terminals, destinations -------------------------------------------------------------

    public object TerminalStates() => Ok(seed.States.Select(s => new { s.StateID, s.StateName }));

    public object TerminalsByState(int stateId) =>
        Ok(seed.Terminals.Where(t => t.StateID == stateId).Select(t => new { TerminalID = t.LoadinID, Terminal = t.Loading_Office }));

    public object TerminalDestinations(int loadinId) =>
        Ok(seed.Routes.Where(r => r.LoadinID == loadinId).Select(r => seed.Destination(r.DestinationID)).Where(d => d != null)
            .Select(d => new { d.DestinationID, d.Destination }));

    public object LoadingOffices() => Ok(seed.Terminals.Select(t => new
    {
        t.LoadinID, t.Loading_Office, t.StateID, t.Address, Country = "Nigeria", Zip_Code = "+234", t.Email, t.Contact_Person,
        t.Phone1, t.Phone2, Note = "", LoginID = "", DontAllowMaintenance = "0", BranchID = "", ModifiedBy = "", ModifiedLast = "",
        Datecreated = "2024-01-01", t.Latitude, t.Longitude, isEnable = "1"
    }));

    // ---- 4. buses and seats -----------------------------------------------------------------------------

    /// <summary>Seats sold on a trip: those of paid orders.</summary>
    HashSet<int> Sold(int tripId) =>
        orders.Values.Where(o => o.Paid).SelectMany(o => o.Legs).Where(l => l.Trip.TripID == tripId).SelectMany(l => l.Seats).ToHashSet();

    SeatLock ActiveLock(int tripId, int seat) => locks.TryGetValue((tripId, seat), out var l) && l.End > DateTime.Now ? l : null;

    List<int> Locked(int tripId)
    {
        var sold = Sold(tripId);
        return locks.Where(k => k.Key.trip == tripId && k.Value.End > DateTime.Now && !sold.Contains(k.Key.seat)).Select(k => k.Key.seat).OrderBy(s => s).ToList();
    }

    /// <summary>Search: buses of the day not yet departed, with a new booking reference (RefCode) that seat locks and the order use.</summary>
    public object AvailableBus(Params p)
    {
        lock (gate)
        {
            var refCode = $"BK{DateTime.Now:yyMMdd}{nextRef++:D4}";
            var list = new List<Dictionary<string, object>>();
            if (DateTime.TryParseExact(p["trip_date"].Trim(), "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out var day))
                foreach (var t in seed.Trips(day, p.Int("LoadingOfficeID"), p.Int("DestinationID")).Where(t => t.Departure > DateTime.Now))
                {
                    var sold = Sold(t.TripID);
                    var free = Enumerable.Range(1, t.Type.Seats).Where(s => !sold.Contains(s)).ToList();
                    list.Add(new Dictionary<string, object>
                    {
                        ["TripID"] = t.TripID, ["TripNo"] = t.TripID, ["Trip_Date"] = t.Departure.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture),
                        ["BookingPeriodID"] = t.Slot.BookingPeriodID, ["isInterRoute"] = 0, ["Departure_Time"] = t.Departure.ToString(Stamp, CultureInfo.InvariantCulture),
                        ["VehicleGroupTagID"] = t.Type.VehicleGroupTagID, ["VIN"] = t.Vehicle.VIN, ["7"] = t.Vehicle.Plate,
                        ["Loading_Office"] = t.From.Loading_Office, ["ModelID"] = t.Vehicle.VehicleID, ["DestinationID"] = t.To.DestinationID,
                        ["Destination"] = t.To.Destination, ["BookingPeriod"] = t.Slot.BookingPeriod, ["VehicleGroupTag_Name"] = t.Type.Name,
                        ["FareAmount"] = t.Fare, ["AvailableSeat"] = free.Select(s => s.ToString()), ["BlockedSeat"] = Locked(t.TripID).Select(s => s.ToString())
                    });
                }
            return Ok(new { RefCode = refCode, BusList = list });
        }
    }

    public object SoldSeats(int tripId) { lock (gate) return Ok(Sold(tripId).OrderBy(s => s).Select(s => s.ToString())); }

    public object LockedSeats(int tripId) { lock (gate) return Ok(Locked(tripId).Select(s => s.ToString())); }

    /// <summary>Lockid -1: no such bus or it has left; -2: seat sold, unknown or locked by another reference.</summary>
    public object LockSeat(Params p)
    {
        lock (gate)
        {
            var now = DateTime.Now;
            var trip = seed.Trip(p.Int("TripID"));
            int seat = p.Int("SelectedSeats");
            string by = p["lockedby"].Trim();
            int id;
            if (trip == null || trip.Departure <= now) id = -1;
            else if (seat < 1 || seat > trip.Type.Seats || by.Length == 0 || Sold(trip.TripID).Contains(seat)) id = -2;
            else if (ActiveLock(trip.TripID, seat) is { } held)
            {
                id = held.LockedBy == by ? held.LockId : -2;
                if (id > 0) held.End = now + LockTime;
            }
            else
            {
                id = nextLock++;
                locks[(trip.TripID, seat)] = new SeatLock { LockedBy = by, LockId = id, Start = now, End = now + LockTime };
            }
            var l = id > 0 ? locks[(trip.TripID, seat)] : null;
            return Ok(new { Lockid = id, LockStart = (l?.Start ?? now).ToString(Stamp, CultureInfo.InvariantCulture), LockEnd = (l?.End ?? now).ToString(Stamp, CultureInfo.InvariantCulture) });
        }
    }

    /// <summary>Releases a seat if the same reference holds it.</summary>
    public object UnlockSeat(Params p)
    {
        lock (gate)
        {
            var key = (p.Int("TripID"), p.Int("SelectedSeats"));
            bool done = locks.TryGetValue(key, out var l) && l.LockedBy == p["lockedby"].Trim() && locks.Remove(key);
            return Ok(done ? 1 : 0);
        }
    }

    // ---- 5. orders and payment --------------------------------------------------------------------------

    /// <summary>Saves the order under OrderID (the search RefCode) if every seat is locked by it (return seats by
    /// ReturnCouponcode, the return search's RefCode), holds the seats for payment, and answers the gateway's start
    /// data: PaymentID 3 = Interswitch form, 4 = Paystack checkout page. Data null when refused.</summary>
    public object SaveOrder(Params p, string origin)
    {
        lock (gate)
        {
            var refCode = p["OrderID"].Trim();
            int payment = p.Int("PaymentID");
            var old = orders.GetValueOrDefault(refCode);
            if (refCode.Length == 0 || (payment != 3 && payment != 4) || old?.Paid == true) return new { code = 200, status = 0, data = (object)null };
            var coupon = Coupon(p["Couponcode"]) ?? (seed.Setting("enableAutoDiscount") == "1" ? Coupon(seed.Setting("DefaultCouponCode")) : null);
            var legs = new List<Leg> { MakeLeg(p.Int("TripID"), p["SelectedSeats"], p.Int("childSeat"), refCode, refCode, coupon) };
            if (p["isRoundTrip"] == "1")
                legs.Add(MakeLeg(p.Int("ReturnTripID"), p["ReturnSelectedSeats"], p.Int("ReturnChildSeat"), p["ReturnCouponcode"].Trim(), refCode, coupon));
            var passengers = legs.Any(l => l == null) ? null : legs[0].Seats.Select(s => Rider(p, s.ToString())).ToList();
            if (passengers == null || passengers.Any(x => x == null)) return new { code = 200, status = 0, data = (object)null };

            var order = new Order
            {
                Ref = refCode, OrderNo = old?.OrderNo ?? nextOrder++, PaymentID = payment,
                Created = DateTime.Now, Legs = legs, Passengers = passengers
            };
            order.PaymentDetailID = order.OrderNo * 10 + payment;
            orders[refCode] = order;
            foreach (var l in legs) foreach (var s in l.Seats) locks[(l.Trip.TripID, s)].End = order.Created + HoldTime;

            var lead = order.Lead;
            string amount = Money(order.Amount);
            if (payment == 4)
                return Ok(new { PaymentID = 4, PaymentURL = $"{origin}/paystack/checkout/{refCode}", PaymentReference = "", PaymentDetailID = order.PaymentDetailID + "", TransactionReference = refCode, Amount = amount, OtherDetails = new { } });
            int kobo = (int)Math.Round(order.Amount * 100);
            string redirect = $"{origin}/payreturn.php?txn_ref={refCode}";
            var g = seed.Gateway;
            string hash = GatewayHash(refCode, kobo, redirect);
            return Ok(new
            {
                PaymentID = 3, PaymentURL = "", PaymentReference = "", PaymentDetailID = order.PaymentDetailID + "", TransactionReference = refCode, Amount = amount,
                OtherDetails = new { product_id = g.ProductID, pay_item_id = g.PayItemID, currency = g.Currency, amount = kobo, txn_ref = refCode, site_redirect_url = redirect, hash, cust_name = lead.Name, cust_id = lead.CustomerID + "" }
            });
        }
    }

    /// <summary>The WebPAY form hash: SHA-512 of reference, product, pay item, amount in kobo, redirect address and MAC key.</summary>
    public string GatewayHash(string refCode, int kobo, string redirect) =>
        Convert.ToHexStringLower(SHA512.HashData(Encoding.UTF8.GetBytes($"{refCode}{seed.Gateway.ProductID}{seed.Gateway.PayItemID}{kobo}{redirect}{seed.Gateway.MacKey}")));

    Leg MakeLeg(int tripId, string seatList, int children, string lockRef, string orderRef, SeedCoupon coupon)
    {
        var trip = seed.Trip(tripId);
        var seats = seatList.Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries).Select(s => int.TryParse(s, out var i) ? i : 0).ToList();
        if (trip == null || trip.Departure <= DateTime.Now || seats.Count == 0 || seats.Distinct().Count() != seats.Count || children > seats.Count) return null;
        var sold = Sold(tripId);
        if (seats.Any(s => sold.Contains(s) || ActiveLock(tripId, s) is not { } l || (l.LockedBy != lockRef && l.LockedBy != orderRef))) return null;
        int adults = seats.Count - children;
        double couponOff = coupon == null ? 0 : coupon.usePercent == "1" ? trip.Fare * double.Parse(coupon.couponpercent, CultureInfo.InvariantCulture) / 100
            : Math.Min(trip.Fare, double.Parse(coupon.couponvalue, CultureInfo.InvariantCulture));
        double childOff = seed.Setting("enableChildDiscount") == "1" ? trip.Fare * double.Parse(seed.Setting("ChildDiscount"), CultureInfo.InvariantCulture) / 100 : 0;
        return new Leg { Trip = trip, Seats = seats, Children = children, LockRef = lockRef, Fare = trip.Fare * seats.Count, Discount = Math.Round(adults * couponOff + children * childOff), ChildDiscount = Math.Round(children * childOff) };
    }

    /// <summary>The passenger on a seat: an adult group (seat_fullname, seat_Phone, ...) or a child group (with seat_age).
    /// Adults are linked to their customer record, a walk-in record being made for a new phone.</summary>
    Passenger Rider(Params p, string seat)
    {
        var x = new Passenger
        {
            Seat = seat, Name = p[seat + "_fullname"].Trim(), Sex = p[seat + "_sex"], Email = p[seat + "_email"], Phone = p[seat + "_Phone"].Trim(),
            NextKin = p[seat + "_nextKin"], NextKinPhone = p[seat + "_nextKinPhone"], Child = p.Has(seat + "_age") && !p.Has(seat + "_Phone")
        };
        if (x.Name.Length == 0) return null;
        if (x.Child) return x;
        var c = customers.FirstOrDefault(k => k.CustomerID == p.Int(seat + "_CustomerID") && k.CustomerID > 0) ?? ByPhone(x.Phone);
        if (c == null && Digits(x.Phone).Length > 0)
        {
            c = new Customer { CustomerID = nextCustomer++, Name = x.Name, Sex = x.Sex, Phone = x.Phone, Email = x.Email, Next_Of_Kin_Name = x.NextKin, Next_Of_Kin_Addy = x.NextKinPhone, vusername = "", vpassword = "", dob = "", DateCreated = Now };
            customers.Add(c);
        }
        x.CustomerID = c?.CustomerID ?? 0;
        return x;
    }

    /// <summary>For tests only (no HTTP route does this): the payment of an order is confirmed and its seats become sold.</summary>
    public bool MarkPaid(string refCode)
    {
        lock (gate)
        {
            if (!orders.TryGetValue(refCode ?? "", out var o) || o.Paid) return false;
            o.Paid = true;
            foreach (var l in o.Legs) foreach (var s in l.Seats) locks.Remove((l.Trip.TripID, s));
            return true;
        }
    }

    /// <summary>The order saved under a reference, or null.</summary>
    public Order Find(string refCode) { lock (gate) return orders.GetValueOrDefault(refCode?.Trim() ?? ""); }

    /// <summary>Order by reference; when a phone is given it must be one of the passengers'.</summary>
    public object BookingStatus(string phone, string refCode)
    {
        lock (gate)
        {
            var o = orders.GetValueOrDefault(refCode.Trim());
            if (o != null && Digits(phone).Length > 0 && !o.Passengers.Any(x => Digits(x.Phone) == Digits(phone))) o = null;
            if (o == null) return Ok(new { Details = Array.Empty<object>(), Interswitch = (object)null });
            string code = o.Paid ? "00" : "09", text = o.Paid ? "Approved" : "Pending";
            var lead = o.Lead;
            var details = o.Legs.Select((l, i) =>
            {
                var t = l.Trip;
                return new
                {
                    TripID = t.TripID + "", TripNo = t.TripID + "", Trip_Date = t.Departure.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture),
                    Departure_Time = t.Departure.ToString(Stamp, CultureInfo.InvariantCulture), VehicleID = t.Vehicle.VehicleID + "", DriverID = "",
                    LoadinID = t.From.LoadinID + "", DestinationID = t.To.DestinationID + "", Note = (string)null, FareAmount = Money(t.Fare),
                    RouteScheduleID = t.Slot.BookingPeriodID + "", isInterRoute = "0", VehicleNo = t.Vehicle.Plate, VehicleGroupID = t.Type.VehicleGroupTagID + "",
                    NOfPassengers = t.Type.Seats + "", BookingPeriodID = t.Slot.BookingPeriodID + "", Milleage = "0", SoldCount = Sold(t.TripID).Count + "",
                    t.From.Loading_Office, t.To.Destination, AckStatus = o.Paid ? "1" : "0", DriverName = "", Group_Name = t.Type.Name, t.From.Phone1,
                    Surname = "", FirstName = "",
                    OrderDetails = new
                    {
                        orderid = o.OrderNo + "", ordername = lead.Name, orderemail = lead.Email, orderamount = Money(l.Fare - l.Discount), tripid = t.TripID + "",
                        destinationid = t.To.DestinationID + "", orderticketdate = o.Created.ToString(Stamp, CultureInfo.InvariantCulture),
                        ordertotalseat = l.Seats.Count + "", orderseatid = string.Join(",", l.Seats), offerdiscount = Money(l.Discount), fareamount = Money(l.Fare),
                        phonecountrycode = "234", phonenumber = lead.Phone, customeripaddress = "", customerid = lead.CustomerID + "", status = o.Paid ? "1" : "0",
                        ordernumber = o.Ref, transactionref = o.Ref, responsecode = code, description = text, currentdate = Now, mobileorder = "1",
                        DateCreated = o.Created.ToString(Stamp, CultureInfo.InvariantCulture), childseats = l.Children + "", childdiscount = Money(l.ChildDiscount), childdetailsids = ""
                    },
                    CustomerDestination = t.To.Destination,
                    CustomerDetails = o.Passengers.Select(x => new { CustomerID = x.CustomerID + "", x.Name, x.Sex, x.Phone, x.Email, Next_Of_Kin_Name = x.NextKin, Next_Of_Kin_Addy = x.NextKinPhone }),
                    Terminal = new[] { new { Terminal = t.From.Loading_Office, t.From.Address, t.From.City, seed.State(t.From.StateID)?.StateName, Country = "Nigeria", t.From.Phone1 } }
                };
            });
            return Ok(new
            {
                Details = details.ToList(),
                Interswitch = new
                {
                    Amount = (int)Math.Round(o.Amount * 100), CardNumber = (string)null, MerchantReference = o.Ref, PaymentReference = (string)null,
                    RetrievalReferenceNumber = (string)null, LeadBankCbnCode = (string)null, LeadBankName = (string)null, SplitAccounts = Array.Empty<object>(),
                    TransactionDate = o.Created.ToString(Stamp, CultureInfo.InvariantCulture), ResponseCode = code, ResponseDescription = text
                }
            });
        }
    }

    // ---- 6. history -------------------------------------------------------------------------------------

    /// <summary>One row per order leg and passenger with this phone; every value a string (the app also reads it with DataContractJsonSerializer).</summary>
    public object CustomerHistory(string phone)
    {
        lock (gate)
        {
            var d = Digits(phone);
            var rows = new List<object>();
            if (d.Length > 0)
                foreach (var o in orders.Values.OrderBy(o => o.Created))
                    for (int i = 0; i < o.Legs.Count; i++)
                        foreach (var (x, n) in o.Passengers.Select((x, n) => (x, n)).Where(v => Digits(v.x.Phone) == d))
                        {
                            var l = o.Legs[i];
                            var dest = seed.Terminal(l.Trip.To.MainTerminalID);
                            rows.Add(new
                            {
                                TicketDetailID = (o.OrderNo * 100 + i * 10 + n) + "", TicketNo = $"T-{o.OrderNo}-{i + 1}-{n + 1}", TripNo = l.Trip.TripID + "",
                                TicketDate = o.Created.ToString(Stamp, CultureInfo.InvariantCulture), TripDate = l.Trip.Departure.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture),
                                l.Trip.From.Loading_Office, l.Trip.To.Destination, Vehicle = l.Trip.Vehicle.Plate, AckStatus = o.Paid ? "1" : "0",
                                x.Name, x.Phone, x.Email, SelectedSeats = l.Seats.Count > n ? l.Seats[n] + "" : "", FareAmount = Money(l.Trip.Fare), Ticketer = "Mobile",
                                RefNumber = o.Ref, Latitude = (dest?.Latitude ?? 0).ToString(CultureInfo.InvariantCulture), Longitude = (dest?.Longitude ?? 0).ToString(CultureInfo.InvariantCulture)
                            });
                        }
            return Ok(rows);
        }
    }
}
