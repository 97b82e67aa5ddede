/*
 * Names booking states with explicit integer values, listed out of numeric order, so each member
 * is defined by its value, not its position.
 */
namespace Validating.Droid
{
    public enum BookingType
    {
        OneWay = 1,
        RoundTrip = 2,
        /// <summary>
        /// Zero makes None the default for any BookingType field that is never assigned.
        /// </summary>
        None = 0,
        Cancel = 4,
        Processing = 5,
        Waiting = 6,
        Loading = 7,
        Loaded = 8,
        Removed = 9,
        Disenabled = 3,
        Enabled = 10,
        DisenableOneWayTrip = 11,
        DisenableRoundTrip = 12,
    }
}
