/*
 * The payload inside ResettingModel: customer id, status text and an integer confirmation code.
 */
namespace Model.Droid
{
    public class ResettingData
    {
        public string CustomerID { get; set; }
        public string Status { get; set; }
        public int ConfirmationCode { get; set; }
    }
}
