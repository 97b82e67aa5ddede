/*
 * Builds the route rows on a booking screen and fetches the buses available on a route. Rows come
 * from two paths: one method shows the route that is the same as LastListedRoute, and an
 * after-text-changed handler rebuilds rows from SearcherRoutes that match a typed departing and
 * destination text. Both paths add rows to the shared container inforFrame1 and wire "Book Now"
 * buttons to book_Event. Each such button carries its route data as JSON in ContentDescription.
 * Both paths also hide pbuttonSkip when they finish. The third method asks the booking service for
 * tomorrow's buses on a route, stores the model in BusDetails and returns the counts per vehicle
 * type.
 */
using System;
using Android.App;
using Android.Content.PM;
using System.Collections.Generic;
using Android.Views;
using InterfaceCreator.Droid;
using Android.Graphics.Drawables;
using ApiServiceModel.Shared;
using Android.Speech;
using System.Linq;
using Newtonsoft.Json;
using ApiServices.Droid;
using Android.Widget;
using System.Net.Http;
using Android.Support.V7.App;
using Android.Text;
using Validation.Droid;

namespace PELVETEC.OnlineBooking.Android
{
    public partial class OptionMenu : AppCompatActivity
    {
       /// <summary>
       /// Returns true only when viewBody and LastListedRoute are both set and rows were built without an
       /// exception. Any exception during building returns false and leaves the rows already added
       /// in place.
       /// </summary>
       public async System.Threading.Tasks.Task<bool> ProcessDisplayTripLocationDetailsAsync(List<RouteForCurrentBookingLocation> MainRoutesForLocationBooking)
        {
            // A null MainRoutesForLocationBooking throws on the first Count read and lands in the
            // catch, so the method returns false without touching any view.
            try
            {
                // If either field is null, no view changes and control falls through to the final
                // return false.
                if (viewBody != null && LastListedRoute != null)
                {
                    string DistinationLocationMessage = "";
                    // The three checks cover every count. For example, 3 routes give "3  Routes
                    // found" with two spaces, 1 gives "1  Route found", and an empty list gives
                    // "No Terminal Found".
                    if (MainRoutesForLocationBooking.Count <= 0)
                    {
                        DistinationLocationMessage = "No Terminal Found";
                    }
                    if (MainRoutesForLocationBooking.Count == 1)
                    {
                        DistinationLocationMessage = MainRoutesForLocationBooking.Count + "  Route found";
                    }
                    if (MainRoutesForLocationBooking.Count > 1)
                    {
                        DistinationLocationMessage = MainRoutesForLocationBooking.Count + "  Routes found";
                    }
                    // The message is computed even when MessageTrip is null; it is then only left
                    // unused.
                    if (MessageTrip != null)
                    {
                        MessageTrip.Text = DistinationLocationMessage;
                    }

                    // MainID is not a view id. It is the value placed in the second slot of the
                    // first four-value array passed to CreateStandardLinearLayout, so it only
                    // affects the first row's spacing.
                    int MainID = 0; ;
                    // Reference equality against LastListedRoute: only routes that are the very same
                    // object as LastListedRoute pass, so at most one distinct route ever survives this
                    // filter and Distinct below cannot shrink it further.
                    var GetSelectedRoutes = MainRoutesForLocationBooking.Where(s => s == LastListedRoute).ToList();
                    GetSelectedRoutes = GetSelectedRoutes.Distinct().ToList();
                    if (GetSelectedRoutes.Count > 0)
                    {
                        foreach (var item in GetSelectedRoutes)
                        {
                            // id is an instance field that this method only increments. Every view
                            // id below is a fixed offset plus id, so each new row gets ids one
                            // higher than the row before it, even across calls.
                            id = id + 1;

                            // The check passes only if id was 0 or below before the increment. For
                            // example, with id at 0 the first row gets 14, and every later row, in
                            // this call or the next, gets 0.
                            if (id <= 1)
                            {
                                MainID = 14;
                            }
                            else
                            {
                                MainID = 0;
                            }
                            // The row background uses the current BackColor field, which the end
                            // of the loop flips, so consecutive rows are striped.
                            var shape = new GradientDrawable();
                            shape.SetColor((int)BackColor);
                            shape.SetStroke(1, global::Android.Graphics.Color.LightGray);
                            shape.SetCornerRadius(0);
                            shape.SetShape(ShapeType.Rectangle);
                            // inforFrame is configured by ViewCreator and added to inforFrame1
                            // first; its background is set just after.
                            LinearLayout inforFrame = new LinearLayout(this);
                            inforFrame1.AddView(new ViewCreator(this).CreateStandardLinearLayout(inforFrame, Orientation.Horizontal, id, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, new int[] { 0, MainID, 0, 0 }, new int[] { 10, 5, 10, 5 }, BackColor, 0));
                            inforFrame.Background = shape;
                            // Only values[0] is used, as the width of the left column that holds
                            // the two text lines.
                            var values = new ClassicGlobalLayout().GlobalLayout(this, 180, 0);
                            LinearLayout DepartingState = new LinearLayout(this);
                            DepartingState.BaselineAligned = false;
                            DepartingState.SetGravity(GravityFlags.Left);
                            // The left column stacks the state line and the terminal line
                            // vertically. The right column takes the rest of the row with
                            // MatchParent and right gravity, so the button sits at the far edge.
                            inforFrame.AddView(new ViewCreator(this).CreateStandardLinearLayout(DepartingState, Orientation.Vertical, 127 + id, values[0], ViewGroup.LayoutParams.WrapContent, new int[4], new int[4], global::Android.Graphics.Color.Transparent, 0));
                            LinearLayout CarryOutButtons = new LinearLayout(this);
                            CarryOutButtons.BaselineAligned = false;
                            CarryOutButtons.SetGravity(GravityFlags.Right);
                            inforFrame.AddView(new ViewCreator(this).CreateStandardLinearLayout(CarryOutButtons, Orientation.Horizontal, 871 + id, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent, new int[4], new int[4], global::Android.Graphics.Color.Transparent, 0));
                            TextView SubTextView1 = new TextView(this);
                            DepartingState.AddView(new DisplayCreator(this).SetSubStandardTextView(SubTextView1, 22 + id, ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent, new int[4], new int[] { 10, 3, 10, 3 }, global::Android.Graphics.Color.ParseColor("#0c7dce"), 16, global::Android.Graphics.Color.Transparent, 0, "State : " + item.StateName, TextAlignment.Center, global::Android.Graphics.PaintFlags.LinearText, GravityFlags.Left));
                            TextView SubTextView = new TextView(this);
                            DepartingState.AddView(new DisplayCreator(this).SetSubStandardTextView(SubTextView, 111 + id, ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent, new int[4], new int[] { 10, 3, 10, 3 }, global::Android.Graphics.Color.ParseColor("#0c7dce"), 11, global::Android.Graphics.Color.Transparent, 0, "Terminal & Destination : " + item.DepartingName + " -> " + item.DestinationName, TextAlignment.Center, global::Android.Graphics.PaintFlags.LinearText, GravityFlags.Left));

                            // A fresh drawable is needed here because the row's drawable is
                            // already assigned as inforFrame's background; reusing it would
                            // restyle the row.
                            shape = new GradientDrawable();
                            shape.SetColor((int)global::Android.Graphics.Color.ParseColor("#0b4976"));
                            shape.SetStroke(0, global::Android.Graphics.Color.ParseColor("#0b4976"));
                            shape.SetCornerRadius(40);
                            shape.SetShape(ShapeType.Rectangle);

                            TextView BookNowButton = new TextView(this);
                            CarryOutButtons.AddView(new DisplayCreator(this).SetSubStandardTextView(BookNowButton, 367883 + id, ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent, new int[] { 0, 20, 10, 0 }, new int[] { 10, 8, 10, 8 }, global::Android.Graphics.Color.White, 10, global::Android.Graphics.Color.Gray, 0, "Book Now", TextAlignment.Center, global::Android.Graphics.PaintFlags.LinearText, GravityFlags.Center));

                            BookNowButton.Background = shape;
                            // Only five route fields go into the payload, so this button carries
                            // less data than the search path's button, which serializes the whole
                            // route.
                            ButtonBookingProvider buttonBookingProvider = new ButtonBookingProvider()
                            {
                                DepartingId = item.DepartingId,
                                DestinationId = item.DestinationId,
                                StateName = item.StateName,
                                DepartingName = item.DepartingName,
                                DestinationName = item.DestinationName
                            };
                            // ContentDescription holds the JSON, so the route data travels on the
                            // clicked button itself and no lookup table is needed.
                            BookNowButton.ContentDescription = JsonConvert.SerializeObject(buttonBookingProvider);
                            BookNowButton.Click += book_Event;
                            // The Tag is a string built from the same id counter, for example
                            // "ButtonClick1" for the first row.
                            BookNowButton.Tag = "ButtonClick" + id;

                            // Only exact white flips to the other shade; any other value,
                            // including the starting value if it is not white, flips to white.
                            // Starting from white, the rows run white, shade, white, and so on.
                            if (BackColor == global::Android.Graphics.Color.White)
                            {
                                BackColor = global::Android.Graphics.Color.ParseColor("#f2f2f2");
                            }
                            else
                            {
                                BackColor = global::Android.Graphics.Color.White;
                            }
                        }

                    }
                    // The skip button is hidden after the build even when no route matched and no
                    // row was added.
                    if (pbuttonSkip != null)
                    {
                        pbuttonSkip.Visibility = ViewStates.Invisible;
                    }
                    // True here means the guard passed and no exception occurred; it does not mean
                    // a row was added.
                    return true;
                }



            }
            catch (Exception)
            {

                return false;
            }
            // Reached only when viewBody or LastListedRoute is null.
            return false;
        }






