/*
 * Fills a booking screen's state and departure-terminal pickers from the device location. StartGPS
 * stores the caller's two pick lists and state fields, loads the states through LoadState, then
 * starts the location source and passes each fix to ProvideState. ProvideState reverse-geocodes
 * the fix and matches the returned state component against the loaded state names. It then writes
 * the match into each state field whose text or stored id is empty, and refills the departure list
 * through ProvideAllTerminals. State and terminal data come from the cached
 * UIValidation.AllTerminalsAndRouteModels when it holds data, and from booking API calls
 * otherwise.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Widget;
using Android.Gms.Maps.Model;
using StandardGPS;
using System.Net.Http;
using ApiServices.Droid;
using ApiServiceModel.Shared;
using Validating.Droid;
using DialogPicker.Droid;
using Model.Droid;

namespace Validation.Droid
{
    public class ClassicBookingHealpers
    {
        /// <summary>
        /// Used to build the API helper and the location source, and as the owner of the toast.
        /// </summary>
        readonly Activity Activity;
        /// <summary>
        /// The last matched state. It persists between lookups and between the two field blocks.
        /// </summary>
        ItemPickModel CurrentStatePicker;
        readonly Context ActivityContext;
       /// <summary>
       /// This class's own state list, which the location match runs against. The caller's
       /// _StatePickModel receives a copy of its items.
       /// </summary>
       List<ItemPickModel> _StateItemPickModel = new List<ItemPickModel>();
        /// <summary>
        /// The caller's departure list, passed to StartGPS and changed in place with the terminals
        /// of the matched state.
        /// </summary>
        List<ItemPickModel> _DeparturePickModel { get; set; }
        List<ItemPickModel> _StatePickModel { get; set; }
        LatLng currentLocation;
        /// <summary>
        /// Index 0 and index 1 are both read on every lookup. Text shows the state name and
        /// PrivateImeOptions carries the state Id.
        /// </summary>
        EditText[] StateFeild { get; set; }
         /// <summary>
         /// Holds the components of the last successful geocoding reply, shared by both field
         /// blocks of a lookup.
         /// </summary>
         List<AddressComponent90> address_components = new List<AddressComponent90>();
        /// <summary>
        /// Created lazily on the first StartGPS call that gets past the state check, then reused.
        /// </summary>
        StandardLocationGPS GPSEnger;
        /// <summary>
        /// Only stores the references. No loading or location work starts until StartGPS.
        /// </summary>
        public ClassicBookingHealpers(Context ActivityContext,Activity Activity)
        {
            this.ActivityContext = ActivityContext;
            this.Activity = Activity;
        }

        /// <summary>
        /// Rebuilds _StateItemPickModel and mirrors it into the caller's _StatePickModel. Returns
        /// true once a state source answered, and false when the API reply is not a Response or any
        /// step throws.
        /// </summary>
        async System.Threading.Tasks.Task<bool>  LoadState()
        {
            try
            {
                this._StateItemPickModel.Clear();
                this._StatePickModel.Clear();
                var modelDetails = UIValidation.AllTerminalsAndRouteModels;
                // The cache is used only when it exists and lists at least one state. Otherwise
                // the states come from the API.
                if (modelDetails != null && modelDetails.data.States.Count > 0)
                {
                    foreach (var item in modelDetails.data.States)
                    {
                        // StateID is stored as a string in ItemPickModel.Id. ProvideState later
                        // copies this Id into a field's PrivateImeOptions.
                        this._StateItemPickModel.Add(new ItemPickModel { Id = item.StateID.ToString(), Name = item.StateName });
                    }
                    if (this._StatePickModel != null)
                    {
                        this._StatePickModel.Clear();
                        this._StatePickModel.AddRange(this._StateItemPickModel);
                    }
                    return true;
                }
                else
                {
                    // Fallback request for the state list, used only when the cache is absent or
                    // has no states.
                    object OutPut = await new ProvideMainBookingDetails(this.Activity).GetAllStates(new ApiClientDevelopmentSettingsUrl().GetBookingStatesUrl, HttpMethod.Get);
                    // Any reply that is not a Response falls through to return false.
                    if (OutPut is ApiServiceModel.Shared.Response)
                    {
                        foreach (StatesModel item in (OutPut as Response).StateDetails)
                        {
                            this._StateItemPickModel.Add(new ItemPickModel { Id = item.Id.ToString(), Name = item.Name });
                        }
                        if (this._StatePickModel != null)
                        {
                            this._StatePickModel.Clear();
                            this._StatePickModel.AddRange(this._StateItemPickModel);
                        }
                        // An empty StateDetails still returns true here. StartGPS then stops at
                        // its Count check, so no location work starts.
                        return true;
                    }
                    return false;
                }
            }
            catch (Exception)
            {
                return false; 
            }
        }

        /// <summary>
        /// Entry point for the caller. It is async void, so it cannot be awaited; the lists and
        /// fields fill in later, after LoadState and the location callback finish. The lists are
        /// held by reference and filled in place.
        /// </summary>
        public async  void StartGPS(EditText[] StateFeild, List<ItemPickModel> _StatePickModel, List<ItemPickModel> _DeparturePickModel)
        {
            bool IsGotState = false;
            this.StateFeild = StateFeild;
            this._StatePickModel = _StatePickModel;
            this._DeparturePickModel = _DeparturePickModel;
            if (_StatePickModel != null || _StatePickModel == null)
            {
                // LoadState runs on every call, so the state lists are rebuilt each time before
                // any location lookup.
                IsGotState = await this.LoadState();
            }
            // Location work starts only when at least one state is loaded, since ProvideState
            // matches against _StateItemPickModel.
            if (IsGotState && _StateItemPickModel != null && this._StateItemPickModel.Count >= 1)
            {
                try
                {
                    if (GPSEnger == null)
                    {
                        GPSEnger = new StandardLocationGPS(Activity);
                    }
                    if (GPSEnger != null)
                    {
                        // Location updates are started only when AppVersion.IsLessP is true.
                        // Otherwise a toast is shown and GPS is not started here, though the
                        // handler below is still attached.
                        if (AppVersion.IsLessP)
                        {
                            GPSEnger.StartGPS();
                        }
                        else
                        {
                            if (this.Activity != null)
                            {
                                ToastAlert.Load(this.Activity, "Auto location booking is currently not compactable with this device", ToastLength.Long, true, Resource.Mipmap.unitedug);
                            }
                        }
                        // Each StandardCurrentLocation event passes its sender and LatLng straight
                        // to ProvideState.
                        GPSEnger.StandardCurrentLocation += (s, l) =>
                        {
                            ProvideState(s, l);
                        };
                     }
                }
                catch (Exception )
                {
                }
            }
        }

        /// <summary>
        /// Same flow as ProvideState, but it uses the fixed PELVETECDefaultGEOLocation coordinates
        /// instead of a device fix.
        /// </summary>
        async void ProvideStateText()
        {
            try
            {
                // The fixed coordinates replace a device fix. Everything after this line follows
                // the same steps as ProvideState.
                currentLocation = new LatLng(PELVETECDefaultGEOLocation.Latitude, PELVETECDefaultGEOLocation.Longitude);

                // A field is filled only when its text or the id kept in PrivateImeOptions is
                // empty or blank, so a field that already holds both is left alone.
                if (string.IsNullOrEmpty(((TextView)this.StateFeild[0]).Text) || string.IsNullOrWhiteSpace(((TextView)this.StateFeild[0]).Text) || string.IsNullOrEmpty(((TextView)this.StateFeild[0]).PrivateImeOptions.ToString()) || string.IsNullOrWhiteSpace(((TextView)this.StateFeild[0]).PrivateImeOptions.ToString()))
                {
                    // The geocoding URL is built from currentLocation. The reply comes back as
                    // object, so its type is checked before use.
                    object outPut = await new ProvideMainBookingDetails(this.Activity).GetReverseGeocode(new ApiClientDevelopmentSettingsUrl().GoogleApiMapGeocodeUrl(currentLocation.Latitude, currentLocation.Longitude), HttpMethod.Get);
                    if (outPut != null && outPut is GetGoogleMapState && (outPut as GetGoogleMapState).results != null && (outPut as GetGoogleMapState).status.Equals(StatusCode.GoogleMapOk))
                    {
                        // On an OK reply, address_components is replaced with the first result's
                        // components. On any other reply it keeps the previous lookup's contents,
                        // and the match below reuses them.
                        address_components.Clear();
                        address_components.AddRange((outPut as GetGoogleMapState).results[0].address_components);
                    }
                    if (this._StateItemPickModel.Count > 0 && this.address_components != null && this.address_components.Count >= 1)
                    {
                        foreach (var state in this._StateItemPickModel)
                        {
                            // Only the state component (administrative_area_level_1) is
                            // matched. Contains already covers Equals and StartsWith, so it
                            // matches when its upper-cased long_name contains the upper-cased
                            // state name. The loop does not stop at a hit, so the last matching
                            // state in list order wins.
                            if (address_components.Where(i => i.types.Contains("administrative_area_level_1") && (i.long_name.ToUpper().Equals(state.Name.ToUpper()) || i.long_name.ToUpper().Contains(state.Name.ToUpper()) || i.long_name.ToUpper().StartsWith(state.Name.ToUpper()))).FirstOrDefault() != null)
                            {
                                // CurrentStatePicker is not reset before the loop. If nothing
                                // matches, it still holds an earlier state and the terminal
                                // refresh below runs for that state.
                                this.CurrentStatePicker = state;
                                if (this.StateFeild != null)
                                {
                                    ((TextView)this.StateFeild[0]).Text = this.CurrentStatePicker.Name + " State".ToUpper();
                                    ((TextView)this.StateFeild[0]).PrivateImeOptions = this.CurrentStatePicker.Id;
                                    ((TextView)this.StateFeild[0]).PrivateImeOptions = this.CurrentStatePicker.Id;
                                }
                            }
                        }
                        // Terminals are refreshed only when some state is known, either from this
                        // match or from before.
                        if (this.CurrentStatePicker != null)
                        {
                            var Terminals = await ProvideAllTerminals(CurrentStatePicker);
                            if (Terminals != null)
                            {
                                // Clearing drops the previous state's terminals before the new
                                // ones go in. A null result leaves the old list untouched.
                                this._DeparturePickModel.Clear();
                                this._DeparturePickModel.AddRange(Terminals);
                            }
                        }
                    }
                }

                // Field 1 repeats the steps for field 0 with its own geocoding request for the
                // same coordinates. CurrentStatePicker may already be set by the block above, so
                // an unmatched result reuses that state.
                if (string.IsNullOrEmpty(((TextView)this.StateFeild[1]).Text) || string.IsNullOrWhiteSpace(((TextView)this.StateFeild[1]).Text) || string.IsNullOrEmpty(((TextView)this.StateFeild[1]).PrivateImeOptions.ToString()) || string.IsNullOrWhiteSpace(((TextView)this.StateFeild[1]).PrivateImeOptions.ToString()))
                {
                    object outPut = await new ProvideMainBookingDetails(this.Activity).GetReverseGeocode(new ApiClientDevelopmentSettingsUrl().GoogleApiMapGeocodeUrl(currentLocation.Latitude, currentLocation.Longitude), HttpMethod.Get);
                    if (outPut != null && outPut is GetGoogleMapState && (outPut as GetGoogleMapState).results != null && (outPut as GetGoogleMapState).status.Equals(StatusCode.GoogleMapOk))
                    {
                        address_components.Clear();
                        address_components.AddRange((outPut as GetGoogleMapState).results[0].address_components);
                    }
                    if (this._StateItemPickModel.Count > 0 && this.address_components != null && this.address_components.Count >= 1)
                    {
                        foreach (var state in this._StateItemPickModel)
                        {
                            if (address_components.Where(i => i.types.Contains("administrative_area_level_1") && (i.long_name.ToUpper().Equals(state.Name.ToUpper()) || i.long_name.ToUpper().Contains(state.Name.ToUpper()) || i.long_name.ToUpper().StartsWith(state.Name.ToUpper()))).FirstOrDefault() != null)
                            {
                                this.CurrentStatePicker = state;
                                if (this.StateFeild != null)
                                {
                                    ((TextView)this.StateFeild[1]).Text = this.CurrentStatePicker.Name + " State".ToUpper();
                                    ((TextView)this.StateFeild[1]).PrivateImeOptions = this.CurrentStatePicker.Id;
                                    ((TextView)this.StateFeild[1]).PrivateImeOptions = this.CurrentStatePicker.Id;
                                }
                            }
                        }
                        if (this.CurrentStatePicker != null)
                        {
                            var Terminals = await ProvideAllTerminals(CurrentStatePicker);
                            if (Terminals != null)
                            {
                                this._DeparturePickModel.Clear();
                                this._DeparturePickModel.AddRange(Terminals);
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Location callback from StartGPS. It fills each empty state field from the device fix and
        /// refreshes the departure list; any exception is swallowed, so a failed step simply leaves
        /// the fields as they were.
        /// </summary>
        async  void ProvideState(object s, LatLng l)
        {
            try
            {
                // The fix is copied into currentLocation, which both geocoding requests below
                // read.
                currentLocation = new LatLng(l.Latitude, l.Longitude);

                // Same emptiness test as in ProvideStateText: empty or blank text, or an empty
                // stored id, sends field 0 through a lookup.
                if (string.IsNullOrEmpty(((TextView)this.StateFeild[0]).Text) || string.IsNullOrWhiteSpace(((TextView)this.StateFeild[0]).Text) || string.IsNullOrEmpty(((TextView)StateFeild[0]).PrivateImeOptions.ToString()) || string.IsNullOrWhiteSpace(((TextView)this.StateFeild[0]).PrivateImeOptions.ToString()))
                {
                    object outPut = await new ProvideMainBookingDetails(this.Activity).GetReverseGeocode(new ApiClientDevelopmentSettingsUrl().GoogleApiMapGeocodeUrl(currentLocation.Latitude, currentLocation.Longitude), HttpMethod.Get);
                    if(outPut != null && outPut is GetGoogleMapState && (outPut as GetGoogleMapState).results != null && (outPut as GetGoogleMapState).status.Equals(StatusCode.GoogleMapOk) && currentLocation != null)
                    {
                        address_components.Clear();
                        address_components.AddRange((outPut as GetGoogleMapState).results[0].address_components);
                    }
                    // Matching needs both a loaded state list and at least one address component,
                    // fresh or left from an earlier reply.
                    if(this._StateItemPickModel.Count > 0 && this.address_components != null && this.address_components.Count >= 1)
                    {
                        foreach (var state in this._StateItemPickModel)
                        {
                            if (address_components.Where(i => i.types.Contains("administrative_area_level_1") && (i.long_name.ToUpper().Equals(state.Name.ToUpper()) || i.long_name.ToUpper().Contains(state.Name.ToUpper()) || i.long_name.ToUpper().StartsWith(state.Name.ToUpper()))).FirstOrDefault() != null)
                            {
                                this.CurrentStatePicker = state;
                                // For a state named Lagos the field reads "Lagos STATE", because
                                // ToUpper applies only to the literal. The state Id goes to
                                // PrivateImeOptions, which the emptiness check above reads on
                                // later fixes.
                                if (this.StateFeild != null)
                                {
                                    ((TextView)this.StateFeild[0]).Text = this.CurrentStatePicker.Name + " State".ToUpper();
                                    ((TextView)this.StateFeild[0]).PrivateImeOptions = this.CurrentStatePicker.Id;
                                    ((TextView)this.StateFeild[0]).PrivateImeOptions = this.CurrentStatePicker.Id;
                                }
                            }
                        }
                        // When no state has ever matched, the departure list is left as it is.
                        if (this.CurrentStatePicker!=null)
                        {
                            var Terminals = await ProvideAllTerminals(CurrentStatePicker);
                            if (Terminals != null)
                            {
                                // The list is cleared first, so the caller ends up with exactly
                                // the returned terminals of this state.
                                this._DeparturePickModel.Clear();
                                this._DeparturePickModel.AddRange(Terminals);
                            }
                        }
                    }
                }

                // Field 1 is checked on its own, so a fix can fill one field, both fields, or
                // neither.
                if (string.IsNullOrEmpty(((TextView)this.StateFeild[1]).Text) || string.IsNullOrWhiteSpace(((TextView)this.StateFeild[1]).Text) || string.IsNullOrEmpty(((TextView)StateFeild[1]).PrivateImeOptions.ToString()) || string.IsNullOrWhiteSpace(((TextView)this.StateFeild[1]).PrivateImeOptions.ToString()))
                {
                    object outPut = await new ProvideMainBookingDetails(this.Activity).GetReverseGeocode(new ApiClientDevelopmentSettingsUrl().GoogleApiMapGeocodeUrl(currentLocation.Latitude, currentLocation.Longitude), HttpMethod.Get);
                    if (outPut != null && outPut is GetGoogleMapState && (outPut as GetGoogleMapState).results != null && (outPut as GetGoogleMapState).status.Equals(StatusCode.GoogleMapOk) && currentLocation != null)
                    {
                        address_components.Clear();
                        address_components.AddRange((outPut as GetGoogleMapState).results[0].address_components);
                    }
                    if (this._StateItemPickModel.Count > 0 && this.address_components != null && this.address_components.Count >= 1)
                    {
                        foreach (var state in this._StateItemPickModel)
                        {
                            if (address_components.Where(i => i.types.Contains("administrative_area_level_1") && (i.long_name.ToUpper().Equals(state.Name.ToUpper()) || i.long_name.ToUpper().Contains(state.Name.ToUpper()) || i.long_name.ToUpper().StartsWith(state.Name.ToUpper()))).FirstOrDefault() != null)
                            {
                                this.CurrentStatePicker = state;
                                if (this.StateFeild != null)
                                {
                                    ((TextView)this.StateFeild[1]).Text = this.CurrentStatePicker.Name + " State".ToUpper();
                                    ((TextView)this.StateFeild[1]).PrivateImeOptions = this.CurrentStatePicker.Id;
                                    ((TextView)this.StateFeild[1]).PrivateImeOptions = this.CurrentStatePicker.Id;
                                }
                            }
                        }
                        if (this.CurrentStatePicker!=null)
                        {
                            var Terminals = await ProvideAllTerminals(CurrentStatePicker);
                            if (Terminals != null)
                            {
                                this._DeparturePickModel.Clear();
                                this._DeparturePickModel.AddRange(Terminals);
                            }
                        }

                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Builds the departure terminal list for one state: from the cache when it holds both
        /// states and terminals, and from the API otherwise. Returns null when the picker is null,
        /// when the API reply has another type, or when anything throws.
        /// </summary>
        async System.Threading.Tasks.Task<List<ItemPickModel>> ProvideAllTerminals(ItemPickModel CurrentStatePicker)
        {
            try
            {
                var modelDetails = UIValidation.AllTerminalsAndRouteModels;
                // A cache with states but no terminals falls through to the API branch.
                if (modelDetails != null && modelDetails.data.States.Count > 0 && modelDetails.data.Terminals.Count > 0)
                {
                    var Terminals = new List<ItemPickModel>();
                    if (CurrentStatePicker != null)
                    {
                        Terminals.Clear();
                        // Only terminals whose StateID equals the picker's Id are kept.
                        foreach (var item in modelDetails.data.Terminals.Where(t => t.StateID == CurrentStatePicker.Id).ToList())
                        {
                            Terminals.Add(new ItemPickModel { Id = item.LoadinID.ToString(), Name = item.Loading_Office });
                            // Each terminal is also appended straight to the caller's
                            // _DeparturePickModel. The callers clear that list and add the
                            // returned list afterwards, so it ends up with one copy of each
                            // terminal.
                            this._DeparturePickModel.Add(new ItemPickModel { Id = item.LoadinID.ToString(), Name = item.Loading_Office });
                        }
                        return Terminals;
                    }
                }
                else
                {
                    var Terminals = new List<ItemPickModel>();
                    if (CurrentStatePicker != null)
                    {
                        // The state Id is parsed as an int for the request. A non-numeric Id makes
                        // int.Parse throw, and the catch returns null.
                        object OutPut = await new ProvideMainBookingDetails(this.Activity).GetAllDepartureTerminalsByStateId(new ApiClientDevelopmentSettingsUrl().GetBookingDepartureUrl, int.Parse(CurrentStatePicker.Id), HttpMethod.Get);
                        if (OutPut is ApiServiceModel.Shared.DepatureTerminalModel)
                        {
                            Terminals.Clear();
                            foreach (DptTerminalModel item in (OutPut as DepatureTerminalModel).DptTerminalDetails)
                            {
                                Terminals.Add(new ItemPickModel { Id = item.Id.ToString(), Name = item.Name });
                            }
                            // The list is returned even when DptTerminalDetails is empty, so the
                            // caller clears the departure list and leaves it empty.
                            return Terminals;
                        }
                    }
                }
            }
            catch (Exception)
            {
                return null;
            }
            // Reached when the cache branch gets a null picker, or the API branch gets a null
            // picker or a reply of another type.
            return null;
        }
    }
}
