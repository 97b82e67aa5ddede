/*
 * Nine string properties with lowercase, underscored names that serve directly as the wire keys;
 * every value, trip_date included, is plain text with no parsing.
 */
namespace ApiServiceModel.Shared
{
    public class ChaterModel
    {
        public string name { get; set; }
        public string email { get; set; }
        public string phone { get; set; }
        public string vehicletype { get; set; }
        public string npass { get; set; }
        public string trip_date { get; set; }
        public string trip_origin { get; set; }
        public string trip_destination { get; set; }
        public string message { get; set; }
    }
}
