/*
 * Two event-style handlers for the booking activity's side menu. StyleBackChildLayout colours the
 * back-button layout: Samsung devices get a solid colour, and other devices get one of two arrow
 * images depending on whether a network check succeeds. ShowPastTransactions rebuilds a given
 * LinearLayout into a header plus a scrollable list. The list holds trips from a
 * ClassicCustomerTrips object whose TripDate is before now, capped at four rows. Each row has a
 * "View Details" button wired to ScanQR. Rows share the PastTransacBackColor field for alternating
 * backgrounds, and the static UIValidation.IsalignLayoutRight flag is switched on only while each
 * button is built.
 */
using System;
using System.Linq;
using ApiServiceModel.Shared;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Support.V4.View;
using Android.Support.V4.Widget;
using Android.Support.V7.App;
using Android.Support.V7.Widget;
using Android.Text;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using ApiServices.Droid;
using InterfaceCreator.Droid;
using Java.Lang;
using Model.Droid;
using Newtonsoft.Json;
using Validating.Droid;
using Validation.Droid;
using Newtonsoft.Json.Linq;
using NetworkConnections.Droid;
using Model;

namespace PELVETEC.OnlineBooking.Android
{
    public partial class OptionMenu : AppCompatActivity  {

        #region dockClick

        #region Back
        /// <summary>
        /// Async void handler, so nothing can await it; the try/catch inside is what keeps a
        /// failure after an await from escaping and instead shows it as a toast.
        /// </summary>
        private async void StyleBackChildLayout(object sender, EventArgs eventArgs)
        {
            try
            {
                if (BackChildLayout != null)
                {
                    // The manufacturer string decides the branch before any network work, so
                    // Samsung devices never trigger a connection check.
                    string manufacturer = UsersDevice.MANUFACTURER;

                    // Both sides are lowercased, so the match ignores case; for example "SAMSUNG"
                    // and "samsung" both take this branch, while "Galaxy Samsung" fails StartsWith
                    // and goes to the network check.
                    if ((manufacturer.ToLower().Contains("Samsung".ToLower())) && (manufacturer.ToLower().StartsWith("Samsung".ToLower())))
                    { BackChildLayout.SetBackgroundColor(Color.ParseColor("#084698")); }
                    else
                    {
                        // The ping-host check runs only as a second attempt when the first
                        // connection check returns false; either success selects the "down" arrow
                        // image.
                        bool checkConnection = await new Connections(this).IsConnectionSuccess();
                        if (checkConnection != true)
                        {
                            checkConnection = await new Connections(this).IsConnectionSuccessPingHost();
                        }
                        if (checkConnection == true)
                        {
                            BackChildLayout.SetBackgroundResource(Resource.Drawable.Image_MenuLeftArrowDown);
                        }
                        else 
                        {
                            BackChildLayout.SetBackgroundResource(Resource.Drawable.Image_MenuLeftArrow);
                        }
                    }  
                }
            }
            catch (System.Exception exception)
            {
                // Any failure, including a null Build manufacturer or a connection check throwing,
                // is reported to the user as a long warning toast with the raw exception message.
                ToastAlert.Load(this, exception.Message, ToastLength.Long, true, Resource.Drawable.WarningBackground);
            }
        }
        #endregion

        #region PastTransac
        /// <summary>
        /// AllTrips is typed as object and checked at runtime; anything that is not a non-empty
        /// ClassicCustomerTrips makes the method show the main page in the same layout instead.
        /// </summary>
        private async void ShowPastTransactions(LinearLayout _LinearLayout, object AllTrips)
        {
            try
            {
                _LinearLayout.BaselineAligned = false;
                _LinearLayout.SetGravity(GravityFlags.Left);
                _LinearLayout.Orientation = Orientation.Vertical;
                // Clearing first means repeated calls replace the previous list rather than
                // stacking a second header and scroll view under it.
                _LinearLayout.RemoveAllViews();
                _LinearLayout.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this), 22675, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent,
                        new int[] { 0, 0, 0, 0 }, new int[] { 20, 10, 20, 10}, Color.ParseColor("#f26522"), 18, Color.ParseColor("#c8e5fe"), 0, "Past Transactions",
                        TextAlignment.Gravity, PaintFlags.SubpixelText, GravityFlags.Left));


