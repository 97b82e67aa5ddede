/*
 * A response shape holding a code, a status and a ResettingData payload.
 */
namespace Model.Droid 
{
    public class ResettingModel
    {
        public int code { get; set; }
        public int status { get; set; }
        public ResettingData data { get; set; }
    }
}
