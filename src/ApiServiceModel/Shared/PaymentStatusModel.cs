/*
 * Describes two shapes of payment-status reply, both with an integer code and status.
 * ClassicPaymentStatusModel puts a flat list of all-string StatusDate records in data.
 * RootClassicPaymentStatusModel puts a Data object there instead, holding a Details list of trips,
 * each nesting an OrderDetails, CustomerDetail and Terminal lists, beside one Interswitch record.
 * In OrderDetails, CustomerDetail, Terminal and Detail, each named field is followed by an
 * __invalid_name__N property, numbered from 0 within its class.
 */
using System.Collections.Generic;

namespace ApiServiceModel.Shared
{
	public class ClassicPaymentStatusModel 
	{
		public int code { get; set; }
		public int status { get; set; }
		/// <summary>
		/// Not initialized, so it stays null until a reply or a caller assigns it.
		/// </summary>
		public List<StatusDate> data { get; set; }
	}

	/// <summary>
	/// Every value, amounts and coordinates included, is a string, so FareAmount, orderamount,
	/// Longitude and Latitude must be parsed before arithmetic, unlike the doubles in
	/// ClassicTerminalModel.
	/// </summary>
	public class StatusDate
	{
		public string TicketNo { get; set; }
		public string TripNo { get; set; }
		public string TicketDate { get; set; }
		public string orderticketdate { get; set; }
		public string ordernumber { get; set; }
		public string Loading_Office { get; set; }
		public string Destination { get; set; }
		public string Vehicle { get; set; }
		public string AckStatus { get; set; }
		public string Name { get; set; }
		public string Phone { get; set; }
		public string Email { get; set; }
		public string SelectedSeats { get; set; }
		public string FareAmount { get; set; }
		public string Ticketer { get; set; }
		public string Longitude { get; set; }
		public string Latitude { get; set; }
		public string offerdiscount { get; set; }
		public string responsecode { get; set; }
		public string orderamount { get; set; }
		public string orderemail { get; set; }
	}

	/// <summary>
	/// Holds one order as strings; the numbered properties are ordinary string properties too and
	/// bind only to JSON keys of their own names.
	/// </summary>
	public class OrderDetails
	{
		public string orderid { get; set; }
		/// <summary>
		/// Binding is by name, so the interleaved order of named and numbered properties has no
		/// effect on how a reply is read.
		/// </summary>
		public string __invalid_name__0 { get; set; }
		public string ordername { get; set; }
		public string __invalid_name__1 { get; set; }
		public string orderemail { get; set; }
		public string __invalid_name__2 { get; set; }
		public string orderamount { get; set; }
		public string __invalid_name__3 { get; set; }
		public string tripid { get; set; }
		public string __invalid_name__4 { get; set; }
		public string destinationid { get; set; }
		public string __invalid_name__5 { get; set; }
		/// <summary>
		/// Dates such as orderticketdate and currentdate stay raw text in whatever format the reply
		/// used.
		/// </summary>
		public string orderticketdate { get; set; }
		public string __invalid_name__6 { get; set; }
		public string ordertotalseat { get; set; }
		public string __invalid_name__7 { get; set; }
		public string orderseatid { get; set; }
		public string __invalid_name__8 { get; set; }
		public string offerdiscount { get; set; }
		public string __invalid_name__9 { get; set; }
		public string fareamount { get; set; }
		public string __invalid_name__10 { get; set; }
		public string phonecountrycode { get; set; }
		public string __invalid_name__11 { get; set; }
		public string phonenumber { get; set; }
		public string __invalid_name__12 { get; set; }
		public string customeripaddress { get; set; }
		public string __invalid_name__13 { get; set; }
		public string customerid { get; set; }
		public string __invalid_name__14 { get; set; }
		public string status { get; set; }
		public string __invalid_name__15 { get; set; }
		public string ordernumber { get; set; }
		public string __invalid_name__16 { get; set; }
		public string transactionref { get; set; }
		public string __invalid_name__17 { get; set; }
		public string responsecode { get; set; }
		public string __invalid_name__18 { get; set; }
		public string description { get; set; }
		public string __invalid_name__19 { get; set; }
		public string currentdate { get; set; }
		public string __invalid_name__20 { get; set; }
		public string mobileorder { get; set; }
		public string __invalid_name__21 { get; set; }
		public string DateCreated { get; set; }
		public string __invalid_name__22 { get; set; }
		/// <summary>
		/// Child seat count and discount are strings like the rest, so any total that combines them
		/// with fareamount needs parsing first.
		/// </summary>
		public string childseats { get; set; }
		public string __invalid_name__23 { get; set; }
		public string childdiscount { get; set; }
		public string __invalid_name__24 { get; set; }
		public string childdetailsids { get; set; }
		public string __invalid_name__25 { get; set; }

	}