                ScrollView ScrollFrame1 = new ScrollView(this);
                LinearLayout.LayoutParams ScrollFrame1Params = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
                ScrollFrame1Params.Height = ViewGroup.LayoutParams.MatchParent;
                ScrollFrame1Params.Width = ViewGroup.LayoutParams.MatchParent;
                ScrollFrame1Params.SetMargins(0, 0, 0, 0);
                ScrollFrame1.LayoutParameters = ScrollFrame1Params;
                ScrollFrame1.Id = 4;
                ScrollFrame1.SetBackgroundColor(Color.ParseColor("#c8e5fe"));
                // Scrolling by zero and then to (0,0) leaves the freshly created scroll view at
                // its top.
                ScrollFrame1.ScrollBy(0, 0);
                ScrollFrame1.ScrollTo(0, 0);
                ScrollFrame1.ScrollBarStyle = ScrollbarStyles.InsideOverlay;
                _LinearLayout.AddView(ScrollFrame1);

                LinearLayout ChildLinearLayout = new LinearLayout(this);
                // CreateStandardLinearLayout returns the configured layout, which becomes the
                // single child of the ScrollView; all rows are added to ChildLinearLayout so they
                // scroll together.
                ScrollFrame1.AddView(new ViewCreator(this).CreateStandardLinearLayout(ChildLinearLayout, Orientation.Vertical, 7824, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent,
                         new int[] { 0, 0, 0, 0 }, new int[] { 0, 0, 0, 0 }, Color.Transparent, 0));
                ChildLinearLayout.Tag = 7824;
                int counter = 0;
                // If data itself is null, the Count access throws and the outer catch falls back
                // to LoadMainPage, the same result as an empty list.
                if (AllTrips != null && AllTrips is ClassicCustomerTrips && (AllTrips as ClassicCustomerTrips).data.Count >= 1)
                {
                    var datenow = DateTime.Now;
                    // Only trips whose TripDate parses to a time strictly earlier than now are
                    // kept; a TripDate that fails DateTime.Parse throws here and sends the whole
                    // screen to LoadMainPage.
                    var lists = (AllTrips as ClassicCustomerTrips).data.Where(s => (DateTime.Parse(s.TripDate) < datenow)).ToList();
                    // The loop walks the filtered list from its last element to its first, and
                    // counter numbers rows in that order. With six past trips, k goes 5 to 0 and
                    // counter 1 to 6. Rows for k = 5, 4, 3, 2 are drawn, and k = 1 and 0 are
                    // skipped.
                    for (int k = lists.Count - 1; k >= 0; k--)
                    {
                        counter++;
                        // An exception while building one row is swallowed and the loop moves on
                        // to the next trip; views already added for that row stay in the list.
                        try
                        {
                            if (counter <= 4)
                            {
                                #region BackGroundConfig
                                // Each drawn row flips the field between white and light blue.
                                // Because the field outlives the call, the first row's colour
                                // depends on where the previous call left it.
                                if (PastTransacBackColor == Color.White)
                                {
                                    PastTransacBackColor = Color.ParseColor("#c8e5fe");
                                }
                                else
                                {
                                    PastTransacBackColor = Color.White;
                                }
                                // Pill-shaped background (corner radius 40) in the main header
                                // colour, used only for the "View Details" button.
                                GradientDrawable ChildBackgroundcorners1 = new GradientDrawable();
                                ChildBackgroundcorners1.SetColor((int)BusGrouping.PELVETECMainHeaderColor);
                                ChildBackgroundcorners1.SetStroke(0, BusGrouping.PELVETECMainHeaderColor);
                                ChildBackgroundcorners1.SetCornerRadius(40);
                                ChildBackgroundcorners1.SetShape(ShapeType.Rectangle);

                                // The static flag is raised just for the button's creation and
                                // lowered right after, so the following text views are built with
                                // it off.
                                UIValidation.IsalignLayoutRight = true;
                                #endregion
                                TextView ScrollFrameView4 = new TextView(this);
                                // View ids here and below are a base number plus counter, giving
                                // each row's views distinct ids within the same base.
                                var ScrollFrameView4Params = new DisplayCreator(this).SetSubStandardTextView(ScrollFrameView4, 1450 + counter, ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent,
                                   new int[] { 123, 43, 10, 0 }, new int[] { 10, 8, 10, 8 }, Color.White, 9, Color.DarkRed, 0, "View Details",
                                   TextAlignment.Center, PaintFlags.SubpixelText, GravityFlags.Right);
                                ScrollFrameView4Params.Background = ChildBackgroundcorners1;
                                // The full trip record is serialized to JSON and stored in the
                                // button's PrivateImeOptions string, so the row's data travels
                                // with the view whose Click raises ScanQR.
                                ScrollFrameView4Params.PrivateImeOptions = JsonConvert.SerializeObject(lists[k]);

                                ScrollFrameView4Params.Click += ScanQR;
                                UIValidation.IsalignLayoutRight = false;

                                #region BackGroundConfig

                                // The drawable variable is reused for the row itself: square
                                // corners filled with this row's alternating colour.
                                ChildBackgroundcorners1 = new GradientDrawable();
                                ChildBackgroundcorners1.SetColor((int)PastTransacBackColor);
                                ChildBackgroundcorners1.SetStroke(0, PastTransacBackColor);
                                ChildBackgroundcorners1.SetCornerRadius(0);
                                ChildBackgroundcorners1.SetShape(ShapeType.Rectangle);
                                #endregion
                                LinearLayout NavigationLinearLayout1 = new LinearLayout(this);
                                // Each row is a horizontal layout with 10 left and right padding,
                                // holding a text column on the left and the button column on the
                                // right.
                                ChildLinearLayout.AddView(new ViewCreator(this).CreateStandardLinearLayout(NavigationLinearLayout1, Orientation.Horizontal, 4507 + counter, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent,
                                     new int[] { 0, 0, 0, 0 }, new int[] { 10, 0, 10, 0 }, PastTransacBackColor, 0));
                                // Every row gets the same Tag, 99999, unlike the per-row ids.
                                NavigationLinearLayout1.Tag = 99999;
                                NavigationLinearLayout1.Background = ChildBackgroundcorners1;
                                // Touching a row marks the outer ScrollView as a scroll container.
                                NavigationLinearLayout1.Touch += (v, b) => { ScrollFrame1.SetScrollContainer(true); };

                                LinearLayout ScrollFrameView3 = new LinearLayout(this);
                                ScrollFrameView3.BaselineAligned = false;
                                ScrollFrameView3.SetGravity(GravityFlags.Left);
                                // Left column: wrap-content width, so it only takes the space its
                                // text lines need.
                                NavigationLinearLayout1.AddView(new ViewCreator(this).CreateStandardLinearLayout(ScrollFrameView3, Orientation.Vertical, 987 + counter, ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent,
                                     new int[] { 0, 0, 0, 0 }, new int[] { 0, 0, 0, 0 }, Color.Transparent, 0));

                                LinearLayout ScrollFrameView5 = new LinearLayout(this);
                                ScrollFrameView5.BaselineAligned = false;
                                ScrollFrameView5.SetGravity(GravityFlags.Right);
                                // Right column: match-parent width with right gravity, so it fills
                                // what the left column leaves and pushes the button to the right
                                // edge.
                                NavigationLinearLayout1.AddView(new ViewCreator(this).CreateStandardLinearLayout(ScrollFrameView5, Orientation.Vertical, 673 + counter, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent,
                                     new int[] { 0, 0, 0, 0 }, new int[] { 0, 0, 0, 0 }, Color.Transparent, 0));
                                // The button is added only now, after both columns exist, placing
                                // it inside the right column.
                                ScrollFrameView5.AddView(ScrollFrameView4);
                                // Route line built as "origin -> destination" from Loading_Office
                                // and Destination.
                                ScrollFrameView3.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this), 8447 + counter, ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent,
                                    new int[] { 0, 0, 0, 0 }, new int[] { 10, 3, 10, 3 }, Color.ParseColor("#0c7dce"), 10, Color.Transparent, 0, lists[k].Loading_Office + " -> " + lists[k].Destination,
                                    TextAlignment.Center, PaintFlags.SubpixelText, GravityFlags.Left));

                                // TicketDate is parsed separately from the TripDate used for
                                // filtering and shown as a short date in the device's current
                                // culture; a parse failure here is caught by the per-row catch.
                                ScrollFrameView3.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this), 2444 + counter, ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent,
                                     new int[] { 0, 0, 0, 0 }, new int[] { 10, 3, 10, 3 }, Color.ParseColor("#0c7dce"), 10, Color.Transparent, 0, DateTime.Parse(lists[k].TicketDate).ToShortDateString(),
                                    TextAlignment.Center, PaintFlags.SubpixelText, GravityFlags.Left));

                                ScrollFrameView3.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this), 6339 + counter, ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent,
                                     new int[] { 0, 0, 0, 0 }, new int[] { 10, 3, 10, 3 }, Color.ParseColor("#0c7dce"), 10, Color.Transparent, 0, "Vehicle : " + lists[k].Vehicle,
                                    TextAlignment.Center, PaintFlags.SubpixelText, GravityFlags.Left));

                                ScrollFrameView3.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this), 7337 + counter, ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent,
                                    new int[] { 4, 0, 0, 0 }, new int[] { 5, 3, 5, 3 }, Color.ParseColor("#0c7dce"), 10, Color.Transparent, 0, "Ticket No : " + lists[k].TicketNo,
                                   TextAlignment.Center, PaintFlags.SubpixelText, GravityFlags.Center));

                                // Fare is shown as the naira sign followed by FareAmount exactly
                                // as stored, with no number formatting.
                                ScrollFrameView3.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this), 5334 + counter, ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent,
                                     new int[] { 0, 0, 0, 0 }, new int[] { 10, 3, 10, 3 }, Color.ParseColor("#0c7dce"), 10, Color.Transparent, 0, "₦" + lists[k].FareAmount,
                                    TextAlignment.Center, PaintFlags.SubpixelText, GravityFlags.Left));

                                LinearLayout SubFareinfo = new LinearLayout(this);
                                SubFareinfo.BaselineAligned = false;
                                SubFareinfo.SetGravity(GravityFlags.Left);
                                ScrollFrameView3.AddView(new ViewCreator(this).CreateStandardLinearLayout(SubFareinfo, Orientation.Horizontal, 8333 + counter, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent,
                                     new int[] { 0, 0, 0, 0 }, new int[] { 0, 0, 0, 0 }, Color.Transparent, 0));

                                // Icon size and margins come from ClassicGlobalLayout scaled for
                                // this context; only the first margin value is used, as the icon's
                                // left margin.
                                int[] IconLengthandHeight = new ClassicGlobalLayout().GlobalLayout(this, 20, 20);
                                int[] IconMargin = new ClassicGlobalLayout().GlobalDirectMarginPx(this, new int[] { 8, -9, 10, -12 });
                                ImageView iconFaresele1 = new ImageView(this);
                                // The 50×50 given here is replaced at once by the scaled width and
                                // height below.
                                LinearLayout.LayoutParams iconFaresele1Params = new LinearLayout.LayoutParams(50, 50);
                                iconFaresele1Params.SetMargins(IconMargin[0], 0, 9, 0);
                                iconFaresele1Params.Width = IconLengthandHeight[0];
                                iconFaresele1Params.Height = IconLengthandHeight[1];
                                iconFaresele1.LayoutParameters = iconFaresele1Params;
                                iconFaresele1.Id = 7332 + counter;
                                iconFaresele1.SetPadding(0, 0, 0, 0);
                                iconFaresele1.SetImageResource(Resource.Drawable.seat);
                                SubFareinfo.AddView(iconFaresele1);
                                // Seat text sits beside the seat icon in the horizontal
                                // SubFareinfo strip at the bottom of the left column.
                                SubFareinfo.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this), 77331 + counter, ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent,
                                   new int[] { 3, 0, 0, 0 }, new int[] { 3, 3, 3, 3 }, Color.ParseColor("#0c7dce"), 12, Color.Transparent, 0, lists[k].SelectedSeats,
                                  TextAlignment.Center, PaintFlags.SubpixelText, GravityFlags.Center));
                            }
                        }
                        catch (System.Exception)
                        {
                        }
                    }
                }
                else
                {
                    // No usable trips: the layout that was just cleared and given a header is
                    // handed to LoadMainPage.
                    LoadMainPage(_LinearLayout);
                }
            }
            catch (System.Exception)
            {
                // Any failure outside a single row, such as a bad TripDate during filtering, also
                // ends in LoadMainPage for the same layout.
                LoadMainPage(_LinearLayout);
            }

        }
        #endregion
        #endregion
    }
}
