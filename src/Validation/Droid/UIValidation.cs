/*
 * Keeps the app's local state in small text files under the ApplicationData folder and bundles
 * Android helpers for formatting, input checks, sharing, maps, permissions and device
 * registration. SetAllUserDrivers creates each state file with a default when it is missing, and
 * every Save method writes only to a file that already exists, so seeding has to run before any
 * save can succeed. Settings, locations and terminals are stored as JSON through Newtonsoft.Json,
 * while trips and upcoming bookings are stored one per line as (Key@value) groups that the Get,
 * Valid and Remove methods split apart again. The instance field documents supplies the folder for
 * every file method, and the static members hold models and flags shared by all instances. Most
 * methods catch every exception and report failure as false, null, empty text or a default value
 * rather than throwing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Android;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.Gms.Maps.Model;
using Android.Locations;
using Android.Net;
using Android.OS;
using Android.Text;
using ApiServiceModel.Shared;
using ApiServices.Droid;
using DialogPicker.Droid;
using Model.Droid;
using Newtonsoft.Json;


namespace Validation.Droid
{
    /// <summary>
    /// The per-instance state is the folder path, a reseed guard, a parse target and the scratch
    /// fields the line parsers overwrite, so callers such as RegisterDevice and OpenAppRating
    /// construct a fresh instance for a single call.
    /// </summary>
    public class UIValidation
    {
        /// <summary>
        /// Resolved once per instance from SpecialFolder.ApplicationData; every file name below is
        /// combined with this path, so all files handled by one instance live in the same folder.
        /// SignOut recreates SpecialFolder.Personal, which is a different enum value.
        /// </summary>
        string documents = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);

        public static string MapMessage1 = "Get more information about your selected trip route";
        public static string MapMessage = "Would you like to get more information about selected route";

        /// <summary>
        /// Static members belong to the type, not to an instance, so a value set here is visible to
        /// every piece of code that creates its own UIValidation, and it lasts until the process
        /// ends.
        /// </summary>
        public static RouteForCurrentBookingLocation Data { get; set; }
        public static byte[] fileBytes { get; set; }
        public static AllTerminalsAndRouteModels AllTerminalsAndRouteModels;
        public static BusAvailableDetails RouteVehicleType { get; set; }
        public static IList<TermsAndCondition> TermsAndConditions;
        public static CouponModel PassegersCouponSettings;
        public static ClassicGoogleMapRespones RouteSummary;
        public static Coupon CouponSettings;
       public static ClassicGeneralSettingsModel Settings;

        /// <summary>
        /// Like the models above, these flags live for the whole process and are shared by every
        /// instance; each starts as false.
        /// </summary>
        public static  bool IsBookingProcessing=false;
        public static bool IsalignLayoutRight = false;
        public static bool ChildBookingIsEnabled = false;

        public static bool IsOnReumeSplash = false;

        List<ResolveInfo> otherApps;

        /// <summary>
        /// Guards the catch block of SetAllUserDrivers so one failure starts at most one
        /// wipe-and-reseed pass; it is set before that pass and cleared in finally, so a later,
        /// independent call can retry again.
        /// </summary>
        bool isReseeding = false;

        public static string DsCurrency(string Amount)
        {
            var amount = Convert.ToDouble(Amount);
            // The alignment of 0 adds no padding, so only the n format matters; in a culture whose
            // decimal separator is a comma, ".00" never appears and the decimals are kept.
            var moneyFormat = string.Format("{0, 0:n}", amount);
            var AmountForInpute = moneyFormat.Replace(".00", "");
            return AmountForInpute;
        }

        public static string DsCurrency(double Amount)
        {
            var amount = Convert.ToDouble(Amount);
            var moneyFormat = string.Format("{0, 0:n}", amount);
            var AmountForInpute = moneyFormat.Replace(".00", "");
            return AmountForInpute;
        }

        /// <summary>
        /// Formats the decimal directly without a trip through double; n still rounds to two
        /// decimals, so 99.999m gives "100.00" and then "100".
        /// </summary>
        public static string DsCurrency(decimal Amount)
        {
            var amount =  Amount;
            var moneyFormat = string.Format("{0, 0:n}", amount);
            var AmountForInpute = moneyFormat.Replace(".00", "");
            return AmountForInpute;
        }

        /// <summary>
        /// True when double.TryParse accepts the text under the current culture, whose default
        /// style allows a sign, group separators, a decimal point and an exponent, so "1,200.50"
        /// and "-3e2" both pass in an English culture. A null argument makes the ToString call
        /// throw to the caller.
        /// </summary>
        public bool IsValidAmount(string Amount)
        {
            double s;
            if (double.TryParse(Amount.ToString(), out s))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Accepts text that starts with a plus sign, continues with digits, spaces, dots or
        /// hyphens, may hold one parenthesised group, and ends in a digit. Example: "+1 (555)
        /// 010-0100" matches, while "5550100" fails because it lacks the plus. A null argument
        /// makes Match throw to the caller.
        /// </summary>
        public bool IsValidPhoneNumber(string PhoneNumber)
        {
            // The pattern is anchored at both ends, so any text before the plus or after the final
            // digit, including a trailing space, makes the match fail.
            var maillformat = new Regex(@"^\+(\d[\d-. ]+)?(\([\d-. ]+\))?[\d-. ]+\d$").
            Match(PhoneNumber);

            if (maillformat.Success)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Case-insensitive test for a local part, an @, a domain and a final label of two to four
        /// letters, so a six-letter final label fails. A null email makes IsMatch throw inside the
        /// try, which returns false.
        /// </summary>
        public bool IsValidEmailAddress(string email)
        {
            try
            {

                // Anchored at both ends, so leading or trailing spaces fail the match; letters in
                // the pattern are upper case and RegexOptions.IgnoreCase lets lower case through.
                string pattern = @"^[A-Z0-9._%+-]+@[A-Z0-9.-]+\.[A-Z]{2,4}$";

                var regex = new Regex(pattern,RegexOptions.IgnoreCase);

                return regex.IsMatch(email);

            }
            catch (Exception w)
            {
                return false;
            }
        }

        /// <summary>
        /// Out target for the Boolean.TryParse calls in IsRegisterd and IsTripEmpty; both methods
        /// share it, and it keeps whatever the last parse produced.
        /// </summary>
        bool validation;
        /// <summary>
        /// Reads IsRegister.txt and returns true only when its text parses as the boolean true;
        /// Boolean parsing ignores case and surrounding whitespace, so "True" also counts. A
        /// missing file, blank text, "false", any other text or a read error all give false.
        /// SetAllUserDrivers seeds "false" and EditFirstRegister writes "true".
        /// </summary>
        public bool IsRegisterd(Activity content)
        {
            try
            {
                var text = "";
                // The path is rebuilt and the file re-read on each call, so the answer always
                // reflects the file's current content rather than a cached value.
                var tokenFile = Path.Combine(documents, "IsRegister.txt");
                if (File.Exists(tokenFile))
                {
                    text = File.ReadAllText(tokenFile);
                }

                if (string.IsNullOrEmpty(text) || string.IsNullOrWhiteSpace(text))
                {
                    return false;
                }
                else
                {
                    if (Boolean.TryParse(text, out validation))
                    {
                        if (Boolean.Parse(text))
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }

                }
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Interprets Trips.txt: a missing or empty file gives false, boolean text gives its own
        /// value, and any non-boolean text gives true. SetAllUserDrivers seeds "false" and SaveTrip
        /// replaces it with trip lines, so the result becomes true once trip lines have been saved.
        /// </summary>
        public bool IsTripEmpty(Activity content)
        {
            try
            {
                var text = "";
                var tokenFile = Path.Combine(documents, "Trips.txt");
                if (File.Exists(tokenFile))
                {
                    text = File.ReadAllText(tokenFile);
                }

                if (string.IsNullOrEmpty(text))
                {
                    return false;
                }
                if (!string.IsNullOrEmpty(text))
                {

                    if (Boolean.TryParse(text, out validation))
                    {
                        if (Boolean.Parse(text))
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        // Trip lines written by SaveTrip are not booleans, so reaching this branch
                        // means the file holds saved records.
                        return true;
                    }
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Builds a maps web address with the first pair as start and the second pair as
        /// destination, sends it with ActionView and pins it with SetClassName to the Google Maps
        /// app's activity. If that app is missing, StartActivity throws ActivityNotFoundException
        /// and the method returns false instead of opening a browser.
        /// </summary>
        public bool ShowDirections(Activity content, double latitude, double longitude, double latitude1, double longitude1)
        {

            try
            {
                // The doubles are concatenated with their default ToString, so the coordinates
                // appear exactly as the current culture formats them.
                var data = Android.Net.Uri.Parse("http://maps.google.com/maps?" +
                                   "saddr=" + latitude + "," + longitude + "&daddr=" +
                                   latitude1 + "," + longitude1);
                var intent = new Intent(Intent.ActionView,data);
                intent.SetClassName("com.google.android.apps.maps", "com.google.android.maps.MapsActivity");
                content.StartActivity(intent);

                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Returns every line of IsLoactionQUERY.txt, blank lines included, as
        /// SaveLoactionNotifying wrote them; SetAllUserDrivers seeds the single line "true". A
        /// missing or blank file gives an empty list and a read error gives null, so callers must
        /// handle both results.
        /// </summary>
        public List<string> IsNotifyLocation(Activity content)
        {
            try
            {

                List<string> result = new List<string>();
                var text = "";
                var tokenFile = Path.Combine(documents, "IsLoactionQUERY.txt");
                if (File.Exists(tokenFile))
                {
                    text = File.ReadAllText(tokenFile);
                }

                // The file is read twice: once as a whole to test for blank content, then line by
                // line to build the list.
                if (!string.IsNullOrEmpty(text) && !string.IsNullOrWhiteSpace(text))
                {
                    foreach (string eachLine in System.IO.File.ReadLines(tokenFile))
                    {
                        result.Add(eachLine.ToString());
                    }
                }

                return result;
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Same pattern as IsNotifyLocation for QueryLastBooking.txt, which SetAllUserDrivers seeds
        /// with DateTime.Now.ToString() in the current culture; callers get the raw lines and must
        /// parse any date themselves in a matching culture.
        /// </summary>
        public List<string> GetLastActionDate(Activity content)
        {
            try
            {

                List<string> result = new List<string>();
                var text = "";
                var tokenFile = Path.Combine(documents, "QueryLastBooking.txt");
                if (File.Exists(tokenFile))
                {
                    text = File.ReadAllText(tokenFile);
                }

                if (!string.IsNullOrEmpty(text) && !string.IsNullOrWhiteSpace(text))
                {
                    foreach (string eachLine in System.IO.File.ReadLines(tokenFile))
                    {
                        result.Add(eachLine.ToString());
                    }
                }

                return result;
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Reports whether the general settings file holds text that Json.NET deserializes into
        /// ClassicGeneralSettingsModel without throwing; the object itself is discarded. The seeded
        /// file is empty, so the result stays false until SaveAppSettings stores content. There is
        /// no await, so the method runs synchronously and returns an already completed task.
        /// </summary>
        public async Task<bool> IsAppSettingsReady(Activity content)
        {
            try
            {
                var text = "";
                // The file name comes from the constant AppSettings, the same one used by
                // SaveAppSettings, GetAllAppSettings and SetAllUserDrivers, so all four refer to
                // one file.
                var tokenFile = Path.Combine(documents, PELVETECDatabaseFile.AppSettings);
                if (File.Exists(tokenFile))
                {
                    text = File.ReadAllText(tokenFile);
                }

                if (!string.IsNullOrEmpty(text) && !string.IsNullOrWhiteSpace(text))
                {
                    try
                    {
                        // Only the absence of an exception matters here; Json.NET ignores missing
                        // and extra properties by default, so partial JSON still counts as ready.
                        var model = JsonConvert.DeserializeObject<ClassicGeneralSettingsModel>(text);
                        return true;
                    }
                    catch (Exception ex)
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                return false;
            }
        }


        /// <summary>
        /// Same readiness test as IsAppSettingsReady, applied to the AppBookingSettings file and
        /// the AllTerminalsAndRouteModels type; the file starts empty, so false until
        /// SaveAppBookingSettings stores JSON.
        /// </summary>
        public async Task<bool> IsAppBookingSettingsReady(Activity content)
        {
            try
            {
                var text = "";
                var tokenFile = Path.Combine(documents, PELVETECDatabaseFile.AppBookingSettings);
                if (File.Exists(tokenFile))
                {
                    text = File.ReadAllText(tokenFile);
                }

                if (!string.IsNullOrEmpty(text) && !string.IsNullOrWhiteSpace(text))
                {
                    try
                    {
                        var model = JsonConvert.DeserializeObject<AllTerminalsAndRouteModels>(text);
                        return true;
                    }
                    catch (Exception ex)
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Same readiness test for the AppCouponSettings file and the Coupon type; false for the
        /// seeded empty file, a missing file, bad JSON or a read error.
        /// </summary>
        public async Task<bool> IsAppCouponSettingsReady(Activity content)
        {
            try
            {
                var text = "";
                var tokenFile = Path.Combine(documents, PELVETECDatabaseFile.AppCouponSettings);
                if (File.Exists(tokenFile))
                {
                    text = File.ReadAllText(tokenFile);
                }

                if (!string.IsNullOrEmpty(text) && !string.IsNullOrWhiteSpace(text))
                {
                    try
                    {
                        var model = JsonConvert.DeserializeObject<Coupon>(text);
                        return true;
                    }
                    catch (Exception ex)
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Unlike the JSON checks, this compares raw text: the file counts as finalized when it
        /// contains the constant AppFinaliziSettings1 anywhere. The Equals and StartsWith tests are
        /// both implied by Contains, so Contains alone decides the outcome. The seeded file is
        /// empty and gives false.
        /// </summary>
        public async Task<bool> IsAppFinalizingSettings(Activity content)
        {
            try
            {
                var text = "";
                var tokenFile = Path.Combine(documents, PELVETECDatabaseFile.AppFinaliziSettings);
                if (File.Exists(tokenFile))
                {
                    text = File.ReadAllText(tokenFile);
                }

                if (!string.IsNullOrEmpty(text) && !string.IsNullOrWhiteSpace(text))
                {
                    try
                    {
                        if (text.Equals(PELVETECDatabaseFile.AppFinaliziSettings1) || text.Contains(PELVETECDatabaseFile.AppFinaliziSettings1) || text.StartsWith(PELVETECDatabaseFile.AppFinaliziSettings1))
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    catch (Exception ex)
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Overwrites the finalizing file with value, reads it back and returns true only when the
        /// stored text equals AppFinaliziSettings1 exactly; any other value is still written but
        /// reported as false. This exact match is stricter than the Contains test in
        /// IsAppFinalizingSettings. The file must already exist, which SetAllUserDrivers ensures.
        /// </summary>
        public async Task<bool> SaveAppFinalizingSettings(Activity content, string value)
        {
            try
            {
                if (Directory.Exists(documents))
                {
                    var fileAddress = Path.Combine(documents.ToString(), PELVETECDatabaseFile.AppFinaliziSettings);
                    // A missing file returns false rather than being created here; creating the
                    // files is left to SetAllUserDrivers, and the same rule holds for every save
                    // below.
                    if (File.Exists(fileAddress))
                    {
                        // WriteAllText replaces the whole file on each call, so the value written
                        // second is what remains; the same pair of writes appears in the other
                        // saves.
                        File.WriteAllText(fileAddress, "");
                        File.WriteAllText(fileAddress, value);

                        // The read-back lets the method judge what actually reached the file
                        // rather than the argument it was given.
                        var text1 = File.ReadAllText(fileAddress);
                        if (!string.IsNullOrEmpty(text1) && !string.IsNullOrWhiteSpace(text1))
                        {
                            try
                            {
                                if (text1.Equals(PELVETECDatabaseFile.AppFinaliziSettings1))
                                {
                                    return true;
                                }
                                else
                                {
                                    return false;
                                }
                            }
                            catch (Exception ex)
                            {
                                return false;
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Stores the raw coupon JSON string, then validates the stored text by deserializing it as
        /// Coupon; malformed JSON is still left in the file, but the method returns false and
        /// IsAppCouponSettingsReady will report false for it as well.
        /// </summary>
        public async Task<bool> SaveAppCouponSettings(Activity content, string value)
        {
            try
            {
                if (Directory.Exists(documents))
                {
                    var fileAddress = Path.Combine(documents.ToString(), PELVETECDatabaseFile.AppCouponSettings);
                    if (File.Exists(fileAddress))
                    {
                        File.WriteAllText(fileAddress, "");
                        File.WriteAllText(fileAddress, value);

                        var text1 = File.ReadAllText(fileAddress);
                        if (!string.IsNullOrEmpty(text1) && !string.IsNullOrWhiteSpace(text1))
                        {
                            try
                            {
                                var model = JsonConvert.DeserializeObject<Coupon>(text1);
                                return true;
                            }
                            catch (Exception ex)
                            {
                                return false;
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Same store-then-validate sequence for booking settings with the
        /// AllTerminalsAndRouteModels type; GetAppBookingSettings later reads the same file.
        /// </summary>
        public async Task<bool> SaveAppBookingSettings(Activity content, string value)
        {
            try
            {
                if (Directory.Exists(documents))
                {
                    var fileAddress = Path.Combine(documents.ToString(), PELVETECDatabaseFile.AppBookingSettings);
                    if (File.Exists(fileAddress))
                    {
                        File.WriteAllText(fileAddress, "");
                        File.WriteAllText(fileAddress, value);

                        var text1 = File.ReadAllText(fileAddress);
                        if (!string.IsNullOrEmpty(text1) && !string.IsNullOrWhiteSpace(text1))
                        {
                            try
                            {
                                var model = JsonConvert.DeserializeObject<AllTerminalsAndRouteModels>(text1);
                                return true;
                            }
                            catch (Exception ex)
                            {
                                return false;
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Same store-then-validate sequence for the general settings with the
        /// ClassicGeneralSettingsModel type; a blank value is written but returns false.
        /// </summary>
        public async Task<bool> SaveAppSettings(Activity content, string value)
        {
            try
            {
                if (Directory.Exists(documents))
                {
                    

                    var fileAddress = Path.Combine(documents.ToString(), PELVETECDatabaseFile.AppSettings);
                    if (File.Exists(fileAddress))
                    {
                        File.WriteAllText(fileAddress, "");
                        File.WriteAllText(fileAddress, value);

                        var text1 = File.ReadAllText(fileAddress);
                        if (!string.IsNullOrEmpty(text1) && !string.IsNullOrWhiteSpace(text1))
                        {
                            try
                            {
                                var model = JsonConvert.DeserializeObject<ClassicGeneralSettingsModel>(text1);
                                return true;
                            }
                            catch (Exception ex)
                            {
                                return false;
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }

                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Reads the coupon file and deserializes it into a Coupon. Null comes back for a missing
        /// folder or file, blank text, malformed JSON or any I/O error, so null means no usable
        /// settings rather than a specific failure.
        /// </summary>
        public async Task<Coupon> GetAppCouponSettings(Activity content)
        {
            try
            {
                if (Directory.Exists(documents))
                {
                    var fileAddress = Path.Combine(documents.ToString(), PELVETECDatabaseFile.AppCouponSettings);
                    if (File.Exists(fileAddress))
                    {
                        var text1 = File.ReadAllText(fileAddress);
                        if (!string.IsNullOrEmpty(text1) && !string.IsNullOrWhiteSpace(text1))
                        {
                            try
                            {
                                var model = JsonConvert.DeserializeObject<Coupon>(text1);
                                return model;
                            }
                            catch (Exception ex)
                            {
                                return null;
                            }
                        }
                        else
                        {
                            return null;
                        }
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Same read pattern as GetAppCouponSettings for the booking settings file, returning the
        /// AllTerminalsAndRouteModels stored by SaveAppBookingSettings, or null.
        /// </summary>
        public async Task<AllTerminalsAndRouteModels> GetAppBookingSettings(Activity content)
        {
            try
            {
                if (Directory.Exists(documents))
                {
                    var fileAddress = Path.Combine(documents.ToString(), PELVETECDatabaseFile.AppBookingSettings);
                    if (File.Exists(fileAddress))
                    {
                        var text1 = File.ReadAllText(fileAddress);
                        if (!string.IsNullOrEmpty(text1) && !string.IsNullOrWhiteSpace(text1))
                        {
                            try
                            {
                                var model = JsonConvert.DeserializeObject<AllTerminalsAndRouteModels>(text1);
                                return model;
                            }
                            catch (Exception ex)
                            {
                                return null;
                            }
                        }
                        else
                        {
                            return null;
                        }
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Same read pattern for the general settings file, returning the model stored by
        /// SaveAppSettings, or null when nothing usable is stored.
        /// </summary>
        public async Task<ClassicGeneralSettingsModel> GetAllAppSettings(Activity content)
        {
            try
            {
                if (Directory.Exists(documents))
                {
                    var fileAddress = Path.Combine(documents.ToString(), PELVETECDatabaseFile.AppSettings);
                    if (File.Exists(fileAddress))
                    {
                        var text1 = File.ReadAllText(fileAddress);
                        if (!string.IsNullOrEmpty(text1) && !string.IsNullOrWhiteSpace(text1))
                        {
                            try
                            {
                                var model = JsonConvert.DeserializeObject<ClassicGeneralSettingsModel>(text1);
                                return model;
                            }
                            catch (Exception ex)
                            {
                                return null;
                            }
                        }
                        else
                        {
                            return null;
                        }
                    }
                    else
                    {
                        return null;
                    }

                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Treats the parent of CacheDir as the app's private data root and deletes each entry in
        /// it recursively through DeleteDir, except the entry named lib. A failure inside one entry
        /// does not stop the loop over the others, and every exception is swallowed, so the caller
        /// cannot tell a partial wipe from a full one.
        /// </summary>
        public static void ClearApplicationData(Activity content)

        {
            try
            {
                // CacheDir.Parent is the parent folder's path text; a Java File is built from it
                // so the entries can be listed by name.
                var cache = new Java.IO.File(content.CacheDir.Parent);
                if (cache.Exists())
                {
                    foreach (var s in cache.List())
                    {
                        // The lib entry is left in place; in an Android app's data folder it
                        // points at the app's native libraries.
                        if (!s.Equals("lib"))
                        {
                            DeleteDir(new Java.IO.File(cache, s));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }


        /// <summary>
        /// Depth-first delete: for a directory each child is deleted first, and the first failure
        /// stops the walk and returns false with the remaining children left in place; then the
        /// entry itself is deleted and Java's File.delete result is returned. A plain file skips
        /// the loop and is deleted directly.
        /// </summary>
        public static bool DeleteDir(Java.IO.File dir)
        {
            try
            {
                if (dir != null && dir.IsDirectory)
                {
                    // List returns names only, so each child is rebuilt as a File relative to dir
                    // before the recursive call.
                    var children = dir.List();
                    for (var i = 0; i < children.Length; i++)
                    {
                        var success = DeleteDir(new Java.IO.File(dir, children[i]));
                        if (!success)
                        {
                            return false;
                        }
                    }
                }

                return dir.Delete();
            }
            catch (Exception ex)
            {
                return dir.Delete();
            }
        }

        

        /// <summary>
        /// Deletes the direct children of CacheDir one by one and returns false at the first one
        /// that cannot be deleted; Java's File.delete refuses a non-empty directory, so a cache
        /// subfolder with contents stops the loop. Unlike DeleteCacheDir, CacheDir itself is kept.
        /// An exception also yields false.
        /// </summary>
        public bool ClearCache(Activity content)
        {
            try
            {
                var dir = content.CacheDir;
                foreach (var f in dir.ListFiles())
                {
                    if (!f.Delete())
                    {
                        return false;
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
            }

            return false;
        }

        /// <summary>
        /// Removes the whole cache tree, CacheDir included, through DeleteCacheDir; its boolean
        /// result is ignored and any exception is swallowed, so callers get no signal either way.
        /// </summary>
        public static void DeleteCache(Android.Content.Context context)
        {
            try
            {
                var dir = context.CacheDir;
                DeleteCacheDir(dir);
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Recursive delete that, unlike DeleteDir, also checks IsFile: a directory is emptied
        /// child by child and then deleted, a file is deleted, and anything else, including a null
        /// or nonexistent path, returns false. The first failing child stops the walk.
        /// </summary>
        public static bool DeleteCacheDir(Java.IO.File dir)
        {
            try
            {
                if (dir != null && dir.IsDirectory)
                {
                    // Names from List are turned back into File objects relative to dir so the
                    // recursion receives full paths.
                    var children = dir.List();
                    for (var i = 0; i < children.Length; i++)
                    {
                        var success = DeleteCacheDir(new Java.IO.File(dir, children[i]));
                        if (!success)
                        {
                            return false;
                        }
                    }

                    return dir.Delete();
                }
                else if (dir != null && dir.IsFile)
                {
                    return dir.Delete();
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        #region AppLocationCalculate

        /// <summary>
        /// Groups the distance check used by IsLastBookingLocation; it holds only static members,
        /// so calls go through the type name.
        /// </summary>
        public struct AppLocationCalculate
        {
            /// <summary>
            /// Parses the new coordinates from strings and returns true when the distance to the
            /// old point is at most MaxDistance1. Parsing uses the current culture, so the strings
            /// must use its decimal separator; IsLastBookingLocation produces them with ToString in
            /// the same culture. Unparsable text makes double.Parse throw and the catch returns
            /// false.
            /// </summary>
            public static bool AccBrowserLoaction(string xlat, string ylon, double oldlat, double oldlng)
            {
                try
                {
                    var NewLat = double.Parse(xlat);
                    var NewLong = double.Parse(ylon);
                    // All four values are narrowed to float before the distance is computed; a
                    // float keeps about seven significant digits, which for coordinate values
                    // below 256 is a step of a couple of metres or less.
                    if (MeterDistanceBetweenPoints((float)oldlat, (float)oldlng, (float)NewLat, (float)NewLong) <= MaxDistance1)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                catch (Exception ex)
                {
                    return false;
                }
            }

            /// <summary>
            /// Threshold in metres for AccBrowserLoaction, compared with a less-or-equal test. It
            /// is a public static field, so any code can change it at run time and every later
            /// check uses the new value.
            /// </summary>
            public static double MaxDistance1 = 600.6530306533932;

            /// <summary>
            /// Spherical law of cosines: pk is degrees per radian, about 57.2958; t1 + t2 equals
            /// cos(lat_a)cos(lat_b)cos(lng_a - lng_b) by the cosine difference identity, t3 adds
            /// sin(lat_a)sin(lat_b), and Acos gives the central angle, which is multiplied by
            /// 6,366,000. Example: (6.000, 3.0) to (6.005, 3.0) gives 0.005 / 57.2958 = 8.73e-5
            /// rad, about 555 m, within MaxDistance1.
            /// </summary>
            public static double MeterDistanceBetweenPoints(float lat_a, float lng_a, float lat_b, float lng_b)
            {
                float pk = (float)(180.0 / 3.14159265);

                float a1 = lat_a / pk;
                float a2 = lng_a / pk;
                float b1 = lat_b / pk;
                float b2 = lng_b / pk;

                double t1 = Math.Cos(a1) * Math.Cos(a2) * Math.Cos(b1) * Math.Cos(b2);
                double t2 = Math.Cos(a1) * Math.Sin(a2) * Math.Cos(b1) * Math.Sin(b2);
                double t3 = Math.Sin(a1) * Math.Sin(b1);
                double tt = Math.Acos(t1 + t2 + t3);

                return 6366000 * tt;
            }
        }
        #endregion
        /// <summary>
        /// Returns the stored last location as a two-element array, latitude first and longitude
        /// second, as seeded with {0, 0} by SetAllUserDrivers and replaced by
        /// SaveAppLocationSettings; null for a missing folder or file, blank text, bad JSON or a
        /// read error.
        /// </summary>
        public async Task<double[]> GetAllAppLocationSettings(Activity content)
        {
            try
            {
                if (Directory.Exists(documents))
                {
                    var fileAddress = Path.Combine(documents.ToString(), PELVETECDatabaseFile.AppLastLocationSettings);
                    if (File.Exists(fileAddress))
                    {
                        var text1 = File.ReadAllText(fileAddress);
                        if (!string.IsNullOrEmpty(text1) && !string.IsNullOrWhiteSpace(text1))
                        {
                            try
                            {
                                var model = JsonConvert.DeserializeObject<Double[]>(text1);
                                return model;
                            }
                            catch (Exception ex)
                            {
                                return null;
                            }
                        }
                        else
                        {
                            return null;
                        }
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// True when NewLocation lies within MaxDistance1 of the stored last location, with index 0
        /// as latitude and 1 as longitude in both arrays. Until SaveAppLocationSettings runs, the
        /// stored point is the seeded (0, 0), so real positions far from it give false. A short
        /// array, missing file or bad JSON ends in false.
        /// </summary>
        public async Task<bool> IsLastBookingLocation(Activity content, double[] NewLocation)
        {
            try
            {
                if (Directory.Exists(documents))
                {
                    var fileAddress = Path.Combine(documents.ToString(), PELVETECDatabaseFile.AppLastLocationSettings);
                    if (File.Exists(fileAddress))
                    {
                        // Unlike the getters, the stored text is not tested for blank first; blank
                        // text deserializes to null, and the index access below then throws into
                        // the catch, giving false.
                        var model = JsonConvert.DeserializeObject<Double[]>(File.ReadAllText(fileAddress));

                        // NewLocation is turned into strings only so AccBrowserLoaction can parse
                        // it back; both steps use the current culture, so the decimal separator
                        // matches.
                        if (AppLocationCalculate.AccBrowserLoaction(NewLocation[0].ToString(), NewLocation[1].ToString(), model[0], model[1]))
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Serializes LastLocation to JSON in the last-location file exactly as given, so callers
        /// must keep the latitude-then-longitude order that IsLastBookingLocation reads. Returns
        /// false without writing if the file was never seeded.
        /// </summary>
        public async Task<bool> SaveAppLocationSettings(Activity content, double[] LastLocation)
        {
            try
            {
                if (Directory.Exists(documents))
                {
                    var fileAddress = Path.Combine(documents.ToString(), PELVETECDatabaseFile.AppLastLocationSettings);
                    if (File.Exists(fileAddress))
                    {
                        File.WriteAllText(fileAddress, "");
                        // Json.NET writes a JSON array such as [6.5,3.4], which
                        // GetAllAppLocationSettings and IsLastBookingLocation read back as
                        // double[].
                        File.WriteAllText(fileAddress, JsonConvert.SerializeObject(LastLocation));

                        var text1 = File.ReadAllText(fileAddress);
                        // Success is reported as soon as the write does not throw; the read-back
                        // text is not compared with what was written.
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Returns the list stored by SaveAppLocationState. The seeded file holds an empty JSON
        /// array, so a fresh install yields an empty list, while a missing file, blank text or
        /// malformed data yields null.
        /// </summary>
        public async Task<List<ItemPickModel>> GetAllAppLocationState(Activity content)
        {
            try
            {
                if (Directory.Exists(documents))
                {
                    var fileAddress = Path.Combine(documents.ToString(), PELVETECDatabaseFile.AppLocationState);
                    if (File.Exists(fileAddress))
                    {
                        var text1 = File.ReadAllText(fileAddress);
                        if (!string.IsNullOrEmpty(text1) && !string.IsNullOrWhiteSpace(text1))
                        {
                            try
                            {
                                var model = JsonConvert.DeserializeObject<List<ItemPickModel>>(text1);
                                return model;
                            }
                            catch (Exception ex)
                            {
                                return null;
                            }
                        }
                        else
                        {
                            return null;
                        }
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                return null;
            }
        }
       
        /// <summary>
        /// The departure and destination files share the DepartingLocationModel type and the same
        /// seeded empty array; only the file name differs, so a fresh install returns an empty list
        /// and unreadable data returns null.
        /// </summary>
        public async Task<List<DepartingLocationModel>> GetAllAppLocationDeparture(Activity content)
        {
            try
            {
                if (Directory.Exists(documents))
                {
                    var fileAddress = Path.Combine(documents.ToString(), PELVETECDatabaseFile.AppLocationDeparture);
                    if (File.Exists(fileAddress))
                    {
                        var text1 = File.ReadAllText(fileAddress);
                        if (!string.IsNullOrEmpty(text1) && !string.IsNullOrWhiteSpace(text1))
                        {
                            try
                            {
                                var model = JsonConvert.DeserializeObject<List<DepartingLocationModel>>(text1);
                                return model;
                            }
                            catch (Exception ex)
                            {
                                return null;
                            }
                        }
                        else
                        {
                            return null;
                        }
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Reads the destination counterpart of GetAllAppLocationDeparture from the
        /// AppLocationDestination file, written by SaveAppLocationDestination.
        /// </summary>
        public async Task<List<DepartingLocationModel>> GetAllAppLocationDestination(Activity content)
        {
            try
            {
                if (Directory.Exists(documents))
                {
                    var fileAddress = Path.Combine(documents.ToString(), PELVETECDatabaseFile.AppLocationDestination);
                    if (File.Exists(fileAddress))
                    {
                        var text1 = File.ReadAllText(fileAddress);
                        if (!string.IsNullOrEmpty(text1) && !string.IsNullOrWhiteSpace(text1))
                        {
                            try
                            {
                                var model = JsonConvert.DeserializeObject<List<DepartingLocationModel>>(text1);
                                return model;
                            }
                            catch (Exception ex)
                            {
                                return null;
                            }
                        }
                        else
                        {
                            return null;
                        }
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        /// <summary>
        /// Returns the terminal list stored by SaveAppTerminals; empty for the seeded array, null
        /// when the file is missing, blank or not valid JSON for List&lt;ClassicTerminalModel&gt;.
        /// </summary>
        public async Task<List<ClassicTerminalModel>> GetAllAppTerminals(Activity content)
        {
            try
            {
                if (Directory.Exists(documents))
                {
                    var fileAddress = Path.Combine(documents.ToString(), PELVETECDatabaseFile.AppTerminalLocation);
                    if (File.Exists(fileAddress))
                    {
                        var text1 = File.ReadAllText(fileAddress);
                        if (!string.IsNullOrEmpty(text1) && !string.IsNullOrWhiteSpace(text1))
                        {
                            try
                            {
                                var model = JsonConvert.DeserializeObject<List<ClassicTerminalModel>>(text1);
                                return model;
                            }
                            catch (Exception ex)
                            {
                                return null;
                            }
                        }
                        else
                        {
                            return null;
                        }
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        /// <summary>
        /// Replaces the location-state file with the serialized list; an empty list is stored as an
        /// empty JSON array, which reads back as an empty list rather than null.
        /// </summary>
        public async Task<bool> SaveAppLocationState(Activity content, List<ItemPickModel> LastLocationState)
        {
            try
            {
                if (Directory.Exists(documents))
                {
                    var fileAddress = Path.Combine(documents.ToString(), PELVETECDatabaseFile.AppLocationState);
                    if (File.Exists(fileAddress))
                    {
                        File.WriteAllText(fileAddress, "");
                        File.WriteAllText(fileAddress, JsonConvert.SerializeObject(LastLocationState));

                        var text1 = File.ReadAllText(fileAddress);
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Replaces the departure file with the serialized list; false when the folder or the
        /// seeded file is missing.
        /// </summary>
        public async Task<bool> SaveAppLocationDeparture(Activity content, List<DepartingLocationModel> LastLocationDeparting)
        {
            try
            {
                if (Directory.Exists(documents))
                {
                    var fileAddress = Path.Combine(documents.ToString(), PELVETECDatabaseFile.AppLocationDeparture);
                    if (File.Exists(fileAddress))
                    {
                        File.WriteAllText(fileAddress, "");
                        File.WriteAllText(fileAddress, JsonConvert.SerializeObject(LastLocationDeparting));

                        var text1 = File.ReadAllText(fileAddress);
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Writes the list to the destination file; the parameter name is the same one
        /// SaveAppLocationDeparture uses, but the target here is AppLocationDestination.
        /// </summary>
        public async Task<bool> SaveAppLocationDestination(Activity content, List<DepartingLocationModel> LastLocationDeparting)
        {
            try
            {
                if (Directory.Exists(documents))
                {
                    var fileAddress = Path.Combine(documents.ToString(), PELVETECDatabaseFile.AppLocationDestination);
                    if (File.Exists(fileAddress))
                    {
                        File.WriteAllText(fileAddress, "");
                        File.WriteAllText(fileAddress, JsonConvert.SerializeObject(LastLocationDeparting));

                        var text1 = File.ReadAllText(fileAddress);
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Replaces the terminal file with the serialized list that GetAllAppTerminals reads back;
        /// false when the file was never seeded.
        /// </summary>
        public async Task<bool> SaveAppTerminals(Activity content, List<ClassicTerminalModel> LastTerminals)
        {
            try
            {
                if (Directory.Exists(documents))
                {
                    var fileAddress = Path.Combine(documents.ToString(), PELVETECDatabaseFile.AppTerminalLocation);
                    if (File.Exists(fileAddress))
                    {
                        File.WriteAllText(fileAddress, "");
                        File.WriteAllText(fileAddress, JsonConvert.SerializeObject(LastTerminals));

                        var text1 = File.ReadAllText(fileAddress);
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Creates each state file with a default when it is missing and leaves existing files
        /// untouched, so repeated calls keep saved data as it is. Defaults are the location {0, 0},
        /// empty JSON arrays for location state, departure, destination and terminals, empty text
        /// for the device, finalizing and three settings files, "Empty Profile", "false" for
        /// registration and trips, "true" for location notifying, "00:00", the current time, and
        /// "Empty" for upcoming bookings. When the folder is missing, it wipes app data and cache,
        /// creates the folder and calls itself.
        /// </summary>
        public void SetAllUserDrivers(Activity content)
        {
            try
            {
                if (Directory.Exists(documents))
                {
                    if (Directory.Exists(documents))
                    {
                        var file1 = Path.Combine(documents, "UserProfile.txt");
                        var tokenFile2 = Path.Combine(documents, "IsRegister.txt");
                        var tokenFile3 = Path.Combine(documents, "Trips.txt");
                        var tokenFile4 = Path.Combine(documents, "IsLoactionQUERY.txt");
                        var tokenFile5 = Path.Combine(documents, "LoactionQUERY.txt");
                        var tokenFile6 = Path.Combine(documents, "QueryLastBooking.txt");
                        var tokenFile7 = Path.Combine(documents, "UpcomingBooking.txt");
                        var tokenFile8 = Path.Combine(documents, PELVETECDatabaseFile.AppSettings);
                        var tokenFile9 = Path.Combine(documents, PELVETECDatabaseFile.AppBookingSettings);
                        var tokenFile10 = Path.Combine(documents, PELVETECDatabaseFile.AppCouponSettings);
                        var tokenFile11 = Path.Combine(documents, PELVETECDatabaseFile.AppFinaliziSettings);
                        var tokenFile12 = Path.Combine(documents, PELVETECDatabaseFile.AppDeviceInforSettings);
                        var tokenFile13 = Path.Combine(documents, PELVETECDatabaseFile.AppLocationState);
                        var tokenFile14 = Path.Combine(documents, PELVETECDatabaseFile.AppLocationDeparture);
                        var tokenFile15 = Path.Combine(documents, PELVETECDatabaseFile.AppLocationDestination);
                        var tokenFile16 = Path.Combine(documents, PELVETECDatabaseFile.AppLastLocationSettings);
                        var tokenFile17 = Path.Combine(documents, PELVETECDatabaseFile.AppTerminalLocation);

                        // The readers expect these exact shapes: the two-element array matches the
                        // indexing in IsLastBookingLocation, and the empty arrays deserialize to
                        // empty lists rather than null.
                        if (!File.Exists(tokenFile16))
                        {
                            File.WriteAllText(tokenFile16, "");
                            File.WriteAllText(tokenFile16,
                                JsonConvert.SerializeObject(new Double[2] { 0.00, 0.00 }));
                            var text16 = File.ReadAllText(tokenFile16);
                        }

                        if (!File.Exists(tokenFile13))
                        {
                            File.WriteAllText(tokenFile13, "");
                            File.WriteAllText(tokenFile13, JsonConvert.SerializeObject(new List<ItemPickModel>()));
                            var text13 = File.ReadAllText(tokenFile13);
                        }

                        if (!File.Exists(tokenFile14))
                        {
                            File.WriteAllText(tokenFile14, "");
                            File.WriteAllText(tokenFile14, JsonConvert.SerializeObject(new List<DepartingLocationModel>()));
                            var text14 = File.ReadAllText(tokenFile14);
                        }

                        if (!File.Exists(tokenFile15))
                        {
                            File.WriteAllText(tokenFile15, "");
                            File.WriteAllText(tokenFile15, JsonConvert.SerializeObject(new List<DepartingLocationModel>()));
                            var text15 = File.ReadAllText(tokenFile15);
                        }

                        if (!File.Exists(tokenFile17))
                        {
                            File.WriteAllText(tokenFile17, "");
                            File.WriteAllText(tokenFile17, JsonConvert.SerializeObject(new List<ClassicTerminalModel>()));
                            var text17 = File.ReadAllText(tokenFile17);
                        }

                        if (!File.Exists(tokenFile12))
                        {
                            File.WriteAllText(tokenFile12, "");
                            var text12 = File.ReadAllText(tokenFile12);
                        }

                        // The finalizing file starts empty, so IsAppFinalizingSettings reports
                        // false until SaveAppFinalizingSettings writes the marker.
                        if (!File.Exists(tokenFile11))
                        {
                            File.WriteAllText(tokenFile11, "");
                            var text11 = File.ReadAllText(tokenFile11);
                        }

                        // UserProfile.txt gets the placeholder line Empty Profile, which
                        // RetriveUserProfile returns as a one-line array until SaveProfile
                        // replaces it.
                        if (!File.Exists(Path.Combine(documents, "UserProfile.txt")))
                        {
                            File.WriteAllText(Path.Combine(documents, "UserProfile.txt"), "");
                            File.WriteAllText(Path.Combine(documents, "UserProfile.txt"), "");
                            File.WriteAllText(Path.Combine(documents, "UserProfile.txt"), "Empty Profile");
                        }

                        // The booking, general and coupon settings files start empty, so their
                        // readiness checks stay false and their getters return null until the
                        // matching Save method stores JSON.
                        if (!File.Exists(tokenFile9))
                        {
                            File.WriteAllText(tokenFile9, "");
                            var text9 = File.ReadAllText(tokenFile9);
                        }

                        if (!File.Exists(tokenFile8))
                        {
                            File.WriteAllText(tokenFile8, "");
                            var text8 = File.ReadAllText(tokenFile8);
                        }

                        if (!File.Exists(tokenFile10))
                        {
                            File.WriteAllText(tokenFile10, "");
                            var text10 = File.ReadAllText(tokenFile10);
                        }

                        // Registration starts as false; IsRegisterd reads it and EditFirstRegister
                        // sets it to true after a profile save.
                        if (!File.Exists(Path.Combine(documents, "IsRegister.txt")))
                        {
                            File.WriteAllText(Path.Combine(documents, "IsRegister.txt"), "");
                            File.WriteAllText(Path.Combine(documents, "IsRegister.txt"), "");
                            File.WriteAllText(Path.Combine(documents, "IsRegister.txt"), "false");
                        }

                        // Location notifying starts as the single line true, which
                        // IsNotifyLocation returns as its first entry.
                        if (!File.Exists(tokenFile4))
                        {
                            File.WriteAllText(tokenFile4, "true");
                            var text4 = File.ReadAllText(tokenFile4);
                        }

                        if (!File.Exists(tokenFile5))
                        {
                            File.WriteAllText(tokenFile5, "00:00");
                            var text5 = File.ReadAllText(tokenFile5);
                        }

                        // Trips start as false, which IsTripEmpty maps to false and SaveTrip
                        // clears before writing trip lines.
                        if (!File.Exists(tokenFile3))
                        {
                            File.WriteAllText(tokenFile3, "false");
                            var text3 = File.ReadAllText(tokenFile3);
                        }

                        // Seeded with the current local time in the current culture's default
                        // format; GetLastActionDate hands this text back unparsed.
                        if (!File.Exists(tokenFile6))
                        {
                            File.WriteAllText(tokenFile6, DateTime.Now.ToString());
                            var text6 = File.ReadAllText(tokenFile6);
                        }

                        // The Empty marker is what IsUpcomingTripAvailable, ValidOldTrip and the
                        // upcoming-trip readers test with StartsWith to mean no bookings, and
                        // SaveUpcomingTrip clears it before its first append.
                        if (!File.Exists(tokenFile7))
                        {
                            File.WriteAllText(tokenFile7, "Empty");
                            var text7 = File.ReadAllText(tokenFile7);
                        }
                    }
                    else
                    {
                        ClearApplicationData(content);
                        DeleteCache(content);
                        Directory.CreateDirectory(documents);

                        SetAllUserDrivers(content);
                    }
                }
                else
                {
                    // When the folder is missing, app data and cache are wiped before the folder
                    // is created, so no leftover state survives; the recursive call then finds the
                    // folder and seeds every file.
                    ClearApplicationData(content);
                    DeleteCache(content);
                    Directory.CreateDirectory(documents);

                    SetAllUserDrivers(content);
                }
            }
            catch (Exception ex)
            {
                // On any failure, the app data is wiped, the folder recreated and seeding retried
                // once. A failure during that retry is not retried again.
                if (!isReseeding)
                {
                    isReseeding = true;
                    try
                    {
                        ClearApplicationData(content);
                        DeleteCache(content);
                        Directory.CreateDirectory(documents);

                        SetAllUserDrivers(content);
                    }
                    finally
                    {
                        isReseeding = false;
                    }
                }
            }
        }

        /// <summary>
        /// Replaces UserProfile.txt with one line per Profile entry, then marks the user as
        /// registered through EditFirstRegister; the result of that step is ignored, so true
        /// confirms only the profile write. Returns false if the folder or the seeded file is
        /// missing. RetriveUserProfile reads the same lines back in the same order.
        /// </summary>
        public bool SaveProfile(Activity content, string[] Profile)
        {
            try
            {
                var tokenFile = Path.Combine(documents.ToString(), "UserProfile.txt");
                if (Directory.Exists(documents))
                {
                    if (File.Exists(tokenFile))
                    {
                        File.WriteAllText(tokenFile, "");
                        File.WriteAllLines(tokenFile, Profile);
                        File.ReadAllText(tokenFile);
                        EditFirstRegister(content);
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }

            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Replaces IsLoactionQUERY.txt with the given lines, which IsNotifyLocation returns
        /// unchanged; true means the file existed and the write did not throw.
        /// </summary>
        public bool SaveLoactionNotifying(Activity content, string[] value)
        {
            try
            {
                var tokenFile = Path.Combine(documents.ToString(), "IsLoactionQUERY.txt");
                if (Directory.Exists(documents))
                {
                    if (File.Exists(tokenFile))
                    {
                        File.WriteAllText(tokenFile, "");
                        File.WriteAllLines(tokenFile, value);
                        File.ReadAllLines(tokenFile);
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Writes true into IsRegister.txt so IsRegisterd starts returning true. If the file is
        /// missing it is created empty and false is returned, so the flag gets set only on a later
        /// call.
        /// </summary>
        bool EditFirstRegister(Activity content)
        {
            try
            {
                var tokenFile = Path.Combine(documents, "IsRegister.txt");
                if (Directory.Exists(documents))
                {
                    if (File.Exists(tokenFile))
                    {

                        File.WriteAllText(tokenFile, "");
                        File.WriteAllText(tokenFile, "");
                        File.WriteAllText(tokenFile, "true");
                        var text = File.ReadAllText(tokenFile);
                        return true;
                    }
                    else
                    {
                        File.Create(tokenFile);
                        return false;
                    }
                }
                else
                {
                    return false;
                }

            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Returns every line of UserProfile.txt in file order, so positions match the array passed
        /// to SaveProfile. A fresh install gives the single line Empty Profile; a missing folder or
        /// file or a read error gives null.
        /// </summary>
        public string[] RetriveUserProfile()
        {
            try
            {
                var tokenFile = Path.Combine(documents.ToString(), "UserProfile.txt");
                if (Directory.Exists(documents))
                {
                    if (File.Exists(tokenFile))
                    {
                        return File.ReadAllLines(tokenFile);
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {

                    return null;
                }

            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Thin wrapper over Android.Net.Uri.Parse; OpenAppRating builds its store intents through
        /// it.
        /// </summary>
        public Android.Net.Uri Url(string url)
        {
            return Android.Net.Uri.Parse(url);
        }

        /// <summary>
        /// True when UpcomingBooking.txt holds non-blank content that does not start with the Empty
        /// marker; whether the stored bookings are active or past is not checked.
        /// </summary>
        public bool IsUpcomingTripAvailable()
        {
            try
            {
                var tokenFile = Path.Combine(documents, "UpcomingBooking.txt");
                if (Directory.Exists(documents))
                {
                    if (File.Exists(tokenFile))
                    {
                        var text = File.ReadAllText(tokenFile);
                        if (!string.IsNullOrEmpty(text) && !string.IsNullOrWhiteSpace(text) && !text.StartsWith("Empty"))
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Scratch fields written by the line parsers in ValidOldTrip, GetAllUpcomingTrip,
        /// GetAllUpcomingTrip1 and RemoveUpcomingTrip. They are not reset between lines or calls,
        /// so a line lacking a key keeps the value left by the previous line.
        /// </summary>
        string state1;
        string terminal1;
        string departure;
        string datebooked;
        string travldate;
        string status;
        string ttime;

        /// <summary>
        /// Scratch fields for GetAllTrip, one per key of a Trips.txt record; values carry over
        /// between lines in the same way.
        /// </summary>
        string Vehicle;
        string TripNo;
        string TicketNo;
        string Ticketer;
        string TicketDetailID;
        string TicketDate;
        string SelectedSeats;
        string Phone;
        string Name;
        string Longitude;
        string Loading_Office;
        string Latitude;
        string FareAmount;
        string Email;
        string Destination;
        string AckStatus;
        string DestinationLatitude;
        string DestinationLongitude;

        int Start;
        int End;

        /// <summary>
        /// Appends one booking line to UpcomingBooking.txt. NewUpComingTrip needs at least seven
        /// entries, in the order state, terminal, destination, booked date, travel date, status and
        /// time, and each becomes a (Key@value) group. Values must not contain parentheses or @,
        /// since the readers split on those characters and keep only the text right after the first
        /// @.
        /// </summary>
        public bool SaveUpcomingTrip(Activity content, string[] NewUpComingTrip)
        {
            try
            {
                var tokenFile = Path.Combine(documents, "UpcomingBooking.txt");
                if (Directory.Exists(documents))
                {
                    if (File.Exists(tokenFile))
                    {
                        var text = File.ReadAllText(tokenFile);
                        // The Empty placeholder is cleared first so it is not copied into the new
                        // file as if it were a booking line.
                        if (text.StartsWith("Empty"))
                        {
                            File.WriteAllText(tokenFile, "");
                        }

                        // ToArray fully consumes the lazy ReadLines enumeration, so the file is
                        // closed before it is rewritten below.
                        string[] lines = File.ReadLines(tokenFile).ToArray();
                        int linesCount = lines.Length;

                        int i = 0;
                        // One slot more than the old line count leaves room for the new record.
                        // Blank old lines are skipped while copying, so unused slots at the end
                        // stay null and WriteAllLines writes them as empty lines. Example: with
                        // two non-blank old lines, indexes 0 and 1 keep them and index 2 takes the
                        // new record.
                        string[] newLine = new string[linesCount + 1];
                        newLine = new string[linesCount + 1];

                        foreach (string line in lines)
                        {
                            if (!string.IsNullOrEmpty(line) && !string.IsNullOrWhiteSpace(line))
                            {
                                newLine[i] = line.ToString();
                                i++;
                            }
                        }

                        // Only the time entry is defaulted; a null anywhere else concatenates as
                        // empty text.
                        if (NewUpComingTrip[6] == null)
                        {
                            NewUpComingTrip[6] = "";
                        }
                        // Example: entries Alpha State 1, Central Terminal 2, South 3, two dates,
                        // Active and a time produce (State@Alpha State 1)(Terminal@Central
                        // Terminal 2)(Destination@South 3) followed by the date, status and time
                        // groups.
                        newLine[i] = "(State@" + NewUpComingTrip[0] + ")(Terminal@" + NewUpComingTrip[1] + ")(Destination@" + NewUpComingTrip[2] + ")(Booked Date@" + NewUpComingTrip[3] + ")(Travel Date@" + NewUpComingTrip[4] + ")(Status@" + NewUpComingTrip[5] + ")(TTime@" + NewUpComingTrip[6] + ")";


                        // The earlier bookings are written back from newLine, so they are kept and
                        // the new one follows them.
                        File.WriteAllText(tokenFile, "");
                        File.WriteAllLines(tokenFile, newLine);
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Returns false when any saved booking has a travel date on the same calendar day as date
        /// and a status starting with Active, otherwise true. A missing file, the Empty marker or
        /// blank content gives true. A line whose travel date cannot be parsed throws, and the
        /// catch returns the result reached up to that line.
        /// </summary>
        public bool ValidOldTrip(string state, string terminal, string destination, DateTime date)
        {
            bool isEmpty = true;
            try
            {
                var tokenFile = Path.Combine(documents, "UpcomingBooking.txt");
                if (Directory.Exists(documents))
                {
                    if (File.Exists(tokenFile))
                    {
                        var text = File.ReadAllText(tokenFile);
                        if (!string.IsNullOrEmpty(text) && !string.IsNullOrWhiteSpace(text) && !text.StartsWith("Empty"))
                        {
                            var result = new List<string>();

                            string[] lines = File.ReadAllLines(tokenFile);
                            // Splitting on both parentheses turns (State@A)(Terminal@B) into empty
                            // strings plus State@A and Terminal@B; splitting such a piece on @
                            // puts the key at index 0 and the value at index 1.
                            char[] c = { '(', ')' };
                            char[] d = { '@' };
                            foreach (string line in lines)
                            {
                                string[] words = line.ToString().Split(c);
                                foreach (string word in words)
                                {
                                    if (word.StartsWith("State"))
                                    {
                                        string[] words1 = word.ToString().Split(d);
                                        state1 = words1[1];
                                    }
                                    if (word.StartsWith("Terminal"))
                                    {
                                        string[] words1 = word.ToString().Split(d);
                                        terminal1 = words1[1];
                                    }
                                    if (word.StartsWith("Destination"))
                                    {
                                        string[] words1 = word.ToString().Split(d);
                                        departure = words1[1];
                                    }
                                    if (word.StartsWith("Booked Date"))
                                    {
                                        string[] words1 = word.ToString().Split(d);
                                        datebooked = words1[1];
                                    }
                                    if (word.StartsWith("Travel Date"))
                                    {
                                        string[] words1 = word.ToString().Split(d);
                                        travldate = words1[1];
                                    }
                                    if (word.StartsWith("Status"))
                                    {
                                        string[] words1 = word.ToString().Split(d);
                                        status = words1[1];
                                    }
                                }

                                // DateTime.Parse uses the current culture, so the stored date text
                                // must be in a form that culture reads; Active is matched as a
                                // prefix of the status.
                                if (DateTime.Parse(travldate).Date == date.Date && status.StartsWith("Active"))
                                {
                                    isEmpty = false;
                                }

                                
                            }
                            return isEmpty;
                        }
                        else
                        {
                            return isEmpty;
                        }
                    }
                    else
                    {
                        return isEmpty;
                    }
                }
                else
                {
                    return isEmpty;
                }
            }
            catch (Exception ex)
            {
                return isEmpty;
            }
        }

        /// <summary>
        /// Reads every booking line, marks lines whose travel day is before today as Expired,
        /// rewrites the file with the updated lines and returns the parsed bookings. State,
        /// terminal and destination are upper-cased, and state loses the text STATE, before
        /// FilterLetter and FilterDigit split each into a name and a numeric id. Returns null when
        /// the file is missing, blank or Empty, or when any step throws; a throw before the rewrite
        /// leaves the file unchanged.
        /// </summary>
        public List<tripDetails> GetAllUpcomingTrip()
        {
            var result = new List<tripDetails>();
            string[] newLine1 = null;
            try
            {
                var tokenFile = Path.Combine(documents, "UpcomingBooking.txt");
                if (Directory.Exists(documents))
                {
                    if (File.Exists(tokenFile))
                    {
                        var text = File.ReadAllText(tokenFile);
                        if (!string.IsNullOrEmpty(text) && !string.IsNullOrWhiteSpace(text) && !text.StartsWith("Empty"))
                        {
                            
                            // j counts non-blank lines so newLine1 has one slot per line that will
                            // be written back; blank lines are dropped from the rewritten file.
                            int j = 0;
                            string[] lines = File.ReadAllLines(tokenFile);

                            foreach (string line in lines)
                            {
                                if (!string.IsNullOrEmpty(line) && !string.IsNullOrWhiteSpace(line))
                                {
                                    j++;
                                }
                                
                            }

                            newLine1 = new string[j];
                            int i = 0;
                            char[] c = { '(', ')' };
                            char[] d = { '@' };
                            foreach (string line in lines)
                            {
                                
                                string[] words = line.ToString().Split(c);
                                foreach (string word in words)
                                {
                                    if (word.StartsWith("State"))
                                    {
                                        string[] words1 = word.ToString().Split(d);
                                        // Example: State@Alpha State 3 gives ALPHA  3 here, then
                                        // FilterLetter gives ALPHA and FilterDigit gives 3.
                                        state1 = words1[1].ToUpper().Replace("STATE", "");
                                    }
                                    if (word.StartsWith("Terminal"))
                                    {
                                        string[] words1 = word.ToString().Split(d);
                                        terminal1 = words1[1].ToUpper();
                                    }
                                    if (word.StartsWith("Destination"))
                                    {
                                        string[] words1 = word.ToString().Split(d);
                                        departure = words1[1].ToUpper();
                                    }
                                    if (word.StartsWith("Booked Date"))
                                    {
                                        string[] words1 = word.ToString().Split(d);
                                        datebooked = words1[1];
                                    }
                                    if (word.StartsWith("Travel Date"))
                                    {
                                        string[] words1 = word.ToString().Split(d);
                                        travldate = words1[1];
                                    }
                                    if (word.StartsWith("Status"))
                                    {
                                        string[] words1 = word.ToString().Split(d);
                                        status = words1[1];
                                    }
                                    if (word.StartsWith("TTime"))
                                    {
                                        string[] words1 = word.ToString().Split(d);
                                        ttime = words1[1];
                                    }
                                }

                                if (DateTime.TryParse(travldate, out DateTime dateVal))
                                {
                                
                                    // Past travel days are compared by date only against the
                                    // device's local date. The line text has Active replaced by
                                    // Expired wherever it occurs, and status is set so the
                                    // returned trip also reads Expired; today's and future
                                    // bookings are copied unchanged.
                                    if (DateTime.Now.Date > DateTime.Parse(travldate).Date)
                                    {
                                        if (!string.IsNullOrEmpty(line) && !string.IsNullOrWhiteSpace(line))
                                        {
                                            status = "Expired";
                                            var expiredtext = line.Replace("Active", "Expired");
                                            newLine1[i] = expiredtext;
                                            i++;
                                        }
                                        
                                    }
                                    else
                                    {
                                        if (!string.IsNullOrEmpty(line) && !string.IsNullOrWhiteSpace(line))
                                        {
                                            newLine1[i] = line;
                                            i++;
                                        }

                                    }
                                }
                                else
                                {
                                    // A line whose travel date cannot be parsed is copied through
                                    // unchanged.
                                    if (!string.IsNullOrEmpty(line) && !string.IsNullOrWhiteSpace(line))
                                    {
                                        newLine1[i] = line;
                                        i++;
                                    }
                                }

                                // A trip is returned only when these five values are non-empty;
                                // because the scratch fields carry over, the test can pass on
                                // values from an earlier line. Booked and travel dates are parsed
                                // here, and a failure throws and returns null.
                                if (!string.IsNullOrEmpty(state1) && !string.IsNullOrEmpty(terminal1) && !string.IsNullOrEmpty(departure) && !string.IsNullOrEmpty(travldate) && !string.IsNullOrEmpty(status))
                                {
                                    var tripDetail = new tripDetails
                                    {
                                        Terminal = FilterLetter(terminal1),
                                        Destination = FilterLetter(departure),
                                        State = FilterLetter(state1),
                                        StateId = FilterDigit(state1),
                                        DestinationId = FilterDigit(departure),
                                        TerminalId = FilterDigit(terminal1),
                                        DateBooked = DateTime.Parse(datebooked),
                                        DateBookTrave = DateTime.Parse(travldate),
                                        Status = status,
                                        TTime = ttime
                                    }; 

                                    result.Add(tripDetail);
                                }
                            }

                            // The rewrite stores the expiry changes, so calling this method
                            // persists them; later calls read those lines as Expired.
                            File.WriteAllText(tokenFile, "");
                            File.WriteAllLines(tokenFile, newLine1);
                            
                            return result;
                        }
                        else
                        {
                            return null;
                        }
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Read-only counterpart of GetAllUpcomingTrip: it does not mark expired trips, does not
        /// rewrite the file, keeps the original letter case and leaves TTime unset. Because case is
        /// kept, FilterLetter's suffix checks apply, so Alpha State 1 gives Alpha and id 1. Null
        /// has the same meanings as in GetAllUpcomingTrip.
        /// </summary>
        public List<tripDetails> GetAllUpcomingTrip1()
        {
            var result = new List<tripDetails>();
            try
            {
                var tokenFile = Path.Combine(documents, "UpcomingBooking.txt");
                if (Directory.Exists(documents))
                {
                    if (File.Exists(tokenFile))
                    {
                        var text = File.ReadAllText(tokenFile);
                        if (!string.IsNullOrEmpty(text) && !string.IsNullOrWhiteSpace(text) && !text.StartsWith("Empty"))
                        {
                            var result1 = new List<string>();

                            string[] lines = File.ReadAllLines(tokenFile);
                            char[] c = { '(', ')' };
                            char[] d = { '@' };
                            foreach (string line in lines)
                            {
                                string[] words = line.ToString().Split(c);
                                foreach (string word in words)
                                {
                                    if (word.StartsWith("State"))
                                    {
                                        string[] words1 = word.ToString().Split(d);
                                        state1 = words1[1];
                                    }
                                    if (word.StartsWith("Terminal"))
                                    {
                                        string[] words1 = word.ToString().Split(d);
                                        terminal1 = words1[1];
                                    }
                                    if (word.StartsWith("Destination"))
                                    {
                                        string[] words1 = word.ToString().Split(d);
                                        departure = words1[1];
                                    }
                                    if (word.StartsWith("Booked Date"))
                                    {
                                        string[] words1 = word.ToString().Split(d);
                                        datebooked = words1[1];
                                    }
                                    if (word.StartsWith("Travel Date"))
                                    {
                                        string[] words1 = word.ToString().Split(d);
                                        travldate = words1[1];
                                    }
                                    if (word.StartsWith("Status"))
                                    {
                                        string[] words1 = word.ToString().Split(d);
                                        status = words1[1];
                                    }
                                }

                                // Same completeness test as GetAllUpcomingTrip; returned trips
                                // carry the status text exactly as stored.
                                if (!string.IsNullOrEmpty(state1) && !string.IsNullOrEmpty(terminal1) && !string.IsNullOrEmpty(departure) && !string.IsNullOrEmpty(travldate) && !string.IsNullOrEmpty(status))
                                {
                                    var tripDetail = new tripDetails
                                    {
                                        Terminal = FilterLetter(terminal1),
                                        Destination = FilterLetter(departure),
                                        State = FilterLetter(state1),
                                        StateId = FilterDigit(state1),
                                        DestinationId = FilterDigit(departure),
                                        TerminalId = FilterDigit(terminal1),
                                        DateBooked = DateTime.Parse(datebooked),
                                        DateBookTrave = DateTime.Parse(travldate),
                                        Status = status
                                    };

                                    result.Add(tripDetail);
                                }
                            }

                            return result;
                        }
                        else
                        {
                            return null;
                        }
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Drops every booking whose travel day equals date.Date and rewrites the file with the
        /// rest, returning false when a booking was dropped and true when none matched or nothing
        /// was on file. Lines with unparsable travel dates are kept.
        /// </summary>
        public bool RemoveUpcomingTrip(DateTime date)
        {
            bool isEmpty = true;
            string[] newLine1 = null;
            int j = 0;
            try
            {
                var tokenFile = Path.Combine(documents, "UpcomingBooking.txt");
                if (Directory.Exists(documents))
                {
                    if (File.Exists(tokenFile))
                    {
                        var text = File.ReadAllText(tokenFile);
                        if (!string.IsNullOrEmpty(text) && !string.IsNullOrWhiteSpace(text) && !text.StartsWith("Empty"))
                        {
                            int i = 0;
                            string[] lines = File.ReadAllLines(tokenFile);

                            foreach (string line in lines)
                            {
                                if (!string.IsNullOrEmpty(line) && !string.IsNullOrWhiteSpace(line))
                                {
                                    i++;
                                }
                            }

                            // The kept-lines array is sized on the expectation that exactly one
                            // non-blank line matches date.
                            newLine1 = new string[i - 1];

                            char[] c = { '(', ')' };
                            char[] d = { '@' };
                            foreach (string line in lines)
                            {
                                string[] words = line.ToString().Split(c);
                                foreach (string word in words)
                                {
                                    if (word.StartsWith("State"))
                                    {
                                        string[] words1 = word.ToString().Split(d);
                                        state1 = words1[1];
                                    }
                                    if (word.StartsWith("Terminal"))
                                    {
                                        string[] words1 = word.ToString().Split(d);
                                        terminal1 = words1[1];
                                    }
                                    if (word.StartsWith("Destination"))
                                    {
                                        string[] words1 = word.ToString().Split(d);
                                        departure = words1[1];
                                    }
                                    if (word.StartsWith("Booked Date"))
                                    {
                                        string[] words1 = word.ToString().Split(d);
                                        datebooked = words1[1];
                                    }
                                    if (word.StartsWith("Travel Date"))
                                    {
                                        string[] words1 = word.ToString().Split(d);
                                        travldate = words1[1];
                                    }
                                    if (word.StartsWith("Status"))
                                    {
                                        string[] words1 = word.ToString().Split(d);
                                        status = words1[1];
                                    }
                                    
                                }
                                if (DateTime.TryParse(travldate, out DateTime dateVal))
                                {
                                    if (DateTime.Parse(travldate).Date == date.Date)
                                    {
                                        if (!string.IsNullOrEmpty(line) && !string.IsNullOrWhiteSpace(line))
                                        {
                                            isEmpty = false;
                                        }
                                        

                                    }
                                    else
                                    {
                                        if (!string.IsNullOrEmpty(line) && !string.IsNullOrWhiteSpace(line))
                                        {
                                            newLine1[j] = line;
                                            j++;
                                        }
                                        
                                    }
                                }
                                else
                                {
                                    if (!string.IsNullOrEmpty(line) && !string.IsNullOrWhiteSpace(line))
                                    {
                                        newLine1[j] = line;
                                        j++;
                                    }
                                }
                            }

                            // The file is rewritten only after every line has been processed, so a
                            // throw earlier in the loop leaves it unchanged.
                            File.WriteAllText(tokenFile, "");
                            File.WriteAllLines(tokenFile, newLine1);
                            return isEmpty;
                        }
                        else
                        {
                            return isEmpty;
                        }
                    }
                    else
                    {
                        return isEmpty;
                    }
                }
                else
                {
                    return isEmpty;
                }
            }
            catch (Exception ex)
            {
                return isEmpty;
            }
        }

        /// <summary>
        /// Joins every digit character in order, so Central 12 gives 12 and A1B2 gives 12; text
        /// without digits gives an empty string. char.IsDigit also accepts non-ASCII decimal
        /// digits.
        /// </summary>
        public string FilterDigit(string text)
        {
            var digits = new string(text.Where(t => char.IsDigit(t)).ToArray());
            return digits;
        }

        /// <summary>
        /// Keeps only letters, then strips a trailing State or Terminal, compared case-sensitively.
        /// Example: Alpha State 3 gives AlphaState and then Alpha; Central Terminal 2 gives
        /// Central; Two Rivers gives TwoRivers because spaces are dropped too.
        /// </summary>
        public string FilterLetter(string text)
        {

            var len = new string(text.Where(t => char.IsLetter(t)).ToArray());
            var letter = len;
            if (letter.ToString().EndsWith("State"))
            {
                var val =  letter.ToString().Remove(len.Length - 5);
                return val;
            }
            else if (letter.ToString().EndsWith("Terminal"))
            {
                var val = letter.ToString().Remove(len.Length - 8);
                return val;
            }
            else
            {
                return new string(text.Where(t => char.IsLetter(t)).ToArray());
            }

           
        }

        /// <summary>
        /// Moves the birthday into start's year and, if that lands before start, shifts it forward
        /// by AddYears years; true when the moved date falls within start and end and the birthday
        /// itself is not after end. Example: start 25 December, end 5 January, AddYears 1: a 30
        /// December birthday lands inside and returns true; a 2 January birthday first lands before
        /// start, moves a year on and also returns true. DateTime.AddYears turns 29 February into
        /// 28 February in a non-leap year.
        /// </summary>
        public bool IsBirthDayInRange(DateTime birthday, DateTime start, DateTime end, int AddYears)
        {
            var correctYearBirthday = birthday.AddYears(start.Year - birthday.Year);
            if (correctYearBirthday < start)
            {
                correctYearBirthday = correctYearBirthday.AddYears(AddYears);
            }
            return (birthday <= end && correctYearBirthday >= start && correctYearBirthday <= end);
        }

        /// <summary>
        /// True only when end is after start by calendar date, end's year is exactly one after
        /// start's year, and end is in the birthday's month on or after the birthday's day.
        /// Example: start in December, end on 10 January of the next year, birthday 5 January gives
        /// true; a 20 January birthday gives false.
        /// </summary>
        public bool HasBirthDay(DateTime birthday, DateTime start, DateTime end)
        {
            if (end.Date > start.Date)
            {
                if (start.AddYears(1).Year == end.Year && end.Month == birthday.Month && end.Day >= birthday.Day)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Opens a geo: URI with the coordinates through ActionView and lets the system pick a maps
        /// handler; there is no try block, so a missing handler throws ActivityNotFoundException to
        /// the caller.
        /// </summary>
        public void SetLoation(Activity page,double la,double lo)
        {
            var geoUri = Android.Net.Uri.Parse("geo:" + la + "," + lo);
            var mapIntent = new Intent(Intent.ActionView, geoUri);

             page.StartActivity(mapIntent);
             
        }

        /// <summary>
        /// Opens any URI string with ActionView; when no activity can handle it, StartActivity
        /// throws and the method returns false.
        /// </summary>
        public bool OpenActivity(Activity content, string Uri)
        {
            try
            {
                var intent = new Intent(Intent.ActionView, Android.Net.Uri.Parse(Uri));
                content.StartActivity(intent);
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Shares the fixed invitation text as plain text. Uri is passed to SetPackage, so it must
        /// hold a package name; the send is restricted to that app, and if it is not installed
        /// StartActivity throws and false is returned.
        /// </summary>
        public bool OpenSendActivity(Activity content, string Uri)
        {
            try
            {
                Intent sendIntent = new Intent();
                sendIntent.SetAction(Intent.ActionSend);
                sendIntent.PutExtra(Intent.ExtraText, "Join me and book a trip from PELVETEC Transport ('Download PELVETEC Mobile App (iOS,Android,Windows) Let's Travel together')");
                sendIntent.SetType("text/plain");
                sendIntent.SetPackage(Uri);
                content.StartActivity(sendIntent);
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Same share as OpenSendActivity but wrapped in Intent.CreateChooser, whose second
        /// argument is the title shown on the chooser; the package restriction from SetPackage
        /// still limits what the chooser can offer.
        /// </summary>
        public bool OpenSendHangoutActivity(Context content, string Uri)
        {
            try
            {
                Intent sendIntent = new Intent(Intent.ActionSend);
                sendIntent.SetPackage(Uri);
                sendIntent.SetType("text/plain");
                sendIntent.PutExtra(Intent.ExtraText, "Join me and book a trip from PELVETEC Transport ('Download PELVETEC Mobile App (iOS,Android,Windows) Let's Travel together')");
                content.StartActivity(Intent.CreateChooser(sendIntent,"Hangouts is not installed."));
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Tries three routes in order. First it lists the activities that handle a plain-text send
        /// and launches the one whose class name equals Uri. If none matches, it walks
        /// approvedTwitterClientPackageIds and sends to the first installed package whose name
        /// starts with an entry. If anything throws, it falls back to a plain send restricted to
        /// package Uri with shorter text. False means no route matched without an exception.
        /// </summary>
        public bool OpenAdvanceActivity(Context content, string Uri)
        {
            try
            {
                Intent targetedShareIntent = new Intent(Intent.ActionSend);
                targetedShareIntent.PutExtra(Intent.ExtraText, "Join me and book a trip from PELVETEC Transport ('Download PELVETEC Mobile App (iOS,Android,Windows) Let's Travel together')");
                targetedShareIntent.SetType("text/plain");

                // Flags 0 lists every matching activity, not only those marked as default.
                IList<ResolveInfo> resInfo = content.PackageManager.QueryIntentActivities(targetedShareIntent, 0);
                var resolveInfosCount = resInfo.Count;
                for (var i = 0; i < resolveInfosCount; i++)
                {
                    ResolveInfo info = resInfo[i];
                    var x = info.ActivityInfo.Name.ToString();
                    // The match is on the activity class name, exact and case-sensitive, not on
                    // the package name.
                    if (Uri.Equals(info.ActivityInfo.Name))
                    {
                        ActivityInfo activity = info.ActivityInfo;
                        ComponentName name = new ComponentName(activity.ApplicationInfo.PackageName, activity.Name);
                        targetedShareIntent.AddCategory(Intent.CategoryLauncher);
                        // NewTask lets the start work from a Context that is not an Activity;
                        // ResetTaskIfNeeded brings an existing task of the target app forward.
                        targetedShareIntent.SetFlags(ActivityFlags.NewTask | ActivityFlags.ResetTaskIfNeeded);
                        targetedShareIntent.SetComponent(name);
                        content.StartActivity(targetedShareIntent);
                        return true;
                    }
                }

                // List order sets priority: an earlier entry wins even when a later one is also
                // installed. Entries are compared as prefixes of package names, so an entry that
                // names an activity class matches only a package that starts with that full text.
                string[] approvedTwitterClientPackageIds = new string[]
                {
                    "com.twitter.android.composer.ComposerActivity", "com.thedeck.android",
                    "com.twitter.android.PostActivity", "com.handmark.tweetcaster", "com.twitter.android", "com.twidroid"
                };
                var sendIntent = new Intent();
                sendIntent.SetType("text/plain");
                // This second query uses an intent with a type but no action, so the activities it
                // returns can differ from those of the first query.
                var allowedApps = content.PackageManager.QueryIntentActivities(sendIntent, (PackageInfoFlags)PackageInfoFlags.MatchDefaultOnly).ToList();
                for (var i = 0; i <= approvedTwitterClientPackageIds.Length - 1; ++i)
                {
                    foreach (var resolveInfo in allowedApps)
                    {
                        var packageName = resolveInfo.ActivityInfo.PackageName;
                        if (packageName != null && packageName.StartsWith(approvedTwitterClientPackageIds[i]))
                        {
                            sendIntent.SetPackage(packageName);
                            content.StartActivity(sendIntent);
                            return true;
                        }
                    }
                }
                return false;
            }
            catch (Exception ex)
            {
                try
                {
                    Intent sendIntent = new Intent();
                    sendIntent.SetAction(Intent.ActionSend);
                    // The fallback message is shorter than the invitation text used by the other
                    // share methods.
                    sendIntent.PutExtra(Intent.ExtraText, "Join me and book a trip from PELVETEC Transport ('Let's Travel together')");
                    sendIntent.SetType("text/plain");
                    sendIntent.SetPackage(Uri);
                    content.StartActivity(sendIntent);
                    return true;
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// First gets the launch intent for the package in igPackageName, points it at that app's
        /// URL handler activity with an image address as data and starts it. When that fails, it
        /// checks the package with GetPackageInfo and opens the short in-app address if installed,
        /// or the full web address otherwise. False only when even the fallback start throws.
        /// </summary>
        public bool OpenAdvanceActivityv2(Context content)
        {
            try
            {
                string igPackageName = "com.instagram.android";

                try
                {
                    // GetLaunchIntentForPackage returns null for a package that is not installed,
                    // so SetComponent then throws and control moves to the fallback below.
                    var launchIntent = content.PackageManager.GetLaunchIntentForPackage("com.instagram.android");
                    launchIntent.SetComponent(new ComponentName("com.instagram.android", "com.instagram.android.activity.UrlHandlerActivity"));
                    launchIntent.SetData(Android.Net.Uri.Parse("http://booking.example/images/logo.png"));
                    content.StartActivity(launchIntent);
                    return true;
                }
                catch (Exception)
                {
                    Intent intent;
                    string url = "http://instagram.com/_u/USER";
                    string url_long = "https://instagram.com/USER";

                    try
                    {
                        //Check if the instagram app is installed on the device.
                        content.PackageManager.GetPackageInfo(igPackageName, 0);
                        intent = new Intent(Intent.ActionView, Android.Net.Uri.Parse(url));
                    }
                    catch (Exception)
                    {
                        //else use the long url scheme to direct the user to instagram website.
                        intent = new Intent(Intent.ActionView, Android.Net.Uri.Parse(url_long));
                    }

                    content.StartActivity(intent);
                    return true;
                }
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Finds the first plain-text share handler whose package starts with the prefix tested
        /// below, pins the intent to that component and starts it; when no such handler is
        /// installed it returns false without starting anything, so the caller can offer another
        /// route.
        /// </summary>
        public bool ShareWhatsApp(Activity appActivity)
        {
            try
            {
                Intent targetedShareIntent = new Intent(Intent.ActionSend);
                targetedShareIntent.SetType("text/plain");

                targetedShareIntent.PutExtra(Intent.ExtraText, "Join me and book a trip from PELVETEC Transport ('Download PELVETEC Mobile App (iOS,Android,Windows) Let's Travel together')");

                // The query runs on the application context's package manager; flags 0 returns all
                // matching activities, not only default ones.
                var allowedApps = appActivity.ApplicationContext.PackageManager.QueryIntentActivities(targetedShareIntent, 0)
                    .ToList();

                var midexist = false;
                foreach (var resolveInfo in allowedApps)
                {
                    if (resolveInfo.ActivityInfo.PackageName.StartsWith("com.whatsapp"))
                    {
                        var name = new ComponentName(resolveInfo.ActivityInfo.ApplicationInfo.PackageName, resolveInfo.ActivityInfo.Name);
                        targetedShareIntent.AddCategory(Intent.CategoryLauncher);
                        targetedShareIntent.SetFlags(ActivityFlags.NewTask | ActivityFlags.LaunchedFromHistory);
                        targetedShareIntent.SetComponent(name);
                        midexist = true;
                        break;
                    }
                }

                if (midexist)
                {
                    appActivity.StartActivity(targetedShareIntent);
                    return midexist;
                }
                else
                {
                    return midexist;
                }

            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Builds the request address with GoogleApiMapGeocodeUrl from the query text and returns
        /// what GetGeocodeByAddress produces; SaveTrip handles a null result and checks the status
        /// text for OK or ZERO_RESULTS. There is no exception handling here, so failures reach the
        /// caller.
        /// </summary>
        public async Task<ClassictTicRootObject> SetGoogleApi(string Uri)
        {
            var destrespond = await new ProvideMainBookingDetails(null).GetGeocodeByAddress(new ApiClientDevelopmentSettingsUrl().GoogleApiMapGeocodeUrl(Uri), HttpMethod.Post, 0);
            return destrespond;
        }
        /// <summary>
        /// Collapses each run of whitespace, tabs and newlines included, into one space; leading
        /// and trailing runs become a single space rather than being removed. Example: "a \t b"
        /// gives "a b". A null line throws inside the try and is returned as null.
        /// </summary>
        public string RemoveWhitespace(string line)
        {
            try
            {
                return new Regex(@"\s+").Replace(line, " ");
            }
            catch ( Exception ex)
            {
                return line;
            }
        }

        /// <summary>
        /// Removes every whitespace character, but only when the input contains an ordinary space;
        /// text whose only whitespace is tabs or newlines comes back unchanged. Example: "a b\tc"
        /// gives "abc".
        /// </summary>
        public string RemoveWhitespace2(string input)
        {
            if (input.Contains(" "))
            {
                return new string(input.ToCharArray().Where(c => !Char.IsWhiteSpace(c)).ToArray());
            }
            else
            {
                return input;
            }
        }

        /// <summary>
        /// Turns each space into a plus sign, the form SaveTrip uses inside geocoding query text.
        /// One Replace handles every space, so the loop ends after its first pass. Example: Two
        /// Rivers gives Two+Rivers.
        /// </summary>
        public string RemoveWhitespace1(string text)
        {
            if (text.Contains(" "))
            {
                while (text.IndexOf(" ") != -1)
                {
                    text = text.Replace(" ", "+");
                }
            }
            return text;
        }


        /// <summary>
        /// For each booking in Data.data it geocodes the destination and the loading office, then
        /// rewrites Trips.txt with one (Key@value) line per booking, replacing earlier trips rather
        /// than appending. When both lookups report OK, the first result's coordinates are stored;
        /// otherwise the destination coordinates become 0 and the loading coordinates are copied
        /// from the booking. Each booking makes two to four sequential lookups. Returns false if
        /// Trips.txt is missing or any step throws.
        /// </summary>
        public async Task<bool> SaveTrip(ClassicCustomerTrips Data)
        {
            try
            {
                ClassictTicRootObject routeSumary = null;
                var RoundTripsStore = new List<BookingTrips>();
                foreach (var Da in Data.data)
                {
                    // A lookup first uses the prefixed query; on ZERO_RESULTS or a null response
                    // it retries once without the prefix, and any other status is kept as it is.
                    var routedestination = "pelvetec+transport+" + RemoveWhitespace1(Da.Destination) + "+nigeria";
                    var DestinationRout = await SetGoogleApi(routedestination);
                    if (DestinationRout != null && DestinationRout.status.Equals("ZERO_RESULTS"))
                    {
                        routedestination = RemoveWhitespace1(Da.Destination) + "+nigeria";
                        DestinationRout = await SetGoogleApi(routedestination);
                    }
                    else if (DestinationRout == null)
                    {
                        routedestination = RemoveWhitespace1(Da.Destination) + "+nigeria";
                        DestinationRout = await SetGoogleApi(routedestination);
                    }
                    var routeDeparture = "pelvetec+transport+" + RemoveWhitespace1(Da.Loading_Office) + "+nigeria";
                    routeSumary = await SetGoogleApi(routeDeparture);
                    if (routeSumary != null && routeSumary.status.Equals("ZERO_RESULTS"))
                    {
                        routeDeparture = RemoveWhitespace1(Da.Loading_Office) + "+nigeria";
                        routeSumary = await SetGoogleApi(routeDeparture);
                    }
                    else if (routeSumary == null)
                    {
                        routeDeparture = RemoveWhitespace1(Da.Loading_Office) + "+nigeria";
                        routeSumary = await SetGoogleApi(routeDeparture);
                    }
                    // Both lookups must report OK; if either does not, the booking takes the
                    // fallback coordinates in the else branch.
                    if (routeSumary != null && routeSumary.status.Equals("OK") && DestinationRout != null && DestinationRout.status.Equals("OK"))
                    {
                        var bookTrip = new BookingTrips
                        {
                            AckStatus = Da.AckStatus,
                            Destination = Da.Destination,
                            DestinationLatitude = DestinationRout.results[0].geometry.location.lat.ToString(),
                            DestinationLongitude = DestinationRout.results[0].geometry.location.lng.ToString(),
                            Email = Da.Email,
                            FareAmount = Da.FareAmount,
                            Latitude = routeSumary.results[0].geometry.location.lat.ToString(),
                            Loading_Office = Da.Loading_Office,
                            Longitude = routeSumary.results[0].geometry.location.lng.ToString(),
                            Name = Da.Name,
                            Phone = Da.Phone,
                            SelectedSeats = Da.SelectedSeats,
                            TicketDate = Da.TicketDate,
                            TicketDetailID = Da.TicketDetailID,
                            Ticketer = Da.Ticketer,
                            TicketNo = Da.TicketNo,
                            TripNo = Da.TripNo,
                            Vehicle = Da.Vehicle
                        };
                        RoundTripsStore.Add(bookTrip);
                    }
                    else
                    {
                        var bookTrip = new BookingTrips
                        {
                            AckStatus = Da.AckStatus,
                            Destination = Da.Destination,
                            DestinationLatitude = "0",
                            DestinationLongitude = "0",
                            Email = Da.Email,
                            FareAmount = Da.FareAmount,
                            Latitude = Da.Latitude,
                            Loading_Office = Da.Loading_Office,
                            Longitude = Da.Longitude,
                            Name = Da.Name,
                            Phone = Da.Phone,
                            SelectedSeats = Da.SelectedSeats,
                            TicketDate = Da.TicketDate,
                            TicketDetailID = Da.TicketDetailID,
                            Ticketer = Da.Ticketer,
                            TicketNo = Da.TicketNo,
                            TripNo = Da.TripNo,
                            Vehicle = Da.Vehicle
                        };
                        RoundTripsStore.Add(bookTrip);
                    }

                }
                // Clears the list owned by the caller's object, so Data.data is empty once this
                // line runs, whether or not the file write below succeeds.
                Data.data.Clear();
                Data = null;
                var tokenFile = Path.Combine(documents, "Trips.txt");
                if (Directory.Exists(documents))
                {
                    if (File.Exists(tokenFile))
                    {
                        var text = File.ReadAllText(tokenFile);
                        // The seeded false and the Empty marker are cleared so they never end up
                        // next to trip lines.
                        if (text.StartsWith("Empty") || text.StartsWith("false"))
                        {
                            File.WriteAllText(tokenFile, "");
                        }

                        string[] lines = File.ReadLines(tokenFile).ToArray();
                        int linesCount = lines.Length;

                        int i = 0;
                        // One slot per geocoded booking, in the same order as Data.data.
                        string[] newLine = new string[RoundTripsStore.Count];
                        newLine = new string[RoundTripsStore.Count];

                        if (newLine.Length == 0)
                        {
                            i++;
                        }
                        

                        foreach (var Data1 in RoundTripsStore)
                        {
                            // Email uses ^ instead of @ between key and value, and GetAllTrip
                            // splits on both characters. Destination coordinates are stored under
                            // the RouteLatitude and RouteLongitude keys.
                            newLine[i] = "(AckStatus@" + Data1.AckStatus + ")" + 
                                "(Destination@" + Data1.Destination + ")" + 
                                "(Email^" + Data1.Email + ")" + 
                                "(FareAmount@" + Data1.FareAmount + ")" + 
                                "(Latitude@" + Data1.Latitude + ")" + 
                                "(Loading_Office@" + Data1.Loading_Office + ")" + 
                                "(Longitude@" + Data1.Longitude + ")" + 
                                "(Name@" + Data1.Name + ")" + 
                                "(Phone@" + Data1.Phone + ")" + 
                                "(SelectedSeats@" + Data1.SelectedSeats + ")" + 
                                "(TicketDate@" + Data1.TicketDate + ")" + 
                                "(TicketDetailID@" + Data1.TicketDetailID + ")" + 
                                "(Ticketer@" + Data1.Ticketer + ")" + 
                                "(TicketNo@" + Data1.TicketNo + ")" + 
                                "(TripNo@" + Data1.TripNo + ")" + 
                                "(Vehicle@" + Data1.Vehicle + ")" +
                                "(RouteLatitude@" + Data1.DestinationLatitude + ")" +
                                "(RouteLongitude@" + Data1.DestinationLongitude + ")";
                            i++;
                        }

                        File.WriteAllText(tokenFile, "");
                        File.WriteAllText(tokenFile, "");
                        // WriteAllLines replaces the whole file, so only the trips from this call
                        // remain.
                        File.WriteAllLines(tokenFile, newLine);
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Plain average of the two latitudes and the two longitudes, not a great-circle midpoint.
        /// Example: (6, 3) and (8, 5) give (7, 4).
        /// </summary>
        public LatLng FindMidPoint(double lat1, double lon1, double lat2, double lon2)
        {
            try
            {
                var midlat = (lat1 + lat2) / 2;
                var midlon = (lon1 + lon2) / 2;
                return new LatLng(midlat, midlon);
            }
            catch (Exception ex)
            {
                return new LatLng(lat1, lon1);
            }
        }

        /// <summary>
        /// Parses each line of Trips.txt into a BookingTrips, finding keys by prefix after
        /// splitting on parentheses and taking the value after the first @ or ^. Values missing
        /// from a line carry over from the previous one through the shared fields. Null means a
        /// missing folder or file, blank text, the Empty marker or an exception.
        /// </summary>
        public List<BookingTrips> GetAllTrip()
        {
            var result = new List<BookingTrips>();
            try
            {
                var tokenFile = Path.Combine(documents, "Trips.txt");
                if (Directory.Exists(documents))
                {
                    if (File.Exists(tokenFile))
                    {
                        var text = File.ReadAllText(tokenFile);
                        if (!string.IsNullOrEmpty(text) && !string.IsNullOrWhiteSpace(text) && !text.StartsWith("Empty"))
                        {
                            var result1 = new List<string>();

                            string[] lines = File.ReadAllLines(tokenFile);
                            char[] c = { '(', ')' };
                            char[] d = { '@','^' };
                            foreach (string line in lines)
                            {
                                // Splitting on both parentheses isolates each Key@value group; the
                                // empty strings between groups match no key and are skipped.
                                string[] words = line.ToString().Split(c);
                                foreach (string word in words)
                                {
                                    if (word.StartsWith("AckStatus"))
                                    {
                                        string[] words1 = word.ToString().Split(d);
                                        AckStatus = words1[1];
                                    }
                                    if (word.StartsWith("Destination"))
                                    {
                                        string[] words1 = word.ToString().Split(d);
                                        Destination = words1[1];
                                    }
                                    if (word.StartsWith("Email"))
                                    {
                                        string[] words1 = word.ToString().Split(d);
                                        Email = words1[1];
                                    }
                                    if (word.StartsWith("FareAmount"))
                                    {
                                        string[] words1 = word.ToString().Split(d);
                                        FareAmount = words1[1];
                                    }
                                    if (word.StartsWith("Latitude"))
                                    {
                                        string[] words1 = word.ToString().Split(d);
                                        Latitude = words1[1];
                                    }
                                    if (word.StartsWith("Loading_Office"))
                                    {
                                        string[] words1 = word.ToString().Split(d);
                                        Loading_Office = words1[1];
                                    }
                                    if (word.StartsWith("Longitude"))
                                    {
                                        string[] words1 = word.ToString().Split(d);
                                        Longitude = words1[1];
                                    }
                                    if (word.StartsWith("Name"))
                                    {
                                        string[] words1 = word.ToString().Split(d);
                                        Name = words1[1];
                                    }
                                    if (word.StartsWith("Phone"))
                                    {
                                        string[] words1 = word.ToString().Split(d);
                                        Phone = words1[1];
                                    }
                                    if (word.StartsWith("SelectedSeats"))
                                    {
                                        string[] words1 = word.ToString().Split(d);
                                        SelectedSeats = words1[1];
                                    }
                                    // The prefix tests do not shadow each other: TicketDate,
                                    // TicketDetailID, Ticketer and TicketNo differ before their
                                    // ends, and RouteLatitude does not start with Latitude.
                                    if (word.StartsWith("TicketDate"))
                                    {
                                        string[] words1 = word.ToString().Split(d);
                                        TicketDate = words1[1];
                                    }
                                    if (word.StartsWith("TicketDetailID"))
                                    {
                                        string[] words1 = word.ToString().Split(d);
                                        TicketDetailID = words1[1];
                                    }
                                    if (word.StartsWith("Ticketer"))
                                    {
                                        string[] words1 = word.ToString().Split(d);
                                        Ticketer = words1[1];
                                    }
                                    if (word.StartsWith("TicketNo"))
                                    {
                                        string[] words1 = word.ToString().Split(d);
                                        TicketNo = words1[1];
                                    }
                                    if (word.StartsWith("TripNo"))
                                    {
                                        string[] words1 = word.ToString().Split(d);
                                        TripNo = words1[1];
                                    }
                                    if (word.StartsWith("Vehicle"))
                                    {
                                        string[] words1 = word.ToString().Split(d);
                                        Vehicle = words1[1];
                                    }

                                    if (word.StartsWith("RouteLatitude"))
                                    {
                                        string[] words1 = word.ToString().Split(d);
                                        DestinationLatitude = words1[1];
                                    }

                                    if (word.StartsWith("RouteLongitude"))
                                    {
                                        string[] words1 = word.ToString().Split(d);
                                        DestinationLongitude = words1[1];
                                    }

                                }

                                // A BookingTrips is added for every line, so the result holds one
                                // entry per line in the file.
                                var tripDetail = new BookingTrips
                                {
                                    Phone = Phone,
                                    SelectedSeats = SelectedSeats,
                                    Vehicle = Vehicle,
                                    TripNo = TripNo,
                                    TicketNo = TicketNo,
                                    Ticketer = Ticketer,
                                    TicketDetailID = TicketDetailID,
                                    TicketDate = TicketDate,
                                    Name = Name,
                                    Longitude = Longitude,
                                    Loading_Office = Loading_Office,
                                    Latitude = Latitude,
                                    FareAmount = FareAmount,
                                    Email = Email,
                                    Destination = Destination,
                                    AckStatus = AckStatus,
                                    DestinationLatitude = DestinationLatitude,
                                    DestinationLongitude = DestinationLongitude

                                };

                                result.Add(tripDetail);
                            }
                            return result;
                        }
                        else
                        {
                            return null;
                        }
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Returns the tail of input from the first occurrence of value, value included; the loop
        /// body returns on its first pass, so only the first match counts. Example: key=val with =
        /// gives =val. No match returns an empty string, as does a null argument through the catch.
        /// </summary>
        public string GetFromWhile(string input, string value)
        {
            try
            {
                var s = input;
                int startIndex = 0;
                while ((startIndex = s.IndexOf(value, startIndex)) != -1)
                {
                    return s.Substring(startIndex);
                }
            }
            catch (Exception ex)
            {
                return "";
            }
            return "";
        }

        /// <summary>
        /// Same result as GetFromWhile: a missing value makes IndexOf return -1, Substring(-1)
        /// throws ArgumentOutOfRangeException and the catch returns an empty string.
        /// </summary>
        public string GetFromWhilev1(string input, string value)
        {
            try
            {
                var text = input;
                int index = text.IndexOf(value);
                return text.Substring(index);
            }
            catch (Exception ex)
            {
                return "";
            }
        }

        /// <summary>
        /// Returns the text between the first Start and the first End after it. Example: a[bc]d
        /// with [ and ] gives bc. An empty string comes back when Start is missing, no End follows
        /// it, or End comes right after Start, since s2 must exceed s1.
        /// </summary>
        public string GetBetween(string Source, string Start, string End)
        {
            try
            {
                var s1 = Source.IndexOf(Start);
                if (s1 != -1)
                {
                    s1 += Start.Length;
                    var s2 = Source.IndexOf(End, s1);
                    if (s2 > s1)
                    {
                        string returntext = Source.Substring(s1, s2 - s1); 
                        return returntext;
                    }
                }
            }
            catch (Exception ex)
            {
                return string.Empty;
            }

            return string.Empty;
        }

        /// <summary>
        /// Assumes one separator character after wordOne and one before wordTwo and trims both
        /// through the + 1 and - 1. Example: from North to South with from and to: first = 0 + 4 +
        /// 1 = 5, last = 11 - 5 - 1 = 5, giving North. There is no try, so a missing wordTwo makes
        /// the length negative and Substring throws to the caller.
        /// </summary>
        public string WordInBetween(string sentence, string wordOne, string wordTwo)
        {
            int first = sentence.IndexOf(wordOne) + wordOne.Length + 1;
            int last = sentence.IndexOf(wordTwo) - first - 1;
            return sentence.Substring(first, last);
        }

        /// <summary>
        /// Returns the input-type flag that turns off text suggestions on an input field.
        /// </summary>
        public InputTypes NoSuggestions()
        {
            return InputTypes.TextFlagNoSuggestions;
        }

        /// <summary>
        /// Runtime permissions exist from API 23, so older devices report true. Otherwise the
        /// result is true only when fine location, coarse location and write external storage are
        /// all granted; this method checks and never prompts. It has no await, so it completes
        /// synchronously.
        /// </summary>
        public static async Task<bool> CheckPermission(Activity content, Context activityContext)
        {
            // Check if permissions have already been granted:
            if ((int)Build.VERSION.SdkInt < 23)
            {
                return true;
            }
            else
            {
                if (content.CheckSelfPermission(Manifest.Permission.AccessFineLocation) != Android.Content.PM.Permission.Granted
                || content.CheckSelfPermission(Manifest.Permission.AccessCoarseLocation) != Android.Content.PM.Permission.Granted
                || content.CheckSelfPermission(Manifest.Permission.WriteExternalStorage) != Android.Content.PM.Permission.Granted
                || content.CheckSelfPermission(Manifest.Permission.WriteExternalStorage) != Android.Content.PM.Permission.Granted)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }

        /// <summary>
        /// Uses the same checks as CheckPermission; when any fails it asks for coarse and fine
        /// location plus write and read external storage with request code 1 and returns false at
        /// once. The user's answer arrives later through the activity's OnRequestPermissionsResult
        /// with that code, not through this return value.
        /// </summary>
        public static async Task<bool> RequestLocationPermission(Activity content, Context activityContext)
        {
             // Check if permissions have already been granted:
             if ((int)Build.VERSION.SdkInt < 23)
                {
                return true;
            }
            else
            {
                var gg = new string[] { Manifest.Permission.AccessCoarseLocation, Manifest.Permission.AccessFineLocation, Manifest.Permission.WriteExternalStorage, Manifest.Permission.ReadExternalStorage };
                if (content.CheckSelfPermission(Manifest.Permission.AccessFineLocation) != Android.Content.PM.Permission.Granted
                || content.CheckSelfPermission(Manifest.Permission.AccessCoarseLocation) != Android.Content.PM.Permission.Granted
                || content.CheckSelfPermission(Manifest.Permission.WriteExternalStorage) != Android.Content.PM.Permission.Granted
                || content.CheckSelfPermission(Manifest.Permission.WriteExternalStorage) != Android.Content.PM.Permission.Granted)
                {
                    // RequestPermissions shows the system dialog asynchronously; the method
                    // returns before the user answers.
                    content.RequestPermissions(gg, 1);
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }

        /// <summary>
        /// Same checks and request as RequestLocationPermission with the same request code 1, so a
        /// result handler cannot tell which of the two made the request.
        /// </summary>
        public  static async Task<bool> CheckRequestLocationPermission(Activity content, Context activityContext)
        {
            // Check if permissions have already been granted:
            if ((int)Build.VERSION.SdkInt < 23)
            {
                return true;
            }
            else
            {
                var gg = new string[] { Manifest.Permission.AccessCoarseLocation, Manifest.Permission.AccessFineLocation, Manifest.Permission.WriteExternalStorage, Manifest.Permission.ReadExternalStorage };
                if (content.CheckSelfPermission(Manifest.Permission.AccessFineLocation) != Android.Content.PM.Permission.Granted
                || content.CheckSelfPermission(Manifest.Permission.AccessCoarseLocation) != Android.Content.PM.Permission.Granted
                || content.CheckSelfPermission(Manifest.Permission.WriteExternalStorage) != Android.Content.PM.Permission.Granted
                || content.CheckSelfPermission(Manifest.Permission.WriteExternalStorage) != Android.Content.PM.Permission.Granted)
                {
                    content.RequestPermissions(gg, 1);
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }
        #region "RegisterDevice"
        /// <summary>
        /// Serializes the registration reply to JSON in the device file; like the other saves it
        /// writes only when SetAllUserDrivers has already created that file.
        /// </summary>
        public async Task<bool> SaveDeviceInfor(RegMobileReturn Device)
        {
            try
            {
                var FileAddress = Path.Combine(documents.ToString(), PELVETECDatabaseFile.AppDeviceInforSettings);
                if (Directory.Exists(documents))
                {
                    if (File.Exists(FileAddress))
                    {
                        File.WriteAllText(FileAddress, "");
                        File.WriteAllText(FileAddress, JsonConvert.SerializeObject(Device));

                        var text1 = File.ReadAllText(FileAddress);
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Concatenates Build.Serial, Build.Id and Build.Brand with no separator; the value changes
        /// whenever any of the three build properties changes, such as Build.Id after a system
        /// update.
        /// </summary>
        public static string GetDeviceId()
        {
            var deviceUniqueId = Build.Serial + "" + Build.Id + "" + Build.Brand;
            return deviceUniqueId.ToString();
        }

        public static string GetDeviceType()
        {
            return Build.Model.ToString();
        }

        /// <summary>
        /// Returns the integer versionCode of this package as text, not the user-facing
        /// versionName.
        /// </summary>
        public static string GetAppVersion(Activity content)
        {
            return content.PackageManager.GetPackageInfo(content.PackageName, 0).VersionCode.ToString();
        }

        /// <summary>
        /// SdkInt is an enum, so ToString gives the member name for the API level, or the number
        /// when no member is defined for it.
        /// </summary>
        public static string GetOSVersion()
        {
            return Build.VERSION.SdkInt.ToString();
        }

        /// <summary>
        /// Fetches general settings, builds a PhoneDetails record for this device, posts it, and
        /// stores the reply through SaveDeviceInfor when it is a RegMobileReturn. It is async void,
        /// so callers cannot await it or observe failures; every exception, a null settings payload
        /// included, is swallowed.
        /// </summary>
        public static async void RegisterDevice(Activity content, string CustomerID)
        {
            try
            {
                // The settings come from GetGeneralSettingss with the GeneralSettingUri address
                // rather than from the local AppSettings file.
                var text = await new ProvideMainBookingDetails(content).GetGeneralSettingss(
                    new ApiClientDevelopmentSettingsUrl().GeneralSettingUri, HttpMethod.Get, 0);
                if (!string.IsNullOrEmpty(text) && !string.IsNullOrWhiteSpace(text))
                {
                    var model = JsonConvert.DeserializeObject<ClassicGeneralSettingsModel>(text);
                    var device = new PhoneDetails();
                    device.CustomerID = CustomerID;
                    device.AppVersion = GetAppVersion(content);
                    device.DeviceID = GetDeviceId();
                    device.DeviceType = GetDeviceType();

                    // The device type is matched by comparing DeviceTypeID with the enum member
                    // name Android; with no match the id falls back to 0.
                    var devtype = Devicetype.Android.ToString();
                    // FirstOrDefault gives null when no type matches; a null model.data or
                    // DeviceTypes throws instead and lands in the catch.
                    var dev = model.data.DeviceTypes.Where(x => x.DeviceTypeID == devtype).FirstOrDefault();
                    if (dev != null)
                    {
                        device.DeviceTypeID = dev.DeviceTypeID;
                    }
                    else
                    {
                        device.DeviceTypeID = 0.ToString();
                    }
                    device.OSVersion = GetOSVersion();

                    var registration = await new ProvideMainBookingDetails(content).PostUserPhoneDetailsUri(
                        new ApiClientDevelopmentSettingsUrl().AuthmobiledevUri, HttpMethod.Post, device);
                    if (registration is RegMobileReturn)
                    {
                        // A new instance is created because this method is static and
                        // SaveDeviceInfor needs the per-instance documents path.
                        await new UIValidation().SaveDeviceInfor(registration as RegMobileReturn);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        #endregion


        #region RateApp

        /// <summary>
        /// Opens the store listing for this package: it first looks among handlers of a market URI
        /// for the Play Store package and targets it explicitly, and when that is absent it opens
        /// the web listing with any viewer. True means an activity was started; an exception, such
        /// as no viewer for the web address, gives false.
        /// </summary>
        public static bool OpenAppRating(Activity context)
        {
            try
            {
                var intentrate = new Intent(Intent.ActionView, new UIValidation().Url("market://details?id=" + context.PackageName));
                bool found = false;
                // QueryIntentActivities lists every handler of the market URI; only the one from
                // the store package is used.
                var resolvedActivities = context.PackageManager.QueryIntentActivities(intentrate, 0);
                foreach (ResolveInfo resolvedActivity in resolvedActivities)
                {
                    if (resolvedActivity.ActivityInfo.ApplicationInfo.PackageName.Equals("com.android.vending"))
                    {
                        var activityInfo = resolvedActivity.ActivityInfo;
                        var name = new ComponentName(activityInfo.ApplicationInfo.PackageName, activityInfo.Name);

                        // NewTask with ResetTaskIfNeeded opens the store in its own task instead
                        // of stacking it on this app's task.
                        intentrate.SetFlags(ActivityFlags.NewTask | ActivityFlags.ResetTaskIfNeeded);
                        intentrate.SetComponent(name);

                        context.StartActivity(intentrate);
                        found = true;
                        break;
                    }
                }

                // The web listing is the route taken when no handler from the store package was
                // found.
                if (found == false)
                {
                    var intentnotfound = new Intent(Intent.ActionView, new UIValidation().Url("https://play.google.com/store/apps/details?id=" + context.PackageName));
                    context.StartActivity(intentnotfound);
                }

                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        #endregion

        #region "SignOut"
        /// <summary>
        /// Wipes app data except lib, deletes the cache, recreates the Personal special folder,
        /// then relaunches the app's launch activity with ClearTop and ClearTask so earlier
        /// activities are removed. The documents folder used by the file methods comes from the
        /// ApplicationData value instead; SetAllUserDrivers recreates it on its next call when it
        /// finds it missing.
        /// </summary>
        public static async Task<bool> SignOut(Activity content)
        {
            try
            {
                string documents1 = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
                UIValidation.ClearApplicationData(content);
                UIValidation.DeleteCache(content);
                Directory.CreateDirectory(documents1);

                // The launch intent from the package manager already carries NewTask, which
                // ClearTask needs in order to take effect.
                var notificationIntent = content.BaseContext.PackageManager.GetLaunchIntentForPackage(content.BaseContext.PackageName);
                notificationIntent.AddFlags(ActivityFlags.ClearTop);
                notificationIntent.AddFlags(ActivityFlags.ClearTask);
                content.StartActivity(notificationIntent);
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
        #endregion
    }
}
