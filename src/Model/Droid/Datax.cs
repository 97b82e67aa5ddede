/*
 * The payload inside AppUpdate: a status string and a reason string.
 */
namespace Model.Droid
{
    public class Datax
    {
        public string  Status { get; set; }
        public string Reason { get; set; }
    }
}
