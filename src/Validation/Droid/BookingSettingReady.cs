using Android.App;
using ApiServiceModel.Shared;

namespace Validation.Droid
{
    /// <summary>
    /// Loads the stored booking data, general settings and coupon into the UIValidation statics
    /// that the screens read. The readers only read local files and finish without waiting, so
    /// the statics are set when LoadBookingReady returns; a missing or unreadable file leaves its
    /// static null.
    /// </summary>
    public class BookingSettingReady
    {
        readonly Activity _content;

        public BookingSettingReady(Activity content)
        {
            _content = content;
        }

        public void LoadBookingReady()
        {
            UIValidation validation = new UIValidation();
            UIValidation.AllTerminalsAndRouteModels = validation.GetAppBookingSettings(_content).Result;
            UIValidation.Settings = validation.GetAllAppSettings(_content).Result;
            UIValidation.CouponSettings = validation.GetAppCouponSettings(_content).Result;
            // Child booking follows the server's child discount switch ("1" is on).
            UIValidation.ChildBookingIsEnabled = UIValidation.Settings != null && UIValidation.Settings.data != null
                && UIValidation.Settings.data.enableChildDiscount == ClassicFareDiscounter.HasChildDiscount.ToString();
        }
    }
}
