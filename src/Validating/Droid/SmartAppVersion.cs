/*
 * Asks the server for app version records for the Android device type and compares each record's
 * ActiveAppVersion with the installed package's VersionName. It gathers the descriptions of every
 * record newer than the installed build. If any were gathered, a single alert lists them all, and
 * its right-hand button calls UIValidation.OpenAppRating. Any exception along the way, including
 * network, JSON or version-format failures, ends in a long toast instead.
 */
namespace Validating.Droid
{
    using System;
    using System.Collections.Generic;
    using System.Net.Http;
    using Android.App;
    using Android.Content.PM;
    using Android.Graphics;
    using Android.Widget;
    using ApiServices.Droid;
    using ApiServiceModel.Shared;
    using DialogPicker.Droid;
    using Newtonsoft.Json;
    using Validation.Droid;
    using PELVETEC.OnlineBooking.Android;

    public class SmartAppVersion
    {
        public static Activity context;
        /// <summary>
        /// Being async void, callers cannot await it or observe its exceptions; the surrounding try
        /// also catches failures thrown after the await resumes.
        /// </summary>
        public static async void CheckAppUpdate(Activity context)
        {
            try
            {
                var DeviceType = Devicetype.Android.ToString();
                var response = await new ProvideMainBookingDetails(context).AppUpdateAsync(new ApiClientDevelopmentSettingsUrl().GetUserAppUpdateUrl, DeviceType);

                // Only a non-blank response body is deserialized; a null or blank one ends the
                // method without any alert.
                if(response != null && !string.IsNullOrEmpty(response.ToString()) && !string.IsNullOrWhiteSpace(response.ToString()))
                {
                    var StringFV = new List<string>();
                    var data = JsonConvert.DeserializeObject<AppVersionModel>(response.ToString());
                    if(data != null)
                    {
                        if(data.data.Count >= 1)
                        {
                            foreach (var items in data.data)
                            {
                                //SET THE ACTIVE APP VERSIONING (FROM SERVER)
                                var ActiveVersion = new Version(items.ActiveAppVersion);
                                //GET THE CURRENT APP VERSIONING (FROM PACKAGE)
                                var CurrentVersion = new Version(context.PackageManager.GetPackageInfo(context.PackageName, 0).VersionName);

                                // System.Version compares component by component, so package 1.4.2
                                // against server 1.10 gives -1 and queues that record's
                                // description; an omitted component counts as lower, so 1.2 is
                                // below 1.2.0.
                                if (CurrentVersion.CompareTo(ActiveVersion) < 0)
                                {
                                    StringFV.Add(items.AppDescription);
                                }
                                 
                            }
                            if(StringFV.Count >= 1)
                            {
                                //APP REMINDER USING THE FOLLOWING 
                                UIValidateAlert.IsAlertPresented = false;
                                AppVersionAlert alert = new AppVersionAlert(context);
                                alert.Propertices(AlertDialogTitle: "Update Available",	CancelLeftText: "", CancelRightText: "UPDATE NOW", AppImageResource:null, DescriptionList: StringFV);//SET THE ALERT BUTTONS

                                alert.CancelRight += (object s, EventArgs e) => 
                                {
                                    //UPDATE THE APP
                                    UIValidation.OpenAppRating(context);
                                };
                                alert.PresentClassicDoubleAlert();
                            }
                        }
                    }
                }
            }
            catch(Exception)
            {
                // The message and drawable are fixed, whatever the exception was.
                ToastAlert.Load(context, "Not Null", ToastLength.Long, true, Resource.Drawable.Additional_Seat_24);
            }
        }
    }
}
