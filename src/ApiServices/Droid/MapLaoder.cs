/*
 * Three plain holders for map data: a titled point, a bare polyline point, and a marker that
 * carries a title, a message, its own coordinate and a destination coordinate.
 */
namespace ApiServices.Droid
{
    public class MapLoader
    {
        public string Title { get; set; }
        public string Title1 { get; set; }
        public double Latitude { get; set; }
        public double Logitude { get; set; }
    }
    public class MapLoaderPolyLine
    {
        public double Latitude { get; set; }
        public double Logitude { get; set; }
    }
    public class MapLoaderMarkers
    {
        public string Title { get; set; }
        public string Message { get; set; }
        public double Latitude { get; set; }
        public double Logitude { get; set; }
        public double DistinationLatitude { get; set; }
        public double DistinationLogitude { get; set; }


    }
}
