/*
 * Turns a payment-init reply into a page that submits itself. The constructor stores the model and
 * the gateway URL. SetInterSwitchHtml then builds a hidden form that posts the OtherDetails values
 * to that URL as soon as the page's script runs. The result is a three-string array: a status
 * code, then the HTML or an error message, then a note for the user.
 */
using Android.Content;
using TordeRio.Shared.InterSwitchGatewayAids;
using Android.Webkit;
using TordeRio.Shared.PaymentLinkAids;
using System;
using System.Net;
using ApiServiceModel.Shared;
using Android.Webkit;

namespace TordeRio.Shared.InterSwitchGatewayAids
{
    public class InterSwitchGateway
    {
        /// <summary>
        /// Set only by the constructor and read when the form is built.
        /// </summary>
        private string _PaymentUrl { get; set; }
        private InterSwitchModel _PaymenModels { get; set; }


        //================== Constructor================================================
        public InterSwitchGateway(InterSwitchModel model, string PaymentUrl)
        {
            this._PaymenModels = model;
            this._PaymentUrl = PaymentUrl;

        }

        /// <summary>
        /// Returns ["20", html, "No error"] on success, or ["10", exception message, note] if the
        /// concatenation throws. A null model, data or OtherDetails throws while the array below is
        /// built, which happens before the try, so that case reaches the caller instead of
        /// producing the error array.
        /// </summary>
        public string[] SetInterSwitchHtml()
        {
            // Each string value is HTML-encoded, which also escapes single quotes, so no value can
            // close the single-quoted attributes. The int fields are inserted as plain numbers.
            // The closing script clicks the hidden submit button, which posts the form on load.
            string[] paymentHtml = new string[]{ 
                 "<html>",
                "<head>",
                "<title>InterSwitch Gateway</title>",
                "</head>",
                "<body>",
                "<form  method='post'  id='form1' name='form1' action='"+ WebUtility.HtmlEncode(this._PaymentUrl) +"'>",
                    "<input type='hidden'  name='product_id'  value='"+ this._PaymenModels.data.OtherDetails.product_id +"'/>",
                    "<input type='hidden'  name='pay_item_id' value='"+ this._PaymenModels.data.OtherDetails.pay_item_id +"'/>",
                    "<input  type='hidden'  name='amount' value='"+ this._PaymenModels.data.OtherDetails.amount +"'/>",
                    "<input  type='hidden' name='currency' value='"+ WebUtility.HtmlEncode(this._PaymenModels.data.OtherDetails.currency) +"'/>",
                    "<input type='hidden' name='site_redirect_url' value='"+ WebUtility.HtmlEncode(this._PaymenModels.data.OtherDetails.site_redirect_url) +"'/>",
                    "<input type='hidden' name='txn_ref' value='"+ WebUtility.HtmlEncode(this._PaymenModels.data.OtherDetails.txn_ref) +"'/>",
                    "<input type='hidden' name='hash' value='"+ WebUtility.HtmlEncode(this._PaymenModels.data.OtherDetails.hash) +"'/>",
                    "<input type='hidden' name='cust_name' value='"+ WebUtility.HtmlEncode(this._PaymenModels.data.OtherDetails.cust_name) +"'/>",
                    "<input type='hidden' name='cust_id' value='"+ WebUtility.HtmlEncode(this._PaymenModels.data.OtherDetails.cust_id) +"'/>",
                    "<input id='submitButton' hidden='hidden' type='submit'/>",
                "</form>",
                "<script type='text/javascript'>document.getElementById('submitButton').click();</script>",
                "</body>",
                "</html>"
            };
            string PaymentHTMLC = "";
            try
            {

                // Joins the fragments with no separators into a single line of markup.
                foreach (var item in paymentHtml)
                {
                    PaymentHTMLC += item;
                }
                return new string[] { "20", PaymentHTMLC, "No error" };
            }
            catch (System.Exception ex)
            {
                string f = ex.Message;
                return new string[] { "10", ex.Message, "An error has our Please try again." };
            }
        }


    }
}
