/*
 * Plain data classes that the app reads from and writes to JSON with Newtonsoft.Json, plus a few
 * that hold device and map state on Android. Most response wrappers share one shape: a code, a
 * status and a data member whose type changes per call, such as adverts, device registration,
 * terms, states or profile. Classes without JsonProperty attributes bind under their own property
 * names, so their lowercase or underscored names are the JSON keys. Classes with attributes give
 * different C# names to the same keys. Nesting carries the data down, for example
 * PayStackResponcesStatus to Datax to Details to OrderDetails1 and the customer list. No class has
 * behaviour beyond initial values.
 */
using System.Collections.Generic;
using Android.Gms.Maps.Model;
using Android.Locations;
using Newtonsoft.Json;

namespace ApiServiceModel.Shared
{
    /// <summary>
    /// Holds up to four Android addresses and six map positions in two forms: Maps LatLng values
    /// and LatitudeLongitude objects.
    /// </summary>
    public class GeoPostionPoint
    {
        /// <summary>
        /// The Address and LatLng properties have no initializer, so they stay null until a caller
        /// sets them.
        /// </summary>
        public Android.Locations.Address Address { set; get; }
        public Android.Locations.Address Address1 { set; get; }
        public Android.Locations.Address Address2 { set; get; }
        public Android.Locations.Address Address3 { set; get; }
        public LatLng Geoposition { set; get; }
        public LatLng Geoposition1 { set; get; }
        public LatLng Geoposition2 { set; get; }
        public LatLng Geoposition3 { set; get; }
        public LatLng Geoposition4 { set; get; }
        public LatLng Geoposition5 { set; get; }
        /// <summary>
        /// A flag that callers set; nothing in this class reads or sets it.
        /// </summary>
        public bool CanGetPosition { set; get; }
        /// <summary>
        /// Each LocationPoint starts as a fresh instance, so reading it before any assignment gives
        /// an object, not null.
        /// </summary>
        public LatitudeLongitude LocationPoint { set; get; } = new LatitudeLongitude();
        public LatitudeLongitude LocationPoint1 { set; get; } = new LatitudeLongitude();
        public LatitudeLongitude LocationPoint2 { set; get; } = new LatitudeLongitude();
        public LatitudeLongitude LocationPoint3 { set; get; } = new LatitudeLongitude();
        public LatitudeLongitude LocationPoint4 { set; get; } = new LatitudeLongitude();
        public LatitudeLongitude LocationPoint5 { set; get; } = new LatitudeLongitude();

    }
    /// <summary>
    /// Device type codes kept as strings so they can go straight into string members such as
    /// PhoneDetails.DeviceTypeID.
    /// </summary>
    public class Devicetype
    {
        /// <summary>
        /// 3.ToString() gives "3", so the three fields hold "3", "1" and "2". They are mutable
        /// static fields, not constants.
        /// </summary>
        public static string Windows = 3.ToString();
        public static string Android = 1.ToString();
        public static string iOS = 2.ToString();

    }
    /// <summary>
    /// Device and customer identifiers sent together; every value is a string, including the type
    /// id and the versions.
    /// </summary>
    public class PhoneDetails
    {
        public string DeviceID { get; set; }
        public string DeviceType { get; set; }
        public string DeviceTypeID { get; set; }
        public string OSVersion { get; set; }
        public string AppVersion { get; set; }
        public string CustomerID { get; set; }
    }
    /// <summary>
    /// The classes suffixed 90, together with Northeast2 and Southwest2, follow the layout of a
    /// Google geocoding result: components, a geometry with a location, a viewport and bounds.
    /// </summary>
    public class AddressComponent90
    {
        public string long_name { get; set; }
        public string short_name { get; set; }
        public List<string> types { get; set; }
    }

    /// <summary>
    /// Latitude and longitude in degrees as doubles, bound from the lowercase keys lat and lng.
    /// </summary>
    public class Location90
    {
        public double lat { get; set; }
        public double lng { get; set; }
    }

    public class Northeast90
    {
        public double lat { get; set; }
        public double lng { get; set; }
    }

