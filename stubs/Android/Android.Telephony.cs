// Stand-in for the Android host (Mono.Android): Android.Telephony — the phone's radio network.
namespace Android.Telephony
{
    public enum NetworkType { Unknown = 0, Gprs = 1, Edge = 2, Umts = 3, Hsdpa = 8, Hsupa = 9, Hspa = 10, Lte = 13, Nr = 20 }

    /// <summary>The radio: an operator on LTE until the host changes it.</summary>
    public class TelephonyManager : Java.Lang.Object
    {
        public string NetworkOperator { get; set; } = "00101";
        public NetworkType NetworkType { get; set; } = NetworkType.Lte;
    }
}
