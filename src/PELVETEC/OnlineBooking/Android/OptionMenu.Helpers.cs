using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.Support.V7.App;
using Android.Views;
using Android.Widget;
using ApiServiceModel.Shared;

namespace PELVETEC.OnlineBooking.Android
{
    public partial class OptionMenu : AppCompatActivity
    {
        /// <summary>
        /// Set once a pass over the nearby terminals has listed them; the connection and location
        /// checks clear it again.
        /// </summary>
        bool IsCompleted;

        /// <summary>
        /// The routes the route search looks through: the ones listed under the route panel.
        /// </summary>
        IEnumerable<RouteForCurrentBookingLocation> SearcherRoutes
        {
            get { return MainRoutesForLocationBooking; }
        }

        /// <summary>
        /// Lists the route of the terminal's route list whose departure and destination read as
        /// the given place strings (country and name, as IsRoundMap builds them) under the route
        /// panel, once: a route already listed is left alone, so the one-second route timer can
        /// call this for every route on each tick.
        /// </summary>
        private async Task ListRouteOnce(string SourceAddress, string DestinationRoute)
        {
            RouteForCurrentBookingLocation Route = RoutesForLocationBooking.FirstOrDefault(r =>
                (r.DepartingCountry + " " + r.DepartingName).Trim() == SourceAddress &&
                (r.DestinationCountry + " " + r.DestinationName).Trim() == DestinationRoute);
            if (Route != null && !MainRoutesForLocationBooking.Contains(Route))
            {
                MainRoutesForLocationBooking.Add(Route);
                LastListedRoute = Route;
                await ProcessDisplayTripLocationDetailsAsync(MainRoutesForLocationBooking);
            }
        }

        /// <summary>
        /// Called off the UI thread once the connection is confirmed: refreshes the look of the
        /// menu list's header for the current connection (StyleBackChildLayout).
        /// </summary>
        private void RefreshBackChildLayoutOnUiThread()
        {
            RunOnUiThread(() => StyleBackChildLayout(this, EventArgs.Empty));
        }

        /// <summary>
        /// Called off the UI thread: hides the progress ring that the last AddProgressBar call
        /// showed.
        /// </summary>
        private void CloseLoader()
        {
            RunOnUiThread(() =>
            {
                if (_ring != null)
                {
                    _ring.Visibility = ViewStates.Gone;
                }
            });
        }

        /// <summary>
        /// Shows the customer's trips in the given layout as the Past Transactions panel.
        /// </summary>
        private void DisplayAlltrips(LinearLayout _LinearLayout, object AllTrips)
        {
            ShowPastTransactions(_LinearLayout, AllTrips);
        }
    }
}