    public class Southwest90
    {
        public double lat { get; set; }
        public double lng { get; set; }
    }

    /// <summary>
    /// The corner types here are Northeast and Southwest, not the 90-suffixed classes, so changing
    /// Northeast90 or Southwest90 has no effect on the viewport.
    /// </summary>
    public class Viewport90
    {
        public Northeast northeast { get; set; }
        public Southwest southwest { get; set; }
    }

    public class Northeast2
    {
        public double lat { get; set; }
        public double lng { get; set; }
    }

    public class Southwest2
    {
        public double lat { get; set; }
        public double lng { get; set; }
    }

    /// <summary>
    /// The bounds corners use Northeast2 and Southwest2, which have the same lat and lng fields as
    /// the other corner classes.
    /// </summary>
    public class Bounds90
    {
        public Northeast2 northeast { get; set; }
        public Southwest2 southwest { get; set; }
    }

    /// <summary>
    /// Each member is null when its key is absent from the JSON.
    /// </summary>
    public class Geometry90
    {
        public Location90 location { get; set; }
        public string location_type { get; set; }
        public Viewport90 viewport { get; set; }
        public Bounds90 bounds { get; set; }
    }
    /// <summary>
    /// Top-level geocoding wrapper: a list of results plus a status string, both bound by their
    /// lowercase names.
    /// </summary>
    public class GetGoogleMapState
    {
        public List<Result90> results { get; set; }
        public string status { get; set; }
    }
    /// <summary>
    /// One advert entry: a file reference and a description, both kept as strings.
    /// </summary>
    public class ImageUri
    {
        public string File { get; set; }
        public string Description { get; set; }
    }

    /// <summary>
    /// Advert response in the shared code, status and data shape, with code and status as integers.
    /// </summary>
    public class MobileAdvertModel
    {
        public int code { get; set; }
        public int status { get; set; }
        public List<ImageUri> data { get; set; }
    }

    /// <summary>
    /// Every order field is a string, including amounts, seat counts, ids and dates, so any
    /// arithmetic or date handling needs the caller to parse first.
    /// </summary>
    public class OrderDetails1
    {
        public string orderid { get; set; }
        public string ordername { get; set; }
        public string orderemail { get; set; }
        public string orderamount { get; set; }
        public string tripid { get; set; }
        public string destinationid { get; set; }
        public string orderticketdate { get; set; }
        public string ordertotalseat { get; set; }
        public string orderseatid { get; set; }
        public string offerdiscount { get; set; }
        public string fareamount { get; set; }
        public string phonecountrycode { get; set; }
        public string phonenumber { get; set; }
        public string customeripaddress { get; set; }
        public string customerid { get; set; }
        public string status { get; set; }
        public string ordernumber { get; set; }
        public string transactionref { get; set; }
        public string responsecode { get; set; }
        public string description { get; set; }
        public string currentdate { get; set; }
        public string mobileorder { get; set; }
        public string DateCreated { get; set; }
        public string childseats { get; set; }
        public string childdiscount { get; set; }
        public string childdetailsids { get; set; }
        public string paymenttypeid { get; set; }
        public string paymentdetailsid { get; set; }
        public string paymentrefcode { get; set; }
        public string paymenttype { get; set; }
        public string transpaymentid { get; set; }
        public string loadingofficeid { get; set; }
        public string Narration { get; set; }
    }
    /// <summary>
    /// The members typed object take whatever value the JSON holds there, so readers must check the
    /// runtime type before using them.
    /// </summary>
    public class CustomerDetails
    {
        public string CustomerID { get; set; }
        public string Name { get; set; }
        public string Sex { get; set; }
        public string Phone { get; set; }
        public string Email { get; set; }
        public string Next_Of_Kin_Name { get; set; }
        public string Next_Of_Kin_Addy { get; set; }
        public object Note { get; set; }
        public object LoadingOfficeID { get; set; }
        public string LoginID { get; set; }
        public object BranchID { get; set; }
        public string ModifiedBy { get; set; }
        public string ModifiedLast { get; set; }
        public string DateCreated { get; set; }
        public object CIty { get; set; }
        public object StateID { get; set; }
        public object Country { get; set; }
        public object Phone2 { get; set; }
        public string vusername { get; set; }
        public string vpassword { get; set; }
        public string securequestion { get; set; }
        public string dob { get; set; }
        public string secureanswer { get; set; }
        public string verificationcode { get; set; }
        public string verificationstatus { get; set; }
        public string vericodecreated { get; set; }
        public string verifiedon { get; set; }
    }
    /// <summary>
    /// One trip record; the trip and vehicle fields are strings, while the nested members carry the
    /// order, the children, the customers and the terminals.
    /// </summary>
    public class Details
    {
        public string TripID { get; set; }
        public string TripNo { get; set; }
        public string Trip_Date { get; set; }
        public string Departure_Time { get; set; }
        public string VehicleID { get; set; }
        public string DriverID { get; set; }
        public string LoadinID { get; set; }
        public string DestinationID { get; set; }
        public object Note { get; set; }
        public string FareAmount { get; set; }
        public string RouteScheduleID { get; set; }
        public string isInterRoute { get; set; }
        public string VehicleNo { get; set; }
        public string VehicleGroupID { get; set; }
        public string NOfPassengers { get; set; }
        public string BookingPeriodID { get; set; }
        public string Milleage { get; set; }
        public string SoldCount { get; set; }
        public string Loading_Office { get; set; }
        public string Destination { get; set; }
        public string AckStatus { get; set; }
        public string DriverName { get; set; }
        public string Group_Name { get; set; }
        public string Phone1 { get; set; }
        public string Surname { get; set; }
        public string FirstName { get; set; }
        /// <summary>
        /// A single order per trip record, unlike the lists that follow.
        /// </summary>
        public OrderDetails1 OrderDetails { get; set; }
        public string CustomerDestination { get; set; }
        public IList<ChildDetails> ChildDetails { get; set; }
        public IList<CustomerDetails> CustomerDetails { get; set; }
        public IList<Terminal1> Terminal { get; set; }
    }
    /// <summary>
    /// Wraps a list of Photos under the key photos.
    /// </summary>
    public class Metadata
    {
        public IList<Photos> photos { get; set; }
    }


