/*
 * Describes a booking request: ClassisPostBookingModel bundles the outbound ClassisBookingDetails,
 * a list of ClassisCustomer, an optional ReturnRoundTrip leg and a free-form ExternalValues
 * string.
 */
using System.Collections.Generic;

namespace ApiServiceModel.Shared
{
    public class ClassisPostBookingModel
    {
        /// <summary>
        /// Not initialized, so it stays null unless a caller sets it, whereas BookingDetails and
        /// Customers start as empty instances.
        /// </summary>
        public ReturnRoundTrip ReturnRoundTrip { get; set; }
        public ClassisBookingDetails BookingDetails { get; set; } = new ClassisBookingDetails();
        public List<ClassisCustomer> Customers { get; set; } = new List<ClassisCustomer>();
        public string ExternalValues { get; set; }

    }

    /// <summary>
    /// Every field here, ids and seat limit included, is a string, while the matching return-leg
    /// ids in ReturnRoundTrip are ints; SelectedSeats starts as an empty list.
    /// </summary>
    public class ClassisBookingDetails
    {
        public string apikey { get; set; }
        public string loginid { get; set; }
        public string TripID { get; set; }
        public string MaxSeat { get; set; }
        public string DestinationID { get; set; }
        public string Couponcode { get; set; }
        public string OrderID { get; set; }
        public List<string> SelectedSeats { get; set; } = new List<string>();
    }

    public class ReturnRoundTrip
    {
        public bool isRoundTrip { get; set; } = false;
        public int ReturnDestinationID { get; set; }
        public int ReturnTripID { get; set; }
        public string ReturnCouponcode { get; set; }
        public int ReturnChildSeat { get; set; }
        public int ReturnTerminalID { get; set; }
        /// <summary>
        /// Holds ClassicSeatPickerModel objects, which carry a layout reference, unlike the
        /// outbound leg's plain list of strings.
        /// </summary>
        public List<ClassicSeatPickerModel> ReturnSelectedSeats { get; set; }
    }

    public class ClassisCustomer
    {
        public string Phone { get; set; }
        /// <summary>
        /// Defaults to the text 0 rather than null when no age is given.
        /// </summary>
        public string Age { get; set; } = "0";
        public string CustomerID { get; set; }
        public string fullname { get; set; }
        public string sex { get; set; }
        public string email { get; set; }
        public string nextKin { get; set; }
        public string nextKinPhone { get; set; }
        public string SelectedSeats { get; set; }

    }
}
