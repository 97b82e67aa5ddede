/*
 * Defines seat records with id, trip id and number as doubles; ClassicSeatPickerModel also holds
 * an Android LinearLayout, which ClassicSeatPickerModelReplacement omits.
 */
using Android.Content;
using Android.OS;
using Android.Widget;

namespace ApiServiceModel.Shared
{
    public class ClassicSeatPickerModel
    {
        public double SeatId { get; set; }
        public double SeatTripId { get; set; }
        public double SeatNumber { get; set; }
        public LinearLayout SeatFrame { get; set; }
    }

    public class ClassicSeatPickerModelReplacement
    {
        public double SeatId { get; set; }
        public double SeatTripId { get; set; }
        public double SeatNumber { get; set; }
    }

}
