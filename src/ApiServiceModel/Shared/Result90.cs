using System.Collections.Generic;

namespace ApiServiceModel.Shared
{
    /// <summary>
    /// One geocoding match of GetGoogleMapState, typed with the "90" shapes beside it; the same
    /// JSON keys as Result.
    /// </summary>
    public class Result90
    {
        public List<AddressComponent90> address_components { get; set; }
        public string formatted_address { get; set; }
        public Geometry90 geometry { get; set; }
        public string place_id { get; set; }
        public List<string> types { get; set; }
    }
}
