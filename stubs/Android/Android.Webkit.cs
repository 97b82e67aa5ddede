// Stand-in for the Android host (Mono.Android): Android.Webkit. The WebView draws nothing: it fetches each
// page over HTTP, keeps its title, text and links for the host's screen, submits a form its script submits,
// and tells its WebViewClient about each page as Android does.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Android.Content;
using Android.Graphics;
using Android.Net.Http;
using Android.OS;
using Android.Runtime;

namespace Android.Webkit
{
    public class WebView : Android.Widget.AbsoluteLayout
    {
        static readonly HttpClient Http = new HttpClient();
        const RegexOptions Html = RegexOptions.IgnoreCase | RegexOptions.Singleline;
        static readonly Regex TitleTag = new Regex(@"<title\b[^>]*>(.*?)</title\s*>", Html);
        static readonly Regex Unseen = new Regex(@"<(head|title|script|style)\b[^>]*>.*?</\1\s*>", Html);
        static readonly Regex Block = new Regex(@"</?(br|p|div|h[1-6]|li|tr|table|form)\b[^>]*>", Html);
        static readonly Regex Tag = new Regex(@"<[^>]*>", Html);
        static readonly Regex Spaces = new Regex(@"\s+");
        static readonly Regex Anchor = new Regex(@"<a\b([^>]*)>(.*?)</a\s*>", Html);
        static readonly Regex FormTag = new Regex(@"<form\b([^>]*)>(.*?)</form\s*>", Html);
        static readonly Regex InputTag = new Regex(@"<input\b([^>]*)>", Html);
        static readonly Regex Attribute = new Regex(@"([\w-]+)\s*=\s*(?:'([^']*)'|""([^""]*)""|([^\s>]+))", Html);
        static readonly Regex SubmitScript = new Regex(@"<script\b[^>]*>[^<]*\.(click|submit)\s*\(", Html);

        int loadCount;

        public WebView(Context context) : base(context) { }

        public WebSettings Settings { get; } = new WebSettings();
        public WebViewClient WebViewClient { get; private set; }
        /// <summary>The address of the current page; a "data:" address after LoadData.</summary>
        public string Url { get; private set; }
        /// <summary>The current page's title; empty until it has arrived.</summary>
        public string Title { get; private set; } = "";
        /// <summary>The text the current page shows, one line per block; empty until it has arrived.</summary>
        public string PageText { get; private set; } = "";
        /// <summary>The current page's links: their text and absolute address.</summary>
        public IReadOnlyList<KeyValuePair<string, string>> Links { get; private set; } = new KeyValuePair<string, string>[0];

        public void SetWebViewClient(WebViewClient client) => WebViewClient = client;

        public void LoadUrl(string url)
        {
            if (url == null) throw new ArgumentNullException(nameof(url));
            Load(url, null, null);
        }

        /// <summary>Shows the markup; its address is the data: address with the markup percent-encoded.</summary>
        public void LoadData(string data, string mimeType, string encoding)
        {
            Load("data:" + (mimeType ?? "text/html") + (encoding != null ? ";charset=" + encoding : "") + "," + Uri.EscapeDataString(data ?? ""), data ?? "", null);
        }

        /// <summary>Cancels the page being loaded: its OnPageFinished is not delivered.</summary>
        public void StopLoading() => loadCount++;

        /// <summary>A navigation the page itself starts (a link, a form sent by GET or a redirect): the client
        /// may take it over through ShouldOverrideUrlLoading, otherwise the address is loaded.</summary>
        public void Navigate(string url)
        {
            if (url == null) throw new ArgumentNullException(nameof(url));
            if (WebViewClient == null || !WebViewClient.ShouldOverrideUrlLoading(this, url)) LoadUrl(url);
        }

        // Android reports a load to the client later, from the UI thread's queue: first that the page
        // started, then (once it has arrived) that it finished, unless the load was stopped or replaced.
        void Load(string url, string markup, HttpContent form)
        {
            Url = url;
            int load = ++loadCount;
            SynchronizationContext ui = Android.App.Activity.UiThread ?? SynchronizationContext.Current;
            if (ui != null) ui.Post(_ => Fetch(load, url, markup, form), null);
            else Fetch(load, url, markup, form);
        }

