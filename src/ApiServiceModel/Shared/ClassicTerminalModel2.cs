/*
 * Maps two lookup replies that share a code, status and data envelope: DepatureTerminalModel lists
 * DptTerminalModel ids and names, and DestinationTerminalModel lists DestinationDetails ids and
 * names.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace ApiServiceModel.Shared
{
    public class DepatureTerminalModel
    {
        [JsonProperty("code")]
        public string StateCode { get; set; }

        [JsonProperty("status")]
        public string StateStatus { get; set; }

        /// <summary>
        /// Not initialized, so it is null when the data key is missing.
        /// </summary>
        [JsonProperty("data")]
        public List<DptTerminalModel> DptTerminalDetails { get; set; }

    }

    public class DptTerminalModel
    {
        [JsonProperty("TerminalID")]
        public int Id { get; set; }

        [JsonProperty("Terminal")]
        public string Name { get; set; }
    }

    /// <summary>
    /// OptIn serializes only attributed members; all three members here carry JsonProperty, so none
    /// is dropped.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class DestinationTerminalModel
    {
        [JsonProperty("code")]
        public string StateCode { get; set; }

        [JsonProperty("status")]
        public string StateStatus { get; set; }

        [JsonProperty("data")]
        public List<DestinationDetails> DestinationDetails { get; set; }

    }

    public class DestinationDetails
    {
        [JsonProperty("DestinationID")]
        public int Id { get; set; }

        [JsonProperty("Destination")]
        public string Name { get; set; }
    }

}
