/*
 * Static holder for one upcoming trip: a flag plus state, departure, destination, date and time
 * strings.
 */
namespace Validating.Droid
{
    public class UpcomingTrip
    {
        
        public static bool IsUpcoming;


        public static string State { get; set; }
        public static string Departure { get; set; }
        public static string Destination { get; set; }
        public static string Date { get; set; }
        public static string Time { get; set; }
    }
}
