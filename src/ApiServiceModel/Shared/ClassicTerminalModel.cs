/*
 * Maps the terminal-list reply with Newtonsoft attributes: ClassicHeadTerminalModel holds code and
 * status strings and a Data list of ClassicTerminalModel, each describing one terminal's office
 * name, state id, address, contacts, audit fields, coordinates and enable flag.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace ApiServiceModel.Shared
{
    public class ClassicHeadTerminalModel
    {
        /// <summary>
        /// JSON keys code and status bind to StateCode and StateStatus only through these
        /// attributes, so the property names can change freely but the attribute strings cannot.
        /// </summary>
        [JsonProperty("code")]
        public string StateCode { get; set; }

        [JsonProperty("status")]
        public string StateStatus { get; set; }

        /// <summary>
        /// Starts empty, so a reply with no data key yields an empty list, not null.
        /// </summary>
        [JsonProperty("data")]
        public List<ClassicTerminalModel> Data { get; set; } = new List<ClassicTerminalModel>();

    }

    public class ClassicTerminalModel
    {
        /// <summary>
        /// Every property adds a Terminal prefix that the JSON key lacks; the attribute supplies
        /// the key exactly as spelled, LoadinID included.
        /// </summary>
        [JsonProperty("LoadinID")]
        public int TerminalLoadinID { get; set; }

        [JsonProperty("Loading_Office")]
        public string TerminalLoading_Office { get; set; }

        [JsonProperty("StateID")]
        public int TerminalStateID { get; set; }

        [JsonProperty("Address")]
        public string TerminalAddress { get; set; }

        [JsonProperty("Country")]
        public string TerminalCountry { get; set; }

        [JsonProperty("Zip_Code")]
        public string TerminalZip_Code { get; set; }

        [JsonProperty("Email")]
        public string TerminalEmail { get; set; }

        [JsonProperty("Contact_Person")]
        public string TerminalContact_Person { get; set; }

        [JsonProperty("Phone1")]
        public string TerminalPhone1 { get; set; }

        [JsonProperty("Phone2")]
        public string TerminalPhone2 { get; set; }

        [JsonProperty("Note")]
        public string TerminalNote { get; set; }

        [JsonProperty("LoginID")]
        public string TerminalLoginID { get; set; }

        [JsonProperty("DontAllowMaintenance")]
        public string TerminalDontAllowMaintenance { get; set; }

        [JsonProperty("BranchID")]
        public string TerminalBranchID { get; set; }

        [JsonProperty("ModifiedBy")]
        public string TerminalModifiedBy { get; set; }

        [JsonProperty("ModifiedLast")]
        public string TerminalModifiedLast { get; set; }

        [JsonProperty("Datecreated")]
        public string TerminalDatecreated { get; set; }

        /// <summary>
        /// A missing key leaves 0, the same value as a real coordinate of zero.
        /// </summary>
        [JsonProperty("Latitude")]
        public double TerminalLatitude { get; set; }

        [JsonProperty("Longitude")]
        public double TerminalLongitude { get; set; }

        [JsonProperty("isEnable")]
        public string TerminalIsEnable { get; set; }

    }

}
