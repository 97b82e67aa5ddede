/*
 * Resolves the user's state and measures distances to nearby route destinations for the booking
 * menu. GetAllStates fills _StateItemPickModel from one of three sources. It uses saved states
 * when the last booking location still applies, otherwise the shared terminal-and-route data,
 * otherwise the states API, and keeps and saves only the states that match the geocoded
 * administrative area. OnTestTimerActionTick runs on each RouteTimer tick and first calls
 * RunOnOffAppService, which stops the timer and shows a Wi-Fi or location prompt when connectivity
 * or location providers are off. It then builds MainRoutesForLocationBooking from destinations
 * within range and refreshes the view on the UI thread. RunOnOffAppService and the tick handler
 * share the Transport, IsAllowPush, IsCompleted and RouteTimer state with the rest of the
 * activity.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Support.V4.App;
using Java.Net;
using System;
using System.Collections.Generic;
using ApiServices.Droid;
using Model.Droid;
using ApiServiceModel.Shared;
using System.Linq;
using System.Net.Http;
using NetworkConnections.Droid;
using Android.Preferences;
using Validation.Droid;
using Newtonsoft.Json;
using Android.Locations;
using System.Threading.Tasks;
namespace PELVETEC.OnlineBooking.Android
{
    public partial class OptionMenu : global::Android.Support.V7.App.AppCompatActivity
    {
        /// <summary>
        /// Returns true when _StateItemPickModel has been refilled from a source and false when the
        /// API yields no states or any exception is thrown. A true result can still leave the list
        /// empty when no state matches the address, because the filtered result is kept and saved
        /// either way.
        /// </summary>
        private async Task<bool> GetAllStates()
        {
            try
            {
                // The saved list is reused only if the current coordinates still count as the last
                // booking location and the list holds at least one state; otherwise the state list
                // is rebuilt below.
                List<Model.Droid.ItemPickModel> SavedStates = await new UIValidation().GetAllAppLocationState(this);
                if (await new UIValidation().IsLastBookingLocation(this, new double[] { this.CurrentFoundLatitude1, this.CurrentFoundLongitude1 }) && SavedStates != null && SavedStates.Count >= 1)
                {
                    this._StateItemPickModel.Clear();
                    this._StateItemPickModel.AddRange(SavedStates);
                    return true;
                }
                else
                {
                    // Second source: the static terminal-and-route data already held by
                    // UIValidation, used when it lists at least one state, so no network call is
                    // made.
                    if (UIValidation.AllTerminalsAndRouteModels != null && UIValidation.AllTerminalsAndRouteModels.data.States.Count > 0)
                    {
                        List<Model.Droid.ItemPickModel> AllStates = new List<Model.Droid.ItemPickModel>();
                        this._StateItemPickModel.Clear();
                        // Each state becomes a pick item whose Id is the numeric StateID as text.
                        foreach (var item in UIValidation.AllTerminalsAndRouteModels.data.States)
                            this._StateItemPickModel.Add(new Model.Droid.ItemPickModel { Id = item.StateID.ToString(), Name = item.StateName });
                        AllStates.Clear();
                        if (this._StateItemPickModel.Count > 0)
                        {
                            foreach (var state in this._StateItemPickModel)
                            {
                                // A state matches when the state component's long name contains
                                // its name, case-insensitively; Equals and StartsWith are already
                                // covered by Contains. For example, a component "LAGOS STATE"
                                // matches a state named "Lagos".
                                if (this.address_components.Where(i => i.types.Contains("administrative_area_level_1") && (i.long_name.ToUpper().Equals(state.Name.ToUpper())
                                || i.long_name.ToUpper().Contains(state.Name.ToUpper())
                                || i.long_name.ToUpper().StartsWith(state.Name.ToUpper()))).FirstOrDefault() != null)
                                {
                                    // CurrentState ends as the upper-cased name of the last
                                    // matching state in list order, so if two state names both
                                    // appear in the area name, the later one wins.
                                    this.CurrentState = state.Name.ToUpper();
                                    string name = state.Name.ToUpper();
                                    string CurrentState1 = this.CurrentState.ToUpper();
                                    if (name.ToUpper().StartsWith(CurrentState1) || name.ToUpper().Contains(CurrentState1) || name.ToUpper().Equals(CurrentState1))
                                    {
                                        AllStates.Add(state);
                                    }
                                }
                            }
                            // The full list is replaced by the matches and persisted, so the next
                            // call can take the saved-states shortcut above while the location is
                            // unchanged.
                            this._StateItemPickModel.Clear();
                            this._StateItemPickModel.AddRange(AllStates);
                            await new UIValidation().SaveAppLocationState(this, this._StateItemPickModel);
                            AllStates.Clear();
                        }
                        return true;
                    }
                    else
                    {
                        // Third source: states fetched from the booking-states endpoint, used only
                        // when no shared data with states is loaded.
                        List<Model.Droid.ItemPickModel> AllStates = new List<Model.Droid.ItemPickModel>();
                        this._StateItemPickModel.Clear();
                        var states = await new ProvideMainBookingDetails(this).GetAllStates1(new ApiClientDevelopmentSettingsUrl().GetBookingStatesUrl, HttpMethod.Get);
                        // The result must be a Response with at least one StateDetails entry;
                        // anything else returns false and leaves the list empty, since it was
                        // cleared just above.
                        if (states != null && states is ApiServiceModel.Shared.Response && (states as ApiServiceModel.Shared.Response).StateDetails.Count > 0)
                        {
                            foreach (var item in (states as ApiServiceModel.Shared.Response).StateDetails)
                                this._StateItemPickModel.Add(new Model.Droid.ItemPickModel { Id = item.Id.ToString(), Name = item.Name });
                            AllStates.Clear();
                            if (this._StateItemPickModel.Count > 0)
                            {
                                foreach (var state in this._StateItemPickModel)
                                {
                                    // Same containment match as in the shared-data branch.
                                    if (this.address_components.Where(i => i.types.Contains("administrative_area_level_1") && (i.long_name.ToUpper().Equals(state.Name.ToUpper())
                                    || i.long_name.ToUpper().Contains(state.Name.ToUpper())
                                    || i.long_name.ToUpper().StartsWith(state.Name.ToUpper()))).FirstOrDefault() != null)
                                    {
                                        this.CurrentState = state.Name.ToUpper();
                                        string name = state.Name.ToUpper();
                                        string CurrentState1 = this.CurrentState.ToUpper();
                                        if (name.ToUpper().StartsWith(CurrentState1) || name.ToUpper().Contains(CurrentState1) || name.ToUpper().Equals(CurrentState1))
                                        {
                                            AllStates.Add(state);
                                        }
                                    }
                                }
                                this._StateItemPickModel.Clear();
                                this._StateItemPickModel.AddRange(AllStates);
                                await new UIValidation().SaveAppLocationState(this, this._StateItemPickModel);
                                AllStates.Clear();
                            }
                            return true;
                        }
                        else
                            return false;
                    }
                }
            }
            catch (Exception)
            {
                // Any exception from the lookups, the matching or the saving is reported as false
                // rather than rethrown.
                return false;
            }
        }

        /// <summary>
        /// Sets Transport true and clears it again only when a check fails. On failure it stops
        /// RouteTimer, blocks push, hides InviteFriends and leaves IsCompleted false, so the route
        /// search counts as unfinished.
        /// </summary>
        private async Task RunOnOffAppService()
        {
            this.Transport = true;
            // The host ping runs only when the first connection test fails. The device is treated
            // as offline only when both fail, and the Wi-Fi prompt is then added to viewBody.
            if (!await new Connections(this).IsConnectionSuccess() && !await new Connections(this).IsConnectionSuccessPingHost())
            {
                this.RouteTimer.Stop();
                this.Transport = false;
                IsAllowPush = false;
                if (this.InviteFriends != null)
                    this.InviteFriends.Visibility = ViewStates.Invisible;
                this.AddWifi(this.viewBody);
                this.IsCompleted = false;
            }
            else
            {
                Connections Connection = new Connections(this);
                // With a connection but neither GPS nor the network location provider enabled, the
                // location-status prompt is shown in ChildLayoutBody instead.
                if (!Connection.GPS_Enabled && !Connection.Isnetwork_Enabled)
                {
                    this.Transport = false;
                    this.RouteTimer.Stop();
                    IsAllowPush = false;
                    if (InviteFriends != null)
                        this.InviteFriends.Visibility = ViewStates.Invisible;
                    this.ShowLocationStatus(this.ChildLayoutBody);
                    this.IsCompleted = false;
                }
            }
        }

        /// <summary>
        /// Timer tick handler. IsMeasuringDistances guards against overlapping runs, because the method awaits
        /// and the timer keeps firing.
        /// </summary>
        private async void OnTestTimerActionTick()
        {
            // The connectivity check runs first on every tick. When it fails it stops the timer,
            // but the distance pass below still runs on this tick if positions are already known.
            await this.RunOnOffAppService();
            if (this.Gps.Geo != null && this.Gps.Geo.CanGetPosition && !this.IsMeasuringDistances
                && this.Gps.Geo.Geoposition != null && this.Gps.Geo.Geoposition1 != null && this.Gps.Geo.Geoposition2 != null)
            {
                this.IsMeasuringDistances = true;
                this.RouteTimer.Interval = 1000;
                double Geo1Lat = 0, Geo1Long = 0;
                // Coordinates are read from Geoposition, which the guard above already requires to
                // be non-null; both start at 0.
                if (this.Gps.Geo.Geoposition != null)
                {
                    Geo1Lat = this.Gps.Geo.Geoposition.Latitude;
                    Geo1Long = this.Gps.Geo.Geoposition.Longitude;
                }
                else if (this.Gps.Geo.Geoposition1 != null)
                {
                    Geo1Lat = this.Gps.Geo.Geoposition1.Latitude;
                    Geo1Long = this.Gps.Geo.Geoposition1.Longitude;
                }
                else if (this.Gps.Geo.Geoposition2 != null)
                {
                    Geo1Lat = this.Gps.Geo.Geoposition2.Latitude;
                    Geo1Long = this.Gps.Geo.Geoposition2.Longitude;
                }
                // Results are rebuilt from empty on each pass.
                this.MainRoutesForLocationBooking.Clear();
                List<RouteForCurrentBookingLocation> filterRouteForCurrentBookingLocation = new List<RouteForCurrentBookingLocation>();
                // Only the first route per DestinationName is kept, so several routes to one
                // destination produce a single distance entry.
                foreach (var itm in this.RoutesForLocationBooking)
                    if (!filterRouteForCurrentBookingLocation.Where(d => d.DestinationName.Equals(itm.DestinationName)).Any())
                        filterRouteForCurrentBookingLocation.Add(itm);
                foreach (var item in filterRouteForCurrentBookingLocation)
                {
                    double mKm = 0;
                    mKm = this.Distance(item.Latitude, item.Longitude,
                         Geo1Lat, Geo1Long, new ClassicGEOLocationMeasure().Kilometers);

                    // With the 20.2 km limit, a destination 12.5 km away is listed and one 25 km
                    // away is skipped; the comparison is inclusive, so a destination at exactly
                    // 20.2 km is listed.
                    double NearbyLimitKm = 20.2;
                    if (mKm <= NearbyLimitKm)
                    {
                        // Each listed destination waits one second before it is added, so a pass
                        // with three nearby destinations takes at least three seconds, while the
                        // guard flag keeps other ticks from measuring.
                        await System.Threading.Tasks.Task.Delay(1000);
                        RouteForCurrentBookingLocation DistanceTerminal;
                        DistanceTerminal = item;
                        // Vehicle counts and Time are reset to zero and empty for this pass, while
                        // Distance and KilometerDisplay take the new measurement.
                        DistanceTerminal.TotalLongBus = 0;
                        DistanceTerminal.TotalSprinter = 0;
                        DistanceTerminal.TotalVechicle = 0;
                        DistanceTerminal.TotalCar = 0;
                        DistanceTerminal.TotalBus = 0;
                        DistanceTerminal.Time = "";
                        DistanceTerminal.Distance = mKm;
                        DistanceTerminal.KilometerDisplay = this.FormatDistance1(mKm, item.Latitude, item.Longitude,
                            Geo1Lat, Geo1Long);
                        DistanceTerminal.GeoPostionPoint = this.Gps.Geo;
                        this.MainRoutesForLocationBooking.Add(DistanceTerminal);
                        // The view is refreshed after each nearby destination rather than once at
                        // the end, so the list grows on screen as matches arrive; Distinct runs
                        // before SetView.
                        this.RunOnUiThread(async () =>
                        {
                            this.LastListedRoute = DistanceTerminal;
                            this.MainRoutesForLocationBooking = this.MainRoutesForLocationBooking.Distinct().ToList();
                            await this.SetView(this.MainRoutesForLocationBooking);
                        });
                    }
                }
                // The timer stops only when at least one terminal was found. With none, IsMeasuringDistances
                // is cleared, so later ticks run the distance pass again.
                if (this.MainRoutesForLocationBooking != null && this.MainRoutesForLocationBooking.Count > 0)
                {
                    // In the found case the flag is cleared only inside the posted UI action, so a
                    // tick that runs before that action still sees IsMeasuringDistances set and
                    // skips measuring.
                    this.RunOnUiThread(() =>
                    {
                        this.IsMeasuringDistances = false;
                        this.IsCompleted = true;
                        this.IsFirstLoading = true;
                        this.RouteTimer.Interval = 1000;
                        this.RouteTimer.Stop();
                        // TimerAction records when the search finished and the timer was stopped.
                        this.TimerAction = DateTime.Now;
                    });
                }
                else
                    this.IsMeasuringDistances = false;
            }
        }
    }
}
