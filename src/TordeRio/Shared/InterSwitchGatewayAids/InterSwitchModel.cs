/*
 * Shape of the payment-init reply that InterSwitchGateway reads. It has numeric code and status,
 * and data holds payment ids, a URL, references and an Amount string. data also holds
 * OtherDetails, which carries the fields that the generated form posts.
 */
using Newtonsoft.Json;
namespace TordeRio.Shared.InterSwitchGatewayAids
{ 
    public class OtherDetails
    {
        public int product_id { get; set; }
        public int pay_item_id { get; set; }
        public string currency { get; set; }
        /// <summary>
        /// amount is an int here, while Dataxer.Amount is a string; the posted form uses this int.
        /// </summary>
        public int amount { get; set; }
        public string txn_ref { get; set; }
        public string site_redirect_url { get; set; }
        public string hash { get; set; }
        public string cust_name { get; set; }
        public string cust_id { get; set; }
    }

    public class Dataxer
    {
        public int PaymentID { get; set; }
        public string PaymentURL { get; set; }
        public string PaymentReference { get; set; }
        public string PaymentDetailID { get; set; }
        public string TransactionReference { get; set; }
        public string Amount { get; set; }
        public OtherDetails OtherDetails { get; set; }
    }

    public class InterSwitchModel
    {
        public int code { get; set; }
        public int status { get; set; }
        public Dataxer data { get; set; }
    }
}
