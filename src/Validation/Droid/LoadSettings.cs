using System;
using System.Net.Http;
using System.Threading.Tasks;
using Android.App;
using ApiServiceModel.Shared;
using ApiServices.Droid;
using DialogPicker.Droid;
using Newtonsoft.Json;

namespace Validation.Droid
{
    /// <summary>
    /// Refreshes the stored booking data for any screen: the terminals and routes, then the general
    /// settings and the default coupon, each saved as text and loaded into the UIValidation
    /// statics through BookingSettingReady. It is OptionMenu's LoadBookingTrips and GetAppSettings
    /// for a given activity.
    /// </summary>
    public class LoadSettings
    {
        readonly Activity _content;

        public LoadSettings(Activity content)
        {
            _content = content;
        }

        /// <summary>
        /// Async void: callers go on at once and failures are swallowed. Settings are fetched only
        /// after the route data was saved.
        /// </summary>
        public async void LoadBookingTrips()
        {
            try
            {
                object response = await new ProvideMainBookingDetails(_content).GetUniverserl(new ApiClientDevelopmentSettingsUrl().AllTerminalAndRoutesUri, HttpMethod.Get);
                if (response != null && !string.IsNullOrWhiteSpace(response.ToString()))
                {
                    if (await new UIValidation().SaveAppBookingSettings(_content, response.ToString()))
                    {
                        new BookingSettingReady(_content).LoadBookingReady();
                        await GetAppSettings();
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Saves the general settings, then the discount of the default coupon they name; it stops
        /// at the first step that fails.
        /// </summary>
        async Task GetAppSettings()
        {
            string settings = await new ProvideMainBookingDetails(_content).GetGeneralSettings(new ApiClientDevelopmentSettingsUrl().GeneralSettingUri, HttpMethod.Get, 0);
            if (string.IsNullOrWhiteSpace(settings))
            {
                return;
            }
            ClassicGeneralSettingsModel model = JsonConvert.DeserializeObject<ClassicGeneralSettingsModel>(settings);
            bool saved = await new UIValidation().SaveAppSettings(_content, settings);
            await new UIValidation().SaveAppFinalizingSettings(_content, PELVETECDatabaseFile.AppFinaliziSettings1);
            if (!saved || model == null || model.data == null)
            {
                return;
            }
            string coupon = await new ProvideMainBookingDetails(_content).AdvanceCoupon(new ApiClientDevelopmentSettingsUrl().GetDiscountAmountUrl + model.data.DefaultCouponCode, HttpMethod.Post, 1);
            if (string.IsNullOrWhiteSpace(coupon) || !await new UIValidation().SaveAppCouponSettings(_content, coupon))
            {
                return;
            }
            await new UIValidation().SaveAppFinalizingSettings(_content, PELVETECDatabaseFile.AppFinaliziSettings1);
            new BookingSettingReady(_content).LoadBookingReady();
        }
    }
}
