/*
 * Runs the same WebView flow as ActionWebViewClient, for PayStackGateWayActivity, but matches only
 * the activity's SiteReturnPage instead of the PaymentLink prefixes. OnPageStarted checks
 * connectivity, calls OnClosePayment for a return-page URL, and shows a progress dialog with text
 * from DevelopmentSettingsmsg. OnPageFinished dismisses the dialog and repeats the same
 * return-page check.
 */
using System;
using Android.App;
using Android.Content;
using Android.Webkit;
using Android.Graphics;
using Android.OS;
using ApiServiceModel.Shared;
using Newtonsoft.Json;
using DialogBox.Droid;
using Java.Lang;
using PELVETEC.OnlineBooking.Android;
using Android.Views;
using Android.Runtime;
using Android.Net.Http;

namespace TordeRio.Shared.PaymentLinkAids
{
    public class PayStackActionWebViewClient : Android.Webkit.WebViewClient
    {
        public readonly Android.Webkit.WebView _WebView;
        public readonly PELVETEC.OnlineBooking.Android.PayStackGateWayActivity _Activity;

        private ClassicProgressDialog Prog;
        private string uri ;
        private string PaymentStatus = "";

        public PayStackActionWebViewClient(PayStackGateWayActivity content, Android.Webkit.WebView WebView)
        {
                _Activity = content;
                _WebView = WebView;
         }

        public override bool ShouldOverrideUrlLoading(Android.Webkit.WebView view, string url)
        { 
            view.LoadUrl(url);
            return true;
        }

        public override void OnLoadResource(Android.Webkit.WebView view, string url)
        {
            base.OnLoadResource(view, url);
        }

        public override void OnPageFinished(Android.Webkit.WebView view, string url)
        {
            try
            {
                // The dialog is dismissed and the flag set before the return-page test, so the
                // flag is true even if that test throws.
                if (Prog != null)
                {
                    Prog.DissmissClassicProgressSpriner();
                }
                _Activity.IsOnPayment = true;

                // Any URL that starts with or equals SiteReturnPage also contains it, so in
                // practice the Contains test decides the match.
                if (url.StartsWith(_Activity.SiteReturnPage) || url.Equals(_Activity.SiteReturnPage) || url.StartsWith(_Activity.SiteReturnPage) || url.Contains(_Activity.SiteReturnPage))
                {
                    PaymentStatus = DevelopmentSettingsmsg.ProcessingPayment;
                    _Activity.IsOnPayment = true;
                    // OnPageStarted makes the same call, so a return page that both starts and
                    // finishes reaches OnClosePayment from both callbacks.
                    _Activity.OnClosePayment();
                }

                base.OnPageFinished(view, url);
            }
            catch (System.Exception  ex)
            {
                _Activity.IsOnPayment = true;
            } 
        }
        

        /// <summary>
        /// This is async void, so code after the first await runs later, and its exceptions are
        /// caught here rather than passed back to the WebView.
        /// </summary>
        public override async void OnPageStarted(Android.Webkit.WebView view, string url, Android.Graphics.Bitmap favicon)
        {
            try
            {
                bool hasConnectError = !await new NetworkConnections.Droid.Connections(_Activity).IsConnectionSuccess();

                if (hasConnectError)
                {
                    hasConnectError = !await new NetworkConnections.Droid.Connections(_Activity).IsConnectionSuccessPingHost();
                }

                // Unlike ActionWebViewClient, this client does not stop loading. It notifies the
                // activity and continues to the checks below.
                if (hasConnectError)
                {
                    if (Prog != null)
                    {
                        Prog.DissmissClassicProgressSpriner();
                    }
                    _Activity.OnInternetConnection();
                }

                _Activity.IsOnPayment = true;

                if (url.StartsWith(_Activity.SiteReturnPage) || url.Equals(_Activity.SiteReturnPage) || url.StartsWith(_Activity.SiteReturnPage) || url.Contains(_Activity.SiteReturnPage))
                {
                    PaymentStatus = DevelopmentSettingsmsg.ProcessingPayment;
                    _Activity.OnClosePayment();
                }

                // Dialog handling mirrors ActionWebViewClient. The first call seeds the
                // LoadingPayment text, and a dialog that is not showing is rebuilt with the
                // current text, so ProcessingPayment appears when a return URL started this page.
                if (Prog == null)
                {
                    PaymentStatus = DevelopmentSettingsmsg.LoadingPayment;
                    Prog = new ClassicProgressDialog(_Activity, PaymentStatus);
                }

                if (!Prog.IsPresented)
                {
                    Prog = new ClassicProgressDialog(_Activity, PaymentStatus);

                    if (Prog.CanPresented)
                    {
                        Prog.PresentClassicProgressSpriner();
                    }
                }

                base.OnPageStarted(view, url, favicon);
            }
            catch (System.Exception ex)
            {
                _Activity.IsOnPayment = true;
            } 
        }
        
       
        
        /// <summary>
        /// The error callbacks only set the flag; the dialog is left as it is.
        /// </summary>
        public override void OnReceivedError(Android.Webkit.WebView view, [GeneratedEnum] Android.Webkit.ClientError errorCode, string description, string failingUrl)
        {
            
            _Activity.IsOnPayment = true;
        }

        public override void OnReceivedHttpError(Android.Webkit.WebView view, IWebResourceRequest request, WebResourceResponse errorResponse)
        {
            
            _Activity.IsOnPayment = true;
        }

        public override void OnReceivedSslError(Android.Webkit.WebView view, SslErrorHandler handler, SslError error)
        {
            _Activity.IsOnPayment = true;
        }

        public override void OnTooManyRedirects(Android.Webkit.WebView view, Message cancelMsg, Message continueMsg)
        {
        }
    }
}
