// Stand-in for the payment gateways' pages: the Interswitch WebPAY form target (/webpay/paydirect/pay), the Paystack
// checkout page (/paystack/checkout/REF) and the merchant return page (payreturn.php). They take the app's form or
// redirect, show the order, and send the customer back without taking or confirming any payment: the order stays
// unpaid unless a test calls Store.MarkPaid in-process.
using System.Net;

namespace BookingApi;

public static class Pay
{
    static IResult Page(string title, string body, string next = null) => Results.Content(
        "<html><head><title>" + WebUtility.HtmlEncode(title) + "</title>"
        + (next == null ? "" : "<meta http-equiv='refresh' content='3;url=" + WebUtility.HtmlEncode(next) + "'/>")
        + "</head><body><h3>" + WebUtility.HtmlEncode(title) + "</h3><p>" + WebUtility.HtmlEncode(body) + "</p>"
        + (next == null ? "" : "<p><a id='return' href='" + WebUtility.HtmlEncode(next) + "'>Return to merchant</a></p>")
        + "</body></html>", "text/html");

    static string Naira(double amount) => "NGN " + amount.ToString("#,0.##", System.Globalization.CultureInfo.InvariantCulture);

    /// <summary>The auto-submitted WebPAY form (posted, or its fields in the query): checks reference, amount and hash
    /// against the saved order.</summary>
    public static IResult Interswitch(Func<string, string> form, Store store, string origin)
    {
        string refCode = form("txn_ref"), redirect = $"{origin}/payreturn.php?txn_ref={refCode}";
        var order = store.Find(refCode);
        int.TryParse(form("amount"), out var kobo);
        if (order == null || order.PaymentID != 3 || kobo != (int)Math.Round(order.Amount * 100) || form("hash") != store.GatewayHash(order.Ref, kobo, form("site_redirect_url")))
            return Page("Payment error", "The transaction details do not match any pending order.", order == null ? null : redirect);
        return Page("Card payment", $"Order {order.Ref} for {form("cust_name")}: {Naira(order.Amount)}. "
            + "This stand-in takes no card details and confirms no payment; the order stays pending.", form("site_redirect_url"));
    }

    public static IResult Paystack(string refCode, Store store, string origin)
    {
        var order = store.Find(refCode);
        if (order == null || order.PaymentID != 4) return Page("Payment error", "No pending order has this reference.");
        return Page("Checkout", $"Order {order.Ref}: {Naira(order.Amount)}. This stand-in takes no card details and confirms no payment; the order stays pending.",
            $"{origin}/payreturn.php?trxref={order.Ref}&reference={order.Ref}");
    }

    /// <summary>The merchant return page both gateways send the customer to: it shows the order's state as stored.</summary>
    public static IResult Return(IQueryCollection q, Store store)
    {
        string refCode = q["txn_ref"].FirstOrDefault() ?? q["trxref"].FirstOrDefault() ?? q["reference"].FirstOrDefault() ?? "";
        var order = store.Find(refCode);
        return order == null ? Page("Transaction", "No order has this reference.")
            : Page("Transaction " + order.Ref, order.Paid ? "Payment confirmed." : "Payment not confirmed: the order is pending.");
    }
}
