/*
 * Drives a payment page inside a WebView for WebPaymentActivity. OnPageStarted checks
 * connectivity, matches the URL against PaymentLink prefixes to choose a status text, and shows a
 * progress dialog with that text. OnPageFinished dismisses the dialog and calls OnClosePayment
 * once the URL reaches the activity's return site. Prog and PaymentStatus carry state from one
 * callback to the next. OnPageFinished and the three error callbacks set IsOnPayment to true on
 * every path, errors included.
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
   public class ActionWebViewClient : Android.Webkit.WebViewClient
    {
        public readonly Android.Webkit.WebView _WebView;
        public readonly PELVETEC.OnlineBooking.Android.WebPaymentActivity _Activity;

        /// <summary>
        /// Current progress dialog. OnPageStarted creates or replaces it, and both page callbacks
        /// dismiss it, so it is shared across navigations.
        /// </summary>
        private ClassicProgressDialog Prog;
        private string uri ;
        /// <summary>
        /// Status text for the next dialog. URL matches in OnPageStarted update it, and it is read
        /// only when a new dialog is built.
        /// </summary>
        private string PaymentStatus = "";

        public ActionWebViewClient(WebPaymentActivity content, Android.Webkit.WebView WebView)
        {
                _Activity = content;
                _WebView = WebView;
         }

        /// <summary>
        /// Loads the requested URL in this same view and reports the navigation as handled.
        /// </summary>
        public override bool ShouldOverrideUrlLoading(Android.Webkit.WebView view, string url)
        { 
            view.LoadUrl(url);
            return true;
        }

        public override void OnLoadResource(Android.Webkit.WebView view, string url)
        {
            base.OnLoadResource(view, url);
        }

        /// <summary>
        /// Besides setting the flag, only the return-site branch has an effect: it calls
        /// OnClosePayment. The flag ends true on every path because of the unconditional assignment
        /// below and the catch.
        /// </summary>
        public override void OnPageFinished(Android.Webkit.WebView view, string url)
        {
            try
            {
                if (Prog != null)
                {
                    Prog.DissmissClassicProgressSpriner();
                }

                // A fresh PaymentLink is built for each comparison. Its fields are fixed strings,
                // so the result does not depend on which instance is used.
                if (url.TrimEnd().StartsWith(new PaymentLink().AbortPayment))
                {
                    _Activity.IsOnPayment = true;
                }

                if (url.TrimEnd().StartsWith(new PaymentLink().ProccessError))
                {
                    _Activity.IsOnPayment = true;
                }

                if (url.TrimEnd().StartsWith(new PaymentLink().PaymentReady) || url.TrimEnd().StartsWith(new PaymentLink().PaymentReadyv1))
                {
                    _Activity.IsOnPayment = true;
                }

                if (url.TrimEnd().StartsWith(new PaymentLink().RemitaErrorPage) 
                    || url.TrimEnd().StartsWith(new PaymentLink().RemitaErrorPagev1)
                    || url.TrimEnd().StartsWith(new PaymentLink().DisplayPayError))
                {
                    _Activity.IsOnPayment = true;
                }

                // This check uses the untrimmed URL, and Contains(SiteReturnPage) matches that
                // page anywhere in the URL. A null ReturnSite or SiteReturnPage throws
                // ArgumentNullException, which the catch below handles.
                if (url.StartsWith(_Activity.ReturnSite) || url.Equals(_Activity.ReturnSite) || url.StartsWith(_Activity.SiteReturnPage) || url.Contains(_Activity.SiteReturnPage))
                {
                    PaymentStatus = "Checking payment status. Please wait..";
                    _Activity.IsOnPayment = true;
                    _Activity.OnClosePayment();
                }

                _Activity.IsOnPayment = true;
                base.OnPageFinished(view, url);
            }
            catch (System.Exception  ex)
            {
                _Activity.IsOnPayment = true;
            } 
        }
        
        /// <summary>
        /// This is async void, so the WebView call returns at the first await. Everything after the
        /// connectivity check, including base.OnPageStarted, runs later when the method resumes,
        /// and exceptions there land in the catch below rather than with the caller.
        /// </summary>
        public override async void OnPageStarted(Android.Webkit.WebView view, string url, Android.Graphics.Bitmap favicon)
        {
            try
            {
                // The second probe runs only when the first one fails, so the page is treated as
                // offline only if both probes report failure.
                bool hasConnectError = !await new NetworkConnections.Droid.Connections(_Activity).IsConnectionSuccess();

                if (hasConnectError)
                {
                    hasConnectError = !await new NetworkConnections.Droid.Connections(_Activity).IsConnectionSuccessPingHost();
                }

                if (hasConnectError)
                {
                    if (Prog != null)
                    {
                        Prog.DissmissClassicProgressSpriner();
                    }

                    // Loading stops and the activity is notified, but the method continues, so the
                    // URL checks and dialog logic below still run.
                    view.StopLoading();
                    _Activity.OnInternetConnection();
                }
                 
                if (url.TrimEnd().StartsWith(new PaymentLink().AbortPayment))
                {
                    if (Prog != null)
                    {
                        Prog.DissmissClassicProgressSpriner();
                    }
                    PaymentStatus = "Payment Aborted";
                    _Activity.IsOnPayment = true;
                }
                 
                if (url.TrimEnd().StartsWith(new PaymentLink().ClosePayment) || url.TrimEnd().StartsWith(new PaymentLink().ClosePaymentv2) || url.TrimEnd().StartsWith(_Activity.ReturnSite))
                { 
                    
                    PaymentStatus = "Checking payment status. Please wait..";
                    _Activity.IsOnPayment = true;
                    // Hides the WebView once a close or return URL starts loading; nothing in this
                    // class makes it visible again.
                    _WebView.Visibility = ViewStates.Invisible;
                }

                if (url.TrimEnd().StartsWith(new PaymentLink().PaymentPage))
                {
                    if (Prog != null)
                    {
                        Prog.DissmissClassicProgressSpriner();
                    } 
                    PaymentStatus = "Checking payment status. Please wait..";
                    _Activity.IsOnPayment = true;
                }

                // PaymentReady is a prefix of PaymentReadyv1, ClosePayment, ClosePaymentv2 and
                // DisplayPayError, so those URLs also land here. For a close URL, the status set
                // above is replaced with this ready text while the view stays hidden.
                if (url.TrimEnd().StartsWith(new PaymentLink().PaymentReady) || url.TrimEnd().StartsWith(new PaymentLink().PaymentReadyv1))
                {
                    PaymentStatus = "Transaction is ready, Please wait.......";
                    _Activity.IsOnPayment = true;
                }

                if (url.TrimEnd().StartsWith(new PaymentLink().ProccessPayment))
                {
                    PaymentStatus = "Transaction is on Proccess, Please wait.......";
                    _Activity.IsOnPayment = true;
                }

                // ProccessError is ProccessPayment followed by '#'. Such a URL first gets the
                // in-process text above and then ends with this error text.
                if (url.TrimEnd().StartsWith(new PaymentLink().ProccessError))
                {
                    PaymentStatus = "Error occor in transaction, Please wait.......";
                    _Activity.IsOnPayment = true;
                }

                if (url.TrimEnd().StartsWith(new PaymentLink().StartTransaction))
                {
                    PaymentStatus = "Transaction is Starting, Please wait.......";
                    _Activity.IsOnPayment = true;
                }

                if (url.TrimEnd().StartsWith(new PaymentLink().RemitaErrorPage) 
                    || url.TrimEnd().StartsWith(new PaymentLink().RemitaErrorPagev1)
                    || url.TrimEnd().StartsWith(new PaymentLink().DisplayPayError))
                {
                    _Activity.IsOnPayment = true;
                }

                // Runs on the first call only: seeds the connecting text and creates the first
                // dialog object.
                if (Prog == null)
                {
                    PaymentStatus = "Connecting to payment gateway. Please wait.......";
                    Prog = new ClassicProgressDialog(_Activity, PaymentStatus);
                }

                // A dialog that is not showing is replaced by a new one carrying the current
                // PaymentStatus, then shown if CanPresented allows. A dialog that is already
                // showing keeps its earlier text. For example, after a close URL, a hidden dialog
                // is rebuilt with the ready text from the PaymentReady branch.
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
        /// The network, HTTP and SSL error callbacks only set the flag; the dialog is left as it
        /// is.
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
