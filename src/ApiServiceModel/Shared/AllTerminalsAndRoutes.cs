/*
 * Shape of a reply that carries lookup lists for states, terminals, destinations and routes under
 * data, with numeric code and status. The records carry string ids whose names recur across types
 * (StateID, DestinationID, LoadinID). Those shared names are the only link between the lists, and
 * nothing here joins them.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace ApiServiceModel.Shared
{
    public class AllTerminalsAndRouteModels
    {
        public int code { get; set; }
        public int status { get; set; }
        public AllData data { get; set; }
    }

    public class AllState
    {
        public string StateID { get; set; }
        public string StateName { get; set; }
    }

    public class AllTerminal
    {
        public string LoadinID { get; set; }
        public string Loading_Office { get; set; }
        public string StateID { get; set; }
        public string DestinationID { get; set; }
    }

    public class AllDestination
    {
        public string DestinationID { get; set; }
        public string Destination { get; set; }
        public string MainTerminalID { get; set; }
    }

    public class AllRoute
    {
        /// <summary>
        /// LoadinID is used as it stands. With no JsonProperty to rename it, the JSON key must
        /// match this name up to case.
        /// </summary>
        public string LoadinID { get; set; }
        public string DestinationID { get; set; }
    }

    public class AllData
    {
        public List<AllState> States { get; set; }
        public List<AllTerminal> Terminals { get; set; }
        public List<AllDestination> Destinations { get; set; }
        public List<AllRoute> Routes { get; set; }
    }
}
