/*
 * Fixed URL prefixes that ActionWebViewClient compares page addresses against with StartsWith. The
 * fields are instance strings, so each check builds a new PaymentLink. Several entries are
 * prefixes of others. PaymentReady begins PaymentReadyv1, ClosePayment, ClosePaymentv2 and
 * DisplayPayError; ProccessPayment begins ProccessError; and RemitaErrorPage begins
 * RemitaErrorPagev1. As a result, one URL can match more than one branch.
 */
namespace TordeRio.Shared.PaymentLinkAids
{ 
    public class PaymentLink
	{
		public string AbortPayment  = "https://stageserv.interswitchng.com/test_paydirect/webpay/Abort";
		public string ProccessPayment  = "https://stageserv.interswitchng.com/test_paydirect/webpay/processpayment";
		public string PaymentReady  = "https://stageserv.interswitchng.com/test_paydirect/pay";
		public string PaymentReadyv1  = "https://stageserv.interswitchng.com/test_paydirect/pay#";
		public string PaymentPage  = "http://remitademo.net/";
		public string ProccessError  = "https://stageserv.interswitchng.com/test_paydirect/webpay/processpayment#";
		public string StartTransaction  = "http://www.remitademo.net/remita/printExternalCollectioncashView.reg?id";
		public string RemitaErrorPage  = "http://www.remitademo.net/remita/LogonError";
		public string RemitaErrorPagev1  = "http://www.remitademo.net/remita/LogonError.reg?";
		public string RemitaErrorPagev2  = "http://www.remitademo.net/remita/ecomm/init.reg";
		public string ClosePayment  = "https://stageserv.interswitchng.com/test_paydirect/pay/close?__wdx_ysfdr_xpl=kmb1lzjw42axgilnd213ncme&close=Cancel";
		public string ClosePaymentv2  = "https://stageserv.interswitchng.com/test_paydirect/pay/close?";
		public string DisplayPayError  = "https://stageserv.interswitchng.com/test_paydirect/pay/error"; 
    }
}