	public class CustomerDetail
	{
		public string CustomerID { get; set; }
		public string __invalid_name__0 { get; set; }
		public string Name { get; set; }
		public string __invalid_name__1 { get; set; }
		public string Sex { get; set; }
		public string __invalid_name__2 { get; set; }
		public string Phone { get; set; }
		public string __invalid_name__3 { get; set; }
		public string Email { get; set; }
		public string __invalid_name__4 { get; set; }
		public string Next_Of_Kin_Name { get; set; }
		public string __invalid_name__5 { get; set; }
		public string Next_Of_Kin_Addy { get; set; }
		public string __invalid_name__6 { get; set; }
		/// <summary>
		/// Note, CIty, StateID, Country and Phone2, and their numbered partners, are typed object,
		/// so null, text, numbers or nested JSON all fit; nested values arrive as Newtonsoft token
		/// objects.
		/// </summary>
		public object Note { get; set; }
		public object __invalid_name__7 { get; set; }
		public string LoadingOfficeID { get; set; }
		public string __invalid_name__8 { get; set; }
		public string LoginID { get; set; }
		public string __invalid_name__9 { get; set; }
		public string BranchID { get; set; }
		public string __invalid_name__10 { get; set; }
		public string ModifiedBy { get; set; }
		public string __invalid_name__11 { get; set; }
		public string ModifiedLast { get; set; }
		public string __invalid_name__12 { get; set; }
		public string DateCreated { get; set; }
		public string __invalid_name__13 { get; set; }
		/// <summary>
		/// CIty keeps its odd capitalisation; Newtonsoft matches names without regard to case when
		/// reading, so a key spelled City still binds to it.
		/// </summary>
		public object CIty { get; set; }
		public object __invalid_name__14 { get; set; }
		public object StateID { get; set; }
		public object __invalid_name__15 { get; set; }
		public object Country { get; set; }
		public object __invalid_name__16 { get; set; }
		public object Phone2 { get; set; }
		public object __invalid_name__17 { get; set; }
	}

	public class Terminal
	{
		/// <summary>
		/// C# forbids a member named after its enclosing class, so the JSON key Terminal reaches
		/// the property Terminals only through this attribute.
		/// </summary>
		[Newtonsoft.Json.JsonProperty("Terminal")]
		public string Terminals { get; set; }
		public string __invalid_name__0 { get; set; }
		public string Address { get; set; }
		public string __invalid_name__1 { get; set; }
		public string City { get; set; }
		public string __invalid_name__2 { get; set; }
		public string StateName { get; set; }
		public string __invalid_name__3 { get; set; }
		public string Country { get; set; }
		public string __invalid_name__4 { get; set; }
		public string Phone1 { get; set; }
		public string __invalid_name__5 { get; set; }

	}