        /// <summary>
        /// This async void after-text-changed handler replaces every row in inforFrame1 with routes
        /// from SearcherRoutes that match the typed text. The empty catch below keeps any exception
        /// from leaving the handler.
        /// </summary>
        private async void Search_Handler(object s, AfterTextChangedEventArgs e)
        {
            try
            {

                // If the sender is not an EditText, the as cast yields null, the Text read throws,
                // and the catch ends the handler silently.
                string[] input = (s as EditText).Text.Split(SearcherText);
                // Exactly three pieces are needed. The first is the departing text, the third is
                // the destination text, and the middle piece is ignored.
                if (input.Length == 3)
                {
                    if (input[0] != null && input[2] != null)
                    {
                        if (input[0] != "" && input[2] != "")
                        {
                            // IsLooping is set while rows are being built, so a text change that
                            // fires during a rebuild is skipped instead of building a second set
                            // of rows.
                            if (IsLooping == false)
                            {

                                // Both sides are upper-cased and compared with Contains, so the
                                // match is a case-insensitive substring test. For example, pieces
                                // "lag" and "abu" match a route from "Lagos" to "Abuja".
                                string SearherDepartingNameUpper = input[0].ToUpper();
                                string SearherDestinationNameUpper = input[2].ToUpper();
                                // The filter runs over a copy, so it works on the routes as they
                                // were when this handler started.
                                List<RouteForCurrentBookingLocation> copy = new List<RouteForCurrentBookingLocation>();
                                copy.AddRange(SearcherRoutes);
                                var SearchFilterRoute = copy.Where(c => c.DepartingName.ToUpper().Contains(SearherDepartingNameUpper) && c.DestinationName.ToUpper().Contains(SearherDestinationNameUpper)).ToList();
                                // With no match, the existing rows, EachRoutesForLocationBooking
                                // and the flags are all left unchanged.
                                if (SearchFilterRoute.Count > 0)
                                {
                                    // Old rows are removed only once at least one match exists.
                                    // EachRoutesForLocationBooking is emptied here and is not
                                    // refilled by this handler.
                                    inforFrame1.RemoveAllViews();
                                    inforFrame1.Orientation = Orientation.Vertical;
                                    EachRoutesForLocationBooking.Clear();
                                    // MainID is local and restarts at 0 on each search, unlike the
                                    // id field used by ProcessDisplayTripLocationDetailsAsync. It
                                    // serves both as the offset for view ids and as the row
                                    // counter.
                                    int MainID = 0; ;
                                    int MainIDStep = 0;
                                    foreach (var item in SearchFilterRoute)
                                    {
                                        IsLooping = true;
                                        MainID++;
                                        // Only the first matched row gets 20 in the second slot of
                                        // its first four-value array; the rest get 0.
                                        if (MainID <= 1)
                                        {
                                            MainIDStep = 20;
                                        }
                                        else
                                        {
                                            MainIDStep = 0;
                                        }
                                        // Every search row is white with a light gray border; this
                                        // path does not alternate BackColor.
                                        var shape = new GradientDrawable();
                                        shape.SetColor(global::Android.Graphics.Color.White);
                                        shape.SetStroke(1, global::Android.Graphics.Color.LightGray);
                                        shape.SetCornerRadius(0);
                                        shape.SetShape(ShapeType.Rectangle);
                                        LinearLayout inforFrame = new LinearLayout(this);
                                        inforFrame1.AddView(new ViewCreator(this).CreateStandardLinearLayout(inforFrame, Orientation.Vertical, MainID, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, new int[] { 0, MainIDStep, 0, 0 }, new int[] { 10, 5, 10, 5 }, global::Android.Graphics.Color.Transparent, 0));
                                        inforFrame.Background = shape;
                                        LinearLayout DepartingState = new LinearLayout(this);
                                        DepartingState.BaselineAligned = false;
                                        DepartingState.SetGravity(GravityFlags.Left);
                                        // Each row stacks four parts: the state line, the terminal
                                        // and destination line, a vehicle count line, and a strip
                                        // holding the date and the buttons.
                                        inforFrame.AddView(new ViewCreator(this).CreateStandardLinearLayout(DepartingState, Orientation.Horizontal, 1772 + MainID, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, new int[4], new int[4], global::Android.Graphics.Color.Transparent, 0));
                                        LinearLayout CarryOutButtons = new LinearLayout(this);
                                        CarryOutButtons.BaselineAligned = false;
                                        CarryOutButtons.SetGravity(GravityFlags.Left);
                                        DepartingState.AddView(new ViewCreator(this).CreateStandardLinearLayout(CarryOutButtons, Orientation.Vertical, 12 + MainID, ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent, new int[4], new int[4], global::Android.Graphics.Color.Transparent, 0));
                                        CarryOutButtons.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this), 22 + MainID, ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent, new int[4], new int[] { 10, 3, 10, 3 }, global::Android.Graphics.Color.Black, 14, global::Android.Graphics.Color.Transparent, 0, "State : " + item.StateName, TextAlignment.Center, global::Android.Graphics.PaintFlags.LinearText, GravityFlags.Left));
                                        DepartingState = new LinearLayout(this);
                                        DepartingState.BaselineAligned = false;
                                        DepartingState.SetGravity(GravityFlags.Left);
                                        inforFrame.AddView(new ViewCreator(this).CreateStandardLinearLayout(DepartingState, Orientation.Vertical, 112 + MainID, ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent, new int[4], new int[4], global::Android.Graphics.Color.Transparent, 0));
                                        DepartingState.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this), 111 + MainID, ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent, new int[4], new int[] { 10, 3, 10, 3 }, global::Android.Graphics.Color.Black, 12, global::Android.Graphics.Color.Transparent, 0, "Terminal & Destination : " + item.DepartingName + " -> " + item.DestinationName, TextAlignment.Center, global::Android.Graphics.PaintFlags.LinearText, GravityFlags.Left));
                                        DepartingState = new LinearLayout(this);
                                        DepartingState.BaselineAligned = false;
                                        DepartingState.SetGravity(GravityFlags.Left);
                                        inforFrame.AddView(new ViewCreator(this).CreateStandardLinearLayout(DepartingState, Orientation.Vertical, 15512 + MainID, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, new int[4], new int[4], global::Android.Graphics.Color.Transparent, 0));
                                        // The four totals come straight from the route object,
                                        // each with its own label, in the order TotalBus,
                                        // TotalCar, TotalSprinter, TotalLongBus.
                                        DepartingState.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this), 15511 + MainID, ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent, new int[4], new int[] { 10, 3, 10, 3 }, global::Android.Graphics.Color.Black, 12, global::Android.Graphics.Color.Transparent, 0, "Haice Bus: " + item.TotalBus + ", Sienna: " + item.TotalCar + ", Sprinter Bus: " + item.TotalSprinter + ", Luxury Bus: " + item.TotalLongBus, TextAlignment.Center, global::Android.Graphics.PaintFlags.LinearText, GravityFlags.Left));

