/*
 * Draws the Upcoming Trips list of the OptionMenu activity as stacked cards and handles the
 * buttons on those cards. LoadActionBooking reads the stored trips through UIValidation and builds
 * one card per trip. It wires a Delete pill to Delete_Event1 and, for Active trips, a Book Now
 * pill to book_Event1, then keeps the filled layout in xLinearLayout so Delete_Event1 can redraw
 * it. book_Event1 reads the trip back from the pill's Tag and PrivateImeOptions strings, queries
 * buses, terminals and a Google distance matrix, and then opens either a map activity or a bus
 * list. The rest declares colour and list fields, two ways to open the Booking activity, an invite
 * dialog whose share targets each try one or more launch routes, and a route equality check.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using Newtonsoft.Json;
using Validation.Droid;
using Model.Droid;

using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;
using Android.Support.V7.App;

using DialogBox.Droid;
using DialogPicker.Droid;
using ApiServices.Droid;
using ApiServiceModel.Shared;
using InterfaceCreator.Droid;
using Validating.Droid;

namespace PELVETEC.OnlineBooking.Android
{
    public partial class OptionMenu : AppCompatActivity
    {
        #region Properties
        /// <summary>
        /// Fills the given layout with one bordered card per stored upcoming trip, or falls back
        /// to the closest-terminals view when there are no stored trips or a terminals request is
        /// set. Any exception is swallowed, so a failure leaves the layout as it was at that point.
        /// </summary>
        public void LoadActionBooking(LinearLayout _LinearLayout)
        {
            try
            {
                // Because && binds tighter than ||, the right operand can only hold when the value
                // is null or empty, and the left operand already covers that case. The trip list
                // is therefore built exactly when RequestClosestTerminals is null, empty or
                // whitespace. Any other value, AppClosestTerminals included, leads to the
                // closest-terminals view.
                if (string.IsNullOrWhiteSpace(this.RequestClosestTerminals) || string.IsNullOrEmpty(this.RequestClosestTerminals) && this.RequestClosestTerminals != PELVETECLunchActivity.AppClosestTerminals)
                {
                    // A fresh UIValidation reads every stored upcoming trip; a null or empty
                    // result sends control to the closest-terminals branch below.
                    List<tripDetails> _TripEntries = new UIValidation().GetAllUpcomingTrip();
                    if (_TripEntries != null && _TripEntries.Count > 0)
                    {
                        // Every stored upcoming trip is shown, and its Status chooses the badge
                        // and the action buttons built below.
                        List<tripDetails> _TripEntriesView = _TripEntries.ToList();
                        // The title is set only when the header view exists; the card list is
                        // built either way.
                        if (HeaderLocation != null)
                        {
                            this.HeaderLocation.Text = "Upcoming Trips";
                        }

                        // Clearing and resetting the target layout first means a second call, as
                        // Delete_Event1 makes, redraws the list instead of appending another copy.
                        _LinearLayout.BaselineAligned = false;
                        _LinearLayout.SetGravity(GravityFlags.Left);
                        _LinearLayout.RemoveAllViews();
                        _LinearLayout.Orientation = Orientation.Vertical;

                        // _columnCount numbers the cards from 1 and is added to every base number
                        // passed to the creators, so each card gets its own values: the first
                        // card's top row gets 1772 + 1 = 1773 and the second card's gets 1774.
                        // _Padding is 20 for the first card only and 0 after it, and it fills the
                        // second slot of the card's first int array.
                        int _columnCount = 0;
                        int _Padding = 0;
                        if (_TripEntriesView != null && _TripEntriesView.Count > 0)
                        {
                            foreach (tripDetails _trip in _TripEntriesView)
                            {
                                _columnCount++;
                                if (_columnCount <= 1)
                                {
                                    _Padding = 20;
                                }
                                else
                                {
                                    _Padding = 0;
                                }
                                
                                // The card background is a white fill with a 1-pixel light-gray
                                // stroke and square corners, assigned to _Column after the column
                                // has been added to the outer layout.
                                GradientDrawable _GradientDrawable = new GradientDrawable();
                                _GradientDrawable.SetColor((int)global::Android.Graphics.Color.White);
                                _GradientDrawable.SetStroke(1, global::Android.Graphics.Color.LightGray);
                                _GradientDrawable.SetCornerRadius(0);
                                _GradientDrawable.SetShape(ShapeType.Rectangle);

                                LinearLayout _Column = new LinearLayout(this);
                                // The -1 and -2 arguments are the numeric values of Android's
                                // MATCH_PARENT and WRAP_CONTENT layout constants.
                                _LinearLayout.AddView((new ViewCreator(this)).CreateStandardLinearLayout(_Column, Orientation.Vertical, _columnCount, -1, -2, new int[] { 0, _Padding, 0, 0 }, new int[] { 10, 5, 10, 5 }, global::Android.Graphics.Color.Transparent, 0));
                                _Column.Background = _GradientDrawable;

                                // Each card stacks three rows in _Column. The first is horizontal
                                // and holds the state and a status badge, the second holds the
                                // route, and the third is horizontal with the departing date on
                                // the left and the action pills on the right.
                                LinearLayout _RowOne = new LinearLayout(this);
                                _RowOne.BaselineAligned = false;
                                _RowOne.SetGravity(GravityFlags.Left);
                                _Column.AddView((new ViewCreator(this)).CreateStandardLinearLayout(_RowOne, Orientation.Horizontal, 1772 + _columnCount, -1, -2, new int[4], new int[4], global::Android.Graphics.Color.Transparent, 0));

                                LinearLayout _BoxOne = new LinearLayout(this);
                                _BoxOne.BaselineAligned = false;
                                _BoxOne.SetGravity(GravityFlags.Left);
                                _RowOne.AddView((new ViewCreator(this)).CreateStandardLinearLayout(_BoxOne, Orientation.Vertical, 12 + _columnCount, -2, -2, new int[4], new int[4], global::Android.Graphics.Color.Transparent, 0));
                                _BoxOne.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this), 22 + _columnCount, -2, -2, new int[4], new int[] { 10, 3, 10, 3 }, global::Android.Graphics.Color.Black, 14, global::Android.Graphics.Color.Transparent, 0, "State : " + _trip.State, TextAlignment.Center, PaintFlags.LinearText, GravityFlags.Left));

                                // _BoxOne is reused for a second box in the same row; its -1 width
                                // lets it take the rest of the row, and it holds the status badge.
                                _BoxOne = new LinearLayout(this);
                                _BoxOne.BaselineAligned = false;
                                _BoxOne.SetGravity(GravityFlags.Left);
                                _RowOne.AddView((new ViewCreator(this)).CreateStandardLinearLayout(_BoxOne, Orientation.Vertical, 13 + _columnCount, -1, -2, new int[4], new int[4], global::Android.Graphics.Color.Transparent, 0));

                                // Here _BookNowBtn is only a status badge and gets no click
                                // handler. Its colour and label follow Status: OrangeRed with
                                // "Pending" for values starting with "Active", Orange for
                                // "Pending", and Gray with "Not Active" for anything else. A
                                // corner radius of 18 rounds the badge.
                                TextView _BookNowBtn = new TextView(this);
                                // Status is matched by prefix, so any value beginning with
                                // "Active" counts as Active. A null Status throws here, and the
                                // outer catch ends the build with the cards drawn so far left in
                                // place.
                                if (_trip.Status.StartsWith("Active"))
                                {
                                    #region
                                    _GradientDrawable = new GradientDrawable();
                                    _GradientDrawable.SetColor((int)global::Android.Graphics.Color.OrangeRed);
                                    _GradientDrawable.SetStroke(0, global::Android.Graphics.Color.LightGray);
                                    _GradientDrawable.SetCornerRadius(18);
                                    _GradientDrawable.SetShape(ShapeType.Rectangle);

                                    _BoxOne.AddView(new DisplayCreator(this).SetSubStandardTextView(_BookNowBtn, 33 + _columnCount, -2, -2, new int[4], new int[] { 10, 3, 10, 3 }, global::Android.Graphics.Color.White
                                    , 5, global::Android.Graphics.Color.OrangeRed, 0, "Pending", TextAlignment.Center, PaintFlags.LinearText, GravityFlags.Left));
                                    _BookNowBtn.Background = _GradientDrawable;
                                    #endregion
                                }
                                else if (_trip.Status.StartsWith("Pending"))
                                {
                                    #region
                                    _GradientDrawable = new GradientDrawable();
                                    _GradientDrawable.SetColor((int)global::Android.Graphics.Color.Orange);
                                    _GradientDrawable.SetStroke(0, global::Android.Graphics.Color.Orange);
                                    _GradientDrawable.SetCornerRadius(18);
                                    _GradientDrawable.SetShape(ShapeType.Rectangle);

                                    _BoxOne.AddView(new DisplayCreator(this).SetSubStandardTextView(_BookNowBtn, 33 + _columnCount, -2, -2, new int[4], new int[] { 10, 3, 10, 3 }, global::Android.Graphics.Color.Black
                                    , 5, global::Android.Graphics.Color.Gray, 0, "Pending", TextAlignment.Center, PaintFlags.LinearText, GravityFlags.Left));
                                    _BookNowBtn.Background = _GradientDrawable;
                                    #endregion
                                }
                                else
                                {
                                    #region
                                    _GradientDrawable = new GradientDrawable();
                                    _GradientDrawable.SetColor((int)global::Android.Graphics.Color.Gray);
                                    _GradientDrawable.SetStroke(0, global::Android.Graphics.Color.LightGray);
                                    _GradientDrawable.SetCornerRadius(18);
                                    _GradientDrawable.SetShape(ShapeType.Rectangle);

                                    _BoxOne.AddView(new DisplayCreator(this).SetSubStandardTextView(_BookNowBtn, 33 + _columnCount, -2, -2, new int[4], new int[] { 10, 3, 10, 3 }, global::Android.Graphics.Color.Black
                                    , 5, global::Android.Graphics.Color.Gray, 0, "Not Active", TextAlignment.Center, PaintFlags.LinearText, GravityFlags.Left));
                                    _BookNowBtn.Background = _GradientDrawable;
                                    #endregion
                                }

                                // The second row shows the route as "Terminal & Destination :
                                // terminal -> destination".
                                _RowOne = new LinearLayout(this);
                                _RowOne.BaselineAligned = false;
                                _RowOne.SetGravity(GravityFlags.Left);
                                _Column.AddView((new ViewCreator(this)).CreateStandardLinearLayout(_RowOne, Orientation.Vertical, 112 + _columnCount, -2, -2, new int[4], new int[4], global::Android.Graphics.Color.Transparent, 0));

                                _RowOne.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this), 111 + _columnCount, -2, -2, new int[4], new int[] { 10, 3, 10, 3 }, global::Android.Graphics.Color.Gray, 12, global::Android.Graphics.Color.Transparent, 0, "Terminal & Destination : " + _trip.Terminal + " -> " + _trip.Destination, TextAlignment.Center, PaintFlags.LinearText, GravityFlags.Left));

                                // The third row starts with the departing date from
                                // ToShortDateString, whose format follows the device culture.
                                _RowOne = new LinearLayout(this);
                                _RowOne.BaselineAligned = false;
                                _RowOne.SetGravity(GravityFlags.Left);
                                _Column.AddView((new ViewCreator(this)).CreateStandardLinearLayout(_RowOne, Orientation.Horizontal, 17772 + _columnCount, -1, -2, new int[4], new int[4], global::Android.Graphics.Color.Transparent, 0));

                                _BoxOne = new LinearLayout(this);
                                _BoxOne.BaselineAligned = false;
                                _BoxOne.SetGravity(GravityFlags.Left);
                                _RowOne.AddView((new ViewCreator(this)).CreateStandardLinearLayout(_BoxOne, Orientation.Vertical, 1812 + _columnCount, -2, -2, new int[4], new int[4], global::Android.Graphics.Color.Transparent, 0));
                                _BoxOne.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this), 111 + _columnCount, -2, -2, new int[4], new int[] { 10, 3, 10, 3 }, global::Android.Graphics.Color.Gray, 12, global::Android.Graphics.Color.Transparent, 0, "Departing Date : " + _trip.DateBookTrave.ToShortDateString(), TextAlignment.Center, PaintFlags.LinearText, GravityFlags.Left));

                                // Right gravity on this box lines the action pills up at the
                                // card's right edge.
                                _BoxOne = new LinearLayout(this);
                                _BoxOne.BaselineAligned = false;
                                _BoxOne.SetGravity(GravityFlags.Right);
                                _RowOne.AddView((new ViewCreator(this)).CreateStandardLinearLayout(_BoxOne, Orientation.Horizontal, 14812 + _columnCount, -1, -2, new int[4], new int[4], global::Android.Graphics.Color.Transparent, 0));

                                // The two checks below decide the pills. Pending trips get none,
                                // Active trips get Delete and then Book Now, and any other status
                                // gets only Delete.
                                TextView _CancelBtn = new TextView(this);
                                // A trip that is not Pending gets a Delete button.
                                if (!_trip.Status.StartsWith("Pending"))
                                {
                                    _BookNowBtn = new TextView(this);
                                    #region
                                    _GradientDrawable = new GradientDrawable();
                                    _GradientDrawable.SetColor((int)global::Android.Graphics.Color.Red);
                                    _GradientDrawable.SetStroke(1, global::Android.Graphics.Color.Red);
                                    _GradientDrawable.SetCornerRadius(60);
                                    _GradientDrawable.SetShape(ShapeType.Rectangle);

                                    _CancelBtn = new TextView(this);
                                    _BoxOne.AddView(new DisplayCreator(this).SetSubStandardTextView(_CancelBtn, 367883 + _columnCount, -2, -2, new int[4], new int[] { 7, 6, 7, 6 }, global::Android.Graphics.Color.White
                                    , 11, global::Android.Graphics.Color.Gray, 0, "Delete", TextAlignment.Center, PaintFlags.LinearText, GravityFlags.Center));
                                    _CancelBtn.Background = _GradientDrawable;
                                    // Each Delete pill calls Delete_Event1, which identifies the
                                    // trip only through the Tag set next.
                                    _CancelBtn.Click += Delete_Event1;
                                    // The Tag carries only the date part, as a long date string in
                                    // the current culture. Delete_Event1 parses it back, so
                                    // RemoveUpcomingTrip receives midnight of that day.
                                    _CancelBtn.Tag = new Java.Lang.String(_trip.DateBookTrave.ToLongDateString());
                                    #endregion
                                }

                                if (_trip.Status.StartsWith("Active"))
                                {
                                    _BookNowBtn = new TextView(this);
                                    #region
                                    _GradientDrawable = new GradientDrawable();
                                    // Textcolor, parsed once when the activity is constructed,
                                    // fills and strokes the Book Now pill, which uses the same
                                    // corner radius of 60 as Delete.
                                    _GradientDrawable.SetColor((int)Textcolor);
                                    _GradientDrawable.SetStroke(1, Textcolor);
                                    _GradientDrawable.SetCornerRadius(60);
                                    _GradientDrawable.SetShape(ShapeType.Rectangle);

                                    _CancelBtn = new TextView(this);
                                    _BoxOne.AddView(new DisplayCreator(this).SetSubStandardTextView(_CancelBtn, 367883 + _columnCount, -2, -2, new int[] { 5, 0, 0, 0 }, new int[] { 7, 6, 7, 6 }, global::Android.Graphics.Color.White, 11, global::Android.Graphics.Color.Gray, 0, "Book Now", TextAlignment.Center, PaintFlags.LinearText, GravityFlags.Center));
                                    _CancelBtn.Background = _GradientDrawable;

                                    // book_Event1 needs both the Tag and PrivateImeOptions set
                                    // below; without either, a click does nothing.
                                    _CancelBtn.Click += book_Event1;
                                    // The Tag holds the ids and PrivateImeOptions holds the
                                    // display names. Both are comma-joined in the order state,
                                    // terminal, destination, date, so book_Event1 splits them on
                                    // commas and reads matching indices. A comma inside a name or
                                    // in the formatted date would shift those indices.
                                    // DateBookTrave is formatted with the current culture and
                                    // later read back with DateTime.Parse.
                                    _CancelBtn.Tag = new Java.Lang.String(_trip.StateId + "," + _trip.TerminalId + "," + _trip.DestinationId + "," + _trip.DateBookTrave);
                                    _CancelBtn.PrivateImeOptions = _trip.State + "," + _trip.Terminal + "," + _trip.Destination + "," + _trip.DateBookTrave;
                                    #endregion
                                }
                            }
                            // Keeps the filled layout so Delete_Event1 can pass it back here to
                            // redraw. It is set only on this path, which is also the only one that
                            // creates Delete pills.
                            this.xLinearLayout = _LinearLayout;
                        }
                    }
                    else
                    {
                        // With no stored trips, the header changes and the closest-terminals view
                        // is drawn into ChildLayoutBody, not into the layout passed in.
                        if (HeaderLocation != null)
                        {
                            this.HeaderLocation.Text = "Closest Terminals";
                        }
                        this.ChildLayoutBody.RemoveAllViews();
                        this.ShowLocationStatus(ChildLayoutBody);
                    }
                }
                else
                {
                    // This is the same fallback as for an empty trip list, reached when
                    // RequestClosestTerminals holds a non-blank value.
                    if (HeaderLocation != null)
                    {
                        this.HeaderLocation.Text = "Closest Terminals";
                    }
                    this.ChildLayoutBody.RemoveAllViews();
                    this.ShowLocationStatus(ChildLayoutBody);
                }
            }
            catch (System.Exception)
            { }
        }

        /// <summary>
        /// Handles Book Now clicks. It rebuilds the trip from the pill's strings and searches
        /// buses, terminals and route distance. It then lets the user open either the terminal map
        /// or the bus list.
        /// </summary>
        private void book_Event1(object sender, EventArgs e)
        {
            try
            {
                // The lambda is async but is passed as an Action, so it runs as async void.
                // Exceptions after the first await never reach the outer try; they are handled
                // only by the inner catch, which dismisses the ring if it exists and shows the
                // support toast.
                this.RunOnUiThread(async () =>
                {
                    ClassicProgressDialog _Ring = null;
                    try
                    {
                    // Clears the static alert flag before this search starts.
                    UIValidateAlert.IsAlertPresented = false;

                    // In this file only Book Now pills set both Tag and PrivateImeOptions, so
                    // clicks from other views are ignored.
                    if (sender != null && sender is TextView
                        && ((sender) as TextView).Tag != null
                        && ((sender) as TextView).PrivateImeOptions != null)
                    {
                        var TripRetriever = (sender) as TextView;
                        char[] MyChar = { ',' };
                        // xtrip holds the ids and xtripp holds the names, each indexed 0 state, 1
                        // terminal, 2 destination and 3 date.
                        string[] xtrip = ((sender) as TextView).Tag.ToString().Split(MyChar).ToArray();
                        string[] xtripp = (sender as TextView).PrivateImeOptions.ToString().Split(MyChar).ToArray();
                        // UpcomingTrip receives each name with its id appended, so name "StateA"
                        // and id "7" give "StateA7". Date keeps only the date string taken from
                        // the Tag.
                        UpcomingTrip.State = (xtripp[0] + xtrip[0]);
                        UpcomingTrip.Departure = (xtripp[1] + xtrip[1]);
                        UpcomingTrip.Destination = (xtripp[2] + xtrip[2]);
                        UpcomingTrip.Date = (xtrip[3]);

                        // The ring stays up through the three network calls and is dismissed on
                        // every outcome below, including the catch.
                        _Ring = new ClassicProgressDialog(this, new DevelopmentSettingsmsg().Searchingforbuses);
                        _Ring.PresentClassicProgressSpriner();

                        // Any alerts still listed in UIValidateAlert.AlertViews are dismissed
                        // before the search continues; the list itself is not cleared here.
                        if (UIValidateAlert.AlertViews.Count > 0)
                        {
                            foreach (ClassicSingleAlert alert in UIValidateAlert.AlertViews)
                            {
                                alert.DissmissClassicDoubleAlertRight();
                            }
                        }
                        // Buses are requested by terminal id, destination id and the date parsed
                        // from the Tag; a date string that does not parse throws into the inner
                        // catch.
                        var Result = await new ProvideMainBookingDetails(this).GetAllAvailableBusesByPersonDetails(new ApiClientDevelopmentSettingsUrl().PostBusAvailableUrl(xtrip[1], xtrip[2], DateTime.Parse(xtrip[3])), new System.Net.Http.HttpMethod("GET"));
                        // The terminal list is fetched separately and must be non-empty before
                        // either result screen can open.
                        var Result2 = await new ProvideMainBookingDetails(this).GPSAdvanceRetriveTerminals(new ApiClientDevelopmentSettingsUrl().TerminalsUrl, new System.Net.Http.HttpMethod("GET"), 1);

                        #region
                        // The distance-matrix place queries are built from names. Departure is the
                        // terminal name without " Terminal", then the state, then Nigeria, joined
                        // by "+", so "Main Park Terminal" in "StateA" gives "Main
                        // Park+StateA+Nigeria". Destination drops " Terminal", adds "+Nigeria" and
                        // then loses all spaces, so "North Gate Terminal" gives
                        // "NorthGate+Nigeria". If a step throws, the strings keep what was built
                        // so far.
                        string xdepartureSearch = "";
                        string xdestinationSearch = "";
                        try
                        {
                            xdepartureSearch = (xtripp[1]).Trim().Replace(" Terminal", "") + "+" +
                                    (xtripp[0])
                                        + "+" + "Nigeria";

                            xdestinationSearch = (xtripp[2]).Trim().Replace(" Terminal", "") + "+Nigeria";

                            xdestinationSearch = xdestinationSearch.Replace(" ", "");
                        }
                        catch (System.Exception)
                        {
                        }

                        var _ClassicGoogleMapRespones = await new ProvideMainBookingDetails(this)
                        .GetCurrentPostionFromGoogleApi1(new ApiClientDevelopmentSettingsUrl()
                        .GoogleApiMapDistanceMatrixUrlByPlace(xdepartureSearch,
                        xdestinationSearch));

                        // RouteSummary is static and is replaced only when the status is "OK";
                        // otherwise it keeps whatever an earlier search stored.
                        if (_ClassicGoogleMapRespones != null && _ClassicGoogleMapRespones.Status.Equals("OK"))
                        {
                            UIValidation.RouteSummary = _ClassicGoogleMapRespones;
                        }
                        #endregion

                        // Both results must be of the expected model types and the terminal list
                        // must be non-empty; a null Data list throws into the catch.
                        if (Result != null && Result is BusAvailableModel
                                && Result2 != null && Result2 is ClassicHeadTerminalModel
                                && ((Result2) as ClassicHeadTerminalModel).Data.Count > 0
                            )
                        {
                            // With at least one available bus, the ring is dismissed and the user
                            // chooses a view. With none, the same support toast as the failure
                            // paths is shown.
                            if ((Result as BusAvailableModel).BookingReturn.BusAvailableDetails.Count > 0)
                            {
                                _Ring.DissmissClassicProgressSpriner();

                                ClassicDoubleAlert _ClassicDoubleAlert = new ClassicDoubleAlert(this);
                                _ClassicDoubleAlert.Propertices("Notification", "Do you like to view our terminal and destination details", "NO", "YES");
                                // The CancelRight handler opens BookingMapActivity with both
                                // models serialised to JSON, the names, the date reformatted as
                                // MM/dd/yyyy and the destination id. The lambdas capture xtrip,
                                // xtripp and Result, so they always use the trip of the clicked
                                // pill. "Root" is one display line joining state, terminal,
                                // destination and date.
                                _ClassicDoubleAlert.CancelRight += (r, u) =>
                                {
                                    var resultit = Result2 as ClassicHeadTerminalModel;
                                    Intent BusDisplayIntent = new Intent(this, typeof(BookingMapActivity));
                                    BusDisplayIntent.PutExtra("TerminalsRootObject", JsonConvert.SerializeObject(resultit));
                                    BusDisplayIntent.PutExtra("RootObject", JsonConvert.SerializeObject(Result));
                                    BusDisplayIntent.PutExtra("Root", xtripp[0] + "  " + xtripp[1]
                                                    + " -> " + xtripp[2] + ",  Date: " + DateTime.Parse(xtripp[3]).ToString("MM/dd/yyyy"));
                                    BusDisplayIntent.PutExtra("State", (xtripp[0]));
                                    BusDisplayIntent.PutExtra("Terminal", (xtripp[1]).ToString());
                                    BusDisplayIntent.PutExtra("Destination", (xtripp[2]).ToString());
                                    BusDisplayIntent.PutExtra("DateRoute", DateTime.Parse(xtripp[3]).ToString("MM/dd/yyyy"));
                                    BusDisplayIntent.PutExtra("RootDestinationId", (xtrip[2]).ToString());
                                    this.StartActivity(BusDisplayIntent);
                                };
                                // The CloseLeft handler opens BusDisplay with only the bus result,
                                // the same "Root" line and the destination id; no terminal data is
                                // passed.
                                _ClassicDoubleAlert.CloseLeft += (c, f) =>
                                {
                                    Intent BusDisplayIntent = new Intent(this, typeof(BusDisplay));
                                    BusDisplayIntent.PutExtra("RootDestinationId", xtrip[2]);
                                    BusDisplayIntent.PutExtra("RootObject", JsonConvert.SerializeObject(Result));
                                    BusDisplayIntent.PutExtra("Root", xtripp[0] + "  " + xtripp[1] 
                                            + " -> " + xtripp[2] + ",  Date: " + DateTime.Parse(xtripp[3]).ToString("MM/dd/yyyy"));
                                    BusDisplayIntent.PutExtra("RootDestinationId", (xtrip[2]).ToString());
                                    this.StartActivity(BusDisplayIntent);
                                };

                                _ClassicDoubleAlert.PresentClassicDoubleAlert();
                            }
                            else
                            {
                                _Ring.DissmissClassicProgressSpriner();
                                ToastAlert.Load(this, "Change your search option For Assistance: Kindly use the livechat below or call our support desk on 08001234567.", ToastLength.Long, true);
                            }
                        }
                        else
                        {
                            _Ring.DissmissClassicProgressSpriner();
                            ToastAlert.Load(this, "Change your search option For Assistance: Kindly use the livechat below or call our support desk on 08001234567.", ToastLength.Long, true);
                        }
                    }
                    }
                    catch (System.Exception)
                    {
                        // _Ring is still null when the throw comes before the dialog is created,
                        // so it is checked before dismissing.
                        if (_Ring != null)
                        {
                            _Ring.DissmissClassicProgressSpriner();
                        }
                        ToastAlert.Load(this, "Change your search option For Assistance: Kindly use the livechat below or call our support desk on 08001234567.", ToastLength.Long, true);
                    }
                }
                );
            }
            catch (System.Exception)
            {
                ToastAlert.Load(this, "Change your search option For Assistance: Kindly use the livechat below or call our support desk on 08001234567.", ToastLength.Long, true);
            }
        }
        
        /// <summary>
        /// Handles Delete clicks. It reads the date string that LoadActionBooking put in the Tag
        /// and asks UIValidation to remove the stored trip for that date. It redraws into
        /// xLinearLayout only when RemoveUpcomingTrip returns false; a true result leaves the cards
        /// unchanged. A Tag that is not a date does nothing, and any exception is swallowed.
        /// </summary>
        private void Delete_Event1(object sender, EventArgs e)
        {
            try
            {
                if (sender != null && sender is TextView
                    && ((sender) as TextView).Tag != null)
                {

                    DateTime parsedDate;
                    TextView TripRetriever = (sender) as TextView;
                    // TryParse guards the following Parse, which reads the same string with the
                    // same culture and so cannot fail here.
                    if (DateTime.TryParse(((TripRetriever.Tag).ToString()), out parsedDate))
                    {
                        DateTime xdate = DateTime.Parse((TripRetriever.Tag).ToString());
                        if (!new UIValidation().RemoveUpcomingTrip(xdate))
                        {
                            this.LoadActionBooking(this.xLinearLayout);
                        }
                    }
                }
            }
            catch (System.Exception)
            { }

        }
        #endregion

        #region Classes

        /// <summary>
        /// These colours are parsed from hex strings once per activity instance; in this file
        /// Textcolor colours the Book Now pill.
        /// </summary>
        global::Android.Graphics.Color Textcolor = global::Android.Graphics.Color.ParseColor("#084698");
        global::Android.Graphics.Color TextcolorProgress = global::Android.Graphics.Color.ParseColor("#084698");
        global::Android.Graphics.Color Bodycolor = global::Android.Graphics.Color.ParseColor("#084698");
        bool Transport = true;
        ClassicHeadTerminalModel TerminalLocation = new ClassicHeadTerminalModel();
        List<RouteForCurrentBookingLocation> RoutesForLocationBooking = new List<RouteForCurrentBookingLocation>();
        List<RouteForCurrentBookingLocation> MainRoutesForLocationBooking = new List<RouteForCurrentBookingLocation>();
        List<RouteForCurrentBookingLocation> MainRoutesForLocationBooking2 = new List<RouteForCurrentBookingLocation>();
        List<ItemPickModel> _StateItemPickModel = new List<ItemPickModel>();
        List<DepartingLocationModel> _DeparturePickModel = new List<DepartingLocationModel>();
        List<DepartingLocationModel> CurrentDeparturePickModel = new List<DepartingLocationModel>();
        List<AllDestinationLocationModel> _DestinationPickModel = new List<AllDestinationLocationModel>();
        List<RouteForCurrentBookingLocation> EachRoutesForLocationBooking = new List<RouteForCurrentBookingLocation>();
        int ItemFontSize = 14;
        List<ApiServiceModel.Shared.AddressComponent90> address_components = new List<ApiServiceModel.Shared.AddressComponent90>();
        /// <summary>
        /// Starts empty, so LoadActionBooking shows stored trips until this field is given a
        /// non-blank value.
        /// </summary>
        string RequestClosestTerminals = string.Empty;
        char[] SearcherText = { ' ' };
        global::Android.Graphics.Color BackColor = global::Android.Graphics.Color.White;
        global::Android.Graphics.Color PastTransacBackColor = global::Android.Graphics.Color.White;

        /// <summary>
        /// Opens Booking and ignores any failure; OpenBooking below does the same but shows the
        /// exception message in a toast.
        /// </summary>
        void OpenBookingQuietly(object s, EventArgs e)
        {
            try
            {
                this.StartActivity(typeof(Booking));
            }
            catch (System.Exception)
            {

            }
        }

        /// <summary>
        /// Builds the invite dialog, attaches one handler per share target and then shows it. Each
        /// handler tries its launch routes in order and swallows the final failure.
        /// </summary>
        private void ShowInviteFriends(object ss, EventArgs xx)
        {
            ClassicInvite _ClassicInviteB = new ClassicInvite(this);
            _ClassicInviteB.Propertices("Invite Friends", "Invite you friend to book a trip with you.", "Close", "Close");

            _ClassicInviteB.FacebookEvent += (a, c) =>
            {
                try
                {
                    // The fallbacks start only when OpenActivity returns false. They try, in turn,
                    // an explicit login activity, the package's launch intent and a profile
                    // activity. A throw from OpenActivity itself skips them and is swallowed by
                    // the outer catch.
                    var _service = new UIValidation().OpenActivity(this,
                                        "fb://friends");
                    if (!_service)
                    {
                        try
                        {
                            var intent = new Intent(Intent.CategoryLauncher);
                            intent.SetClassName("com.facebook.katana",
                                            "com.facebook.katana.LoginActivity");
                            StartActivity(intent);
                        }
                        catch (System.Exception)
                        {
                            try
                            {
                                // GetLaunchIntentForPackage returns null when the package has no
                                // launch intent, for example when it is not installed;
                                // StartActivity then throws and control moves to the last attempt.
                                Intent IntentLaunch = PackageManager.GetLaunchIntentForPackage("com.facebook.katana");
                                StartActivity(IntentLaunch);
                            }
                            catch (System.Exception)
                            {
                                Intent intent = new Intent(Intent.ActionView);
                                intent.SetClassName("com.facebook.katana",
                                                    "com.facebook.katana.ProfileTabHostActivity");
                                intent.PutExtra("extra_user_id", "123456789l");
                                StartActivity(intent);
                            }
                        }
                    }
                }
                catch (System.Exception)
                {

                }
            };

            _ClassicInviteB.FacebookMessenagerEvent += (a, c) =>
            {
                #region
                try
                {
                    new UIValidation().OpenSendActivity(this, "com.facebook.orca");
                }
                catch (System.Exception)
                {
                    try
                    {
                        new UIValidation().OpenActivity(this, "fb://messaging");
                    }
                    catch (System.Exception)
                    {

                    }
                }
                #endregion
            };

            _ClassicInviteB.GoogleMessenagerEvent += (a, c) =>
            {
                #region
                // Three routes are tried in order, each only if the one before threw: a Hangouts
                // send, a send to the sign-in activity name, and then a web address passed to
                // OpenSendActivity.
                try
                {
                    new UIValidation().OpenSendHangoutActivity(this, "com.google.android.talk");
                }
                catch (System.Exception)
                {
                    try
                    {
                        new UIValidation().OpenSendActivity(this, "com.google.android.talk.SigningInActivity");
                    }
                    catch (System.Exception)
                    {
                        try
                        {
                            new UIValidation().OpenSendActivity(this, "https://talkgadget.google.com/hangouts/extras/talk.google.com/myhangout");
                        }
                        catch (System.Exception)
                        {

                        }
                    }
                }
                #endregion
            };

            _ClassicInviteB.Twitter += (a, c) =>
            {
                #region
                try
                {
                    new UIValidation().OpenAdvanceActivity(this, "com.twitter.app.dm.DMActivity");
                }
                catch (System.Exception)
                {
                }
                #endregion
            };


            _ClassicInviteB.WhatsAppEvent += (a, c) =>
            {
                #region
                try
                {
                    new UIValidation().ShareWhatsApp(this);
                }
                catch (System.Exception)
                {

                }
                #endregion
            };

            _ClassicInviteB.GoogleEvent += (a, c) =>
            {
                #region
                new UIValidation().OpenAdvanceActivityv2(this);
                #endregion
            };

            _ClassicInviteB.Linkedin += (a, c) =>
            {
                #region
                try
                {
                    new UIValidation().OpenAdvanceActivity(this, "com.linkedin.android.l2m.deeplink.DeepLinkHelperActivity");
                }
                catch (System.Exception)
                {
                }
                #endregion
            };

            // The dialog is presented only after every handler is attached, so each share button
            // is live when it appears.
            _ClassicInviteB.PresentView();
        }

        private void OpenBooking(object ss, EventArgs xx)
        {
            try
            {
                this.StartActivity(typeof(Booking));
            }
            catch (System.Exception ex)
            {
                ToastAlert.Load(this, ex.Message, ToastLength.Long, true);
            }
        }

        /// <summary>
        /// Compares with ==, so unless RouteForCurrentBookingLocation defines that operator, this
        /// is true only for the very same instance. A null s matches a null LastListedRoute.
        /// </summary>
        private bool IsStoredRoute(RouteForCurrentBookingLocation s)
        {
            return s == this.LastListedRoute;
        }
        #endregion
    }

}