        async void Fetch(int load, string url, string markup, HttpContent form)
        {
            if (load != loadCount) return;
            WebViewClient?.OnPageStarted(this, url, null);
            if (markup == null)
            {
                try
                {
                    using (HttpResponseMessage response = form == null ? await Http.GetAsync(url) : await Http.PostAsync(url, form))
                    {
                        markup = await response.Content.ReadAsStringAsync();
                        if (load != loadCount) return;
                        if (!response.IsSuccessStatusCode)
                            WebViewClient?.OnReceivedHttpError(this, new WebResourceRequest(url, form == null ? "GET" : "POST"),
                                new WebResourceResponse((int)response.StatusCode, response.ReasonPhrase));
                    }
                }
                catch (Exception e)
                {
                    if (load != loadCount) return;
                    ClientError error = e is TaskCanceledException ? ClientError.Timeout
                        : e.InnerException is SocketException { SocketErrorCode: SocketError.HostNotFound } ? ClientError.HostLookup
                        : e is HttpRequestException ? ClientError.Connect : ClientError.Unknown;
                    WebViewClient?.OnReceivedError(this, error, e.Message, url);
                    markup = "<title>Webpage not available</title><p>The webpage at " + WebUtility.HtmlEncode(url)
                        + " could not be loaded because:</p><p>" + WebUtility.HtmlEncode(e.Message) + "</p>";
                }
            }
            if (load != loadCount) return;
            Show(markup);
            WebViewClient?.OnLoadResource(this, url);
            WebViewClient?.OnPageFinished(this, url);
            if (load == loadCount && Settings.JavaScriptEnabled && SubmitScript.IsMatch(markup)) SubmitForm(markup);
        }

        void Show(string markup)
        {
            Title = Text(TitleTag.Match(markup).Groups[1].Value);
            string body = Tag.Replace(Block.Replace(Unseen.Replace(markup, ""), "\n"), " ");
            PageText = string.Join("\n", WebUtility.HtmlDecode(body).Split('\n').Select(line => Spaces.Replace(line, " ").Trim()).Where(line => line.Length > 0));
            Links = Anchor.Matches(markup).Cast<Match>()
                .Select(a => (Text: Text(a.Groups[2].Value), Attributes: Attributes(a.Groups[1].Value)))
                .Where(a => a.Attributes.ContainsKey("href"))
                .Select(a => new KeyValuePair<string, string>(a.Text, Absolute(a.Attributes["href"]))).ToList();
        }

        // The first form of the page, sent as a browser sends it: POST as a new page, GET as a navigation.
        void SubmitForm(string markup)
        {
            Match form = FormTag.Match(markup);
            if (!form.Success) return;
            Dictionary<string, string> attributes = Attributes(form.Groups[1].Value);
            string action = Absolute(attributes.TryGetValue("action", out string a) && a.Length > 0 ? a : Url);
            var fields = InputTag.Matches(form.Groups[2].Value).Cast<Match>().Select(i => Attributes(i.Groups[1].Value))
                .Where(i => i.ContainsKey("name"))
                .Select(i => new KeyValuePair<string, string>(i["name"], i.TryGetValue("value", out string v) ? v : "")).ToList();
            if (attributes.TryGetValue("method", out string method) && method.Equals("post", StringComparison.OrdinalIgnoreCase))
                Load(action, null, new FormUrlEncodedContent(fields));
            else
                Navigate(action + (action.Contains("?") ? "&" : "?") + string.Join("&", fields.Select(f => Uri.EscapeDataString(f.Key) + "=" + Uri.EscapeDataString(f.Value))));
        }

        static string Text(string markup) => Spaces.Replace(WebUtility.HtmlDecode(Tag.Replace(markup, " ")), " ").Trim();

        static Dictionary<string, string> Attributes(string markup)
        {
            var attributes = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (Match m in Attribute.Matches(markup))
                attributes[m.Groups[1].Value] = WebUtility.HtmlDecode(m.Groups[2].Success ? m.Groups[2].Value : m.Groups[3].Success ? m.Groups[3].Value : m.Groups[4].Value);
            return attributes;
        }

        // An address as the page names it, made absolute against the page's own http(s) address.
        string Absolute(string address) =>
            !Uri.TryCreate(address, UriKind.Absolute, out _) && Uri.TryCreate(Url, UriKind.Absolute, out Uri page)
                && page.Scheme.StartsWith("http") && Uri.TryCreate(page, address, out Uri resolved) ? resolved.ToString() : address;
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
        Android.Net.Uri Url { get; }
        string Method { get; }
    }

    sealed class WebResourceRequest : Java.Lang.Object, IWebResourceRequest
    {
        public WebResourceRequest(string url, string method) { Url = Android.Net.Uri.Parse(url); Method = method; }

        public Android.Net.Uri Url { get; }
        public string Method { get; }
    }

    public class WebResourceResponse : Java.Lang.Object
    {
        public WebResourceResponse(int statusCode, string reasonPhrase) { StatusCode = statusCode; ReasonPhrase = reasonPhrase; }

        public int StatusCode { get; }
        public string ReasonPhrase { get; }
    }

    public class SslErrorHandler : Handler
    {
    }
}
