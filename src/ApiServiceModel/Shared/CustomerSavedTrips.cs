/*
 * Shapes for a customer's trip records. ClassicCustomerTrips wraps a list of Trips under data,
 * with numeric code and status. BookingTrips carries the same ticket fields except TripDate and
 * RefNumber, and adds destination coordinates. TripsAds pairs an int id with one BookingTrips.
 * Every ticket field, including fares and coordinates, is a string, so callers must parse numbers
 * themselves.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace ApiServiceModel.Shared
{
    public class Trips
    {
        public string TicketDetailID { get; set; }
        public string TicketNo { get; set; }
        public string TripNo { get; set; }
        public string TicketDate { get; set; }
        public string TripDate { get; set; }
        public string Loading_Office { get; set; }
        public string Destination { get; set; }
        public string Vehicle { get; set; }
        public string AckStatus { get; set; }
        public string Name { get; set; }
        public string Phone { get; set; }
        public string Email { get; set; }
        /// <summary>
        /// Seats arrive as one string, not a list; any splitting is left to the caller.
        /// </summary>
        public string SelectedSeats { get; set; } 
        public string FareAmount { get; set; }
        public string Ticketer { get; set; }
        public string RefNumber { get; set; }
        public string Latitude { get; set; }
        public string Longitude { get; set; }
    }

    public class TripsAds
    {
        public int TripsAdsId { get; set; }
        /// <summary>
        /// The property is named Trips but is typed BookingTrips, not the Trips class above.
        /// </summary>
        public BookingTrips Trips { get; set; }
    }

    public class ClassicCustomerTrips
    {
        public int code { get; set; }
        public int status { get; set; }
        public List<Trips> data { get; set; }
    }

    public class BookingTrips
    {
        public string TicketDetailID { get; set; }
        public string TicketNo { get; set; }
        public string TripNo { get; set; }
        public string TicketDate { get; set; }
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
        public string Latitude { get; set; }
        public string Longitude { get; set; }
        public string DestinationLatitude { get; set; }
        public string DestinationLongitude { get; set; }
    }
}
