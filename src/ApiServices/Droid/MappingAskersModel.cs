/*
 * A single coordinate pair held as two double properties.
 */
namespace ApiServices.Droid
{
    public class MappingAskersModel
    {
        public double Latitude { get; set; }
        public double Logitude { get; set; }
    }
}
