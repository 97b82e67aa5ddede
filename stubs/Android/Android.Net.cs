// Stand-in for the Android host (Mono.Android): Android.Net — URIs and the device's network state.
using System.Collections.Generic;

namespace Android.Net
{
    public sealed class Uri : Java.Lang.Object
    {
        readonly string _text;

        Uri(string text) { _text = text; }

        public static Uri Parse(string uriString) => new Uri(uriString ?? throw new System.ArgumentNullException(nameof(uriString)));

        /// <summary>scheme:ssp#fragment, as Android builds it (the parts are not escaped here).</summary>
        public static Uri FromParts(string scheme, string ssp, string fragment) =>
            new Uri(scheme + ":" + ssp + (fragment != null ? "#" + fragment : ""));

        public override string ToString() => _text;

        public override bool Equals(object obj) => obj is Uri other && other._text == _text;

        public override int GetHashCode() => _text.GetHashCode();
    }

    public enum ConnectivityType { Mobile = 0, Wifi = 1 }

    public class NetworkInfo : Java.Lang.Object
    {
        public NetworkInfo(ConnectivityType type, bool isConnected)
        {
            Type = type;
            IsConnected = isConnected;
        }

        public ConnectivityType Type { get; }
        public string TypeName => Type == ConnectivityType.Wifi ? "WIFI" : "MOBILE";
        public bool IsConnected { get; set; }
        public bool IsConnectedOrConnecting => IsConnected;
    }

    /// <summary>The device's networks: Wi-Fi connected and mobile data off, until the host changes them.</summary>
    public class ConnectivityManager : Java.Lang.Object
    {
        readonly List<NetworkInfo> _networks = new List<NetworkInfo>
        {
            new NetworkInfo(ConnectivityType.Wifi, true),
            new NetworkInfo(ConnectivityType.Mobile, false)
        };

        public NetworkInfo[] GetAllNetworkInfo() => _networks.ToArray();

        public NetworkInfo GetNetworkInfo(ConnectivityType networkType) => _networks.Find(n => n.Type == networkType);
    }
}

namespace Android.Net.Http
{
    /// <summary>An SSL certificate error a WebView reports to its client.</summary>
    public class SslError : Java.Lang.Object
    {
        public SslError(string url) { Url = url; }

        public string Url { get; }
    }
}