    /// <summary>
    /// The status here is a bool, unlike the numeric status of the outer wrappers.
    /// </summary>
    public class Paystack
    {
        public bool status { get; set; }
        public string message { get; set; }
        public Data2 data { get; set; }
    }
    /// <summary>
    /// Combines the trip details list with the Paystack block in one data object.
    /// </summary>
    public class Datax
    {
        public IList<Details> Details { get; set; }
        public Paystack Paystack { get; set; }
    }
    /// <summary>
    /// Outer response for a payment call: code and status as integers, with the details and payment
    /// block nested in data.
    /// </summary>
    public class PayStackResponcesStatus
    {
        public int code { get; set; }
        public int status { get; set; }
        public Datax data { get; set; }
    }
    /// <summary>
    /// Maps code, status and data onto differently named properties; data must be a JSON array of
    /// strings.
    /// </summary>
    public class RefreshBusAvailableModel
    {
        [JsonProperty(PropertyName = "code")]
        public string StateCode { get; set; }

        [JsonProperty(PropertyName = "status")]
        public string StateStatus { get; set; }

        [JsonProperty(PropertyName = "data")]
        public string[] BusAvailableSeat { get; set; }

    }
    /// <summary>
    /// Same members as ImageUri; MobileAdvertModelx uses it in place of ImageUri.
    /// </summary>
    public class ImageUriw
    {
        public string File { get; set; }
        public string Description { get; set; }
    }


    public class MobileAdvertModelx
    {
        public int code { get; set; }
        public int status { get; set; }
        public List<ImageUriw> data { get; set; }
    }
    /// <summary>
    /// The device and customer half of a registration result.
    /// </summary>
    public class MobiUser
    {
        public string DeviceID { get; set; }
        public string DeviceType { get; set; }
        public string DeviceTypeID { get; set; }
        public string CustomerID { get; set; }
    }
    /// <summary>
    /// The install half of a registration result; InstallCount is the only integer, and the rest
    /// are strings.
    /// </summary>
    public class MobiUserDetails
    {
        public string MobiUserID { get; set; }
        public string OSVersion { get; set; }
        public string AppVersion { get; set; }
        public int InstallCount { get; set; }
    }

