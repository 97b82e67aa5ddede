/*
 * Maps a coupon lookup reply: Coupon holds code and status strings and a data list of CouponModel,
 * each with a percent, a usePercent flag, a value, a name and an id.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace ApiServiceModel.Shared
{
    public class Coupon
    {
        [JsonProperty("code")]
        public string Code { get; set; }

        [JsonProperty("status")]
        public string Status { get; set; }

        [JsonProperty("data")]
        public List<CouponModel> CouponDetails { get; set; }
    }

    /// <summary>
    /// All values are strings, so amounts need parsing before use.
    /// </summary>
    public class CouponModel
    {
        [JsonProperty("couponpercent")]
        public string Couponpercent { get; set; }

        [JsonProperty("usePercent")]
        public string UsePercent { get; set; }

        [JsonProperty("couponvalue")]
        public string Couponvalue { get; set; }

        [JsonProperty("couponname")]
        public string Couponname { get; set; }

        [JsonProperty("id")]
        public string Id { get; set; }
    }

}
