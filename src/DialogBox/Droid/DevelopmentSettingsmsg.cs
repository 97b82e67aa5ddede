/*
 * Holds fixed user-facing messages for waiting and error dialogs; Searchingforbuses is an instance
 * field, so it needs an object, while the other three are static.
 */
namespace DialogBox.Droid
{
    public class DevelopmentSettingsmsg
    {

        public string Searchingforbuses = "Please wait While we search for available buses that match your destination.";


        public static string LoadingPayment = "Connecting to payment gateway.Please wait..";
        public static string ProcessingPayment= "Please wait.. While we process your payment.";
        public static string DefaultErrorMsg= "An error has occur, Please call our support desk on 00000000000 for further assistance.";

    }
}