    /// <summary>
    /// Pairs the two registration halves under the keys MobiUser and MobiUserDetails.
    /// </summary>
    public class RegMobileData
    {
        public MobiUser MobiUser { get; set; }
        public MobiUserDetails MobiUserDetails { get; set; }
    }
    /// <summary>
    /// Registration response in the shared code, status and data shape.
    /// </summary>
    public class RegMobileReturn
    {
        public int code { get; set; }
        public int status { get; set; }
        public RegMobileData data { get; set; }
    }

    /// <summary>
    /// Holds booking state for one-way and round trips. Several members are plain strings, while
    /// the bus details and seat lists are typed objects.
    /// </summary>
    public class ReturnTripBookingAXI
    {
        public string RootReturn { get; set; }
        public string ReturnTerminalId { get; set; }
        public string ReturnDestinationID { get; set; }
        public string ReturnTripDetails { get; set; }
        public bool RootTripType { get; set; }
        public string RootDestinationId { get; set; }
        public string DateRoute { get; set; }
        public string Destination { get; set; }
        public string Terminal { get; set; }
        public string State { get; set; }
        public string Root { get; set; }
        public string RootObject { get; set; }
        public string TerminalsRootObject { get; set; }
        /// <summary>
        /// A public field, not a property, but Newtonsoft still serializes it by default; it starts
        /// as the string "0".
        /// </summary>
        public string RootChildTicket = "0";
        /// <summary>
        /// Both bus detail objects and both seat lists are created up front, so callers can add
        /// seats or set details without null checks.
        /// </summary>
        public BusAvailableDetails OneWayBusAvailableDetails { get; set; } = new BusAvailableDetails();
        public BusAvailableDetails RoundTripBusAvailableDetails { get; set; } = new BusAvailableDetails();
        public List<ClassicSeatPickerModelReplacement> OneWaySelectedSeats { get; set; } = new List<ClassicSeatPickerModelReplacement>();
        public List<ClassicSeatPickerModelReplacement> RoundTripSelectedSeats { get; set; } = new List<ClassicSeatPickerModelReplacement>();
    }
    /// <summary>
    /// Code, status and data are doubles, so integer JSON values bind to them too.
    /// </summary>
    public class SaveProfileRespones
    {
        public double code { get; set; }
        public double status { get; set; }
        public double data { get; set; }

    }
    /// <summary>
    /// OptIn means only members marked JsonProperty take part in serialization; all three here are
    /// marked.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class Response
    {
        [JsonProperty(PropertyName = "code")]
        public string StateCode { get; set; }

        [JsonProperty(PropertyName = "status")]
        public string StateStatus { get; set; }

        [JsonProperty(PropertyName = "data")]
        public List<StatesModel> StateDetails { get; set; }
    }

    /// <summary>
    /// Exposes the JSON keys StateID and StateName as Id and Name; StateID must be an integer.
    /// </summary>
    public class StatesModel
    {
        [JsonProperty(PropertyName = "StateID")]
        public int Id { get; set; }

        [JsonProperty(PropertyName = "StateName")]
        public string Name { get; set; }
    }

    /// <summary>
    /// Terms response; each entry's order and enabled flag arrive as strings, so sorting or
    /// filtering needs parsing first.
    /// </summary>
    public class TermsAndConditionResultModel
    {
        public int code { get; set; }
        public int status { get; set; }
        public List<TermsAndCondition> data { get; set; }
    }

    public class TermsAndCondition
    {
        public string Terms { get; set; }
        public string dOrder { get; set; }
        public string isEnabled { get; set; }
        public string DisplayColor { get; set; }
    }
    /// <summary>
    /// Profile response: the same code, status and data mapping as Response, but with a list of
    /// profiles.
    /// </summary>
    public class Profile
    {
        [JsonProperty(PropertyName = "code")]
        public string StateCode { get; set; }

