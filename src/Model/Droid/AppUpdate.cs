/*
 * A response shape holding a code, a status and a Datax payload.
 */
namespace Model.Droid
{
    public class AppUpdate
    {
        public int code { get; set; }
        public int status { get; set; }
        public Datax data { get; set; }
    }
}