                                        CarryOutButtons = new LinearLayout(this);
                                        CarryOutButtons.BaselineAligned = false;
                                        CarryOutButtons.SetGravity(GravityFlags.Left);
                                        inforFrame.AddView(new ViewCreator(this).CreateStandardLinearLayout(CarryOutButtons, Orientation.Horizontal, 17772 + MainID, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, new int[4], new int[4], global::Android.Graphics.Color.Transparent, 0));

                                        DepartingState = new LinearLayout(this);
                                        DepartingState.BaselineAligned = false;
                                        DepartingState.SetGravity(GravityFlags.Left);
                                        CarryOutButtons.AddView(new ViewCreator(this).CreateStandardLinearLayout(DepartingState, Orientation.Vertical, 1812 + MainID, ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent, new int[4], new int[4], global::Android.Graphics.Color.Transparent, 0));
                                        // The date is always tomorrow by the device clock and is
                                        // written as unpadded day/month/year, so the fifth of a
                                        // month shows as 5, not 05.
                                        DateTime DepartingDate = DateTime.Now.AddDays(1);
                                        DepartingState.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this), 111 + MainID, ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent, new int[4], new int[] { 10, 3, 10, 3 }, global::Android.Graphics.Color.Black, 12, global::Android.Graphics.Color.Transparent, 0, "Departing Date : " + DepartingDate.Day + "/" + DepartingDate.Month + "/" + DepartingDate.Year, TextAlignment.Center, global::Android.Graphics.PaintFlags.LinearText, GravityFlags.Left));



                                        DepartingState = new LinearLayout(this);
                                        DepartingState.BaselineAligned = false;
                                        DepartingState.SetGravity(GravityFlags.Right);
                                        // This right-aligned holder fills the rest of the strip,
                                        // so the two buttons line up at the row's right edge.
                                        CarryOutButtons.AddView(new ViewCreator(this).CreateStandardLinearLayout(DepartingState, Orientation.Horizontal, 14812 + MainID, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, new int[4], new int[4], global::Android.Graphics.Color.Transparent, 0));




                                        shape = new GradientDrawable();
                                        shape.SetColor((int)global::Android.Graphics.Color.ParseColor("#0437b0"));
                                        shape.SetStroke(1, global::Android.Graphics.Color.DarkBlue);
                                        shape.SetCornerRadius(5);
                                        shape.SetShape(ShapeType.Rectangle);

                                        TextView BookNowButton = new TextView(this);
                                        DepartingState.AddView(new DisplayCreator(this).SetSubStandardTextView(BookNowButton, 367883 + MainID, ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent, new int[4], new int[] { 5, 3, 5, 3 }, global::Android.Graphics.Color.White, 11, global::Android.Graphics.Color.Gray, 0, "View Address", TextAlignment.Center, global::Android.Graphics.PaintFlags.LinearText, GravityFlags.Center));
                                        BookNowButton.Background = shape;

                                        // The View Address button's Tag is an integer, while the
                                        // Book Now button's Tag below is a string. The two buttons
                                        // differ in their Tag type as well as their handler.
                                        BookNowButton.Click += Address_Event;
                                        BookNowButton.Tag = 367883 + MainID;
                                        // The whole route object is serialized here, including the
                                        // vehicle totals, rather than the five-field payload used
                                        // in ProcessDisplayTripLocationDetailsAsync.
                                        BookNowButton.ContentDescription = JsonConvert.SerializeObject(item);


                                        shape = new GradientDrawable();
                                        shape.SetColor((int)global::Android.Graphics.Color.DeepSkyBlue);
                                        shape.SetStroke(1, global::Android.Graphics.Color.SkyBlue);
                                        shape.SetCornerRadius(5);
                                        shape.SetShape(ShapeType.Rectangle);

                                        BookNowButton = new TextView(this);
                                        // This button goes into the same right-aligned holder
                                        // after View Address; the 5 in the first slot of its first
                                        // array sets it apart from that button.
                                        DepartingState.AddView(new DisplayCreator(this).SetSubStandardTextView(BookNowButton, 367883 + MainID, ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent, new int[] { 5, 0, 0, 0 }, new int[] { 5, 3, 5, 3 }, global::Android.Graphics.Color.White, 11, global::Android.Graphics.Color.Gray, 0, "Book Now", TextAlignment.Center, global::Android.Graphics.PaintFlags.LinearText, GravityFlags.Center));

                                        BookNowButton.Background = shape;
                                        BookNowButton.Click += book_Event;
                                        BookNowButton.Tag = "ButtonClick" + MainID;
                                        BookNowButton.ContentDescription = JsonConvert.SerializeObject(item);
                                    }
                                    // The flags are cleared only after every row is built without
                                    // an exception.
                                    IsLooping = false;
                                    IsMeasuringDistances = false;
                                    // TimerAction records when the last successful rebuild
                                    // finished, and IsMeasuringDistances is cleared at the same point.
                                    TimerAction = DateTime.Now;
                                }

                            }
                        }
                    }
                }
                // The skip button is hidden whenever no exception occurred, even when the text did
                // not have three parts or nothing matched.
                if (pbuttonSkip != null)
                {
                    pbuttonSkip.Visibility = ViewStates.Invisible;
                }


            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Fetches tomorrow's available buses for the route from the booking service. It returns a
        /// five-slot array of counts, or null when the reply is not a BusAvailableModel, lists no
        /// buses, or an exception occurs.
        /// </summary>
        public async System.Threading.Tasks.Task<double[]> SearchingAddressingAvailableBusesAsync(RouteForCurrentBookingLocation CurrentBooking)
        {

            try
            {
                // Slots are fixed: 0 Luxury, 1 SprinterBus, 2 total buses, 3 sienna, 4 HaiceBsus.
                double[] ReturnValues = new double[5];
                if (BusDetails != null)
                {
                    // The previous details are emptied before the request. If the call later fails
                    // or returns no buses, BusDetails keeps its old model but with an empty list.
                    BusDetails.BookingReturn.BusAvailableDetails.Clear();
                }
                // Tomorrow's date is formatted as month name, day and year, then parsed back,
                // which leaves it at midnight. Both steps use the current culture.
                object availableModel = await new ProvideMainBookingDetails(this).GetAllAvailableBusesByPersonDetails1(new ApiClientDevelopmentSettingsUrl().PostBusAvailableUrl(CurrentBooking.DepartingId.ToString(), CurrentBooking.DestinationId.ToString(), DateTime.Parse(DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy"))), HttpMethod.Get);
                // A result of any other type skips straight to return null.
                if (availableModel is BusAvailableModel)
                {
                    // A model with no buses returns null and is not stored in BusDetails.
                    if ((availableModel as BusAvailableModel).BookingReturn.BusAvailableDetails.Count > 0)
                    {
                        BusDetails = null;
                        // BusDetails now holds the new model, so later readers of the field see
                        // this route's buses.
                        BusDetails = availableModel as BusAvailableModel;
                        if (BusDetails != null)
                        {
                            if (BusDetails.BookingReturn.BusAvailableDetails.Count > 0)
                            {
                                // CountVechicleByType is called once per vehicle group, and slot 2
                                // takes the raw list size. For example, 2 luxury buses and 3
                                // sprinters out of 7 give 2 in slot 0, 3 in slot 1 and 7 in slot
                                // 2.
                                ReturnValues[0] = CountVechicleByType(BusDetails, new BusGrouping().Luxury);
                                ReturnValues[1] = CountVechicleByType(BusDetails, new BusGrouping().SprinterBus);
                                ReturnValues[2] = BusDetails.BookingReturn.BusAvailableDetails.Count;
                                ReturnValues[3] = CountVechicleByType(BusDetails, new BusGrouping().sienna);
                                ReturnValues[4] = CountVechicleByType(BusDetails, new BusGrouping().HaiceBsus);
                            }
                        }
                        // The array always has five slots, so this check passes and the filled
                        // counts are returned.
                        if (ReturnValues.Length > 0)
                        {
                            return ReturnValues;
                        }

                    }
                }
                // Reached when the reply is not a BusAvailableModel or lists no buses.
                return null;
            }
            catch (Exception)
            {

                // Any exception, including one from a null BookingReturn in the reply, yields
                // null, the same as an empty result.
                return null;
            }
        }
    }
}
