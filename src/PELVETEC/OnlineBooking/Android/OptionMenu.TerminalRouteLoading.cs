/*
 * Builds the departure and destination lists a booking user can pick from, then matches them
 * against known terminals near the user. LoadTerminals fills _DeparturePickModel from one of three
 * sources: the saved list, the static AllTerminalsAndRouteModels cache, or a per-state web call.
 * LoadRoute fills _DestinationPickModel for one departure read from CurrentDeparturePickModel,
 * using either the same cache or a web call. CompareRoutes joins those destinations with terminal
 * records into RoutesForLocationBooking and then empties all three pick lists, so the states must
 * be refilled before LoadTerminals can rebuild anything. Each method mirrors its return value in a
 * shared flag field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;

using ApiServiceModel.Shared;
using Model.Droid;
using ApiServices.Droid;
using Android.Views;
using DialogPicker.Droid;
using Validation.Droid;
using Android.Util;
using Android.Preferences;
using Newtonsoft.Json;
using static Validation.Droid.ClassicGEOLocationMeasure;
using Android.Graphics;
using System.Net.Http;
using Android.Content.PM;
using Android.Support.V4.Widget;
using Android.Support.V7.App;
using Android.Gms.Maps.Model;

namespace PELVETEC.OnlineBooking.Android
{
    public partial class OptionMenu : AppCompatActivity
    {
        /// <summary>
        /// Returns true only when _DeparturePickModel ends non-empty, and stores the same value in
        /// IsLoadTerminalFinish. The sources are tried in order: saved list, then cache, then web
        /// service.
        /// </summary>
        private async Task<bool> LoadTerminals()
        {
            // Starts false so that every early exit and the catch block report failure unless a
            // branch sets it to true.
            IsLoadTerminalFinish = false;
            try
            {
                List<ApiServiceModel.Shared.DepartingLocationModel> ResultState = await new UIValidation().GetAllAppLocationDeparture(this);
                // The saved list is reused only when IsLastBookingLocation accepts the current
                // coordinates and the list has at least one entry. The location check is awaited
                // first, even when ResultState is null.
                if (await new UIValidation().IsLastBookingLocation(this, new double[] { CurrentFoundLatitude1, CurrentFoundLongitude1 }) && ResultState != null && ResultState.Count >= 1)
                {
                    // Clear followed by AddRange replaces the list rather than appending to it, so
                    // repeated calls do not duplicate departures.
                    _DeparturePickModel.Clear();
                    _DeparturePickModel.AddRange(ResultState);
                    IsLoadTerminalFinish = true;
                    if (IsLoadTerminalFinish && _DeparturePickModel.Count > 0)
                    {
                        IsLoadTerminalFinish = true;
                    }
                    else
                    {
                        IsLoadTerminalFinish = false;
                    }
                    return IsLoadTerminalFinish;
                }
                else
                {
                    // Uses the cached terminal data only when it holds at least one state and at
                    // least one terminal. Otherwise the method falls through to the per-state web
                    // calls below.
                    if (UIValidation.AllTerminalsAndRouteModels != null && UIValidation.AllTerminalsAndRouteModels.data.States.Count > 0 && UIValidation.AllTerminalsAndRouteModels.data.Terminals.Count > 0)
                    {
                        IsLoadTerminalFinish = false;
                        _DeparturePickModel.Clear();
                        // With no states loaded there is nothing to match against CurrentState, so
                        // the method returns false without touching the cache.
                        if (_StateItemPickModel.Count > 0)
                        {
                            // The comparison is case-insensitive through ToUpper. Because
                            // StartsWith implies Contains, the test is effectively Contains. For
                            // example, CurrentState "AN" selects both "Ankara" and "Kano", and the
                            // terminals of every selected state are added. A null CurrentState or
                            // Name throws, and the method then returns false.
                            List<ItemPickModel> StateIds = _StateItemPickModel.Where(x => x.Name.ToUpper().Contains(CurrentState.ToUpper()) || x.Name.ToUpper().StartsWith(CurrentState.ToUpper())).ToList();
                            foreach (ItemPickModel item in StateIds)
                            {
                                // Picks the cached terminals whose StateID equals the Id of the
                                // matched state. States without terminals are skipped and leave
                                // the flag unchanged.
                                List<ApiServiceModel.Shared.AllTerminal> ListItems = UIValidation.AllTerminalsAndRouteModels.data.Terminals.Where(t => t.StateID == item.Id).ToList();
                                if (ListItems != null && ListItems != null && ListItems.Count > 0)
                                {
                                    foreach (ApiServiceModel.Shared.AllTerminal itm in ListItems)
                                    {
                                        // Each terminal becomes one departure entry: LoadinID
                                        // becomes the id string, Loading_Office the display name,
                                        // and the state id and name are copied from the matched
                                        // state.
                                        _DeparturePickModel.Add(new ApiServiceModel.Shared.DepartingLocationModel()
                                        {
                                            DepartingId = itm.LoadinID.ToString(),
                                            DepartingName = itm.Loading_Office,
                                            StateId = item.Id,
                                            StateName = item.Name,
                                        });
                                    }
                                    //Save the list again..
                                    await new UIValidation().SaveAppLocationDeparture(this, _DeparturePickModel);
                                    // The save above runs inside the state loop, so each later
                                    // state rewrites the stored list with the larger accumulated
                                    // one. The flag becomes true as soon as any state yields
                                    // terminals.
                                    IsLoadTerminalFinish = true;
                                }
                            }
                        }
                        else
                        {
                            IsLoadTerminalFinish = false;
                        }
                        // The returned result depends only on the accumulated list holding at
                        // least one departure.
                        if (IsLoadTerminalFinish && _DeparturePickModel.Count > 0)
                        {
                            IsLoadTerminalFinish = true;
                        }
                        else
                        {
                            IsLoadTerminalFinish = false;
                        }
                        return IsLoadTerminalFinish;
                    }
                    else
                    {
                        // Web path, used when the cache is null or has no states or no terminals.
                        // The list is cleared first, just as in the cache path.
                        IsLoadTerminalFinish = false;
                        _DeparturePickModel.Clear();
                        if (_StateItemPickModel.Count > 0)
                        {
                            List<ItemPickModel> StateIds = _StateItemPickModel.Where(x => x.Name.ToUpper().Contains(CurrentState.ToUpper()) || x.Name.ToUpper().StartsWith(CurrentState.ToUpper())).ToList();
                            foreach (ItemPickModel item in StateIds)
                            {
                                // Makes one GET request per matching state. Int32.Parse throws on
                                // a non-numeric state Id, which sends the method to the catch
                                // block and a false result.
                                object TerminalBookingDetails = await new ProvideMainBookingDetails(this).GetAllDepartureTerminalsByStateId1(new ApiClientDevelopmentSettingsUrl().GetBookingDepartureUrl, Int32.Parse(item.Id), HttpMethod.Get);
                                // Responses that are not a DepatureTerminalModel, or whose detail
                                // list is empty, are skipped. Other states can still succeed.
                                if (TerminalBookingDetails != null && TerminalBookingDetails is ApiServiceModel.Shared.DepatureTerminalModel &&
                                    (TerminalBookingDetails as ApiServiceModel.Shared.DepatureTerminalModel).DptTerminalDetails.Count > 0)
                                {
                                    foreach (ApiServiceModel.Shared.DptTerminalModel itm in (TerminalBookingDetails as ApiServiceModel.Shared.DepatureTerminalModel).DptTerminalDetails)
                                    {
                                        _DeparturePickModel.Add(new ApiServiceModel.Shared.DepartingLocationModel()
                                        {
                                            DepartingId = itm.Id.ToString(),
                                            DepartingName = itm.Name,
                                            StateId = item.Id,
                                            StateName = item.Name
                                        });
                                    }
                                    //Save the list again..
                                    await new UIValidation().SaveAppLocationDeparture(this, _DeparturePickModel);
                                    // Set after the save, so a single state returning terminals is
                                    // enough to make the method return true.
                                    IsLoadTerminalFinish = true;
                                }
                            }
                        }
                        else
                        {
                            IsLoadTerminalFinish = false;
                        }
                        if (IsLoadTerminalFinish && _DeparturePickModel.Count > 0)
                        {
                            IsLoadTerminalFinish = true;
                        }
                        else
                        {
                            IsLoadTerminalFinish = false;
                        }
                        return IsLoadTerminalFinish;
                    }
                }
            }
            catch (Exception)
            {
                // Any exception, whether a parse error, a network failure or null nested data,
                // yields false. _DeparturePickModel may be left cleared or partly filled.
                return IsLoadTerminalFinish = false;
            }
        }

        /// <summary>
        /// Fills _DestinationPickModel with the destinations reachable from departures whose name
        /// starts with SingleDepartingTerminal and whose id equals Id. The result is stored in
        /// IsLoadDestinationTerminalFinish.
        /// </summary>
        private async Task<bool> LoadRoute(string SingleDepartingTerminal, int? Id)
        {
            IsLoadDestinationTerminalFinish = false;
            try
            {
                IsLoadDestinationTerminalFinish = false;
                _DestinationPickModel.Clear();
                List<ApiServiceModel.Shared.DepartingLocationModel> StateIds = new List<ApiServiceModel.Shared.DepartingLocationModel>();

                // StartsWith here is case-sensitive. Id is compared as text, so Id 12 matches
                // DepartingId "12". A null Id becomes "" and matches only an empty DepartingId. A
                // null SingleDepartingTerminal throws, and the method returns false.
                List<ApiServiceModel.Shared.DepartingLocationModel> StateIds2 = CurrentDeparturePickModel.Where(
                     d => d.DepartingName.StartsWith(SingleDepartingTerminal)
                     && (d.DepartingId.Equals(Id.ToString()))
                ).ToList();
                StateIds.AddRange(StateIds2);

                // Distinct uses the model's default equality, so it removes only entries that the
                // type's Equals treats as equal.
                StateIds = StateIds.Distinct().ToList();
                if (StateIds != null && StateIds.Count > 0)
                {
                    foreach (ApiServiceModel.Shared.DepartingLocationModel item in StateIds)
                    {
                        // The cache path requires Destinations and Terminals to be non-empty,
                        // although the join below reads Routes. When the cache is unavailable,
                        // each departure triggers its own web request instead.
                        if (UIValidation.AllTerminalsAndRouteModels != null &&
                                    UIValidation.AllTerminalsAndRouteModels.data.Destinations.Count > 0 &&
                                    UIValidation.AllTerminalsAndRouteModels.data.Terminals.Count > 0)
                        {
                            // Joins destinations to route rows on DestinationID and keeps the rows
                            // whose LoadinID equals the departure id. For example, routes (12→D5),
                            // (12→D7) and (3→D5) with departure "12" give D5 and D7. Several route
                            // rows for the same pair repeat a destination.
                            List<ApiServiceModel.Shared.AllDestination> ListItems = UIValidation.AllTerminalsAndRouteModels.data.Destinations
                                                                       .Join(UIValidation.AllTerminalsAndRouteModels.data.Routes, dt => dt.DestinationID,
                                                                       dr => dr.DestinationID, (dt, dr) => new { dt, dr }).Where(a => a.dr.LoadinID == item.DepartingId.ToString())
                                                                       .Select(a => a.dt).ToList();
                            ListItems = ListItems.Distinct().ToList();
                            if (ListItems != null && ListItems.Count > 0)
                            {
                                foreach (ApiServiceModel.Shared.AllDestination itm in ListItems)
                                {
                                    _DestinationPickModel.Add(new ApiServiceModel.Shared.AllDestinationLocationModel()
                                    {
                                        DestinationId = itm.DestinationID.ToString(),
                                        DestinationName = itm.Destination,
                                        StateId = item.StateId,
                                        StateName = item.StateName,
                                        DepartingId = item.DepartingId,
                                        DepartingName = item.DepartingName
                                    });
                                    // Set for each added destination, so in this branch true
                                    // always means at least one entry was added.
                                    IsLoadDestinationTerminalFinish = true;
                                }
                            }
                        }
                        else
                        {
                            //This is for terminal service
                            object TerminalBookingDetails = await new ProvideMainBookingDetails(this).GetAllDestinationTerminalsByStateId1(
                                new ApiClientDevelopmentSettingsUrl().GetBookingDestinationUrl,
                                Int32.Parse(item.DepartingId),
                                HttpMethod.Get);

                            // Only checks that DestinationDetails is non-null. An empty list still
                            // passes this test.
                            if (TerminalBookingDetails != null && TerminalBookingDetails is DestinationTerminalModel
                                && (TerminalBookingDetails as DestinationTerminalModel).DestinationDetails != null)
                            {
                                foreach (DestinationDetails itm in (TerminalBookingDetails as DestinationTerminalModel).DestinationDetails)
                                {
                                    _DestinationPickModel.Add(new ApiServiceModel.Shared.AllDestinationLocationModel()
                                    {
                                        DestinationId = itm.Id.ToString(),
                                        DestinationName = itm.Name,
                                        StateId = item.StateId,
                                        StateName = item.StateName,
                                        DepartingId = item.DepartingId,
                                        DepartingName = item.DepartingName
                                    });
                                }
                                // Set even when DestinationDetails was empty, so in the web branch
                                // true does not guarantee that any destination was added.
                                IsLoadDestinationTerminalFinish = true;
                            }
                        }
                    }
                }
                // Both branches return the flag unchanged. TerminalLocation.Data is read only when
                // the flag is true, and if TerminalLocation or Data is null, the exception turns
                // the result into false.
                if (IsLoadDestinationTerminalFinish && TerminalLocation.Data.Count > 0)
                {
                    IsLoadDestinationTerminalFinish = true;
                    return IsLoadDestinationTerminalFinish;
                }
                else
                {
                    return IsLoadDestinationTerminalFinish;
                }
            }
            catch (Exception)
            {
                return IsLoadDestinationTerminalFinish = false;
            }
        }

        /// <summary>
        /// The parameter TerminalLocation hides the field of the same name. Each enabled terminal
        /// that has matching routes yields one RouteForCurrentBookingLocation per route, combining
        /// the terminal's address, coordinates and phones with the route's ids and names. Returns
        /// true when at least one was built.
        /// </summary>
        private bool CompareRoutes(List<ApiServiceModel.Shared.AllDestinationLocationModel> Routes, ApiServiceModel.Shared.ClassicHeadTerminalModel TerminalLocation)
        {
            try
            {
                IsCompareRoutes = false;
                // Cleared first, so the list reflects only this call's matches.
                RoutesForLocationBooking.Clear();
                if (Routes != null && TerminalLocation != null && TerminalLocation.Data.Count > 0 && Routes.Count > 0)
                {
                    foreach (ApiServiceModel.Shared.ClassicTerminalModel Terminal in TerminalLocation.Data)
                    {
                        List<ApiServiceModel.Shared.AllDestinationLocationModel> FoundMath = IsFoundMatchRoute(Routes, Terminal);
                        // IsFoundMatchRoute runs before the enable check. If TerminalIsEnable is
                        // not numeric, int.Parse throws and the method returns false, while any
                        // routes already added stay in RoutesForLocationBooking.
                        if (FoundMath != null && FoundMath.Count > 0 && int.Parse(Terminal.TerminalIsEnable) == 1)
                        {
                            foreach (ApiServiceModel.Shared.AllDestinationLocationModel Item in FoundMath)
                            {
                                ApiServiceModel.Shared.RouteForCurrentBookingLocation SingleRoute = new ApiServiceModel.Shared.RouteForCurrentBookingLocation()
                                {
                                    Address = Terminal.TerminalAddress,
                                    DepartingId = Item.DepartingId,
                                    DepartingName = Item.DepartingName,
                                    DestinationId = Item.DestinationId,
                                    DestinationName = Item.DestinationName,
                                    IsExiting = true,
                                    Latitude = Terminal.TerminalLatitude,
                                    Longitude = Terminal.TerminalLongitude,
                                    Phone1 = Terminal.TerminalPhone1,
                                    Phone2 = Terminal.TerminalPhone2,
                                    StateId = Item.StateId,
                                    StateName = Item.StateName
                                };
                                RoutesForLocationBooking.Add(SingleRoute);
                            }
                        }
                    }
                    // The pick lists are emptied only when the inputs passed the guard, whether or
                    // not any route matched. Because _StateItemPickModel is emptied too, a later
                    // LoadTerminals call that reaches the cache or web path finds no states and
                    // returns false.
                    _DestinationPickModel.Clear();
                    _DeparturePickModel.Clear();
                    _StateItemPickModel.Clear();
                    if (RoutesForLocationBooking != null && RoutesForLocationBooking.Count > 0)
                    {
                        IsCompareRoutes = true;
                    }
                    return IsCompareRoutes;
                }
            }
            catch (Exception)
            {
                IsCompareRoutes = false;
            }
            // Reached when the guard fails, for example on null or empty Routes or terminal data,
            // or after an exception.
            return IsCompareRoutes = false;
        }

        /// <summary>
        /// Keeps the departures whose DepartingId equals the terminal's LoadinID, that lie within
        /// 5.2 km of Point in straight-line distance, and that got a valid Distance Matrix answer.
        /// Matching items are modified in place with KilometerDisplay and Time. Returns null for
        /// null or empty input or on any exception, and an empty list when nothing qualifies.
        /// </summary>
        private async Task<List<ApiServiceModel.Shared.DepartingLocationModel>> IsFoundMatchRoutePart2(List<ApiServiceModel.Shared.DepartingLocationModel> Routes, ApiServiceModel.Shared.ClassicTerminalModel Terminal, double[] Point)
        {
            List<ApiServiceModel.Shared.DepartingLocationModel> RouteSS = new List<ApiServiceModel.Shared.DepartingLocationModel>();
            RouteSS.Clear();
            try
            {
                if (Routes != null && Routes.Count > 0)
                {
                    foreach (ApiServiceModel.Shared.DepartingLocationModel itm in Routes)
                    {
                        if (int.Parse(itm.DepartingId) == Terminal.TerminalLoadinID)
                        {
                            // Point[0] and Point[1] are passed as latitude and longitude, in the
                            // same order as the terminal's coordinates, and the distance is
                            // measured in kilometers.
                            double Distance = this.Distance(Terminal.TerminalLatitude, Terminal.TerminalLongitude, Point[0], Point[1], new ClassicGEOLocationMeasure().Kilometers);
                            // The Distance Matrix request is made for every id match before the
                            // distance test, so terminals farther away still cost one request
                            // each.
                            ApiServiceModel.Shared.ClassicGoogleMapRespones Res1 = await new ProvideMainBookingDetails(this)
                               .GetCurrentPostionFromGoogleApi(new ApiClientDevelopmentSettingsUrl()
                               .GoogleApiMapDistanceMatrixUrl(Terminal.TerminalLatitude, Terminal.TerminalLongitude, Point[0], Point[1]));
                            // Inclusive limit: 4.8 km passes and 5.2 km passes, while 5.3 km fails
                            // whatever the API returns.
                            double KilometerNeed = 5.2;
                            if (Distance <= KilometerNeed
                                && Res1 != null && Res1.Rows.Count > 0
                                && Res1.Status != null && Res1.Status.StartsWith(StatusCode.GoogleMapOk)
                                && Res1.Destination_Addresses.Count > 0 && Res1.Origin_addresses.Count > 0)
                            {
                                itm.KilometerDisplay = FormatDistance1(Distance, Terminal.TerminalLatitude, Terminal.TerminalLongitude, Point[0], Point[1]);
                                // Reads the first element of the first row. An empty Elements list
                                // throws, and the whole method then returns null, dropping the
                                // earlier matches.
                                itm.Time = "Minimum Duration: " + Res1.Rows[0].Elements[0].Duration.MasuredDuration;
                                RouteSS.Add(itm);
                            }
                        }
                    }
                    return RouteSS;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Returns the routes whose DepartingId, parsed as an integer, equals the terminal's
        /// LoadinID. The result is an empty list when none match, and null for null or empty input
        /// or when a DepartingId is not numeric.
        /// </summary>
        private List<ApiServiceModel.Shared.AllDestinationLocationModel> IsFoundMatchRoute(List<ApiServiceModel.Shared.AllDestinationLocationModel> Routes, ApiServiceModel.Shared.ClassicTerminalModel Terminal)
        {
            List<ApiServiceModel.Shared.AllDestinationLocationModel> RouteSS = new List<ApiServiceModel.Shared.AllDestinationLocationModel>();
            RouteSS.Clear();
            try
            {
                // BusDetails is reset on every call, so each terminal that CompareRoutes loops
                // over clears it again.
                BusDetails = null;
                if (Routes != null && Routes.Count > 0)
                {
                    List<ApiServiceModel.Shared.AllDestinationLocationModel> Routese = Routes.Where(x => Int32.Parse(x.DepartingId) == Terminal.TerminalLoadinID).ToList();
                    if (Routese != null && Routese.Count > 0)
                    {
                        RouteSS.AddRange(Routese);
                    }
                    return RouteSS;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
