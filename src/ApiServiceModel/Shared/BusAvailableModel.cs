/*
 * Shape of a bus-availability reply: string code and status, plus data holding a reference code
 * and the list of available trips. JsonProperty attributes map each JSON key onto a differently
 * named C# property. A property can therefore be renamed freely, but changing a PropertyName value
 * breaks binding against the incoming JSON.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace ApiServiceModel.Shared
{
    public class BusAvailableModel
    {
        [JsonProperty(PropertyName = "code")]
        public string StateCode { get; set; }
        [JsonProperty(PropertyName = "status")]
        public string StateStatus { get; set; }
        [JsonProperty(PropertyName = "data")]
        public BookingReturn BookingReturn { get; set; }
    }

    public class BookingReturn
    {
        [JsonProperty(PropertyName = "RefCode")]
        public string PrivateRefcode { get; set; }
        [JsonProperty(PropertyName = "BusList")]
        public List<BusAvailableDetails> BusAvailableDetails { get; set; }
    }

    public class BusAvailableDetails
    {
        [JsonProperty(PropertyName = "TripID")]
        public int BusTripID { get; set; }
        [JsonProperty(PropertyName = "TripNo")]
        public double BusTripNo { get; set; }
        /// <summary>
        /// Trip_Date is parsed as a DateTime, so a value Newtonsoft cannot read as a date fails the
        /// whole deserialization. Departure_Time, by contrast, stays a plain string.
        /// </summary>
        [JsonProperty(PropertyName = "Trip_Date")]
        public System.DateTime BusTrip_Date { get; set; }
        [JsonProperty(PropertyName = "BookingPeriodID")]
        public double BusBookingPeriodID { get; set; }
        [JsonProperty(PropertyName = "isInterRoute")]
        public double BusisInterRoute { get; set; }
        [JsonProperty(PropertyName = "Departure_Time")]
        public string BusDeparture_Time { get; set; }
        [JsonProperty(PropertyName = "VehicleGroupTagID")]
        public double BusVehicleGroupTagID { get; set; }
        [JsonProperty(PropertyName = "VIN")]
        public string BusVIN { get; set; }
        /// <summary>
        /// Binds to the JSON key "7", not to a key derived from the property name.
        /// </summary>
        [JsonProperty(PropertyName = "7")]
        public string BusVIN7 { get; set; }
        [JsonProperty(PropertyName = "Loading_Office")]
        public string BusLoading_Office { get; set; }
        [JsonProperty(PropertyName = "ModelID")]
        public double BusModelID { get; set; }
        [JsonProperty(PropertyName = "DestinationID")]
        public double BusDestinationID { get; set; }
        [JsonProperty(PropertyName = "Destination")]
        public string BusDestination { get; set; }
        [JsonProperty(PropertyName = "BookingPeriod")]
        public string BusBookingPeriod { get; set; }
        [JsonProperty(PropertyName = "VehicleGroupTag_Name")]
        public string BusVehicleGroupTag_Name { get; set; }
        [JsonProperty(PropertyName = "FareAmount")]
        public double BusFareAmount { get; set; }
        /// <summary>
        /// The seat lists arrive as string arrays; if the key is missing, the property stays null
        /// rather than becoming an empty array.
        /// </summary>
        [JsonProperty(PropertyName = "AvailableSeat")]
        public string[] BusAvailableSeat { get; set; }
        [JsonProperty(PropertyName = "BlockedSeat")]
        public string[] BusBlockedSeat { get; set; }
    }
}
