namespace Validating.Droid
{
    /// <summary>
    /// Shared text constants. RoundTripTitle is a writable static field.
    /// </summary>
    public class ExtralValues
    {
        public ExtralValues()
        {

        }
        //-------------- CUSTOM TITLE FOR ROUND TRIPS
        public static string RoundTripTitle = "Round Trip Available Vehicles";
    }
}
