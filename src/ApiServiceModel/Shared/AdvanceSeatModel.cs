/*
 * Shape of a seat-lock reply: code and status bind to string properties, and data binds to a Data1
 * holding a numeric lock id and the lock's start and end times.
 */
using Newtonsoft.Json;

namespace ApiServiceModel.Shared
{
    public class AdvanceSeatModel
    {
        [JsonProperty(PropertyName = "code")]
        public string StateCode { get; set; }
        [JsonProperty(PropertyName = "status")]
        public string StateStatus { get; set; }
        /// <summary>
        /// data is a public field, not a property; Newtonsoft binds public fields too, so no setter
        /// is needed.
        /// </summary>
        [JsonProperty(PropertyName = "data")]
        public Data1 data;
    }
    
    public class Data1
    {
        public double Lockid;
        public System.DateTime LockStart;
        public System.DateTime LockEnd;
    } 
}