	/// <summary>
	/// Describes one trip: ids, schedule, vehicle, driver and counts as strings, then the nested
	/// order, customer and terminal parts.
	/// </summary>
	public class Detail
	{
		public string TripID { get; set; }
		public string __invalid_name__0 { get; set; }
		public string TripNo { get; set; }
		public string __invalid_name__1 { get; set; }
		public string Trip_Date { get; set; }
		public string __invalid_name__2 { get; set; }
		public string Departure_Time { get; set; }
		public string __invalid_name__3 { get; set; }
		public string VehicleID { get; set; }
		public string __invalid_name__4 { get; set; }
		public string DriverID { get; set; }
		public string __invalid_name__5 { get; set; }
		public string LoadinID { get; set; }
		public string __invalid_name__6 { get; set; }
		public string DestinationID { get; set; }
		public string __invalid_name__7 { get; set; }
		public object Note { get; set; }
		public object __invalid_name__8 { get; set; }
		/// <summary>
		/// FareAmount, NOfPassengers, SoldCount and Milleage are text, so fare or seat arithmetic
		/// needs parsing first.
		/// </summary>
		public string FareAmount { get; set; }
		public object __invalid_name__9 { get; set; }
		public string RouteScheduleID { get; set; }
		public string __invalid_name__10 { get; set; }
		public string isInterRoute { get; set; }
		public string __invalid_name__11 { get; set; }
		public string VehicleNo { get; set; }
		public string __invalid_name__12 { get; set; }
		public string VehicleGroupID { get; set; }
		public string __invalid_name__13 { get; set; }
		public string NOfPassengers { get; set; }
		public string __invalid_name__14 { get; set; }
		public string BookingPeriodID { get; set; }
		public string __invalid_name__15 { get; set; }
		public string Milleage { get; set; }
		public string __invalid_name__16 { get; set; }
		public string SoldCount { get; set; }
		public string __invalid_name__17 { get; set; }
		public string Loading_Office { get; set; }
		public string __invalid_name__18 { get; set; }
		public string Destination { get; set; }
		public string __invalid_name__19 { get; set; }
		public string AckStatus { get; set; }
		public string __invalid_name__20 { get; set; }
		public string DriverName { get; set; }
		public string __invalid_name__21 { get; set; }
		public string Group_Name { get; set; }
		public string __invalid_name__22 { get; set; }
		public string Phone1 { get; set; }
		public string __invalid_name__23 { get; set; }
		public string Surname { get; set; }
		public string __invalid_name__24 { get; set; }
		public string FirstName { get; set; }
		public string __invalid_name__25 { get; set; }
		/// <summary>
		/// OrderDetails is one object while CustomerDetails and Terminal are lists; none is
		/// initialized, so each is null until set.
		/// </summary>
		public OrderDetails OrderDetails { get; set; }
		/// <summary>
		/// CustomerDestination has no numbered partner, unlike the named fields above it.
		/// </summary>
		public string CustomerDestination { get; set; }
		public List<CustomerDetail> CustomerDetails { get; set; }
		/// <summary>
		/// A property may be named Terminal here because the enclosing class is Detail.
		/// </summary>
		public List<Terminal> Terminal { get; set; }

	}

	public class Interswitch
	{
		/// <summary>
		/// Amount is an int, unlike the string amounts elsewhere in this file; the card, reference
		/// and bank fields are typed object, so they accept null or any token type.
		/// </summary>
		public int Amount { get; set; }
		public object CardNumber { get; set; }
		public string MerchantReference { get; set; }
		public object PaymentReference { get; set; }
		public object RetrievalReferenceNumber { get; set; }
		public object LeadBankCbnCode { get; set; }
		public object LeadBankName { get; set; }
		/// <summary>
		/// Entries can be any JSON shape; nested ones come back as token objects to inspect at
		/// runtime.
		/// </summary>
		public List<object> SplitAccounts { get; set; }
		public string TransactionDate { get; set; }
		public string ResponseCode { get; set; }
		public string ResponseDescription { get; set; }
	}

	public class Data
	{
		public List<Detail> Details { get; set; }
		/// <summary>
		/// One Interswitch record sits beside the whole Details list, not inside each Detail.
		/// </summary>
		public Interswitch Interswitch { get; set; }
	}

	public class RootClassicPaymentStatusModel

	{
		/// <summary>
		/// Same code and status as ClassicPaymentStatusModel, so a caller must know which shape to
		/// deserialize into before reading data.
		/// </summary>
		public int code { get; set; }
		public int status { get; set; }
		public Data data { get; set; }
	}
}
