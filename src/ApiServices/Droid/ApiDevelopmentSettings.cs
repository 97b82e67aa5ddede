/*
 * Holds the booking service base addresses and the payment return addresses, choosing between demo
 * and live by SandBox. SandBox returns false, so WebServiceBaseUrl and BaseUrl yield
 * ServiceAddresses.Get("ONLINEBOOKING_API_URL", ...) with the v3 address. For the same reason,
 * PayStackUriTest12 yields the ONLINEBOOKING_PAY_RETURN_URL lookup.
 */
namespace ApiServices.Droid
{
	public class ApiDevelopmentSettings
	{
		public bool SandBox
        {
			get
			{
				return false;
			}
		}
		public string PELVETECSandBoxNewDemo = "https://coach-booking.example/newdemo2/api/v2/";
		public string PELVETECSandBoxLive = @"https://coach-booking.example/api/v2/";
		public string PELVETECSandBoxLive1 = @"https://coach-booking.example/api/v3/";

		public string WebServiceBaseUrl
		{
			get
			{
				return SandBox ? PELVETECSandBoxNewDemo : ServiceAddresses.Get("ONLINEBOOKING_API_URL", PELVETECSandBoxLive1);
			}
		}
		public string BaseUrl
		{
			get
			{
			    return WebServiceBaseUrl;
			}
		}
		public static string PayStackUriTest = "https://coach-booking.example/newdemo2/payreturn.php";
		public static string PayStackDemoTransactionStatusUri = "https://coach-booking.example/demo/payreturn.php?trxref";
		public static string PayStackLiveTransactionStatusUri = "https://coach-booking.example/payreturn.php";
		public static string PayStackUriTest12
        {
            get
            {
				// The property is static, so it builds an instance to read the instance-level
				// SandBox.
				var app = new ApiDevelopmentSettings();
				return app.SandBox == true ? PayStackDemoTransactionStatusUri : ServiceAddresses.Get("ONLINEBOOKING_PAY_RETURN_URL", PayStackLiveTransactionStatusUri);
			}
		}
		public static string MapApiKey = "YOUR_GOOGLE_MAPS_API_KEY";
		public ApiDevelopmentSettings()
		{
		}
	}
}
