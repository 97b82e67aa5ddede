// Stand-in for the Android host (Mono.Android): Android.Webkit. The WebView renders nothing: it keeps
// what it was asked to load and tells its WebViewClient about each page as Android does.
using System;
using System.Threading;
using Android.Content;
using Android.Graphics;
using Android.Net.Http;
using Android.OS;
using Android.Runtime;

namespace Android.Webkit
{
    public class WebView : Android.Widget.AbsoluteLayout
    {
        int loadCount;

        public WebView(Context context) : base(context) { }

        public WebSettings Settings { get; } = new WebSettings();
        public WebViewClient WebViewClient { get; private set; }
        /// <summary>The address of the current page; a "data:" address after LoadData.</summary>
        public string Url { get; private set; }
        /// <summary>The markup given to the last LoadData, or null after LoadUrl.</summary>
        public string Data { get; private set; }
        public string MimeType { get; private set; }

        public void SetWebViewClient(WebViewClient client) => WebViewClient = client;

        public void LoadUrl(string url)
        {
            if (url == null) throw new ArgumentNullException(nameof(url));
            Data = null; MimeType = null;
            Load(url);
        }

        public void LoadData(string data, string mimeType, string encoding)
        {
            Data = data ?? ""; MimeType = mimeType ?? "text/html";
            Load("data:" + MimeType + (encoding != null ? ";charset=" + encoding : "") + "," + Uri.EscapeDataString(Data));
        }

        /// <summary>Cancels the page being loaded: its OnPageFinished is not delivered.</summary>
        public void StopLoading() => loadCount++;

        /// <summary>A navigation the page itself starts (a link, a form or a redirect): the client may
        /// take it over through ShouldOverrideUrlLoading, otherwise the address is loaded.</summary>
        public void Navigate(string url)
        {
            if (url == null) throw new ArgumentNullException(nameof(url));
            if (WebViewClient == null || !WebViewClient.ShouldOverrideUrlLoading(this, url)) LoadUrl(url);
        }

        /// <summary>Reports that loading the current page failed.</summary>
        public void RaiseReceivedError(ClientError errorCode, string description)
        {
            loadCount++;
            WebViewClient?.OnReceivedError(this, errorCode, description, Url);
        }

        // Android reports a load to the client later, from the UI thread's queue: first that the page
        // started, then that it finished, unless the load was stopped or replaced in between.
        void Load(string url)
        {
            Url = url;
            int load = ++loadCount;
            Post(() =>
            {
                if (load != loadCount) return;
                WebViewClient?.OnPageStarted(this, url, null);
                Post(() =>
                {
                    if (load != loadCount) return;
                    WebViewClient?.OnLoadResource(this, url);
                    WebViewClient?.OnPageFinished(this, url);
                });
            });
        }

        static void Post(Action action)
        {
            SynchronizationContext context = SynchronizationContext.Current;
            if (context != null) context.Post(_ => action(), null);
            else action();
        }
    }

    public class WebSettings : Java.Lang.Object
    {
        bool supportZoom = true;

        public bool JavaScriptEnabled { get; set; }
        public bool DomStorageEnabled { get; set; }
        public bool JavaScriptCanOpenWindowsAutomatically { get; set; }
        public bool BuiltInZoomControls { get; set; }

        public void SetSupportZoom(bool support) => supportZoom = support;
        public bool SupportZoom() => supportZoom;
    }

    /// <summary>Receives a WebView's page notifications. The base class does nothing with them and
    /// lets the WebView load every address itself.</summary>
    public class WebViewClient : Java.Lang.Object
    {
        public virtual bool ShouldOverrideUrlLoading(WebView view, string url) => false;
        public virtual void OnPageStarted(WebView view, string url, Bitmap favicon) { }
        public virtual void OnPageFinished(WebView view, string url) { }
        public virtual void OnLoadResource(WebView view, string url) { }
        public virtual void OnReceivedError(WebView view, [GeneratedEnum] ClientError errorCode, string description, string failingUrl) { }
        public virtual void OnReceivedHttpError(WebView view, IWebResourceRequest request, WebResourceResponse errorResponse) { }
        public virtual void OnReceivedSslError(WebView view, SslErrorHandler handler, SslError error) { }
        public virtual void OnTooManyRedirects(WebView view, Message cancelMsg, Message continueMsg) { }
    }

    public enum ClientError
    {
        Unknown = -1,
        HostLookup = -2,
        Connect = -6,
        Timeout = -8,
    }

    public interface IWebResourceRequest
    {
    }

    public class WebResourceResponse : Java.Lang.Object
    {
    }

    public class SslErrorHandler : Handler
    {
    }
}
