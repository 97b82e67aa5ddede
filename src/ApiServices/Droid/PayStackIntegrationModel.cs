/*
 * PayStackModel wraps a code, a status and one PayStackData, which holds the payment ids, URL,
 * references and amount as text, plus an untyped OtherDetails.
 */
namespace ApiServices.Droid
{
    public class PayStackModel
    {
        public int code;
        public int status;
        public PayStackData data;
    }
    public class PayStackData
    {
        public int PaymentID;
        public string PaymentURL;
        public string PaymentReference;
        public string PaymentDetailID;
        public string TransactionReference;
        public string Amount;
        public object OtherDetails;
    }
}
