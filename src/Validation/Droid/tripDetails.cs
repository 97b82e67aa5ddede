using System;

namespace Validation.Droid
{
    /// <summary>
    /// One upcoming trip read back from the stored booking list by UIValidation.GetAllUpcomingTrip.
    /// Names and ids are split from the stored "name id" pairs; Status is the stored state text.
    /// </summary>
    public class tripDetails
    {
        public string State { get; set; }
        public string StateId { get; set; }
        public string Terminal { get; set; }
        public string TerminalId { get; set; }
        public string Destination { get; set; }
        public string DestinationId { get; set; }
        public DateTime DateBooked { get; set; }
        public DateTime DateBookTrave { get; set; }
        public string Status { get; set; }
        public string TTime { get; set; }
    }
}
