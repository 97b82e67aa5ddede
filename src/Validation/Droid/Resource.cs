namespace Validation.Droid
{
    /// <summary>
    /// The app's resource ids under the name these helpers use, plus the three drawables that
    /// BookingStatusActivity names without their kind.
    /// </summary>
    public class Resource : PELVETEC.OnlineBooking.Android.Resource
    {
        public const int back = Drawable.back;
        public const int green_back_btn_linear = Drawable.green_back_btn_linear;
        public const int green_track_button_ontouch = Drawable.green_track_button_ontouch;
    }
}
