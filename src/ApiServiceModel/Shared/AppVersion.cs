/*
 * Shape of an app-version reply: numeric code and status plus a list of version records. Every
 * record field is a string, the dates included, so no date parsing happens on load.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace ApiServiceModel.Shared
{
    public class AppVersionModel
    {
        public int code { get; set; }
        public int status { get; set; }
        public List<Datum> data { get; set; }
    }
    
    public class Datum
    {
        public string MobiAppVerID { get; set; }
        public string DeviceTypeID { get; set; }
        public string ActiveAppVersion { get; set; }
        public string AppDescription { get; set; }
        public string Status { get; set; }
        public string ReleaseDate { get; set; }
        public string ModifiedLast { get; set; }
        public string DateCreated { get; set; }
    }
}