        [JsonProperty(PropertyName = "status")]
        public string StateStatus { get; set; }

        [JsonProperty(PropertyName = "data")]
        public List<UserProfileModel> ProfileDetails { get; set; }
    }

    /// <summary>
    /// Most properties carry a Profile_ prefix or another name over the plain JSON key. For
    /// example, the key vpassword maps to Password, and Name maps to Profile_Name.
    /// </summary>
    public class UserProfileModel
    {
        [JsonProperty(PropertyName = "Name")]
        public string Profile_Name { get; set; }

        [JsonProperty(PropertyName = "Sex")]
        public string Profile_Sex { get; set; }

        [JsonProperty(PropertyName = "vpassword")]
        public string Password { get; set; }

        [JsonProperty(PropertyName = "vusername")]
        public string Username { get; set; }

        [JsonProperty(PropertyName = "securequestion")]
        public string SecureQuestion { get; set; }

        [JsonProperty(PropertyName = "Note")]
        public string NoteDescription { get; set; }

        /// <summary>
        /// CIty, StateID, Country, Phone2 and dob have no attribute, so they bind under their own
        /// names; the odd casing of CIty is the key.
        /// </summary>
        public string CIty { get; set; }

        public string StateID { get; set; }

        public string Country { get; set; }

        public string Phone2 { get; set; }

        public string dob { get; set; }


        [JsonProperty(PropertyName = "Phone")]
        public string Profile_Phone { get; set; }

        [JsonProperty(PropertyName = "CustomerID")]
        public string Profile_CustomerID { get; set; }

        [JsonProperty(PropertyName = "LoadingOfficeID")]
        public string Profile_LoadingOfficeID { get; set; }

        [JsonProperty(PropertyName = "LoginID")]
        public string Profile_LoginID { get; set; }

        [JsonProperty(PropertyName = "BranchID")]
        public string Profile_BranchID { get; set; }

        [JsonProperty(PropertyName = "ModifiedLast")]
        public string Profile_ModifiedLast { get; set; }

        [JsonProperty(PropertyName = "DateCreated")]
        public string Profile_DateCreated { get; set; }

        [JsonProperty(PropertyName = "ModifiedBy")]
        public string Profile_ModifiedBy { get; set; }
        [JsonProperty(PropertyName = "Email")]
        public string Profile_Email { get; set; }
        [JsonProperty(PropertyName = "Next_Of_Kin_Name")]
        public string Profile_Next_Of_Kin_Name { get; set; }
        [JsonProperty(PropertyName = "Next_Of_Kin_Addy")]
        public string Profile_Next_Of_Kin_Addy { get; set; }

    }

    /// <summary>
    /// Customer data for registration, with the same key mapping as UserProfileModel for the shared
    /// members.
    /// </summary>
    public class ClassisRegCustomer
    {
        [JsonProperty(PropertyName = "Name")]
        public string Profile_Name { get; set; }

        [JsonProperty(PropertyName = "Sex")]
        public string Profile_Sex { get; set; }

        [JsonProperty(PropertyName = "vpassword")]
        public string Password { get; set; }

        [JsonProperty(PropertyName = "vusername")]
        public string Username { get; set; }

        [JsonProperty(PropertyName = "Phone")]
        public string Profile_Phone { get; set; }

        /// <summary>
        /// Has no attribute, so it is written under the name Profile_DateCreated, not DateCreated.
        /// </summary>
        public string Profile_DateCreated { get; set; }
        [JsonProperty(PropertyName = "Email")]
        public string Profile_Email { get; set; }
        [JsonProperty(PropertyName = "Next_Of_Kin_Name")]
        public string Profile_Next_Of_Kin_Name { get; set; }
        [JsonProperty(PropertyName = "Next_Of_Kin_Addy")]
        public string Profile_Next_Of_Kin_Addy { get; set; }
        /// <summary>
        /// The C# name DateOfBirth is written as the key dob; CustomerID below has no attribute and
        /// keeps its own name.
        /// </summary>
        [JsonProperty(PropertyName = "dob")]
        public string DateOfBirth { get; set; }
        public string CustomerID { get; set; }
    }
}
