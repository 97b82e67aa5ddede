/*
 * Wraps the booking app's HTTP calls for one Android activity. Each public method builds a URL or
 * form, sends it with its own HttpClient or an HttpWebRequest, and turns a successful reply into a
 * model with Json.NET. On failure many methods run the two Connections checks, show a
 * ClassicSingleAlert on the stored activity, and return a placeholder such as "", false, null or a
 * small integer instead of throwing. Most methods put their client into the static AllReadClient
 * list after the request returns, and RemoveAllReadClient later disposes and empties that list.
 * The Booking field links PostCustomerBookingv1 to its two callbacks.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.IO;
using TordeRio.Shared.InterSwitchGatewayAids;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Android.Locations;
using Android.Widget;
using Android.Graphics;
using Newtonsoft.Json;
using System.Net.Http.Headers;
using ApiServiceModel.Shared;
using NetworkConnections.Droid;
using ApiHttpClientSettingsShared;
using Android.App;
using DialogBox.Droid;
using System.Runtime.Serialization.Json;
using Model.Droid;
namespace ApiServices.Droid
{
    public class ProvideMainBookingDetails
    {
        DataContractJsonSerializer serializer;
        MemoryStream ms;
        /// <summary>
        /// Holds the booking handed to PostCustomerBookingv1 so that GetRequestStreamCallback,
        /// which runs later on the request's callback, can serialize it. The callback reads the
        /// field when it runs, not when the request started, so a second call made before that
        /// point replaces the booking that gets written.
        /// </summary>
        ClassisPostBookingModel Booking = new ClassisPostBookingModel();
        /// <summary>
        /// Lives as long as this instance and is reused by both DownloadImageAsync overloads and
        /// AppUpdateAsync. Unlike the per-call clients it is never added to AllReadClient, so
        /// RemoveAllReadClient does not dispose it.
        /// </summary>
        readonly HttpClient _httpClient = new HttpClient();
        /// <summary>
        /// Activity passed to every ClassicSingleAlert and Connections object the methods create;
        /// every failure dialog in this class is built against it.
        /// </summary>
        Android.App.Activity content;
        /// <summary>
        /// Static, so one list is shared by every instance of this class. A method adds its client
        /// only after GetAsync or PostAsync has completed, so a request that throws before then
        /// never lands here. The list only grows until RemoveAllReadClient disposes and clears it.
        /// </summary>
        public static List<HttpClient> AllReadClient = new List<HttpClient>();
        private object _Returns { get; set; }
        /// <summary>
        /// Only stores the activity; no request is sent until one of the methods is called.
        /// </summary>
        public ProvideMainBookingDetails(Android.App.Activity content)
        {
            this.content = content;
        }

        /// <summary>
        ///Local Use Client
        /// </summary>
        public async Task<List<StatesModel>> GetAllStatesByLocalClient(string uri, HttpMethod m)
        {
            return null;
        }

        /// <summary>
        /// Sends a GET to Url and, on a 2xx status, returns the body deserialized into Response. On
        /// a non-2xx status or any exception it shows one alert and returns the empty string, so a
        /// caller must test whether the returned object is a Response before casting it.
        /// </summary>
        public async Task<object> GetAllStates(string Url, HttpMethod _HttpMethod)
        {
            try
            {
                HttpResponseMessage res;
                var http = new HttpClient();
                res = await http.GetAsync(Url);
                // Recorded after the response has arrived so RemoveAllReadClient can dispose it
                // later; GetAsync buffers the whole body by default, so the read below works on
                // data already received.
                ProvideMainBookingDetails.AllReadClient.Add(http);
                if (res.IsSuccessStatusCode)
                {
                    var resultJson = await res.Content.ReadAsStringAsync();
                    // Json.NET throws on malformed JSON; that exception lands in the catch below,
                    // which shows the same alerts as a transport failure.
                    return JsonConvert.DeserializeObject<Response>(resultJson);
                }
                else
                {
                    // Picks the alert: the internet-connection alert appears only when
                    // IsConnectionSuccess and then IsConnectionSuccessPingHost both return false.
                    // If the first check passes, the second never runs and the generic states
                    // error is shown. For example, first false and second true also gives the
                    // states error, not the connection alert.
                    if (!await new Connections(content).IsConnectionSuccess())
                    {
                        if (!await new Connections(content).IsConnectionSuccessPingHost())
                        {
                            ClassicSingleAlert PresentAlert = new ClassicSingleAlert(content);
                            PresentAlert.Propertices("Internet Connection", "Please check internet connection", "Close", null);
                            PresentAlert.PresentClassicDoubleAlert();
                        }
                        else
                        {
                            ClassicSingleAlert PresentAlert = new ClassicSingleAlert(content);
                            PresentAlert.Propertices("Notification", "An error has occur while getting states. Please contact our customer care.", "Close", null);
                            PresentAlert.PresentClassicDoubleAlert();
                        }
                    }
                    else
                    {
                        ClassicSingleAlert PresentAlert = new ClassicSingleAlert(content);
                        PresentAlert.Propertices("Notification", "An error has occur while getting states. Please contact our customer care.", "Close", null);
                        PresentAlert.PresentClassicDoubleAlert();
                    }
                    // Failure is reported as the empty string, not null; callers detect it by
                    // checking whether the result is a Response.
                    return "";
                }

            }
            catch (System.Exception ex)
            {
                // The catch repeats the non-2xx branch's connectivity checks and alerts, so a
                // timeout, a DNS failure and bad JSON all look the same to the user.
                var MessageVal = ex.Message;
                if (!await new Connections(content).IsConnectionSuccess())
                {
                    if (!await new Connections(content).IsConnectionSuccessPingHost())
                    {
                        ClassicSingleAlert PresentAlert = new ClassicSingleAlert(content);
                        PresentAlert.Propertices("Internet Connection", "Please check internet connection", "Close", null);
                        PresentAlert.PresentClassicDoubleAlert();
                    }
                    else
                    {
                        ClassicSingleAlert PresentAlert = new ClassicSingleAlert(content);
                        PresentAlert.Propertices("Notification", "An error has occur while getting states. Please contact our customer care.", "Close", null);
                        PresentAlert.PresentClassicDoubleAlert();
                    }
                }
                else
                {
                    ClassicSingleAlert PresentAlert = new ClassicSingleAlert(content);
                    PresentAlert.Propertices("Notification", "An error has occur while getting states. Please contact our customer care.", "Close", null);
                    PresentAlert.PresentClassicDoubleAlert();
                }

            }
            // Reached only after the catch, because both branches of the try return.
            return "";
        }

        /// <summary>
        /// Same GET and Response deserialization as GetAllStates, but with no Connections checks
        /// and no alerts. Any non-2xx status or exception quietly yields the empty string.
        /// </summary>
        public async Task<object> GetAllStates1(string Url, HttpMethod _HttpMethod)
        {
            try
            {
                var http = new HttpClient();
                HttpResponseMessage res;
                res = await http.GetAsync(Url);
                ProvideMainBookingDetails.AllReadClient.Add(http);
                if (res.IsSuccessStatusCode)
                {
                    var resultJson = await res.Content.ReadAsStringAsync();
                    return JsonConvert.DeserializeObject<Response>(resultJson);
                }
            }
            catch (System.Exception ex)
            {
                var MessageVal = ex.Message;
                return "";
            }
            // Reached for a non-2xx reply, which the try does not return from, so silent failure
            // and exception both end as the empty string.
            return "";
        }

        /// <summary>
        /// Appends Stateid straight onto Url with no separator, so Url must already end where the
        /// id belongs. For example, a Url ending in "stateId=" with Stateid 12 requests
        /// "...stateId=12". A 2xx reply is deserialized into DepatureTerminalModel; anything else
        /// alerts and returns the empty string.
        /// </summary>
        public async Task<object> GetAllDepartureTerminalsByStateId(string Url, int Stateid, HttpMethod _HttpMethod)
        {
            try
            {
                string url = Url + Stateid.ToString().Trim();
                HttpResponseMessage res;
                var http = new HttpClient();
                res = await http.GetAsync(url);
                ProvideMainBookingDetails.AllReadClient.Add(http);
                if (res.IsSuccessStatusCode)
                {
                    var resultJson = await res.Content.ReadAsStringAsync();
                    return JsonConvert.DeserializeObject<DepatureTerminalModel>(resultJson);
                }
                else
                {

                    // Alert selection follows the same nested rule as GetAllStates; only the
                    // message refers to departure terminals.
                    if (!await new Connections(content).IsConnectionSuccess())
                    {
                        if (!await new Connections(content).IsConnectionSuccessPingHost())
                        {
                            ClassicSingleAlert PresentAlert = new ClassicSingleAlert(content);
                            PresentAlert.Propertices("Internet Connection", "Please check internet connection", "Close", null);
                            PresentAlert.PresentClassicDoubleAlert();
                        }
                        else
                        {
                            ClassicSingleAlert PresentAlert = new ClassicSingleAlert(content);
                            PresentAlert.Propertices("Notification", "An error has occur while getting departure terminals. Please try again or contact our customer care.", "Close", null);
                            PresentAlert.PresentClassicDoubleAlert();
                        }
                    }
                    else
                    {
                        ClassicSingleAlert PresentAlert = new ClassicSingleAlert(content);
                        PresentAlert.Propertices("Notification", "An error has occur while getting departure terminals. Please try again or contact our customer care.", "Close", null);
                        PresentAlert.PresentClassicDoubleAlert();
                    }
                    return "";
                }
            }
            catch (System.Exception ex)
            {
                var MessageVal = ex.Message;

                if (!await new Connections(content).IsConnectionSuccess())
                {
                    if (!await new Connections(content).IsConnectionSuccessPingHost())
                    {
                        ClassicSingleAlert PresentAlert = new ClassicSingleAlert(content);
                        PresentAlert.Propertices("Internet Connection", "Please check internet connection", "Close", null);
                        PresentAlert.PresentClassicDoubleAlert();
                    }
                    else
                    {
                        ClassicSingleAlert PresentAlert = new ClassicSingleAlert(content);
                        PresentAlert.Propertices("Notification", "An error has occur while getting departure terminals. Please try again or contact our customer care.", "Close", null);
                        PresentAlert.PresentClassicDoubleAlert();
                    }
                }

                else
                {
                    ClassicSingleAlert PresentAlert = new ClassicSingleAlert(content);
                    PresentAlert.Propertices("Notification", "An error has occur while getting departure terminals. Please try again or contact our customer care.", "Close", null);
                    PresentAlert.PresentClassicDoubleAlert();
                }
                // The try returns on both branches and the catch returns too, so the method needs
                // no trailing return.
                return "";
            }
        }

        /// <summary>
        ///Get All Destination Terminal By StateId
        /// </summary>
        public async Task<object> GetAllDestinationTerminalsByStateId(string Url, int id, HttpMethod _HttpMethod)
        {
            // Builds the URL like the departure version, with id appended directly, and
            // deserializes into DestinationTerminalModel. Unlike that version, the non-2xx branch
            // has no return of its own. After its alert it falls out of the try to the shared
            // return at the end, which gives the same empty-string result.
            try
            {
                string url = Url + id.ToString().Trim();
                HttpResponseMessage res;
                var http = new HttpClient();
                res = await http.GetAsync(url);
                ProvideMainBookingDetails.AllReadClient.Add(http);
                if (res.IsSuccessStatusCode)
                {
                    var resultJson = await res.Content.ReadAsStringAsync();
                    return JsonConvert.DeserializeObject<DestinationTerminalModel>(resultJson);
                }
                else
                {
                    if (!await new Connections(content).IsConnectionSuccess())
                    {
                        if (!await new Connections(content).IsConnectionSuccessPingHost())
                        {
                            ClassicSingleAlert PresentAlert = new ClassicSingleAlert(content);
                            PresentAlert.Propertices("Internet Connection", "Please check internet connection", "Close", null);
                            PresentAlert.PresentClassicDoubleAlert();
                        }
                        else
                        {
                            ClassicSingleAlert PresentAlert = new ClassicSingleAlert(content);
                            PresentAlert.Propertices("Notification", "An error has occur while getting destination terminals. Please try again or  contact our customer care.", "Close", null);
                            PresentAlert.PresentClassicDoubleAlert();
                        }
                    }
                    else
                    {
                        ClassicSingleAlert PresentAlert = new ClassicSingleAlert(content);
                        PresentAlert.Propertices("Notification", "An error has occur while getting destination terminals. Please try again or  contact our customer care.", "Close", null);
                        PresentAlert.PresentClassicDoubleAlert();
                    }
                }
            }
            catch (System.Exception ex)
            {
                var MessageVal = ex.Message;

                if (!await new Connections(content).IsConnectionSuccess())
                {
                    if (!await new Connections(content).IsConnectionSuccessPingHost())
                    {
                        ClassicSingleAlert PresentAlert = new ClassicSingleAlert(content);
                        PresentAlert.Propertices("Internet Connection", "Please check internet connection", "Close", null);
                        PresentAlert.PresentClassicDoubleAlert();
                    }
                    else
                    {
                        ClassicSingleAlert PresentAlert = new ClassicSingleAlert(content);
                        PresentAlert.Propertices("Notification", "An error has occur while getting destination terminals. Please try again or contact our customer care.", "Close", null);
                        PresentAlert.PresentClassicDoubleAlert();
                    }
                }

                else
                {
                    ClassicSingleAlert PresentAlert = new ClassicSingleAlert(content);
                    PresentAlert.Propertices("Notification", "An error has occur while getting destination terminals. Please try again or contact our customer care.", "Close", null);
                    PresentAlert.PresentClassicDoubleAlert();
                }
            }
            // Shared exit for a non-2xx reply and for the catch.
            return "";
        }

        /// <summary>
        /// GETs Url as given, so the full search query must already be in it. Returns
        /// BusAvailableModel on a 2xx reply. The client is not added to AllReadClient, so
        /// RemoveAllReadClient never disposes it. On failure the alert asks the user to change the
        /// search, and the result is the empty string.
        /// </summary>
        public async Task<object> GetAllAvailableBusesByPersonDetails(string Url, HttpMethod _HttpMethod)
        {
            try
            {
                // Nothing is appended here, unlike the terminal lookups that add an id.
                string uri = Url;
                HttpClient httpClient = new HttpClient();
                HttpResponseMessage resultResponse = await httpClient.GetAsync(uri);
                if (resultResponse.IsSuccessStatusCode)
                {
                    var resultJson = await resultResponse.Content.ReadAsStringAsync();
                    return JsonConvert.DeserializeObject<BusAvailableModel>(resultJson);
                }
                else
                {
                    if (!await new Connections(content).IsConnectionSuccess())
                    {
                        if (!await new Connections(content).IsConnectionSuccessPingHost())
                        {
                            ClassicSingleAlert PresentAlert = new ClassicSingleAlert(content);
                            PresentAlert.Propertices("Internet Connection", "Please check internet connection", "Close", null);
                            PresentAlert.PresentClassicDoubleAlert();
                        }
                        else
                        {
                            ClassicSingleAlert PresentAlert = new ClassicSingleAlert(content);
                            PresentAlert.Propertices("Notification", "Change your search option For Assistance: Kindly use the livechat below or call our support desk on 08000000000.", "Close", null);
                            PresentAlert.PresentClassicDoubleAlert();

                        }
                    }
                    else
                    {
                        ClassicSingleAlert PresentAlert = new ClassicSingleAlert(content);
                        PresentAlert.Propertices("Notification", "Change your search option For Assistance: Kindly use the livechat below or call our support desk on 08000000000.", "Close", null);
                        PresentAlert.PresentClassicDoubleAlert();
                    }
                }


            }
            catch (System.Exception ex)
            {
                var MessageVal = ex.Message;

                if (!await new Connections(content).IsConnectionSuccess())
                {
                    if (!await new Connections(content).IsConnectionSuccessPingHost())
                    {
                        ClassicSingleAlert PresentAlert = new ClassicSingleAlert(content);
                        PresentAlert.Propertices("Internet Connection", "Please check internet connection", "Close", null);
                        PresentAlert.PresentClassicDoubleAlert();
                    }
                    else
                    {
                        ClassicSingleAlert PresentAlert = new ClassicSingleAlert(content);
                        PresentAlert.Propertices("Notification", "Change your search option For Assistance: Kindly use the livechat below or call our support desk on 08000000000", "Close", null);
                        PresentAlert.PresentClassicDoubleAlert();
                    }
                }

                else
                {
                    ClassicSingleAlert PresentAlert = new ClassicSingleAlert(content);
                    PresentAlert.Propertices("Notification", "Change your search option For Assistance: Kindly use the livechat below or call our support desk on 08000000000", "Close", null);
                    PresentAlert.PresentClassicDoubleAlert();
                }
            }
            return "";
        }

        /// <summary>
        /// POSTs a form with the single field TripID set to Id rather than a GET; for example, Id
        /// 57 sends the body TripID=57. On 2xx it waits TaskDuration seconds and returns
        /// RefreshBusAvailableModel. Failure paths return either the raw JSON string or the empty
        /// string, as traced at the catch.
        /// </summary>
        public async Task<object> GetAvailableSeats(string Url, int Id, HttpMethod _HttpMethod, int TaskDuration)
        {

            // Stays empty until the body has been read; the catch returns it, so its content shows
            // whether the server's reply arrived before the failure.
            string JsonResult = "";
            try
            {
                string uri = Url;
                var keyValues = new List<KeyValuePair<string, string>>
                                {
                                    new KeyValuePair<string, string>("TripID", ""+Id+"")
                                };
                var formContent = new FormUrlEncodedContent(keyValues);
                // A fresh HttpClient that is not added to AllReadClient.
                HttpResponseMessage resultResponse = await new HttpClient().PostAsync(uri, formContent);
                if (resultResponse.IsSuccessStatusCode)
                {
                    var jsonString = await resultResponse.Content.ReadAsStringAsync();
                    JsonResult = jsonString;
                    // The wait comes after the body is read and before deserializing. A
                    // TaskDuration of 0 adds no delay. A negative value such as -1 becomes -1000
                    // ms, which Task.Delay rejects with ArgumentOutOfRangeException. When the
                    // connection checks pass, the catch then returns the JSON already stored in
                    // JsonResult.
                    await Task.Delay(TimeSpan.FromSeconds(TaskDuration));
                    return JsonConvert.DeserializeObject<RefreshBusAvailableModel>(jsonString);
                }
                else
                {
                    if (!await new Connections(content).IsConnectionSuccess())
                    {
                        if (!await new Connections(content).IsConnectionSuccessPingHost())
                        {
                            ClassicSingleAlert PresentAlert = new ClassicSingleAlert(content);
                            PresentAlert.Propertices("Internet Connection", "Please check internet connection", "Close", null);
                            PresentAlert.PresentClassicDoubleAlert();
                        }
                        else
                        {
                            ClassicSingleAlert PresentAlert = new ClassicSingleAlert(content);
                            PresentAlert.Propertices("Notification", DevelopmentSettingsmsg.DefaultErrorMsg, "Close", null);
                            PresentAlert.PresentClassicDoubleAlert();
                        }
                    }
                    else
                    {
                        ClassicSingleAlert PresentAlert = new ClassicSingleAlert(content);
                        PresentAlert.Propertices("Notification", DevelopmentSettingsmsg.DefaultErrorMsg, "Close", null);
                        PresentAlert.PresentClassicDoubleAlert();
                    }
                }

            }
            catch (System.Exception ex)
            {
                var MessageVal = ex.Message;
                // In the two notification branches the catch returns JsonResult. If the failure
                // came after reading, such as a delay error or bad JSON, the caller gets the raw
                // JSON string; otherwise the caller gets the empty string. The internet-connection
                // branch has no return and falls through to the final empty string, so any JSON
                // already read is lost.
                if (!await new Connections(content).IsConnectionSuccess())
                {
                    if (!await new Connections(content).IsConnectionSuccessPingHost())
                    {
                        ClassicSingleAlert PresentAlert = new ClassicSingleAlert(content);
                        PresentAlert.Propertices("Internet Connection", "Please check internet connection", "Close", null);
                        PresentAlert.PresentClassicDoubleAlert();
                    }
                    else
                    {
                        ClassicSingleAlert PresentAlert = new ClassicSingleAlert(content);
                        PresentAlert.Propertices("Notification", DevelopmentSettingsmsg.DefaultErrorMsg, "Close", null);
                        PresentAlert.PresentClassicDoubleAlert();
                        return JsonResult;
                    }
                }

                else
                {
                    ClassicSingleAlert PresentAlert = new ClassicSingleAlert(content);
                    PresentAlert.Propertices("Notification", DevelopmentSettingsmsg.DefaultErrorMsg, "Close", null);
                    PresentAlert.PresentClassicDoubleAlert();
                    return JsonResult;
                }
            }
            return "";
        }

        /// <summary>
        /// GETs Url with Id appended, so a Url ending in "/" plus 57 ends in "/57". After a 2xx
        /// body is read it waits TaskDuration seconds and returns the body as
        /// RefreshBusAvailableModel, the same model GetAvailableSeats uses. Every failure shows an
        /// alert chosen by the Connections checks and ends at the final empty-string return.
        /// </summary>
        public async Task<object> GetBlockedSeats(string Url, int Id, HttpMethod _HttpMethod, int TaskDuration)
        {

            try
            {
                // Id is formatted as a plain integer, so no culture-specific separators can appear
                // in the URL.
                string uri = Url + Id.ToString();
                HttpClient httpClient = new HttpClient();
                HttpResponseMessage resultResponse = await httpClient.GetAsync(uri);
                if (resultResponse.IsSuccessStatusCode)
                {
                    var jsonString = await resultResponse.Content.ReadAsStringAsync();
                    await Task.Delay(TimeSpan.FromSeconds(TaskDuration));
                    return JsonConvert.DeserializeObject<RefreshBusAvailableModel>(jsonString);
                }
                else
                {
                    if (!await new Connections(content).IsConnectionSuccess())
                    {
                        if (!await new Connections(content).IsConnectionSuccessPingHost())
                        {
                            ClassicSingleAlert PresentAlert = new ClassicSingleAlert(content);
                            PresentAlert.Propertices("Internet Connection", "Please check internet connection", "Close", null);
                            PresentAlert.PresentClassicDoubleAlert();
                        }
                        else
                        {
                            ClassicSingleAlert PresentAlert = new ClassicSingleAlert(content);
                            PresentAlert.Propertices("Notification", DevelopmentSettingsmsg.DefaultErrorMsg, "Close", null);
                            PresentAlert.PresentClassicDoubleAlert();
                        }
                    }
                    else
                    {
                        ClassicSingleAlert PresentAlert = new ClassicSingleAlert(content);
                        PresentAlert.Propertices("Notification", DevelopmentSettingsmsg.DefaultErrorMsg, "Close", null);
                        PresentAlert.PresentClassicDoubleAlert();
                    }
                }

            }
            catch (System.Exception ex)
            {
                var MessageVal = ex.Message;
                if (!await new Connections(content).IsConnectionSuccess())
                {
                    if (!await new Connections(content).IsConnectionSuccessPingHost())
                    {
                        ClassicSingleAlert PresentAlert = new ClassicSingleAlert(content);
                        PresentAlert.Propertices("Internet Connection", "Please check internet connection", "Close", null);
                        PresentAlert.PresentClassicDoubleAlert();
                    }
                    else
                    {
                        ClassicSingleAlert PresentAlert = new ClassicSingleAlert(content);
                        PresentAlert.Propertices("Notification", DevelopmentSettingsmsg.DefaultErrorMsg, "Close", null);
                        PresentAlert.PresentClassicDoubleAlert();
                    }
                }

                else
                {
                    ClassicSingleAlert PresentAlert = new ClassicSingleAlert(content);
                    PresentAlert.Propertices("Notification", DevelopmentSettingsmsg.DefaultErrorMsg, "Close", null);
                    PresentAlert.PresentClassicDoubleAlert();
                }
            }
            return "";
        }
        /// <summary>
        /// Sends a GET to Url and, on a 2xx reply, waits TaskDuration seconds and returns the body
        /// as AdvanceSeatModel. Failures show the default error message or the connection alert and
        /// return the empty string.
        /// </summary>
        public async Task<object> AdvanceLockSeats(string Url, double TripId, double Seat, HttpMethod _HttpMethod, int TaskDuration)
        {

            try
            {
                var keyValues = new List<KeyValuePair<string, string>>
                    {
                        new KeyValuePair<string, string>("TripID", TripId.ToString()),
                        new KeyValuePair<string, string>("SelectedSeats", Seat.ToString())
                    };
                var formContent = new FormUrlEncodedContent(keyValues);
                string uri = Url;
                var http = new HttpClient();
                HttpResponseMessage resultResponse = await http.GetAsync(uri);
                ProvideMainBookingDetails.AllReadClient.Add(http);
                if (resultResponse.IsSuccessStatusCode)
                {
                    var jsonString = await resultResponse.Content.ReadAsStringAsync();
                    await Task.Delay(TimeSpan.FromSeconds(TaskDuration));
                    return JsonConvert.DeserializeObject<AdvanceSeatModel>(jsonString);
                }
                else
                {
                    if (!await new Connections(content).IsConnectionSuccess())
                    {
                        if (!await new Connections(content).IsConnectionSuccessPingHost())
                        {
                            ClassicSingleAlert PresentAlert = new ClassicSingleAlert(content);
                            PresentAlert.Propertices("Internet Connection", "Please check internet connection", "Close", null);
                            PresentAlert.PresentClassicDoubleAlert();
                        }
                        else
                        {
                            ClassicSingleAlert PresentAlert = new ClassicSingleAlert(content);
                            PresentAlert.Propertices("Notification", DevelopmentSettingsmsg.DefaultErrorMsg, "Close", null);
                            PresentAlert.PresentClassicDoubleAlert();
                        }
                    }
                    else
                    {
                        ClassicSingleAlert PresentAlert = new ClassicSingleAlert(content);
                        PresentAlert.Propertices("Notification", DevelopmentSettingsmsg.DefaultErrorMsg, "Close", null);
                        PresentAlert.PresentClassicDoubleAlert();
                    }
                }

            }
            catch (System.Exception ex)
            {
                var MessageVal = ex.Message;
                if (!await new Connections(content).IsConnectionSuccess())
                {
                    if (!await new Connections(content).IsConnectionSuccessPingHost())
                    {
                        ClassicSingleAlert PresentAlert = new ClassicSingleAlert(content);
                        PresentAlert.Propertices("Internet Connection", "Please check internet connection", "Close", null);
                        PresentAlert.PresentClassicDoubleAlert();
                    }
                    else
                    {
                        ClassicSingleAlert PresentAlert = new ClassicSingleAlert(content);
                        PresentAlert.Propertices("Notification", DevelopmentSettingsmsg.DefaultErrorMsg, "Close", null);
                        PresentAlert.PresentClassicDoubleAlert();
                    }
                }

                else
                {
                    ClassicSingleAlert PresentAlert = new ClassicSingleAlert(content);
                    PresentAlert.Propertices("Notification", DevelopmentSettingsmsg.DefaultErrorMsg, "Close", null);
                    PresentAlert.PresentClassicDoubleAlert();
                }
            }
            return "";
        }

        /// <summary>
        /// Returns true after a 2xx reply and the TaskDuration wait; the reply body does not affect
        /// the result. Every other path ends at return false, so a false result does not tell the
        /// caller whether the alert it caused was about connectivity or a server error.
        /// </summary>
        public async Task<bool> AdvanceOnLockSeats(string Url, HttpMethod _HttpMethod, int TaskDuration)
        {

            try
            {
                string uri = Url;
                var http = new HttpClient();
                HttpResponseMessage resultResponse = await http.GetAsync(uri);
                ProvideMainBookingDetails.AllReadClient.Add(http);
                if (resultResponse.IsSuccessStatusCode)
                {
                    var jsonString = await resultResponse.Content.ReadAsStringAsync();
                    // A negative TaskDuration makes Task.Delay throw here, so even a 2xx reply
                    // then ends as false with an alert.
                    await Task.Delay(TimeSpan.FromSeconds(TaskDuration));
                    return true;
                }
                else
                {
                    if (!await new Connections(content).IsConnectionSuccess())
                    {
                        if (!await new Connections(content).IsConnectionSuccessPingHost())
                        {
                            ClassicSingleAlert PresentAlert = new ClassicSingleAlert(content);
                            PresentAlert.Propertices("Internet Connection", "Please check internet connection", "Close", null);
                            PresentAlert.PresentClassicDoubleAlert();
                        }
                        else
                        {
                            ClassicSingleAlert PresentAlert = new ClassicSingleAlert(content);
                            PresentAlert.Propertices("Notification", DevelopmentSettingsmsg.DefaultErrorMsg, "Close", null);
                            PresentAlert.PresentClassicDoubleAlert();
                        }
                    }
                    else
                    {
                        ClassicSingleAlert PresentAlert = new ClassicSingleAlert(content);
                        PresentAlert.Propertices("Notification", DevelopmentSettingsmsg.DefaultErrorMsg, "Close", null);
                        PresentAlert.PresentClassicDoubleAlert();
                    }
                }

            }
            catch (System.Exception ex)
            {
                var MessageVal = ex.Message;
                if (!await new Connections(content).IsConnectionSuccess())
                {
                    if (!await new Connections(content).IsConnectionSuccessPingHost())
                    {
                        ClassicSingleAlert PresentAlert = new ClassicSingleAlert(content);
                        PresentAlert.Propertices("Internet Connection", "Please check internet connection", "Close", null);
                        PresentAlert.PresentClassicDoubleAlert();
                    }
                    else
                    {
                        ClassicSingleAlert PresentAlert = new ClassicSingleAlert(content);
                        PresentAlert.Propertices("Notification", DevelopmentSettingsmsg.DefaultErrorMsg, "Close", null);
                        PresentAlert.PresentClassicDoubleAlert();
                    }
                }

                else
                {
                    ClassicSingleAlert PresentAlert = new ClassicSingleAlert(content);
                    PresentAlert.Propertices("Notification", DevelopmentSettingsmsg.DefaultErrorMsg, "Close", null);
                    PresentAlert.PresentClassicDoubleAlert();
                }
            }
            return false;
        }
        /// <summary>
        /// Returns the 2xx body as an unparsed string, leaving its interpretation to the caller; no
        /// delay is applied. Failures alert and return the empty string, which a caller cannot tell
        /// apart from a 2xx reply whose body is empty.
        /// </summary>
        public async Task<string> AdvanceCoupon(string Url, HttpMethod _HttpMethod, int TaskDuration)
        {

            try
            {
                string uri = Url;
                var http = new HttpClient();
                HttpResponseMessage resultResponse = await http.GetAsync(uri);
                ProvideMainBookingDetails.AllReadClient.Add(http);
                if (resultResponse.IsSuccessStatusCode)
                {
                    var jsonString = await resultResponse.Content.ReadAsStringAsync();

                    return jsonString;
                }
                else
                {
                    if (!await new Connections(content).IsConnectionSuccess())
                    {
                        if (!await new Connections(content).IsConnectionSuccessPingHost())
                        {
                            ClassicSingleAlert PresentAlert = new ClassicSingleAlert(content);
                            PresentAlert.Propertices("Internet Connection", "Please check internet connection", "Close", null);
                            PresentAlert.PresentClassicDoubleAlert();
                        }
                        else
                        {
                            ClassicSingleAlert PresentAlert = new ClassicSingleAlert(content);
                            PresentAlert.Propertices("Notification", DevelopmentSettingsmsg.DefaultErrorMsg, "Close", null);
                            PresentAlert.PresentClassicDoubleAlert();
                        }
                    }
                    else
                    {
                        ClassicSingleAlert PresentAlert = new ClassicSingleAlert(content);
                        PresentAlert.Propertices("Notification", DevelopmentSettingsmsg.DefaultErrorMsg, "Close", null);
                        PresentAlert.PresentClassicDoubleAlert();
                    }
                }


            }
            catch (System.Exception ex)
            {
                var MessageVal = ex.Message;
                if (!await new Connections(content).IsConnectionSuccess())
                {
                    if (!await new Connections(content).IsConnectionSuccessPingHost())
                    {
                        ClassicSingleAlert PresentAlert = new ClassicSingleAlert(content);
                        PresentAlert.Propertices("Internet Connection", "Please check internet connection", "Close", null);
                        PresentAlert.PresentClassicDoubleAlert();
                    }
                    else
                    {
                        ClassicSingleAlert PresentAlert = new ClassicSingleAlert(content);
                        PresentAlert.Propertices("Notification", DevelopmentSettingsmsg.DefaultErrorMsg, "Close", null);
                        PresentAlert.PresentClassicDoubleAlert();
                    }
                }

                else
                {
                    ClassicSingleAlert PresentAlert = new ClassicSingleAlert(content);
                    PresentAlert.Propertices("Notification", DevelopmentSettingsmsg.DefaultErrorMsg, "Close", null);
                    PresentAlert.PresentClassicDoubleAlert();
                }
            }
            return "";
        }

        /// <summary>
        /// POSTs the form field Phone with PhoneNumber and returns the 2xx body as Profile. The
        /// only alert it can show is the internet-connection one, and only when both Connections
        /// checks fail. A server error on a working connection returns false without any dialog.
        /// The failure value here is the boolean false, not the empty string.
        /// </summary>
        public async Task<object> AdvanceRetriveUserProfile(string Url, string PhoneNumber, HttpMethod _HttpMethod, int TaskDuration)
        {
            try
            {
                var keyValues = new List<KeyValuePair<string, string>>
                                {
                                    new KeyValuePair<string, string>("Phone", PhoneNumber)
                                };
                string uri = Url;
                var formContent = new FormUrlEncodedContent(keyValues);
                var http = new HttpClient();
                HttpResponseMessage resultResponse = await http.PostAsync(uri, formContent);
                ProvideMainBookingDetails.AllReadClient.Add(http);
                if (resultResponse.IsSuccessStatusCode)
                {
                    var jsonString = await resultResponse.Content.ReadAsStringAsync();
                    // The fully qualified name picks the Profile type in ApiServiceModel.Shared.
                    return JsonConvert.DeserializeObject<ApiServiceModel.Shared.Profile>(jsonString);
                }
                else
                {
                    if (!await new Connections(content).IsConnectionSuccess())
                    {
                        if (!await new Connections(content).IsConnectionSuccessPingHost())
                        {
                            ClassicSingleAlert PresentAlert = new ClassicSingleAlert(content);
                            PresentAlert.Propertices("Internet Connection", "Please check internet connection", "Close", null);
                            PresentAlert.PresentClassicDoubleAlert();
                        }
                    }
                }

            }
            catch (System.Exception ex)
            {
                var MessageVal = ex.Message;
                if (!await new Connections(content).IsConnectionSuccess())
                {
                    if (!await new Connections(content).IsConnectionSuccessPingHost())
                    {
                        ClassicSingleAlert PresentAlert = new ClassicSingleAlert(content);
                        PresentAlert.Propertices("Internet Connection", "Please check internet connection", "Close", null);
                        PresentAlert.PresentClassicDoubleAlert();
                    }
                }

            }
            return false;
        }
        /// <summary>
        /// Posts an OAuth 2.0 authorization-code token request. It sends grant_type, the code from
        /// the authorization step, a fixed redirect_uri, and Username and Password as client_id and
        /// client_secret. Under OAuth 2.0 the token endpoint rejects a redirect_uri that differs
        /// from the one sent with the authorization request. A 2xx reply is returned as Profile
        /// after the TaskDuration wait; failures alert and return the empty string.
        /// </summary>
        public async Task<object> AdvanceRetriveUserLindinProfile(string Url, string code, string Username, string Password, HttpMethod _HttpMethod, int TaskDuration)
        {
            try
            {
                var keyValues = new List<KeyValuePair<string, string>>
                                {
                                    new KeyValuePair<string, string>("grant_type", "authorization_code"),
                                    new KeyValuePair<string, string>("code", code),
                                    new KeyValuePair<string, string>("redirect_uri", "www.coach-tickets.example"),
                                    new KeyValuePair<string, string>("client_id", Username),
                                    new KeyValuePair<string, string>("client_secret", Password)
                                };
                string uri = Url;
                // FormUrlEncodedContent percent-encodes each value, so a secret containing
                // characters such as '&' or '=' cannot split into extra fields.
                var formContent = new FormUrlEncodedContent(keyValues);
                var http = new HttpClient();
                HttpResponseMessage resultResponse = await http.PostAsync(uri, formContent);
                ProvideMainBookingDetails.AllReadClient.Add(http);
                if (resultResponse.IsSuccessStatusCode)
                {
                    var jsonString = await resultResponse.Content.ReadAsStringAsync();
                    await Task.Delay(TimeSpan.FromSeconds(TaskDuration));
                    return JsonConvert.DeserializeObject<ApiServiceModel.Shared.Profile>(jsonString);
                }
                else
                {
                    if (!await new Connections(content).IsConnectionSuccess())
                    {
                        if (!await new Connections(content).IsConnectionSuccessPingHost())
                        {
                            ClassicSingleAlert PresentAlert = new ClassicSingleAlert(content);
                            PresentAlert.Propertices("Internet Connection", "Please check internet connection", "Close", null);
                            PresentAlert.PresentClassicDoubleAlert();
                        }
                        else
                        {
                            ClassicSingleAlert PresentAlert = new ClassicSingleAlert(content);
                            PresentAlert.Propertices("Notification", "An error has occur while searching available buses. Please fill in your booking details and try again.", "Close", null);
                            PresentAlert.PresentClassicDoubleAlert();
                        }
                    }
                    else
                    {
                        ClassicSingleAlert PresentAlert = new ClassicSingleAlert(content);
                        PresentAlert.Propertices("Notification", "An error has occur while searching available buses. Please fill in your booking details and try again.", "Close", null);
                        PresentAlert.PresentClassicDoubleAlert();
                    }
                }

            }
            catch (System.Exception ex)
            {
                var MessageVal = ex.Message;
                if (!await new Connections(content).IsConnectionSuccess())
                {
                    if (!await new Connections(content).IsConnectionSuccessPingHost())
                    {
                        ClassicSingleAlert PresentAlert = new ClassicSingleAlert(content);
                        PresentAlert.Propertices("Internet Connection", "Please check internet connection", "Close", null);
                        PresentAlert.PresentClassicDoubleAlert();
                    }
                    else
                    {
                        ClassicSingleAlert PresentAlert = new ClassicSingleAlert(content);
                        PresentAlert.Propertices("Notification", "An error has occur while searching available buses. Please fill in your booking details and try again.", "Close", null);
                        PresentAlert.PresentClassicDoubleAlert();
                    }
                }

                else
                {
                    ClassicSingleAlert PresentAlert = new ClassicSingleAlert(content);
                    PresentAlert.Propertices("Notification", "An error has occur while searching available buses. Please fill in your booking details and try again.", "Close", null);
                    PresentAlert.PresentClassicDoubleAlert();
                }
            }
            return "";
        }
        /// <summary>
        /// GETs Url, waits TaskDuration seconds after a 2xx body is read, and returns
        /// ClassicHeadTerminalModel. Failures show an alert chosen by the Connections checks and
        /// end at return false.
        /// </summary>
        public async Task<object> AdvanceRetriveTerminals(string Url, HttpMethod _HttpMethod, int TaskDuration)
        {

            try
            {
                string uri = Url;
                var http = new HttpClient();
                HttpResponseMessage resultResponse = await http.GetAsync(uri);
                ProvideMainBookingDetails.AllReadClient.Add(http);
                if (resultResponse.IsSuccessStatusCode)
                {
                    var jsonString = await resultResponse.Content.ReadAsStringAsync();
                    await Task.Delay(TimeSpan.FromSeconds(TaskDuration));
                    return JsonConvert.DeserializeObject<ClassicHeadTerminalModel>(jsonString);
                }
                else
                {
                    if (!await new Connections(content).IsConnectionSuccess())
                    {
                        if (!await new Connections(content).IsConnectionSuccessPingHost())
                        {
                            ClassicSingleAlert PresentAlert = new ClassicSingleAlert(content);
                            PresentAlert.Propertices("Internet Connection", "Please check internet connection", "Close", null);
                            PresentAlert.PresentClassicDoubleAlert();
                        }
                        else
                        {
                            ClassicSingleAlert PresentAlert = new ClassicSingleAlert(content);
                            PresentAlert.Propertices("Notification", "An error has occur while searching available buses. Please fill in your booking details and try again.", "Close", null);
                            PresentAlert.PresentClassicDoubleAlert();
                        }
                    }
                    else
                    {
                        ClassicSingleAlert PresentAlert = new ClassicSingleAlert(content);
                        PresentAlert.Propertices("Notification", "An error has occur while searching available buses. Please fill in your booking details and try again.", "Close", null);
                        PresentAlert.PresentClassicDoubleAlert();
                    }
                }


            }
            catch (System.Exception ex)
            {
                var MessageVal = ex.Message;
                if (!await new Connections(content).IsConnectionSuccess())
                {
                    if (!await new Connections(content).IsConnectionSuccessPingHost())
                    {
                        ClassicSingleAlert PresentAlert = new ClassicSingleAlert(content);
                        PresentAlert.Propertices("Internet Connection", "Please check internet connection", "Close", null);
                        PresentAlert.PresentClassicDoubleAlert();
                    }
                    else
                    {
                        ClassicSingleAlert PresentAlert = new ClassicSingleAlert(content);
                        PresentAlert.Propertices("Notification", "An error has occur while searching available buses. Please fill in your booking details and try again.", "Close", null);
                        PresentAlert.PresentClassicDoubleAlert();
                    }
                }

                else
                {
                    ClassicSingleAlert PresentAlert = new ClassicSingleAlert(content);
                    PresentAlert.Propertices("Notification", "An error has occur while searching available buses. Please fill in your booking details and try again.", "Close", null);
                    PresentAlert.PresentClassicDoubleAlert();
                }
            }
            return false;
        }
        /// <summary>
        /// Serializes the whole Booking to JSON with Json.NET and posts it as the value of one form
        /// field named TripID. The server therefore receives form data whose single value is
        /// percent-encoded JSON; for example, {"a":1} travels as TripID=%7B%22a%22%3A1%7D. A 2xx
        /// reply is returned as ClassicHeadTerminalModel after the TaskDuration wait; failures
        /// alert and return false.
        /// </summary>
        public async Task<object> PostBooking(string Url, ClassisPostBookingModel Booking, HttpMethod _HttpMethod, int TaskDuration)
        {
            string resultResponse;
            try
            {
                string uri = Url;
                var serialized = JsonConvert.SerializeObject(Booking);

                var keyValues = new List<KeyValuePair<string, string>>
                                {
                                    new KeyValuePair<string, string>("TripID", serialized.ToString())
                                };
                var formContent = new FormUrlEncodedContent(keyValues);

                var http = new HttpClient();
                // The Accept header asks the server for a JSON reply, which is what the
                // deserialization below expects.
                http.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                HttpResponseMessage mResponse = await http.PostAsync(uri, formContent);
                ProvideMainBookingDetails.AllReadClient.Add(http);
                if (mResponse.IsSuccessStatusCode)
                {
                    resultResponse = await mResponse.Content.ReadAsStringAsync();
                    await Task.Delay(TimeSpan.FromSeconds(TaskDuration));
                    return JsonConvert.DeserializeObject<ClassicHeadTerminalModel>(resultResponse);
                }
                else
                {
                    if (!await new Connections(content).IsConnectionSuccess())
                    {
                        if (!await new Connections(content).IsConnectionSuccessPingHost())
                        {
                            ClassicSingleAlert PresentAlert = new ClassicSingleAlert(content);
                            PresentAlert.Propertices("Internet Connection", "Please check internet connection.", "Close", null);
                            PresentAlert.PresentClassicDoubleAlert();
                        }
                        else
                        {
                            ClassicSingleAlert PresentAlert = new ClassicSingleAlert(content);
                            PresentAlert.Propertices("Notification", "An error has occur while searching available buses. Please fill in your booking details and try again.", "Close", null);
                            PresentAlert.PresentClassicDoubleAlert();
                        }
                    }
                    else
                    {
                        ClassicSingleAlert PresentAlert = new ClassicSingleAlert(content);
                        PresentAlert.Propertices("Notification", "An error has occur while searching available buses. Please fill in your booking details and try again.", "Close", null);
                        PresentAlert.PresentClassicDoubleAlert();
                    }
                }

            }

            catch (System.Exception ex)
            {
                // The exception message is appended to each alert after " Or ", so here, unlike
                // most methods, the user sees the raw failure text.
                resultResponse = ex.Message;
                if (!await new Connections(content).IsConnectionSuccess())
                {
                    if (!await new Connections(content).IsConnectionSuccessPingHost())
                    {
                        ClassicSingleAlert PresentAlert = new ClassicSingleAlert(content);
                        PresentAlert.Propertices("Internet Connection", "Please check internet connection " + " Or " + resultResponse, "Close", null);
                        PresentAlert.PresentClassicDoubleAlert();
                    }
                    else
                    {
                        ClassicSingleAlert PresentAlert = new ClassicSingleAlert(content);
                        PresentAlert.Propertices("Notification", "An error has occur while searching available buses. Please fill in your booking details and try again." + " Or " + resultResponse, "Close", null);
                        PresentAlert.PresentClassicDoubleAlert();
                    }
                }

                else
                {
                    ClassicSingleAlert PresentAlert = new ClassicSingleAlert(content);
                    PresentAlert.Propertices("Notification", "An error has occur while searching available buses. Please fill in your booking details and try again." + " Or " + resultResponse, "Close", null);
                    PresentAlert.PresentClassicDoubleAlert();
                }
            }
            return false;
        }
        /// <summary>
        /// Silent counterpart of GetAllDepartureTerminalsByStateId: same URL building and model,
        /// but no alerts, and any failure returns the empty string.
        /// </summary>
        public async Task<object> GetAllDepartureTerminalsByStateId1(string Url, int Stateid, HttpMethod _HttpMethod)
        {
            try
            {
                string url = Url + Stateid.ToString().Trim();
                var http = new HttpClient();
                HttpResponseMessage res = await http.GetAsync(url);
                ProvideMainBookingDetails.AllReadClient.Add(http);
                if (res.IsSuccessStatusCode)
                {
                    var resultJson = await res.Content.ReadAsStringAsync();
                    return JsonConvert.DeserializeObject<DepatureTerminalModel>(resultJson);
                }
            }
            catch (System.Exception ex)
            {
                var MessageVal = ex.Message;
            }
            return "";
        }

        /// <summary>
        /// Same GET and ClassicHeadTerminalModel result as AdvanceRetriveTerminals, but with no
        /// delay and no alerts; failure returns false.
        /// </summary>
        public async Task<object> GPSAdvanceRetriveTerminals(string Url, HttpMethod _HttpMethod, int TaskDuration)
        {

            try
            {
                string uri = Url;
                var http = new HttpClient();
                HttpResponseMessage resultResponse = await http.GetAsync(uri);
                ProvideMainBookingDetails.AllReadClient.Add(http);
                if (resultResponse.IsSuccessStatusCode)
                {
                    var jsonString = await resultResponse.Content.ReadAsStringAsync();
                    return JsonConvert.DeserializeObject<ClassicHeadTerminalModel>(jsonString);
                }

            }
            catch (System.Exception ex)
            {
                var MessageVal = ex.Message;
            }
            return false;
        }
        /// <summary>
        /// Silent counterpart of GetAllDestinationTerminalsByStateId. The value returned comes from
        /// the Json.NET deserialization, and any failure or exception yields the empty string
        /// without an alert.
        /// </summary>
        public async Task<object> GetAllDestinationTerminalsByStateId1(string Url, int id, HttpMethod _HttpMethod)
        {
            try
            {
                var http = new HttpClient();
                string url = Url + id.ToString().Trim();
                HttpResponseMessage res = await http.GetAsync(url);
                ProvideMainBookingDetails.AllReadClient.Add(http);
                if (res.IsSuccessStatusCode)
                {
                    var resultJson = await res.Content.ReadAsStringAsync();
                    using (MemoryStream ms = new MemoryStream(Encoding.Unicode.GetBytes(resultJson)))
                    {
                        var alltravel = (DestinationTerminalModel)new DataContractJsonSerializer(typeof(DestinationTerminalModel)).ReadObject(ms);
                    }
                    return JsonConvert.DeserializeObject<DestinationTerminalModel>(resultJson);
                }
            }
            catch (System.Exception ex)
            {
                var MessageVal = ex.Message;
            }
            return "";
        }
        /// <summary>
        /// Silent counterpart of GetAllAvailableBusesByPersonDetails. Unlike that method, it
        /// records its client in AllReadClient, so a later RemoveAllReadClient disposes it.
        /// </summary>
        public async Task<object> GetAllAvailableBusesByPersonDetails1(string Url, HttpMethod _HttpMethod)
        {
            try
            {
                string uri = Url;
                HttpClient httpClient = new HttpClient();
                HttpResponseMessage resultResponse = await httpClient.GetAsync(uri);
                ProvideMainBookingDetails.AllReadClient.Add(httpClient);
                if (resultResponse.IsSuccessStatusCode)
                {
                    var resultJson = await resultResponse.Content.ReadAsStringAsync();
                    return JsonConvert.DeserializeObject<BusAvailableModel>(resultJson);
                }
            }
            catch (System.Exception ex)
            {
                var MessageVal = ex.Message;
            }
            return "";
        }

        /// <summary>
        /// GETs Url and returns ClassicGoogleMapRespones on a 2xx reply. There are no alerts, and
        /// null signals failure, so callers check for null rather than testing the type. The
        /// request uses HttpClient's default timeout of 100 seconds.
        /// </summary>
        public async Task<ClassicGoogleMapRespones> GetCurrentPostionFromGoogleApi(string Url)
        {
            try
            {
                string uri = Url;
                var httpClient = new HttpClient();
                HttpResponseMessage resultResponse = await httpClient.GetAsync(uri);
                ProvideMainBookingDetails.AllReadClient.Add(httpClient);
                if (resultResponse.IsSuccessStatusCode)
                {
                    var jsonString = await resultResponse.Content.ReadAsStringAsync();
                    return JsonConvert.DeserializeObject<ClassicGoogleMapRespones>(jsonString);
                }
            }
            catch (System.Exception ex)
            {
                var MessageVal = ex.Message;
            }
            return null;
        }

        /// <summary>
        /// Identical to GetCurrentPostionFromGoogleApi except that the timeout comes from
        /// HttpClientDevelopmentSettings. When the timeout elapses, GetAsync throws and the method
        /// returns null.
        /// </summary>
        public async Task<ClassicGoogleMapRespones> GetCurrentPostionFromGoogleApi1(string Url)
        {
            try
            {
                string uri = Url;
                var httpClient = new HttpClient();
                // The timeout must be set before the first request; HttpClient throws
                // InvalidOperationException if it is changed after a request has started.
                httpClient.Timeout = new HttpClientDevelopmentSettings().Timeout;
                HttpResponseMessage resultResponse = await httpClient.GetAsync(uri);
                ProvideMainBookingDetails.AllReadClient.Add(httpClient);
                if (resultResponse.IsSuccessStatusCode)
                {
                    var jsonString = await resultResponse.Content.ReadAsStringAsync();
                    return JsonConvert.DeserializeObject<ClassicGoogleMapRespones>(jsonString);
                }
            }
            catch (System.Exception ex)
            {
                var MessageVal = ex.Message;
            }
            return null;
        }

        /// <summary>
        /// Starts a POST with HttpWebRequest and returns false at once, before anything has been
        /// written; the rest of the work runs on two callbacks. The booking waits in the Booking
        /// field for GetRequestStreamCallback to serialize, and GetResponceStreamCallback only
        /// shows alerts. The caller therefore never receives the server's reply from this method.
        /// </summary>
        public async Task<object> PostCustomerBookingv1(string Url, ClassisPostBookingModel Booking, HttpMethod _HttpMethod, int TaskDuration)
        {
            try
            {
                // Must be stored before BeginGetRequestStream, because the callback can run as
                // soon as the stream is ready.
                this.Booking = Booking;
                string uri = Url;
                HttpWebRequest httpRequest = WebRequest.Create(uri) as HttpWebRequest;
                httpRequest.Method = "POST";
                httpRequest.ContentType = "text/json";
                // BeginGetRequestStream returns immediately; the callback gets httpRequest back
                // through AsyncState, which is why the request is passed as the state argument.
                httpRequest.BeginGetRequestStream(new
                AsyncCallback(GetRequestStreamCallback), httpRequest);
            }
            catch (System.Exception ex)
            {
                var MessageVal = ex.Message;
                if (!await new Connections(content).IsConnectionSuccess())
                {
                    if (!await new Connections(content).IsConnectionSuccessPingHost())
                    {
                        ClassicSingleAlert PresentAlert = new ClassicSingleAlert(content);
                        PresentAlert.Propertices("Internet Connection", "Please check internet connection " + " Or " + MessageVal, "Close", null);
                        PresentAlert.PresentClassicDoubleAlert();
                    }
                    else
                    {
                        ClassicSingleAlert PresentAlert = new ClassicSingleAlert(content);
                        PresentAlert.Propertices("Notification", "An error has occur while searching available buses. Please fill in your booking details and try again." + " Or " + MessageVal, "Close", null);
                        PresentAlert.PresentClassicDoubleAlert();
                    }
                }

                else
                {
                    ClassicSingleAlert PresentAlert = new ClassicSingleAlert(content);
                    PresentAlert.Propertices("Notification", "An error has occur while searching available buses. Please fill in your booking details and try again." + " Or " + MessageVal, "Close", null);
                    PresentAlert.PresentClassicDoubleAlert();
                }
            }
            return false;
        }
        /// <summary>
        /// Marked async void, so nothing awaits it and the method that began the request cannot
        /// learn its outcome. It casts AsyncState back to the HttpWebRequest, writes the UTF-8 JSON
        /// of this.Booking, and then starts the response callback.
        /// </summary>
        private async void GetRequestStreamCallback(IAsyncResult asynchronousResult)
        {
            try
            {
                HttpWebRequest httpWebRequest = (HttpWebRequest)asynchronousResult.AsyncState;
                Stream postStream = httpWebRequest.EndGetRequestStream(asynchronousResult);
                var serialized = JsonConvert.SerializeObject(Booking);
                string postData = serialized.ToString();
                byte[] byteArray = Encoding.UTF8.GetBytes(postData);
                postStream.Write(byteArray, 0, byteArray.Length);
                // Closing the request stream completes the body, and it must happen before
                // BeginGetResponse is called.
                postStream.Close();
                httpWebRequest.BeginGetResponse(new AsyncCallback(GetResponceStreamCallback), httpWebRequest);
            }
            catch (Exception ex)
            {

                if (!await new Connections(content).IsConnectionSuccess())
                {
                    if (!await new Connections(content).IsConnectionSuccessPingHost())
                    {
                        ClassicSingleAlert PresentAlert = new ClassicSingleAlert(content);
                        PresentAlert.Propertices("Internet Connection", "Please check internet connection.", "Close", null);
                        PresentAlert.PresentClassicDoubleAlert();
                    }
                    else
                    {
                        ClassicSingleAlert PresentAlert = new ClassicSingleAlert(content);
                        PresentAlert.Propertices("Notification", "An error has occur while searching available buses. Please fill in your booking details and try again.", "Close", null);
                        PresentAlert.PresentClassicDoubleAlert();
                    }
                }
                else
                {
                    ClassicSingleAlert PresentAlert = new ClassicSingleAlert(content);
                    PresentAlert.Propertices("Notification", "An error has occur while searching available buses. Please fill in your booking details and try again.", "Close", null);
                    PresentAlert.PresentClassicDoubleAlert();
                }
            }

        }
        /// <summary>
        /// EndGetResponse raises WebException for error statuses, so a 4xx or 5xx reply normally
        /// arrives in the catch rather than after the if. A 200 reply is read to the end and the
        /// callback returns without showing an alert.
        /// </summary>
        private async void GetResponceStreamCallback(IAsyncResult callbackResult)
        {
            try
            {
                HttpWebRequest request = (HttpWebRequest)callbackResult.AsyncState;
                HttpWebResponse response = (HttpWebResponse)request.EndGetResponse(callbackResult);
                if(response.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    using (StreamReader httpWebStreamReader = new StreamReader(response.GetResponseStream()))
                    {
                        string results = httpWebStreamReader.ReadToEnd();
                        return;
                    }
                }


                // Reached for a status other than 200 that did not throw. The connection alert
                // appears only when both checks fail; every other case goes on to the generic
                // alert below.
                if (!await new Connections(content).IsConnectionSuccess())
                {
                    if (!await new Connections(content).IsConnectionSuccessPingHost())
                    {
                        ClassicSingleAlert PresentAlert = new ClassicSingleAlert(content);
                        PresentAlert.Propertices("Internet Connection", "Please check internet connection.", "Close", null);
                        PresentAlert.PresentClassicDoubleAlert();
                        return;
                    }
                }

                ClassicSingleAlert PresentAlert1 = new ClassicSingleAlert(content);
                PresentAlert1.Propertices("Notification", "An error has occur while searching available buses. Please fill in your booking details and try again.", "Close", null);
                PresentAlert1.PresentClassicDoubleAlert();
                return;
            }
            catch (Exception ex)
            {

                // The || short-circuits: the ping check runs only when IsConnectionSuccess
                // returned true, and a failure in either check gives the connection alert. This
                // differs from the nested checks elsewhere, where a failed first check followed by
                // a passing ping shows the generic alert instead.
                if (!await new Connections(content).IsConnectionSuccess() || !await new Connections(content).IsConnectionSuccessPingHost())
                {
                    ClassicSingleAlert PresentAlert = new ClassicSingleAlert(content);
                    PresentAlert.Propertices("Internet Connection", "Please check internet connection.", "Close", null);
                    PresentAlert.PresentClassicDoubleAlert();
                }
                else
                {
                    ClassicSingleAlert PresentAlert = new ClassicSingleAlert(content);
                    PresentAlert.Propertices("Notification", "An error has occur while searching available buses. Please fill in your booking details and try again.", "Close", null);
                    PresentAlert.PresentClassicDoubleAlert();
                }
            }
        }
        /// <summary>
        /// Posts the booking as a real JSON body, using StringContent with UTF-8 and
        /// application/json, rather than as a form field. On success it returns
        /// ClassicHeadTerminalModel after the TaskDuration wait. The client is disposed when the
        /// using block ends, even though it was added to AllReadClient before that.
        /// </summary>
        public async Task<object> StartProcessing(string Url, ClassisPostBookingModel Booking, HttpMethod _HttpMethod, int TaskDuration)
        {
            using (var httpClient = new HttpClient())
            {
                try
                {
                    string uri = Url;
                    var serialized = JsonConvert.SerializeObject(Booking);
                    httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                    HttpResponseMessage resultResponse = await httpClient.PostAsync(uri, new StringContent(serialized, Encoding.UTF8, "application/json"));
                    ProvideMainBookingDetails.AllReadClient.Add(httpClient);
                    // Requires exactly 200; any other 2xx status, such as 201, goes to the alert
                    // branch.
                    if (resultResponse.StatusCode == System.Net.HttpStatusCode.OK && resultResponse.IsSuccessStatusCode)
                    {
                        string jsonString = await resultResponse.Content.ReadAsStringAsync();
                        await Task.Delay(TimeSpan.FromSeconds(TaskDuration));
                        return JsonConvert.DeserializeObject<ClassicHeadTerminalModel>(jsonString);
                    }
                    else
                    {
                        if (!await new Connections(content).IsConnectionSuccess())
                        {
                            if (!await new Connections(content).IsConnectionSuccessPingHost())
                            {
                                ClassicSingleAlert PresentAlert = new ClassicSingleAlert(content);
                                PresentAlert.Propertices("Internet Connection", "Please check internet connection.", "Close", null);
                                PresentAlert.PresentClassicDoubleAlert();
                            }
                            else
                            {
                                ClassicSingleAlert PresentAlert = new ClassicSingleAlert(content);
                                PresentAlert.Propertices("Notification", "An error has occur while searching available buses. Please fill in your booking details and try again.", "Close", null);
                                PresentAlert.PresentClassicDoubleAlert();
                            }
                        }
                        else
                        {
                            ClassicSingleAlert PresentAlert = new ClassicSingleAlert(content);
                            PresentAlert.Propertices("Notification", "An error has occur while searching available buses. Please fill in your booking details and try again.", "Close", null);
                            PresentAlert.PresentClassicDoubleAlert();
                        }
                    }

                }

                catch (Exception ex)
                {

                    // Uses the same short-circuit rule as GetResponceStreamCallback, so a failure
                    // in either check yields the connection alert.
                    if (!await new Connections(content).IsConnectionSuccess() || !await new Connections(content).IsConnectionSuccessPingHost())
                    {
                        ClassicSingleAlert PresentAlert = new ClassicSingleAlert(content);
                        PresentAlert.Propertices("Internet Connection", "Please check internet connection.", "Close", null);
                        PresentAlert.PresentClassicDoubleAlert();
                    }
                    else
                    {
                        ClassicSingleAlert PresentAlert = new ClassicSingleAlert(content);
                        PresentAlert.Propertices("Notification", "An error has occur while searching available buses. Please fill in your booking details and try again.", "Close", null);
                        PresentAlert.PresentClassicDoubleAlert();
                    }
                }
                // Shared failure result for the non-200 branch and for the catch. It is returned
                // inside the using block, so disposal still runs.
                return "";
            }
        }

        /// <summary>
        /// Makes the HttpWebRequest POST awaitable. The booking is serialized to JSON, encoded as
        /// UTF-8, and written with ContentLength set to the byte count. A 200 reply is read line by
        /// line, joined, held for TaskDuration seconds and returned as ClassicHeadTerminalModel;
        /// failures alert and return the empty string.
        /// </summary>
        public async Task<object> PostCustomerBookingv2(string Url, ClassisPostBookingModel Booking, HttpMethod _HttpMethod, int TaskDuration)
        {
            try
            {
                //Creating the HttpWebRequest
                HttpWebRequest request = WebRequest.Create(Url) as HttpWebRequest;
                UTF8Encoding encoding = new UTF8Encoding();
                var serialized = JsonConvert.SerializeObject(Booking);
                string postData = serialized.ToString();
                //Get the data in bytes to POST
                byte[] data = encoding.GetBytes(postData);
                // HTTP/1.1 with an explicit ContentLength sends the body in one piece instead of
                // chunked encoding.
                request.ProtocolVersion = HttpVersion.Version11;
                request.Method = "POST";
                request.ContentType = "application/json";
                // ContentLength must equal the number of bytes written, not the string length. For
                // example, "é" is one character but two UTF-8 bytes, and a mismatch makes the
                // write or the request fail.
                request.ContentLength = data.Length;
                //Get Stream object to write data
                Stream newStream = await request.GetRequestStreamAsync();
                //Writing the data to the Request Stream
                newStream.Write(data, 0, data.Length);
                newStream.Close();
                //Creating the HttpWebResponse to get response from request
                HttpWebResponse response = (HttpWebResponse)await request.GetResponseAsync();
                // GetResponseAsync throws WebException for 4xx and 5xx replies, so those reach the
                // catch; the else branch only sees other statuses that did not throw.
                if (response.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    string ssd = response.ToString();
                    //StreamReader object to read reponse stream
                    StreamReader sr = new StreamReader(response.GetResponseStream());
                    //To read line by line
                    string jsonresponse = "";
                    string temp = null;
                    // ReadLine drops line breaks, so a multi-line JSON reply is joined without
                    // them. Json.NET still parses it, because line breaks between tokens are only
                    // whitespace.
                    while ((temp = sr.ReadLine()) != null)
                    {
                        jsonresponse += temp;
                    }
                    await Task.Delay(TimeSpan.FromSeconds(TaskDuration));
                    return JsonConvert.DeserializeObject<ClassicHeadTerminalModel>(jsonresponse);
                }
                else
                {
                    if (!await new Connections(content).IsConnectionSuccess())
                    {
                        if (!await new Connections(content).IsConnectionSuccessPingHost())
                        {
                            ClassicSingleAlert PresentAlert = new ClassicSingleAlert(content);
                            PresentAlert.Propertices("Internet Connection", "Please check internet connection.", "Close", null);
                            PresentAlert.PresentClassicDoubleAlert();
                        }
                        else
                        {
                            ClassicSingleAlert PresentAlert = new ClassicSingleAlert(content);
                            PresentAlert.Propertices("Notification", "An error has occur while searching available buses. Please fill in your booking details and try again.", "Close", null);
                            PresentAlert.PresentClassicDoubleAlert();
                        }
                    }
                    else
                    {
                        ClassicSingleAlert PresentAlert = new ClassicSingleAlert(content);
                        PresentAlert.Propertices("Notification", "An error has occur while searching available buses. Please fill in your booking details and try again.", "Close", null);
                        PresentAlert.PresentClassicDoubleAlert();
                    }
                }

            }

            catch (Exception ex)
            {

                if (!await new Connections(content).IsConnectionSuccess() || !await new Connections(content).IsConnectionSuccessPingHost())
                {
                    ClassicSingleAlert PresentAlert = new ClassicSingleAlert(content);
                    PresentAlert.Propertices("Internet Connection", "Please check internet connection.", "Close", null);
                    PresentAlert.PresentClassicDoubleAlert();
                }
                else
                {
                    ClassicSingleAlert PresentAlert = new ClassicSingleAlert(content);
                    PresentAlert.Propertices("Notification", "An error has occur while searching available buses. Please fill in your booking details and try again.", "Close", null);
                    PresentAlert.PresentClassicDoubleAlert();
                }
            }
            return "";
        }

        /// <summary>
        /// Flattens the booking into form fields. These are the fixed BookingDetails values plus
        /// PaymentId and the child seat count, a comma-joined seat list, per-seat fields for each
        /// adult and child customer, and return-leg fields for a round trip. A 200 reply is
        /// returned as InterSwitchModel; every other outcome ends at return false.
        /// </summary>
        public async Task<object> PostBooking1(string Url, ClassisPostBookingModel Booking, double childTicket, string PaymentId, HttpMethod _HttpMethod, int TaskDuration)
        {
            try
            {
                var serialized1 = JsonConvert.SerializeObject(Booking.BookingDetails);
                var serialized2 = JsonConvert.SerializeObject(Booking.Customers);

                // Dictionary.Add throws ArgumentException on a repeated key, so any key collision
                // below stops the booking in the outer catch before anything is posted.
                // childTicket is formatted with the current culture, so 1.5 becomes "1,5" where
                // the comma is the decimal separator.
                var keyValues = new Dictionary<string, string>
                                {
                                    {"apikey",Booking.BookingDetails.apikey},
                                    {"Couponcode",Booking.BookingDetails.Couponcode},
                                    {"DestinationID",Booking.BookingDetails.DestinationID},
                                    {"TripID",Booking.BookingDetails.TripID},
                                    {"MaxSeat",Booking.BookingDetails.MaxSeat},
                                    {"loginid",Booking.BookingDetails.loginid},
                                    {"OrderID",Booking.BookingDetails.OrderID},
                                    {"PaymentID",PaymentId},
                                    {"childSeat",childTicket.ToString()}
                                };

                string seatSelected = "";
                // Joins the seats with commas: ["3","4","5"] becomes "3,4,5", and an empty list
                // gives the empty string. The separator is skipped while the result is still
                // empty, so a leading empty seat disappears: ["","4"] becomes "4".
                for (int i = 0; i <= Booking.BookingDetails.SelectedSeats.Count - 1; i++)
                {
                    if (string.IsNullOrEmpty(seatSelected))
                    {
                        seatSelected = Booking.BookingDetails.SelectedSeats[i];
                    }
                    else
                    {
                        seatSelected = seatSelected + "," + Booking.BookingDetails.SelectedSeats[i];
                    }
                }
                keyValues.Add("SelectedSeats", seatSelected);
                foreach (ClassisCustomer Item in Booking.Customers)
                {
                    // An adult customer is one whose nextKin, nextKinPhone and Phone all differ
                    // from the child marker StatusCode.IdentifyChildBooker. Each adult sends eight
                    // fields keyed by its seat, so seat "7" yields 7_fullname, 7_email and so on.
                    // A customer who matches the marker in only one or two of those fields passes
                    // neither this test nor the child test, and is left out of the form.
                    if (Item != null && Item.nextKin != DialogPicker.Droid.StatusCode.IdentifyChildBooker && Item.nextKinPhone != DialogPicker.Droid.StatusCode.IdentifyChildBooker && Item.Phone != DialogPicker.Droid.StatusCode.IdentifyChildBooker)
                    {
                        keyValues.Add(Item.SelectedSeats + "_CustomerID", Item.CustomerID);
                        keyValues.Add(Item.SelectedSeats + "_fullname", Item.fullname);
                        keyValues.Add(Item.SelectedSeats + "_email", Item.email);
                        keyValues.Add(Item.SelectedSeats + "_nextKin", Item.nextKin);
                        keyValues.Add(Item.SelectedSeats + "_nextKinPhone", Item.nextKinPhone);
                        keyValues.Add(Item.SelectedSeats + "_Phone", Item.Phone);
                        keyValues.Add(Item.SelectedSeats + "_SelectedSeats", Item.SelectedSeats);
                        keyValues.Add(Item.SelectedSeats + "_sex", Item.sex);
                    }
                }
                foreach (ClassisCustomer Item in Booking.Customers)
                {
                    // A child is a customer whose three fields all equal the marker; a child sends
                    // only name, sex, age and seat. A child on the same seat number as an adult
                    // collides on the _fullname key, and the booking stops in the catch.
                    if (Item != null && Item.nextKin == DialogPicker.Droid.StatusCode.IdentifyChildBooker && Item.nextKinPhone == DialogPicker.Droid.StatusCode.IdentifyChildBooker && Item.Phone == DialogPicker.Droid.StatusCode.IdentifyChildBooker)
                    {
                        keyValues.Add(Item.SelectedSeats + "_fullname", Item.fullname);
                        keyValues.Add(Item.SelectedSeats + "_sex", Item.sex);
                        keyValues.Add(Item.SelectedSeats + "_age", Item.Age);
                        keyValues.Add(Item.SelectedSeats + "_SelectedSeats", Item.SelectedSeats);
                    }
                }
                // Any failure while adding the return-leg fields is passed to the outer catch, so
                // the booking is not posted as a one-way trip.
                try
                {
                    // The return leg is added only when ReturnRoundTrip exists and isRoundTrip is
                    // true, and the flag is sent as the literal "1". In every other case the form
                    // carries no return fields at all.
                    if (Booking.ReturnRoundTrip != null)
                    {
                        if (Booking.ReturnRoundTrip.isRoundTrip == true)
                        {
                            keyValues.Add("isRoundTrip", "1");
                            keyValues.Add("ReturnDestinationID", Booking.ReturnRoundTrip.ReturnDestinationID.ToString());
                            keyValues.Add("ReturnTripID", Booking.ReturnRoundTrip.ReturnTripID.ToString());
                            // If ReturnCouponcode is null, ToString throws NullReferenceException
                            // here, and the rethrow below carries it to the outer catch.
                            keyValues.Add("ReturnCouponcode", Booking.ReturnRoundTrip.ReturnCouponcode.ToString());
                            keyValues.Add("ReturnTerminalID", Booking.ReturnRoundTrip.ReturnTerminalID.ToString());
                            keyValues.Add("ReturnChildSeat", Booking.ReturnRoundTrip.ReturnChildSeat.ToString());

                            // The variable is reset so that the outbound seat list does not carry
                            // over into the return list.
                            seatSelected = "";
                            // Uses the same comma join as the outbound seats, built from each
                            // entry's SeatNumber; seat numbers 2 and 9 become "2,9".
                            for (int i = 0; i <= Booking.ReturnRoundTrip.ReturnSelectedSeats.Count - 1; i++)
                            {
                                if (string.IsNullOrEmpty(seatSelected))
                                {
                                    seatSelected = Booking.ReturnRoundTrip.ReturnSelectedSeats[i].SeatNumber.ToString();
                                }
                                else
                                {
                                    seatSelected = seatSelected + "," + Booking.ReturnRoundTrip.ReturnSelectedSeats[i].SeatNumber.ToString();
                                }
                            }
                            keyValues.Add("ReturnSelectedSeats", seatSelected.ToString());
                        }
                    }
                }
                catch (Exception) { throw; }
                var serialized = JsonConvert.SerializeObject(keyValues);

                // FormUrlEncodedContent percent-encodes every key and value, so the commas in the
                // seat lists travel as %2C and the server must decode them.
                var formContent = new FormUrlEncodedContent(keyValues);

                HttpClient httpClient = new HttpClient();
                httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                HttpResponseMessage resultResponse = await httpClient.PostAsync(Url, formContent);
                ProvideMainBookingDetails.AllReadClient.Add(httpClient);
                // Only a 200 reply reaches deserialization into InterSwitchModel. A status that
                // matches none of these conditions goes to the final else and its
                // connection-dependent alerts.
                if (resultResponse.StatusCode == HttpStatusCode.Continue && resultResponse.IsSuccessStatusCode)
                {

                }
                else if (resultResponse.StatusCode == HttpStatusCode.Created && resultResponse.IsSuccessStatusCode)
                {

                }
                else if (resultResponse.StatusCode == HttpStatusCode.BadRequest && resultResponse.IsSuccessStatusCode)
                {

                }
                else if (resultResponse.StatusCode == HttpStatusCode.Accepted && resultResponse.IsSuccessStatusCode)
                {

                }
                else if (resultResponse.StatusCode == HttpStatusCode.ResetContent && resultResponse.IsSuccessStatusCode)
                {

                }
                else if (resultResponse.StatusCode == HttpStatusCode.Redirect && resultResponse.IsSuccessStatusCode)
                {

                }
                else if (resultResponse.StatusCode == HttpStatusCode.OK && resultResponse.IsSuccessStatusCode)
                {
                    var jsonString = await resultResponse.Content.ReadAsStringAsync();
                    return JsonConvert.DeserializeObject<InterSwitchModel>(jsonString);
                }
                else
                {
                    if (!await new Connections(content).IsConnectionSuccess())
                    {
                        if (!await new Connections(content).IsConnectionSuccessPingHost())
                        {
                            ClassicSingleAlert PresentAlert = new ClassicSingleAlert(content);
                            // The alerts in this method use "Ok" as the button text where the
                            // other methods use "Close".
                            PresentAlert.Propertices("Internet Connection", "Please check internet connection", "Ok", null);
                            PresentAlert.PresentClassicDoubleAlert();
                        }
                        else
                        {
                            ClassicSingleAlert PresentAlert = new ClassicSingleAlert(content);
                            PresentAlert.Propertices("Notification", "An error has occur while submitting your request. Please fill in your detail properly and try again.", "Ok", null);
                            PresentAlert.PresentClassicDoubleAlert();

                        }
                    }
                    else
                    {
                        ClassicSingleAlert PresentAlert = new ClassicSingleAlert(content);
                        PresentAlert.Propertices("Notification", "An error has occur while submitting your request. Please fill in your detail properly and try again.", "Ok", null);
                        PresentAlert.PresentClassicDoubleAlert();
                    }

                }

            }

            catch (Exception ex)
            {

                var MessageVal = ex.Message;
                if (!await new Connections(content).IsConnectionSuccess())
                {
                    if (!await new Connections(content).IsConnectionSuccessPingHost())
                    {
                        ClassicSingleAlert PresentAlert = new ClassicSingleAlert(content);
                        PresentAlert.Propertices("Internet Connection", "Please check internet connection", "Ok", null);
                        PresentAlert.PresentClassicDoubleAlert();
                    }
                    else
                    {
                        ClassicSingleAlert PresentAlert = new ClassicSingleAlert(content);
                        PresentAlert.Propertices("Notification", "An error has occur while submitting your request. Please fill in your details properly and try again.", "Ok", null);
                        PresentAlert.PresentClassicDoubleAlert();
                    }
                }
                else
                {
                    ClassicSingleAlert PresentAlert = new ClassicSingleAlert(content);
                    PresentAlert.Propertices("Notification", "An error has occur while submitting your request. Please fill in your details properly and try again.", "Ok", null);
                    PresentAlert.PresentClassicDoubleAlert();
                }
            }
            return false;
        }
        /// <summary>
        /// GETs Url and returns ClassicDirectionModel on a 2xx reply, or null on any failure; no
        /// alert is shown.
        /// </summary>
        public async Task<ClassicDirectionModel> GetCurrentPostionFromGoogleApiDirection(string Url)
        {
            try
            {
                string uri = Url;
                var httpClient = new HttpClient();
                HttpResponseMessage resultResponse = await httpClient.GetAsync(uri);
                ProvideMainBookingDetails.AllReadClient.Add(httpClient);
                if (resultResponse.IsSuccessStatusCode)
                {
                    var jsonString = await resultResponse.Content.ReadAsStringAsync();
                    return JsonConvert.DeserializeObject<ClassicDirectionModel>(jsonString);
                }
            }
            catch (System.Exception ex)
            {
                var MessageVal = ex.Message;
            }
            return null;
        }

        /// <summary>
        /// Appends Id directly to Url and, on a 200 reply, returns the Json.NET deserialization of
        /// the body as ClassicCustomerTrips. Any exception thrown in that block, including one from
        /// the parsing steps before the return, yields the empty string with no alert.
        /// </summary>
        public async Task<object> GetAllTrips(string Url, string Id, HttpMethod _HttpMethod)
        {
            try
            {
                string url = Url + Id;
                HttpClient http = new HttpClient();
                HttpResponseMessage res = await http.GetAsync(url);
                ProvideMainBookingDetails.AllReadClient.Add(http);
                if (res.IsSuccessStatusCode && res.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    var resultJson = await res.Content.ReadAsStringAsync();

                    var alltravel = new ClassicCustomerTrips();
                    serializer = new DataContractJsonSerializer(alltravel.GetType());
                    ms = new MemoryStream();
                    serializer.WriteObject(ms, alltravel);
                    var ssd = Encoding.UTF8.GetString(ms.ToArray());

                    ms = new MemoryStream(Encoding.Unicode.GetBytes(resultJson));
                    serializer = new DataContractJsonSerializer(alltravel.GetType());
                    alltravel = (ClassicCustomerTrips)serializer.ReadObject(ms);

                    ms.Close();

                    using (MemoryStream ms1 = new MemoryStream(Encoding.Unicode.GetBytes(resultJson)))
                    {
                        var alltravel1 = (ClassicCustomerTrips)new DataContractJsonSerializer(typeof(ClassicCustomerTrips)).ReadObject(ms1);
                    }

                    return JsonConvert.DeserializeObject<ClassicCustomerTrips>(resultJson);
                }

            }
            catch (Exception ex)
            {
                var MessageVal = ex.Message;
            }
            return "";
        }
        /// <summary>
        /// Adds Phone and RefCode with a leading '&amp;', so Url must already contain a query
        /// started by '?'; the values are inserted as given. The method returns
        /// RootClassicPaymentStatusModel on 200 and 20 for any other status. From the catch it
        /// returns 15 when both Connections checks fail and 10 otherwise. No alerts are shown, and
        /// the numbers are left to the caller.
        /// </summary>
        public async Task<object> GetCurrentOnlinePaymentStatus(string Url, string RefCode, string PhoneNumber, HttpMethod _HttpMethod)
        {
            try
            {
                string uri = Url + "&Phone=" + PhoneNumber + "&RefCode=" + RefCode;
                var httpClient = new HttpClient();
                HttpResponseMessage resultResponse = await httpClient.GetAsync(uri);
                ProvideMainBookingDetails.AllReadClient.Add(httpClient);
                if (resultResponse.IsSuccessStatusCode && resultResponse.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    // A 200 reply with malformed JSON throws here, inside the try, so the catch
                    // reports it as 10 or 15 rather than 20.
                    return JsonConvert.DeserializeObject<RootClassicPaymentStatusModel>(await resultResponse.Content.ReadAsStringAsync());
                }
                else
                {
                    return 20; //error //server error
                }

            }
            catch (Exception ex)
            {
                var MessageVal = ex.Message;
                if (!await new Connections(content).IsConnectionSuccess())
                {
                    if (!await new Connections(content).IsConnectionSuccessPingHost())
                    {
                        return 15;
                    }
                    else
                    {
                        return 10;
                    }
                }
                else
                {
                    return 10;
                }
            }
        }
        /// <summary>
        /// GETs Url and returns ClassictTicRootObject on a 200 reply, otherwise null. No alert is
        /// shown in any case, so callers only see the null.
        /// </summary>
        public async Task<ClassictTicRootObject> GetGeocodeByAddress(string Url, HttpMethod _HttpMethod, int TaskDuration)
        {

            try
            {
                string uri = Url;
                var httpClient = new HttpClient();
                HttpResponseMessage resultResponse = await httpClient.GetAsync(uri);
                ProvideMainBookingDetails.AllReadClient.Add(httpClient);
                if (resultResponse.IsSuccessStatusCode && resultResponse.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    var jsonString = await resultResponse.Content.ReadAsStringAsync();
                    return JsonConvert.DeserializeObject<ClassictTicRootObject>(jsonString);
                }
                else
                {
                    if (!await new Connections(content).IsConnectionSuccess())
                    {
                        if (!await new Connections(content).IsConnectionSuccessPingHost())
                        {

                        }
                    }

                }


            }
            catch (System.Exception ex)
            {
                var MessageVal = ex.Message;
                if (!await new Connections(content).IsConnectionSuccess())
                {
                    if (!await new Connections(content).IsConnectionSuccessPingHost())
                    {

                    }
                }

            }
            return null;
        }
        /// <summary>
        /// Returns GetGoogleMapState on a 200 reply and null for anything else. There are no
        /// connectivity checks and no alerts.
        /// </summary>
        public async Task<GetGoogleMapState> GetReverseGeocode(string Url, HttpMethod _HttpMethod, int TaskDuration = 0)
        {

            try
            {
                string uri = Url;
                var httpClient = new HttpClient();
                HttpResponseMessage resultResponse = await httpClient.GetAsync(uri);
                ProvideMainBookingDetails.AllReadClient.Add(httpClient);
                if (resultResponse.IsSuccessStatusCode && resultResponse.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    var jsonString = await resultResponse.Content.ReadAsStringAsync();
                    return JsonConvert.DeserializeObject<GetGoogleMapState>(jsonString);
                }


            }
            catch (System.Exception ex)
            {
                var MessageVal = ex.Message;
            }
            return null;
        }


        /// <summary>
        /// Returns the 200 body as a raw string, or null on any failure, with no deserialization,
        /// alert or delay.
        /// </summary>
        public async Task<string> GetGeneralSettings(string Url, HttpMethod _HttpMethod, int TaskDuration)
        {
            try
            {
                string uri = Url;
                var httpClient = new HttpClient();
                HttpResponseMessage resultResponse = await httpClient.GetAsync(uri);
                ProvideMainBookingDetails.AllReadClient.Add(httpClient);
                if (resultResponse.IsSuccessStatusCode && resultResponse.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    return await resultResponse.Content.ReadAsStringAsync();
                }


            }
            catch (System.Exception ex)
            {
                var MessageVal = ex.Message;
            }
            return null;
        }

        /// <summary>
        /// Same as GetGeneralSettings, but limited by the HttpClientDevelopmentSettings timeout; a
        /// timeout throws inside the try and yields null.
        /// </summary>
        public async Task<string> GetGeneralSettingss(string Url, HttpMethod _HttpMethod, int TaskDuration)
        {
            try
            {
                string uri = Url;
                var httpClient = new HttpClient();
                httpClient.Timeout = new HttpClientDevelopmentSettings().Timeout;
                HttpResponseMessage resultResponse = await httpClient.GetAsync(uri);
                ProvideMainBookingDetails.AllReadClient.Add(httpClient);
                if (resultResponse.IsSuccessStatusCode && resultResponse.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    return await resultResponse.Content.ReadAsStringAsync();
                }
            }
            catch (System.Exception ex)
            {
                var MessageVal = ex.Message;
            }
            return null;
        }
        /// <summary>
        /// Posts the charter request fields as a form, with a client that is not recorded in
        /// AllReadClient. A 200 body is deserialized as a string, so it must be a JSON string
        /// literal in quotes. A JSON object makes Json.NET throw, and the method then returns
        /// false, as it does for any other failure.
        /// </summary>
        public async Task<object> PostChaterBooking(string Url, ChaterModel RegCustomer, HttpMethod _HttpMethod, int TaskDuration)
        {
            try
            {
                var keyValues = new Dictionary<string, string>
                                {
                                    {"email",RegCustomer.email},
                                    {"message",RegCustomer.message},
                                    {"name",RegCustomer.name},
                                    {"npass",RegCustomer.npass},
                                    {"phone",RegCustomer.phone},
                                    {"trip_date",RegCustomer.trip_date},
                                    {"trip_destination",RegCustomer.trip_destination},
                                    {"trip_origin",RegCustomer.trip_origin},
                                    {"vehicletype",RegCustomer.vehicletype}
                                };

                var formContent = new FormUrlEncodedContent(keyValues);
                HttpResponseMessage resultResponse = await new HttpClient().PostAsync(Url, formContent);
                if (resultResponse.IsSuccessStatusCode && resultResponse.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    return JsonConvert.DeserializeObject<string>(await resultResponse.Content.ReadAsStringAsync());
                }

            }
            catch (System.Exception ex)
            {
                var MessageVal = ex.Message;
            }
            return false;
        }

        /// <summary>
        /// Builds exactly the same form as PostBooking1, with the same duplicate-key, marker and
        /// round-trip rules. It returns a 200 body as PayStackModel and shows no alerts; any other
        /// status or exception yields false.
        /// </summary>
        public async Task<object> PostBooking2(string Url, ClassisPostBookingModel Booking, double childTicket, string PaymentId, HttpMethod _HttpMethod, int TaskDuration)
        {
            try
            {

                var serialized = JsonConvert.SerializeObject(Booking);
                var serialized1 = JsonConvert.SerializeObject(Booking.BookingDetails);
                var serialized2 = JsonConvert.SerializeObject(Booking.Customers);
                string uri = Url;
                var keyValues = new Dictionary<string, string>
                                {
                                    {"apikey",Booking.BookingDetails.apikey},
                                    {"Couponcode",Booking.BookingDetails.Couponcode},
                                    {"DestinationID",Booking.BookingDetails.DestinationID},
                                    {"TripID",Booking.BookingDetails.TripID},
                                    {"MaxSeat",Booking.BookingDetails.MaxSeat},
                                    {"loginid",Booking.BookingDetails.loginid},
                                    {"OrderID",Booking.BookingDetails.OrderID},
                                    {"PaymentID",PaymentId},
                                    {"childSeat",childTicket.ToString()}
                                };
                string seatSelected = "";
                for (int i = 0; i <= Booking.BookingDetails.SelectedSeats.Count - 1; i++)
                {
                    if (string.IsNullOrEmpty(seatSelected))
                    {
                        seatSelected = Booking.BookingDetails.SelectedSeats[i];
                    }
                    else
                    {
                        seatSelected = seatSelected + "," + Booking.BookingDetails.SelectedSeats[i];
                    }
                }
                // Empty when the booking has no selected seats; the key is still sent.
                keyValues.Add("SelectedSeats", seatSelected);
                foreach (ClassisCustomer Item in Booking.Customers)
                {
                    if (Item != null && Item.nextKin != DialogPicker.Droid.StatusCode.IdentifyChildBooker && Item.nextKinPhone != DialogPicker.Droid.StatusCode.IdentifyChildBooker && Item.Phone != DialogPicker.Droid.StatusCode.IdentifyChildBooker)
                    {
                        keyValues.Add(Item.SelectedSeats + "_CustomerID", Item.CustomerID);
                        keyValues.Add(Item.SelectedSeats + "_fullname", Item.fullname);
                        keyValues.Add(Item.SelectedSeats + "_email", Item.email);
                        keyValues.Add(Item.SelectedSeats + "_nextKin", Item.nextKin);
                        keyValues.Add(Item.SelectedSeats + "_nextKinPhone", Item.nextKinPhone);
                        keyValues.Add(Item.SelectedSeats + "_Phone", Item.Phone);
                        keyValues.Add(Item.SelectedSeats + "_SelectedSeats", Item.SelectedSeats);
                        keyValues.Add(Item.SelectedSeats + "_sex", Item.sex);
                    }
                }
                foreach (ClassisCustomer Item in Booking.Customers)
                {
                    if (Item != null && Item.nextKin == DialogPicker.Droid.StatusCode.IdentifyChildBooker && Item.nextKinPhone == DialogPicker.Droid.StatusCode.IdentifyChildBooker && Item.Phone == DialogPicker.Droid.StatusCode.IdentifyChildBooker)
                    {
                        keyValues.Add(Item.SelectedSeats + "_fullname", Item.fullname);
                        keyValues.Add(Item.SelectedSeats + "_sex", Item.sex);
                        keyValues.Add(Item.SelectedSeats + "_age", Item.Age);
                        keyValues.Add(Item.SelectedSeats + "_SelectedSeats", Item.SelectedSeats);
                    }
                }
                // Return-leg failures are passed to the outer catch here too, so no one-way form is posted.
                try
                {
                    if (Booking.ReturnRoundTrip != null)
                    {
                        if (Booking.ReturnRoundTrip.isRoundTrip == true)
                        {
                            keyValues.Add("isRoundTrip", "1");
                            keyValues.Add("ReturnDestinationID", Booking.ReturnRoundTrip.ReturnDestinationID.ToString());
                            keyValues.Add("ReturnTripID", Booking.ReturnRoundTrip.ReturnTripID.ToString());
                            keyValues.Add("ReturnCouponcode", Booking.ReturnRoundTrip.ReturnCouponcode.ToString());
                            keyValues.Add("ReturnTerminalID", Booking.ReturnRoundTrip.ReturnTerminalID.ToString());
                            keyValues.Add("ReturnChildSeat", Booking.ReturnRoundTrip.ReturnChildSeat.ToString());

                            seatSelected = "";
                            for (int i = 0; i <= Booking.ReturnRoundTrip.ReturnSelectedSeats.Count - 1; i++)
                            {
                                if (string.IsNullOrEmpty(seatSelected))
                                {
                                    seatSelected = Booking.ReturnRoundTrip.ReturnSelectedSeats[i].SeatNumber.ToString();
                                }
                                else
                                {
                                    seatSelected = seatSelected + "," + Booking.ReturnRoundTrip.ReturnSelectedSeats[i].SeatNumber.ToString();
                                }
                            }
                            keyValues.Add("ReturnSelectedSeats", seatSelected.ToString());
                        }
                    }
                }
                catch (Exception) { throw; }
                var serialized3 = JsonConvert.SerializeObject(keyValues);

                var formContent = new FormUrlEncodedContent(keyValues);

                var http = new HttpClient();
                http.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                HttpResponseMessage resultResponse = await http.PostAsync(uri, formContent);
                ProvideMainBookingDetails.AllReadClient.Add(http);
                // Requires status 200 exactly; a 201 or any other status falls through to return
                // false without an alert.
                if (resultResponse.IsSuccessStatusCode && resultResponse.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    var jsonString = await resultResponse.Content.ReadAsStringAsync();
                    return JsonConvert.DeserializeObject<PayStackModel>(jsonString);
                }

            }

            catch (Exception ex)
            {
                var MessageVal = ex.Message;
            }
            return false;
        }
        /// <summary>
        /// Same URL shape and numeric results as GetCurrentOnlinePaymentStatus, but the client is
        /// not recorded in AllReadClient.
        /// </summary>
        public async Task<object> GetCurrentOnlinePayStackPaymentStatus(string Url, string RefCode, string PhoneNumber, HttpMethod _HttpMethod)
        {
            try
            {
                string uri = Url + "&Phone=" + PhoneNumber + "&RefCode=" + RefCode;
                HttpResponseMessage resultResponse = await new HttpClient().GetAsync(uri);
                if (resultResponse.IsSuccessStatusCode && resultResponse.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    return JsonConvert.DeserializeObject<RootClassicPaymentStatusModel>(await resultResponse.Content.ReadAsStringAsync());
                }
                else
                {
                    return 20; //error //server error
                }

            }
            catch (Exception ex)
            {
                if (!await new Connections(content).IsConnectionSuccess())
                {
                    if (!await new Connections(content).IsConnectionSuccessPingHost())
                    {
                        return 15;
                    }
                    else
                    {
                        return 10;
                    }
                }
                else
                {
                    return 10;
                }
            }
        }

        /// <summary>
        /// Requests a QR image from a base address looked up in ServiceAddresses, which has a
        /// fallback, and passes Refcode and a size of Width x Height; 250 and 250 give
        /// size=250x250. The doubles are formatted with the current culture, so 250.5 becomes
        /// "250,5" where the comma is the decimal separator. Returns the image bytes on 200,
        /// otherwise null.
        /// </summary>
        public async Task<byte[]> DownloadImageAsync(string Refcode, double Width, double Height)
        {
            string uri = ServiceAddresses.Get("ONLINEBOOKING_QR_URL", "http://api.qrserver.com/") + "v1/create-qr-code/?data=" + Refcode + "!&size=" + Width + "x" + Height;
            try
            {
                // new Uri throws UriFormatException for a malformed address, and the catch turns
                // that into null like any network error.
                var imageUri = new Uri(uri);
                // Uses the instance-wide _httpClient. Disposing the response in the using block
                // releases the connection without touching the shared client.
                using (var httpResponse = await _httpClient.GetAsync(imageUri))
                {
                    if (httpResponse.IsSuccessStatusCode && httpResponse.StatusCode == System.Net.HttpStatusCode.OK)
                    {
                        return await httpResponse.Content.ReadAsByteArrayAsync();
                    }
                    else
                    {
                        return null;
                    }
                }
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// On a 2xx reply, waits TaskDuration seconds and returns TermsAndConditionResultModel.
        /// Every failure, including a negative TaskDuration rejected by Task.Delay, returns null
        /// without an alert.
        /// </summary>
        public async Task<TermsAndConditionResultModel> GetTermsAndConditions(string Url, HttpMethod _HttpMethod, int TaskDuration)
        {
            try
            {
                string uri = Url;
                var httpClient = new HttpClient();
                HttpResponseMessage resultResponse = await httpClient.GetAsync(uri);
                ProvideMainBookingDetails.AllReadClient.Add(httpClient);
                if (resultResponse.IsSuccessStatusCode)
                {
                    var jsonString = await resultResponse.Content.ReadAsStringAsync();
                    await Task.Delay(TimeSpan.FromSeconds(TaskDuration));
                    return JsonConvert.DeserializeObject<TermsAndConditionResultModel>(jsonString);
                }

            }
            catch (Exception ex)
            {
                var d = ex.Message;
            }
            return null;
        }
        /// <summary>
        /// Uses the same codes as GetCurrentOnlinePaymentStatus, with one difference. Malformed
        /// JSON in a 200 reply is caught by the inner try and returned as 20, so 10 and 15 come
        /// only from exceptions outside the parsing, chosen by the connectivity checks.
        /// </summary>
        public async Task<object> GetUniverserlPaymentStatus(string Url, string RefCode, string PhoneNumber, HttpMethod _HttpMethod)
        {
            try
            {
                string uri = Url + "&Phone=" + PhoneNumber + "&RefCode=" + RefCode;
                var httpClient = new HttpClient();
                HttpResponseMessage resultResponse = await httpClient.GetAsync(uri);
                ProvideMainBookingDetails.AllReadClient.Add(httpClient);
                if (resultResponse.IsSuccessStatusCode && resultResponse.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    try
                    {
                        return JsonConvert.DeserializeObject<RootClassicPaymentStatusModel>(await resultResponse.Content.ReadAsStringAsync());
                    }
                    catch (Exception ex)
                    {
                        return 20; //error //server error
                    }

                }
                else
                {
                    return 20; //error //server error
                }

            }
            catch (Exception ex)
            {
                var MessageVal = ex.Message;
                if (!await new Connections(content).IsConnectionSuccess())
                {
                    if (!await new Connections(content).IsConnectionSuccessPingHost())
                    {
                        return 15;
                    }
                    else
                    {
                        return 10;
                    }
                }
                else
                {
                    return 10;
                }
            }
        }
        /// <summary>
        /// Returns the 200 body as a raw string, 20 for any other status, and 15 or 10 from the
        /// catch by the same connectivity rule. Callers must tell a string result apart from an int
        /// result.
        /// </summary>
        public async Task<object> GetUniverserl(string Url, HttpMethod _HttpMethod)
        {
            try
            {
                string uri = Url;
                HttpClient httpClient = new HttpClient();
                HttpResponseMessage resultResponse = await httpClient.GetAsync(uri);
                ProvideMainBookingDetails.AllReadClient.Add(httpClient);
                if (resultResponse.IsSuccessStatusCode && resultResponse.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    return await resultResponse.Content.ReadAsStringAsync();
                }
                else
                {
                    return 20; //error //server error
                }

            }
            catch (Exception ex)
            {
                var MessageVal = ex.Message;
                if (!await new Connections(content).IsConnectionSuccess())
                {
                    if (!await new Connections(content).IsConnectionSuccessPingHost())
                    {
                        return 15;
                    }
                    else
                    {
                        return 10;
                    }
                }
                else
                {
                    return 10;
                }
            }
        }
        /// <summary>
        /// Appends PhoneNumber straight to Url and sends a GET. A 200 reply becomes ResettingModel,
        /// and every other outcome returns false whatever the Connections checks report.
        /// </summary>
        public async Task<object> SendReSetting(string Url, string PhoneNumber, HttpMethod _HttpMethod, int TaskDuration)
        {
            try
            {
                var formContent = Url + PhoneNumber;
                var http = new HttpClient();
                HttpResponseMessage resultResponse = await http.GetAsync(formContent);
                ProvideMainBookingDetails.AllReadClient.Add(http);
                if (resultResponse.IsSuccessStatusCode && resultResponse.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    return JsonConvert.DeserializeObject<ResettingModel>(await resultResponse.Content.ReadAsStringAsync());
                }
                else
                {
                    if (!await new Connections(content).IsConnectionSuccess())
                    {
                        if (!await new Connections(content).IsConnectionSuccessPingHost())
                        {
                            return false;
                        }

                    }

                }

            }
            catch (System.Exception ex)
            {
                var MessageVal = ex.Message;
                if (!await new Connections(content).IsConnectionSuccess())
                {
                    if (!await new Connections(content).IsConnectionSuccessPingHost())
                    {
                        return false;
                    }
                }

            }
            return false;
        }
        /// <summary>
        /// Posts the registration fields as a form and returns SaveProfileRespones for a 200 reply,
        /// otherwise false. There are no alerts, and the client is not recorded in AllReadClient.
        /// </summary>
        public async Task<object> SaveNewUserProfile(string Url, ClassisRegCustomer RegCustomer, HttpMethod _HttpMethod, int TaskDuration = 0)
        {
            try
            {
                var keyValues = new Dictionary<string, string>
                                {
                                    {"Name",RegCustomer.Profile_Name},
                                    {"Sex",RegCustomer.Profile_Sex},
                                    {"vpassword",RegCustomer.Password},
                                    {"vusername",RegCustomer.Username},
                                    {"Phone",RegCustomer.Profile_Phone},
                                    {"Email",RegCustomer.Profile_Email},
                                    {"Next_Of_Kin_Name",RegCustomer.Profile_Next_Of_Kin_Name},
                                    {"Next_Of_Kin_Addy",RegCustomer.Profile_Next_Of_Kin_Addy},
                                    {"dob",RegCustomer.DateOfBirth}
                                };
                string uri = Url;
                var formContent = new FormUrlEncodedContent(keyValues);
                HttpResponseMessage resultResponse = await new HttpClient().PostAsync(uri, formContent);
                if (resultResponse.IsSuccessStatusCode && resultResponse.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    return JsonConvert.DeserializeObject<SaveProfileRespones>(await resultResponse.Content.ReadAsStringAsync());
                }
            }
            catch (System.Exception ex)
            {
                var MessageVal = ex.Message;
            }
            return false;
        }
        /// <summary>
        /// Posts the same profile fields plus CustomerID. Here vusername carries Profile_Phone
        /// rather than Username, and the password key is sent as vPassword. Result handling matches
        /// SaveNewUserProfile: SaveProfileRespones on 200, otherwise false.
        /// </summary>
        public async Task<object> SaveUpdateNewUserProfile(string Url, ClassisRegCustomer RegCustomer, HttpMethod _HttpMethod, int TaskDuration)
        {
            try
            {
                var keyValues = new Dictionary<string, string>
                                {
                                    {"Name",RegCustomer.Profile_Name},
                                    {"Sex",RegCustomer.Profile_Sex},
                                    {"vPassword",RegCustomer.Password},
                                    {"vusername",RegCustomer.Profile_Phone},
                                    {"Phone",RegCustomer.Profile_Phone},
                                    {"Email",RegCustomer.Profile_Email},
                                    {"Next_Of_Kin_Name",RegCustomer.Profile_Next_Of_Kin_Name},
                                    {"Next_Of_Kin_Addy",RegCustomer.Profile_Next_Of_Kin_Addy},
                                    {"dob",RegCustomer.DateOfBirth},
                                    {"CustomerID",RegCustomer.CustomerID}
                                };
                string uri = Url;
                var formContent = new FormUrlEncodedContent(keyValues);
                HttpResponseMessage resultResponse = await new HttpClient().PostAsync(uri, formContent);
                if (resultResponse.IsSuccessStatusCode && resultResponse.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    return JsonConvert.DeserializeObject<SaveProfileRespones>(await resultResponse.Content.ReadAsStringAsync());
                }
            }
            catch (System.Exception ex)
            {
                var MessageVal = ex.Message;
            }
            return false;
        }
        /// <summary>
        /// Posts vpassword, Phone and CustomerID as a form. Returns SaveProfileRespones on 200 and
        /// false otherwise, without alerts.
        /// </summary>
        public async Task<object> UpdatePassword(string Url, string Password, string phone, string CustomerID, HttpMethod _HttpMethod, int TaskDuration = 0)
        {
            try
            {
                var keyValues = new Dictionary<string, string>
                                {
                                    {"vpassword",Password},
                                    {"Phone",phone},
                                    {"CustomerID",CustomerID}
                                };
                string uri = Url;
                var formContent = new FormUrlEncodedContent(keyValues);
                HttpResponseMessage resultResponse = await new HttpClient().PostAsync(uri, formContent);
                if (resultResponse.IsSuccessStatusCode && resultResponse.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    return JsonConvert.DeserializeObject<SaveProfileRespones>(await resultResponse.Content.ReadAsStringAsync());
                }

            }
            catch (System.Exception ex)
            {
                var MessageVal = ex.Message;
            }
            return false;
        }
        /// <summary>
        /// Returns MobileAdvertModel on a 200 reply and null for any other outcome; no alert is
        /// shown.
        /// </summary>
        public async Task<object> GetAdvertUri(string Url, HttpMethod _HttpMethod, int TaskDuration)
        {
            try
            {
                string uri = Url;
                HttpClient httpClient = new HttpClient();
                HttpResponseMessage resultResponse = await httpClient.GetAsync(uri);
                ProvideMainBookingDetails.AllReadClient.Add(httpClient);
                if (resultResponse.IsSuccessStatusCode && resultResponse.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    var resultJson = await resultResponse.Content.ReadAsStringAsync();
                    return JsonConvert.DeserializeObject<MobileAdvertModel>(resultJson);
                }
                else
                {
                    if (!await new Connections(content).IsConnectionSuccess())
                    {
                        if (!await new Connections(content).IsConnectionSuccessPingHost())
                        {

                        }
                    }

                }

            }
            catch (System.Exception ex)
            {
                var MessageVal = ex.Message;
                if (!await new Connections(content).IsConnectionSuccess())
                {
                    if (!await new Connections(content).IsConnectionSuccessPingHost())
                    {

                    }
                }

            }
            return null;
        }


        /// <summary>
        /// Appends the query itself, so Url must end with '?' or '&amp;'. Each value goes through
        /// Uri.EscapeDataString and a null becomes empty; for example, phone "+234 80" is sent as
        /// %2B234%2080, so the '+' is not read as a space. The CustomerID argument travels as
        /// VerificationCode. Returns AppUpdate on 200, otherwise false.
        /// </summary>
        public async Task<object> UpdatePassword1(string Url, string Password, string phone, string CustomerID, HttpMethod _HttpMethod, int TaskDuration = 0)
        {
            try
            {
                Url = Url + "Phone=" + Uri.EscapeDataString(phone ?? "") + "&VerificationCode=" + Uri.EscapeDataString(CustomerID ?? "") + "&NewPassword=" + Uri.EscapeDataString(Password ?? "");

                var http = new HttpClient();
                HttpResponseMessage resultResponse = await http.GetAsync(Url);
                ProvideMainBookingDetails.AllReadClient.Add(http);
                if (resultResponse.IsSuccessStatusCode && resultResponse.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    return JsonConvert.DeserializeObject<AppUpdate>(await resultResponse.Content.ReadAsStringAsync());
                }
                else
                {
                    if (!await new Connections(content).IsConnectionSuccess())
                    {
                        if (!await new Connections(content).IsConnectionSuccessPingHost())
                        {
                        }
                    }

                }

            }
            catch (System.Exception ex)
            {
                var MessageVal = ex.Message;
                if (!await new Connections(content).IsConnectionSuccess())
                {
                    if (!await new Connections(content).IsConnectionSuccessPingHost())
                    {
                    }
                }

            }
            return false;
        }

        /// <summary>
        /// Fetches any image URI with the shared _httpClient. Returns the bytes on 200 and null for
        /// other statuses, malformed URIs or network errors.
        /// </summary>
        public async Task<byte[]> DownloadImageAsync(string uri)
        {
            string uri2 = uri;
            try
            {
                var imageUri = new Uri(uri2);
                using (var httpResponse = await _httpClient.GetAsync(imageUri))
                {
                    if (httpResponse.IsSuccessStatusCode && httpResponse.StatusCode == System.Net.HttpStatusCode.OK)
                    {
                        return await httpResponse.Content.ReadAsByteArrayAsync();
                    }
                    else
                    {
                        return null;
                    }
                }
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        /// <summary>
        /// Posts the six device fields as a form. A 200 reply becomes RegMobileReturn, and every
        /// other outcome returns null without an alert.
        /// </summary>
        public async Task<object> PostUserPhoneDetailsUri(string Url, HttpMethod _HttpMethod, ApiServiceModel.Shared.PhoneDetails Data)
        {
            try
            {
                string uri = Url;
                var serialized = JsonConvert.SerializeObject(Data);

                var keyValues = new Dictionary<string, string>
                                {
                                    {"AppVersion",Data.AppVersion},
                                    {"CustomerID",Data.CustomerID},
                                    {"DeviceID",Data.DeviceID},
                                    {"DeviceType",Data.DeviceType},
                                    {"DeviceTypeID",Data.DeviceTypeID},
                                    {"OSVersion",Data.OSVersion}
                                };
                var formContent = new FormUrlEncodedContent(keyValues);
                var http = new HttpClient();
                HttpResponseMessage resultResponse = await http.PostAsync(uri, formContent);
                ProvideMainBookingDetails.AllReadClient.Add(http);
                if (resultResponse.IsSuccessStatusCode && resultResponse.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    return JsonConvert.DeserializeObject<RegMobileReturn>(await resultResponse.Content.ReadAsStringAsync());
                }
                else
                {
                    if (!await new Connections(content).IsConnectionSuccess())
                    {
                        if (!await new Connections(content).IsConnectionSuccessPingHost())
                        {
                        }
                    }

                }
                return null;
            }

            catch (System.Exception ex)
            {
                var MessageVal = ex.Message;
                if (!await new Connections(content).IsConnectionSuccess())
                {
                    if (!await new Connections(content).IsConnectionSuccessPingHost())
                    {
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Appends deviceType directly to uri and returns the 200 body unparsed, or null on any
        /// failure. It uses the shared _httpClient, so nothing is added to AllReadClient.
        /// </summary>
        public async Task<object> AppUpdateAsync(string uri, string deviceType)
        {
            string uri2 = uri + deviceType;
            try
            {
                var imageUri = new Uri(uri2);
                using (var httpResponse = await _httpClient.GetAsync(imageUri))
                {
                    if (httpResponse.IsSuccessStatusCode && httpResponse.StatusCode == System.Net.HttpStatusCode.OK)
                    {
                        return await httpResponse.Content.ReadAsStringAsync();
                    }
                    else
                    {
                        return null;
                    }
                }
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        /// <summary>
        /// Disposes every client in the static list and then empties it.
        /// </summary>
        public static void RemoveAllReadClient()
        {
            int n = AllReadClient.Count;
            // Clients enter the list only after their request has returned, so requests still in
            // flight are not disposed here. Their clients are added afterwards and stay in the
            // list until the next call.
            foreach (HttpClient client in AllReadClient.ToArray())
            {
                client.Dispose();
            }
            // Clearing removes the disposed clients, so a later call does not dispose them again.
            AllReadClient.Clear();
        }
    }
}
