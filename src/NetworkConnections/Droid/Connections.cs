/*
 * Offers many separate ways to test whether the device is online: Android connectivity state,
 * interface statistics, DNS lookups, ping, TCP and HTTP requests. Each probe returns false when it
 * throws. The constructor captures the activity's connectivity and location services and then runs
 * StableGPS. StableGPS records whether the GPS and network location providers are enabled, but
 * only when a connectivity check passes. The Prog field is shared: IsConnectionTrackSuccess and
 * WebRequestTest each replace it with a new progress bar, and CheckForInternetConnection dismisses
 * whichever one was created last, if any. Most probes block the calling thread until they finish.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Cache;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Locations;
using Android.Net;
using DialogBox.Droid;

namespace NetworkConnections.Droid
{
    public class Connections
    {
        /// <summary>
        /// Location service. It is null if the lookup failed, in which case StableGPS never runs
        /// and both provider flags keep their default false.
        /// </summary>
        private LocationManager lm;
        /// <summary>
        /// Set by StableGPS. It is false whenever the connectivity checks fail or the provider
        /// query throws.
        /// </summary>
        public  bool GPS_Enabled;
        public bool Isnetwork_Enabled;

        /// <summary>
        /// The last progress bar created by IsConnectionTrackSuccess or WebRequestTest; null until
        /// one of them runs.
        /// </summary>
        private Progressbar Prog;

        /// <summary>
        /// Used by IsConnectedWithWifi and IsConnectedWithMobile. HaveNetworkConnection fetches its
        /// own instance from ac instead.
        /// </summary>
        private ConnectivityManager connectivityManager;
        private Activity ac;
        private volatile bool internetAvailable;


        [DllImport("wininet.dll", EntryPoint = "InternetGetConnectedState")]
        private static extern bool InternetGetConnectedState(out int Description, int ReservedValue);

        public Connections(Activity ac)
        {
            this.ac = ac;
            // Any exception while fetching the services is swallowed, which leaves the fields
            // null.
            try
            {
                connectivityManager = (ConnectivityManager)this.ac.GetSystemService(Context.ConnectivityService);

                // Checking GPS Provider is Enable or Not
                lm = (LocationManager)this.ac.GetSystemService(Context.LocationService);
                if (lm != null)
                {
                    // StableGPS is async void and is not awaited, but the methods it awaits
                    // contain no await and return completed tasks. It therefore runs to its end
                    // before the constructor returns, including a blocking ping when the first
                    // check fails.
                    StableGPS();
                }
            }
            catch (Exception ex)
            {
                
            }
        }

        public bool IsConnectedWithWifi()
        {

            try
            {
                // A null connectivityManager, or a null result for a network type the device
                // lacks, throws here and yields false.
                if (connectivityManager.GetNetworkInfo(ConnectivityType.Wifi).IsConnected)
                    return true;

                return false;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        public bool IsConnectedWithMobile()
        {

            try
            {
                // Same as the Wi-Fi check, but for the mobile data network.
                if (connectivityManager.GetNetworkInfo(ConnectivityType.Mobile).IsConnected)
                    return true;

                return false;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        public bool CheckForInternetConnection(Activity Activity)
        {
            try
            {
                // Success means the HTTP request returned a readable response stream. The stream
                // is opened and disposed without reading any content.
                using (var client = new WebClient())
                using (client.OpenRead("http://www.google.com"))
                {
                    // Dismisses the progress bar left by an earlier IsConnectionTrackSuccess or
                    // WebRequestTest call, if there is one. On failure nothing is dismissed.
                    Prog?.DismissProgressbar();
                    return true;
                }
            }
            catch (Exception ex)
            {
                var Error = ex.Message;
                return false;
            }
        }

        public static bool CheckForInternetConnectionV1()
        {
            try
            {
                var ping = new Ping();
                var host = "google.com";
                var buffer = new byte[32];
                var timeout = 1000;
                var pingOptions = new PingOptions();

                // Sends one ICMP echo with a 32-byte zero-filled payload and waits up to 1000 ms.
                // A timeout returns a non-success status rather than throwing, so it yields false.
                var repl = ping.Send(host, timeout, buffer, pingOptions);

                return repl.Status == IPStatus.Success; ;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

       public static bool CheckNet()

        {
            try
            {
                int desc;
                // Calls into the Windows wininet library. Any exception from the call, including a
                // failure to load that library, makes this return false.
                return InternetGetConnectedState(out desc, 0);
            }
            catch (Exception)
            {
                return false;
            }
        } 
        public static bool IsAvailableNetworkActive()
        {
            try
            {
                // GetIsNetworkAvailable alone counts any interface that is up, so the filter below
                // also asks for traffic.
                if (NetworkInterface.GetIsNetworkAvailable())
                {
                    var interfaces = NetworkInterface.GetAllNetworkInterfaces().Where(face => face.OperationalStatus == OperationalStatus.Up)
                        .Where(face => face.NetworkInterfaceType != NetworkInterfaceType.Loopback &&
                                       face.NetworkInterfaceType != NetworkInterfaceType.Tunnel)
                        .Select(face => face.GetIPv4Statistics());

                    // An interface counts only if it has both received and sent bytes. For
                    // example, one that is up with 500 bytes received and 0 sent does not count.
                    return interfaces.Any(statistics => statistics.BytesReceived > 0 && statistics.BytesSent > 0);
                }
            }
            catch (Exception ex)
            {
                
            }
            return false;
        }

        /// <summary>
        /// The object state parameter matches the TimerCallback signature, so this method can run
        /// from a timer.
        /// </summary>
        public void CheckInternetConnectivity(object state)
        {
            try
            {
                if (NetworkInterface.GetIsNetworkAvailable())
                {
                    // Bypassing the cache and clearing the proxy make the request go straight to
                    // the network instead of being answered by a cache or routed through a proxy.
                    using (var webClient = new WebClient()
                    {
                        CachePolicy = new RequestCachePolicy(RequestCacheLevel.BypassCache),
                        Proxy = null
                    })
                    {
                        webClient.OpenReadCompleted += webClient_OpenReadCompleted;
                        webClient.OpenReadAsync(new System.Uri("<url of choice here>"));
                    }
                }
            }
            catch (Exception ex)
            {
                
            }
        }

        private void webClient_OpenReadCompleted(object sender, OpenReadCompletedEventArgs e)
        {
        }

        //TCP/IP
        public async Task<bool> IsConnectionSuccessPingHost()
        {

            bool blnConnected = false;

            try
            {
                Ping ping = new Ping();
                // Ping.Send runs synchronously, so the returned task is already completed when the
                // caller receives it. The host name comes from ServiceAddresses.Get.
                if (ping.Send(ApiServices.Droid.ServiceAddresses.Get("ONLINEBOOKING_CHECK_HOST", "www.facebook.com")).Status == IPStatus.Success)
                {
                    blnConnected = true;
                }

            }
            catch (Exception ex)
            {
                blnConnected = false;
            }

            return blnConnected;
        }
        public async Task<bool> IsConnectionSuccess()
        {
            try
            {
                // Only wraps HaveNetworkConnection, so the task completes synchronously.
                return HaveNetworkConnection();
            }
            catch (Exception ex)
            {   
                return false;
            }
        }

        private bool NetworkIsAvailable()
        {

            try
            {
                foreach (var i in NetworkInterface.GetAllNetworkInterfaces())
                {
                    // The first interface that is up, is not loopback and has no "virtual" in its
                    // name or description (case-insensitive) gives true. This says nothing about
                    // reaching the internet.
                    if (i.NetworkInterfaceType != NetworkInterfaceType.Loopback && !i.Name.ToLower().Contains("virtual") &&
                        !i.Description.ToLower().Contains("virtual") && i.OperationalStatus == OperationalStatus.Up)
                        return true;
                }
            }
            catch (Exception ex)
            {
            }
            return false;
        }

        public bool HasConnection()

        {

            try
            {

                // Only resolves a name. A successful DNS answer is enough for true, and no
                // connection is opened.
                Dns.GetHostEntry("www.google.com");

                return true;

            }

            catch

            {

                return false;

            }

        }

        //Update Progressdialog
        public bool IsConnectionTrackSuccess(Activity Activity)
        {
            // Replaces the shared Prog. The bar is shown before the ping and dismissed on both the
            // success path and the failure path.
            Prog = new Progressbar(Activity, "", "Please wait....");
            Prog.PresentProgressbar();
           

            try
            {
                // Uses Ping's default timeout. A non-success status and any exception both fall
                // through to the false path.
                if (new Ping().Send("www.google.com").Status == IPStatus.Success)
                {
                    Prog.DismissProgressbar();
                    return true;
                }
            }
            catch (Exception)
            {
            }
            Prog.DismissProgressbar();
            return false;
        }

        public bool WebRequestTest(Activity Activity)

        {
            // Forcing the Loading Image to be displayed.
            Prog = new Progressbar(Activity, "", "Please wait....");
            String urlToCheck = "http://www.google.com";

            try
            {
                Prog.PresentProgressbar();

               // GetResponse throws WebException for an unreachable host or an HTTP error status,
               // so an error page also counts as offline. Other exception types propagate to the
               // caller.
               WebRequest.Create(urlToCheck).GetResponse().Dispose();

            }

            catch (WebException)
            {
                Prog.DismissProgressbar();
                return false;
            }

            Prog.DismissProgressbar();
            return true;

        }

        public bool TcpSocketTest()

        {
            try
            {
                // Succeeds once a TCP connection to port 80 is established. The socket is closed
                // at once without sending data.
                new TcpClient("www.google.com", 80).Close();

                return true;
            }
            catch (Exception ex)
            {
                return false;
            }

        }

        public bool PingTest()


        {
            try
            {
                // Pinging a literal IP address needs no DNS lookup, so only reachability of that
                // address is tested, with a 1000 ms timeout.
                var p = new Ping().Send(IPAddress.Parse("208.69.34.231"), 1000); // 1000 ms
                if (p.Status == IPStatus.Success)
                    return true;
                return false;
            }
            catch (Exception ex)
            {
                return false;
            }
        }


        public static bool DnsTest()
        {
            try
            {
                // Resolves the name only. Any exception, such as a failed lookup, gives false.
                Dns.GetHostByName("www.google.com");
                return true;
            }
            catch
            {
                return false;
            }
        }

        public bool HaveNetworkConnection()

        {

            try
            {
                var have_WIFI = false;
                var have_MobileData = false;

                   // Fetches a fresh ConnectivityManager from the activity instead of using the
                   // field set in the constructor.
                   ConnectivityManager cm = (ConnectivityManager)ac.GetSystemService(Context.ConnectivityService);
                    var allNetworkInfo = cm.GetAllNetworkInfo();
                    foreach (NetworkInfo ni in allNetworkInfo.ToList())
                    {
                        // TypeName is compared case-sensitively. IsConnectedOrConnecting also
                        // counts a network that is still connecting, so true here does not mean
                        // traffic can flow yet.
                        if (ni.TypeName.Equals("WIFI"))
                            if (ni.IsConnected || ni.IsConnectedOrConnecting)
                            {
                                have_WIFI = true;
                            }

                        // Data  Connectivity
                        if (ni.TypeName.Equals("MOBILE"))
                            if (ni.IsConnected || ni.IsConnectedOrConnecting)
                            {
                                have_MobileData = true;
                            }
                    }
                    // True if either network type qualifies; an empty list gives false.
                    return have_WIFI || have_MobileData;
            }
            catch (Exception ex)
            {
                
            }
            return false;
        }

        //Dynaimic GPS Availability
        private async void StableGPS()
        {
            try
            {

                // Checks the Android connectivity state first and pings a host only if that
                // reports no Wi-Fi or mobile network.
                var ConnectionAPI = await IsConnectionSuccess();

                if (!ConnectionAPI)
                {
                    ConnectionAPI = await IsConnectionSuccessPingHost();
                }

                if (ConnectionAPI)
                {
                    // Getting GPS status
                    try
                    {
                        // Each provider is queried in its own try, so a failure on one leaves the
                        // other's result intact.
                        GPS_Enabled = lm.IsProviderEnabled(LocationManager.GpsProvider);
                    }
                    catch (Exception ex)
                    {
                        GPS_Enabled = false;
                    }

                    // Getting network status
                    try
                    {
                        Isnetwork_Enabled = lm.IsProviderEnabled(LocationManager.NetworkProvider);
                    }
                    catch (Exception ex)
                    {
                        Isnetwork_Enabled = false;
                    }

                }
                else
                {
                    // Without connectivity, both flags are forced false whatever the device's
                    // location settings are.
                    GPS_Enabled = false;
                    Isnetwork_Enabled = false;
                }
            }
            catch (Exception ex)
            {
                // Any other failure also resets both flags.
                GPS_Enabled = false;
                Isnetwork_Enabled = false;
            }
        }

    }
}
