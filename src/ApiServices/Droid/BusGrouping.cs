/*
 * Shared constants for the bus and seat screens: numeric codes, filter labels, a message for a
 * departed bus, and colours that are parsed once when the type is first used.
 */
using Android.Content;
using Android.Graphics;

namespace ApiServices.Droid
{
    public class BusGrouping
    {
        /// <summary>
        /// Has no initializer, so it is 0. The codes are 0 for available, 2 to 5 for vehicle types,
        /// -1 for arrived and -2 for booked, all stored as doubles.
        /// </summary>
        public double SeatIsAvailable;
        public double sienna = 2;
        public double HaiceBsus = 3;
        public double Luxury = 4;
        public double SprinterBus = 5;
        public double BusHaveArrived = -1;
        public double SeatIsBooked = -2;

        public string FilterAll = "All Vehicles";
        public string FilterHiace = "Filter By Hiace";
        public string FilterSienna = "Filter By Sienna";
        public string FilterLuxury = "Filter By Luxury";
        public string FilterSprinter = "Filter By Sprinter";
        public string Busmessage = "Dear customer the bus is no longer available or has departed. kindly choose another bus.";
        public static Color OldMenuButtonColor = Color.ParseColor("#010739");
        public static Color OldHeaderColor = Color.ParseColor("#030565");
        public static Color PELVETECMainHeaderColor = Color.ParseColor("#030565");
        public static Color HeaderColor = Color.ParseColor("#030565");
        public static Color ButtonColor = Color.ParseColor("#003479");
    }
}
