/*
 * Maps a distance-matrix JSON reply through Newtonsoft attributes. ClassicGoogleMapRespones
 * carries origin and destination address lists, a status and Rows, and each Row holds Elements
 * that pair a Distance and a Duration with their own status.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace ApiServiceModel.Shared
{
    public class Row
    {
        [JsonProperty("elements")]
        public List<Element> Elements { get; set; }


    }

    public class ClassicGoogleMapRespones
    {

        /// <summary>
        /// These lists start empty, so a reply without these keys leaves them empty rather than
        /// null.
        /// </summary>
        [JsonProperty("destination_addresses")]
        public List<string> Destination_Addresses { get; set; } = new List<string>();

        [JsonProperty("origin_addresses")]
        public List<string> Origin_addresses { get; set; } = new List<string>();


        [JsonProperty("rows")]
        public List<Row> Rows { get; set; } = new List<Row>();


        [JsonProperty("status")]
        public string Status { get; set; }
    }

    public class Element
    {

        [JsonProperty("distance")]
        public Distance Distance { get; set; }

        [JsonProperty("duration")]
        public Duration Duration { get; set; }

        [JsonProperty("status")]
        public string Status { get; set; }
    }

    /// <summary>
    /// In both Distance and Duration, the JSON key text goes to the display string and the key
    /// value goes to the double.
    /// </summary>
    public class Distance
    {
        [JsonProperty("text")]
        public string MasuredDistance { get; set; }

        [JsonProperty("value")]
        public double Masured { get; set; }
    }

    public class Duration
    {
        [JsonProperty("text")]
        public string MasuredDuration { get; set; }

        [JsonProperty("value")]
        public double Masured { get; set; }
    }
}
