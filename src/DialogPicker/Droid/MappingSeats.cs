/*
 * Builds on-screen seat maps for three vehicle layouts, each as a vertical LinearLayout of
 * horizontal rows of equally sized buttons, with one public method per layout. Each numbered
 * seat's number is parsed from its button Text. That number is checked first against the blocked
 * list and then against AvaSeats.BusAvailableSeat, which chooses a blocked, available or sold
 * background. Only seats found available get the ClassicSeatPicker's SeatChoosing click handler,
 * so that picker receives every selectable tap. Invisible buttons fill the gaps that keep columns
 * aligned. Any exception while building makes the method return null instead of a partial map.
 */
using Android.App;
using Android.Support.V4.Content;
using ApiServiceModel.Shared;
using System;
using System.Linq;
using Android.Views;
using Android.Widget;
using InterfaceCreator.Droid;
using Android.Graphics;


namespace DialogPicker.Droid
{  
    /// <summary>
    /// Holds the activity used as the context of every created view and the picker that receives
    /// seat clicks. Each Map method builds a fresh tree of views, so calling one twice gives two
    /// separate maps, each button with its own handler.
    /// </summary>
    public class MappingSeats
    {
        /// <summary>
        /// Context for every LinearLayout, Button, ViewCreator and ButtonCreator created here. Each
        /// Map method creates new creator objects from it instead of keeping one, so it is the only
        /// per-instance state the builders share.
        /// </summary>
        Activity page;
        /// <summary>
        /// Supplies SeatChoosing, the handler attached to the Click event of available seats. As a
        /// Click handler it receives the tapped button as sender, whose Text and Tag both carry the
        /// seat number.
        /// </summary>
        ClassicSeatPicker Mainpage;
        /// <summary>
        /// Passed as both width and height of every seat, driver and placeholder button, so every
        /// cell is square and the same size. Changing it resizes all three layouts at once and
        /// keeps their columns aligned.
        /// </summary>
        int SeatSize = 25;
        /// <summary>
        /// Only stores the two references; no view exists until a Map method runs. Both must be set
        /// by then: page is used for every view, and Mainpage is dereferenced as soon as any seat
        /// turns out to be available.
        /// </summary>
        public MappingSeats(ClassicSeatPicker Mainpage, Activity page)
        {
            this.page = page;
            this.Mainpage = Mainpage;
        }

        /// <summary>
        /// Builds a 15-seat map in five rows of four equal cells. The driver row holds the driver
        /// icon, a gap, then seats 2 and 1 in that order. Rows two to four hold 3, 4, 5 and a gap,
        /// then 6, 7, a gap and 8, then 9, 10, a gap and 11. The last row holds 12 to 15. Seat
        /// state comes from BlockedSeats and AvaSeats.BusAvailableSeat.
        /// </summary>
        public LinearLayout MapHiaceSeats(double ScreenW, double ScreenH, BusAvailableDetails AvaSeats, string[] SoildSeats, string[] BlockedSeats, bool IsSprinterOrHiace = false)
        {
            // Parsing and both list lookups run inside this try. A null BlockedSeats, a null
            // AvaSeats or a null BusAvailableSeat therefore ends as a null return instead of an
            // exception. Callers must check for null before adding the result to a parent view.
            try
            {
                // The wrapper stacks rows top to bottom. The creator call is made for its effect
                // on SeatRapper and its return value is not kept; SeatRapper itself is what the
                // method returns. The values -1 and -2 equal Android's MatchParent and WrapContent
                // constants.
                LinearLayout SeatRapper = new LinearLayout(page) {  Tag = "SeatRapper"};   new ViewCreator(page).CreateStandardLinearLayout(SeatRapper, Orientation.Vertical, 13, -1, -2, new int[] { 5, 10, 5, 50 }, new int[] { 0, 0, 0, 0 }, Color.Transparent, 0);

                //Driver and Empy 
                LinearLayout DriversRow1 = new LinearLayout(page) { Tag = "SeatsCover1" };
                // With baseline alignment off, the row does not shift buttons to line up their
                // text baselines. The blank-labelled driver button and the numbered seats
                // therefore sit level, and every row in this class sets the same flag for the same
                // reason.
                DriversRow1.BaselineAligned = false;
                // Center gravity groups the row's buttons in the middle of the full-width row
                // instead of packing them against the left edge. With four equal cells per row,
                // the columns of all rows then line up.
                DriversRow1.SetGravity(GravityFlags.Center);

                // Rows are added to the wrapper as they are built, so the order of these AddView
                // calls is the top-to-bottom order on screen, with the driver row first.
                SeatRapper.AddView(new ViewCreator(page).CreateStandardLinearLayout(DriversRow1, Orientation.Horizontal, 12, -1, -2, new int[]
                {5, 20, 5, 5}, new int[] { 0, 0, 0, 0 }, Color.Transparent, 0));

                // The driver button has blank text and is never passed to int.Parse, so it gets no
                // status lookup and no click handler. Only buttons with a numeric label go through
                // the status step.
                Button DriverSeat1 = new Button(page) { Tag = "SeatDriverSeat" };
                DriversRow1.AddView(new ButtonCreator(page).CreateSubStandardButton(DriverSeat1, (int)ViewIds.SeatDriverSeat, SeatSize, SeatSize, new int[] { 20, 10, 20, 10 },
                    new int[] { 0, 0, 0, 0 }, "", 1, Color.Transparent, Color.Transparent, Resource.Mipmap.DriveSeat));

                Button EmptySeat1 = new Button(page) { Tag = "SeatDriverSeat" };
                DriversRow1.AddView(new ButtonCreator(page).CreateSubStandardButton(EmptySeat1, (int)ViewIds.SeatEmptySeat, SeatSize, SeatSize, new int[] { 20, 10, 20, 10 },
                    new int[] { 0, 0, 0, 0 }, "", 1, Color.Transparent, Color.Transparent, Resource.Mipmap.DriveSeat));
                // Invisible, unlike Gone, keeps the button's full size in the row. This hidden
                // copy of the driver icon therefore acts as an empty cell between the driver and
                // the first seats.
                EmptySeat1.Visibility = ViewStates.Invisible;

                Button Conductor1 = new Button(page) { Tag = "Seat2" };
                // Labelled "2" yet added before seat 1, so the driver row reads driver, gap, 2, 1
                // from left to right. Variable names in this method don't follow seat numbers; the
                // label and Tag do.
                DriversRow1.AddView(new ButtonCreator(page).CreateSubStandardButton(Conductor1, (int)ViewIds.Seat2, SeatSize, SeatSize, new int[] { 20, 10, 20, 10 },
                    new int[] { 0, 0, 0, 0 }, "2", 13, Color.Navy, Color.Transparent, Resource.Mipmap.BusSeatAvailable));
                Conductor1.Visibility = ViewStates.Visible;

                // To Event
                if (SeatBlockedIsSucceeded(BlockedSeats, int.Parse(Conductor1.Text)) == true) Conductor1.SetBackgroundResource(Resource.Mipmap.BusSeatBlocked);
                else
                {
                    // Reached only when seat 2 is not in BlockedSeats. If BusAvailableSeat
                    // contains "2", the seat gets the available background and the picker's click
                    // handler; otherwise it falls to the sold background with no handler. Because
                    // the blocked check runs first, "2" listed in both arrays shows blocked and
                    // cannot be tapped. Every branch calls SetBackgroundResource, so the
                    // background set at creation never survives on a numbered seat.
                    if (SeatAvailableIsSucceeded(AvaSeats.BusAvailableSeat, int.Parse(Conductor1.Text)) == true) { Conductor1.Click += Mainpage.SeatChoosing; Conductor1.SetBackgroundResource(Resource.Mipmap.BusSeatAvailable); }
                    else Conductor1.SetBackgroundResource(Resource.Mipmap.BusSeatSoild);
                }

                Button Seat11 = new Button(page) { Tag = "Seat1" };
                // Seat 1 closes the driver row and goes through the same three-way status step,
                // keyed on the number parsed from its Text.
                DriversRow1.AddView(new ButtonCreator(page).CreateSubStandardButton(Seat11, (int)ViewIds.Seat1, SeatSize, SeatSize, new int[] { 20, 10, 20, 10 },
                    new int[] { 0, 0, 0, 0 }, "1", 13, Color.Navy, Color.Transparent, Resource.Mipmap.BusSeatAvailable));
                Seat11.Visibility = ViewStates.Visible;

                // To Event
                if (SeatBlockedIsSucceeded(BlockedSeats, int.Parse(Seat11.Text)) == true) Seat11.SetBackgroundResource(Resource.Mipmap.BusSeatBlocked);
                else
                {
                    // Example: BlockedSeats is empty and BusAvailableSeat is {"1","4"}. Seat 1
                    // reaches this line, matches "1" and becomes clickable, while seat 2 above
                    // matches neither list and shows sold. Empty arrays on both sides leave every
                    // numbered seat in this map sold and untappable.
                    if (SeatAvailableIsSucceeded(AvaSeats.BusAvailableSeat, int.Parse(Seat11.Text)) == true) { Seat11.Click += Mainpage.SeatChoosing; Seat11.SetBackgroundResource(Resource.Mipmap.BusSeatAvailable); }
                    else Seat11.SetBackgroundResource(Resource.Mipmap.BusSeatSoild);
                }

                //2
                LinearLayout SeatRow2 = new LinearLayout(page) { Tag = "SeatsCover2" };
                SeatRow2.BaselineAligned = false;
                SeatRow2.SetGravity(GravityFlags.Center);
                // Second row: seats 3, 4 and 5, then an invisible placeholder. That placeholder
                // gives the row four cells like the driver row, so the columns stay under one
                // another.
                SeatRapper.AddView(new ViewCreator(page).CreateStandardLinearLayout(SeatRow2, Orientation.Horizontal, 12, -1, -2, new int[]
                { 5,10,5,10 }, new int[] { 0,0,0,0 }, Color.Transparent, 0));

                // The variable Seat1 holds the button labelled "3"; here its Tag, ViewIds value
                // and label all refer to seat 3.
                Button Seat1 = new Button(page) { Tag = "Seat3" };
                SeatRow2.AddView(new ButtonCreator(page).CreateSubStandardButton(Seat1, (int)ViewIds.Seat3, SeatSize, SeatSize, new int[] { 20, 10, 20, 10 },
                   new int[] { 0, 0, 0, 0 }, "3", 13, Color.Navy, Color.Transparent, Resource.Mipmap.BusSeatAvailable));
                if (IsSprinterOrHiace == false) Seat1.Visibility = ViewStates.Visible;
                if (IsSprinterOrHiace == true) Seat1.Visibility = ViewStates.Visible;
                // To Event
                if (SeatBlockedIsSucceeded(BlockedSeats, int.Parse(Seat1.Text)) == true) Seat1.SetBackgroundResource(Resource.Mipmap.BusSeatBlocked);
                else
                {
                    // The lookup compares whole strings with the seat number's decimal text. An
                    // available entry of "03" or " 3" therefore does not match seat 3, and the
                    // seat shows sold.
                    if (SeatAvailableIsSucceeded(AvaSeats.BusAvailableSeat, int.Parse(Seat1.Text)) == true) { Seat1.Click += Mainpage.SeatChoosing; Seat1.SetBackgroundResource(Resource.Mipmap.BusSeatAvailable); }
                    else Seat1.SetBackgroundResource(Resource.Mipmap.BusSeatSoild);
                }

                Button Seat2 = new Button(page) { Tag = "Seat4" };
                SeatRow2.AddView(new ButtonCreator(page).CreateSubStandardButton(Seat2, (int)ViewIds.Seat4, SeatSize, SeatSize, new int[] { 20, 10, 20, 10 },
                    new int[] { 0, 0, 0, 0 }, "4", 13, Color.Navy, Color.Transparent, Resource.Mipmap.BusSeatAvailable));
                Seat2.Visibility = ViewStates.Visible;

                // To Event
                if (SeatBlockedIsSucceeded(BlockedSeats, int.Parse(Seat2.Text)) == true) Seat2.SetBackgroundResource(Resource.Mipmap.BusSeatBlocked);
                else
                {
                    // Duplicate entries, such as "4" listed twice in BusAvailableSeat, change
                    // nothing, because the check only asks whether any entry matches. The handler
                    // is attached once per build of this button.
                    if (SeatAvailableIsSucceeded(AvaSeats.BusAvailableSeat, int.Parse(Seat2.Text)) == true) { Seat2.Click += Mainpage.SeatChoosing; Seat2.SetBackgroundResource(Resource.Mipmap.BusSeatAvailable); }
                    else Seat2.SetBackgroundResource(Resource.Mipmap.BusSeatSoild);
                }

                Button Seat3 = new Button(page) { Tag = "Seat5" };
                SeatRow2.AddView(new ButtonCreator(page).CreateSubStandardButton(Seat3, (int)ViewIds.Seat5, SeatSize, SeatSize, new int[] { 20, 10, 20, 10 },
                    new int[] { 0, 0, 0, 0 }, "5", 13, Color.Navy, Color.Transparent, Resource.Mipmap.BusSeatAvailable));
                Seat3.Visibility = ViewStates.Visible;

                // To Event
                if (SeatBlockedIsSucceeded(BlockedSeats, int.Parse(Seat3.Text)) == true) Seat3.SetBackgroundResource(Resource.Mipmap.BusSeatBlocked);
                else
                {
                    // A null entry inside either array does not throw; string equality with "5" is
                    // simply false for it, so it matches no seat.
                    if (SeatAvailableIsSucceeded(AvaSeats.BusAvailableSeat, int.Parse(Seat3.Text)) == true) { Seat3.Click += Mainpage.SeatChoosing; Seat3.SetBackgroundResource(Resource.Mipmap.BusSeatAvailable); }
                    else Seat3.SetBackgroundResource(Resource.Mipmap.BusSeatSoild);
                }

                Button EmptySeat2 = new Button(page) { Tag = "SeatDriverSeat" };
                SeatRow2.AddView(new ButtonCreator(page).CreateSubStandardButton(EmptySeat2, (int)ViewIds.SeatEmptySeat2, SeatSize, SeatSize, new int[] { 20, 10, 20, 10 },
                   new int[] { 0, 0, 0, 0 }, "SeatDriverSeat", 13, Color.Navy, Color.Transparent, Resource.Mipmap.BusSeatAvailable));
                // This placeholder carries the non-numeric text "SeatDriverSeat", but it is never
                // parsed, so the text has no effect. It stays Invisible as the fourth cell of row
                // two.
                EmptySeat2.Visibility = ViewStates.Invisible;


                LinearLayout SeatRow3 = new LinearLayout(page) { Tag = "SeatsCover3" };
                SeatRow3.BaselineAligned = false;
                SeatRow3.SetGravity(GravityFlags.Center);
                // Third row: seats 6 and 7, an invisible gap, then seat 8. Here the gap sits in
                // the third cell, whereas in row two it sits in the fourth.
                SeatRapper.AddView(new ViewCreator(page).CreateStandardLinearLayout(SeatRow3, Orientation.Horizontal, 12, -1, -2, new int[]
                { 5,10,5,10 }, new int[] { 0,0,0,0 }, Color.Transparent, 0));

                Button Seat4Hiace = new Button(page) { Tag = "Seat6" };
                SeatRow3.AddView(new ButtonCreator(page).CreateSubStandardButton(Seat4Hiace, (int)ViewIds.Seat6, SeatSize, SeatSize, new int[] { 20, 10, 20, 10 },
                    new int[] { 0, 0, 0, 0 }, "6", 13, Color.Navy, Color.Transparent, Resource.Mipmap.BusSeatAvailable));
                Seat4Hiace.Visibility = ViewStates.Visible;

               // To Event
                if (SeatBlockedIsSucceeded(BlockedSeats, int.Parse(Seat4Hiace.Text)) == true) Seat4Hiace.SetBackgroundResource(Resource.Mipmap.BusSeatBlocked);
                else
                {
                    // Example: BlockedSeats {"6"} gives seat 6 the blocked background before this
                    // line is reached, whatever BusAvailableSeat holds, and no handler is
                    // attached.
                    if (SeatAvailableIsSucceeded(AvaSeats.BusAvailableSeat, int.Parse(Seat4Hiace.Text)) == true) { Seat4Hiace.Click += Mainpage.SeatChoosing; Seat4Hiace.SetBackgroundResource(Resource.Mipmap.BusSeatAvailable); }
                    else Seat4Hiace.SetBackgroundResource(Resource.Mipmap.BusSeatSoild);
                }
                Button Seat4 = new Button(page) { Tag = "Seat7" };
                SeatRow3.AddView(new ButtonCreator(page).CreateSubStandardButton(Seat4, (int)ViewIds.Seat7, SeatSize, SeatSize, new int[] { 20, 10, 20, 10 },
                    new int[] { 0, 0, 0, 0 }, "7", 13, Color.Navy, Color.Transparent, Resource.Mipmap.BusSeatAvailable));
                Seat4.Visibility = ViewStates.Visible;

                // To Event
                if (SeatBlockedIsSucceeded(BlockedSeats, int.Parse(Seat4.Text)) == true) Seat4.SetBackgroundResource(Resource.Mipmap.BusSeatBlocked);
                else
                {
                    // Seat 7 is decided only by the two arrays passed in. This class never changes
                    // a seat's state after building, so refreshing availability means calling the
                    // Map method again.
                    if (SeatAvailableIsSucceeded(AvaSeats.BusAvailableSeat, int.Parse(Seat4.Text)) == true) { Seat4.Click += Mainpage.SeatChoosing; Seat4.SetBackgroundResource(Resource.Mipmap.BusSeatAvailable); }
                    else Seat4.SetBackgroundResource(Resource.Mipmap.BusSeatSoild);
                }


                Button EmptySeat3 = new Button(page) { Tag = "SeatDriverSeat" };
                SeatRow3.AddView(new ButtonCreator(page).CreateSubStandardButton(EmptySeat3, (int)ViewIds.SeatEmptySeat3, SeatSize, SeatSize, new int[] { 20, 10, 20, 10 },
                    new int[] { 0, 0, 0, 0 }, "SeatDriverSeat", 13, Color.Navy, Color.Transparent, Resource.Mipmap.BusSeatAvailable));
                // Hidden cell between seats 7 and 8, kept the same size as a seat so that seat 8
                // lines up under the placeholder column of row two.
                EmptySeat3.Visibility = ViewStates.Invisible;

                Button Seat8 = new Button(page) { Tag = "Seat8" };
                SeatRow3.AddView(new ButtonCreator(page).CreateSubStandardButton(Seat8, (int)ViewIds.Seat8, SeatSize, SeatSize, new int[] { 20, 10, 20, 10 },
                    new int[] { 0, 0, 0, 0 }, "8", 13, Color.Navy, Color.Transparent, Resource.Mipmap.BusSeatAvailable));
                Seat8.Visibility = ViewStates.Visible;

                // To Event
                if (SeatBlockedIsSucceeded(BlockedSeats, int.Parse(Seat8.Text)) == true) Seat8.SetBackgroundResource(Resource.Mipmap.BusSeatBlocked);
                else
                {
                    // Example: BusAvailableSeat {"8"} with nothing blocked makes seat 8 clickable,
                    // and tapping it calls Mainpage.SeatChoosing with this button as sender.
                    if (SeatAvailableIsSucceeded(AvaSeats.BusAvailableSeat, int.Parse(Seat8.Text)) == true) { Seat8.Click += Mainpage.SeatChoosing; Seat8.SetBackgroundResource(Resource.Mipmap.BusSeatAvailable); }
                    else Seat8.SetBackgroundResource(Resource.Mipmap.BusSeatSoild);
                }

                LinearLayout SeatRow4 = new LinearLayout(page) { Tag = "SeatsCover4" };
                SeatRow4.BaselineAligned = false;
                SeatRow4.SetGravity(GravityFlags.Center);
                // Fourth row repeats row three's pattern: seats 9 and 10, an invisible gap, then
                // seat 11.
                SeatRapper.AddView(new ViewCreator(page).CreateStandardLinearLayout(SeatRow4, Orientation.Horizontal, 12, -1, -2, new int[]
                { 5,10,5,10 }, new int[] { 0,0,0,0 }, Color.Transparent, 0));

                Button Seat5 = new Button(page) { Tag = "Seat9" };
                SeatRow4.AddView(new ButtonCreator(page).CreateSubStandardButton(Seat5, (int)ViewIds.Seat9, SeatSize, SeatSize, new int[] { 20, 10, 20, 10 },
                    new int[] { 0, 0, 0, 0 }, "9", 13, Color.Navy, Color.Transparent, Resource.Mipmap.BusSeatAvailable));
                Seat5.Visibility = ViewStates.Visible;

                // To Event
                if (SeatBlockedIsSucceeded(BlockedSeats, int.Parse(Seat5.Text)) == true) Seat5.SetBackgroundResource(Resource.Mipmap.BusSeatBlocked);
                else
                {
                    // Seat 9's number comes from int.Parse on its Text. A label that isn't a whole
                    // number would throw a FormatException here, and the catch would turn the
                    // whole map into null.
                    if (SeatAvailableIsSucceeded(AvaSeats.BusAvailableSeat, int.Parse(Seat5.Text)) == true) { Seat5.Click += Mainpage.SeatChoosing; Seat5.SetBackgroundResource(Resource.Mipmap.BusSeatAvailable); }
                    else Seat5.SetBackgroundResource(Resource.Mipmap.BusSeatSoild);
                }

                Button Seat6 = new Button(page) { Tag = "Seat10" };
                SeatRow4.AddView(new ButtonCreator(page).CreateSubStandardButton(Seat6, (int)ViewIds.Seat10, SeatSize, SeatSize, new int[] { 20, 10, 20, 10 },
                    new int[] { 0, 0, 0, 0 }, "10", 13, Color.Navy, Color.Transparent, Resource.Mipmap.BusSeatAvailable));
                Seat6.Visibility = ViewStates.Visible;

                // To Event
                if (SeatBlockedIsSucceeded(BlockedSeats, int.Parse(Seat6.Text)) == true) Seat6.SetBackgroundResource(Resource.Mipmap.BusSeatBlocked);
                else
                {
                    // Example: both arrays hold "10". The blocked check wins, so seat 10 shows
                    // blocked and this line is never reached for it.
                    if (SeatAvailableIsSucceeded(AvaSeats.BusAvailableSeat, int.Parse(Seat6.Text)) == true) { Seat6.Click += Mainpage.SeatChoosing; Seat6.SetBackgroundResource(Resource.Mipmap.BusSeatAvailable); }
                    else Seat6.SetBackgroundResource(Resource.Mipmap.BusSeatSoild);
                }


                Button EmptySeat4 = new Button(page) { Tag = "SeatDriverSeat" };
                SeatRow4.AddView(new ButtonCreator(page).CreateSubStandardButton(EmptySeat4, (int)ViewIds.SeatEmptySeat4, SeatSize, SeatSize, new int[] { 20, 10, 20, 10 },
                    new int[] { 0, 0, 0, 0 }, "SeatDriverSeat", 13, Color.Navy, Color.Transparent, Resource.Mipmap.BusSeatAvailable));
                // Hidden cell that keeps row four at four cells, aligned with the gap in row
                // three.
                EmptySeat4.Visibility = ViewStates.Invisible;

                Button SeatHiace4 = new Button(page) { Tag = "Seat11" };
                SeatRow4.AddView(new ButtonCreator(page).CreateSubStandardButton(SeatHiace4, (int)ViewIds.Seat11, SeatSize, SeatSize, new int[] { 20, 10, 20, 10 },
                    new int[] { 0, 0, 0, 0 }, "11", 13, Color.Navy, Color.Transparent, Resource.Mipmap.BusSeatAvailable));
                SeatHiace4.Visibility = ViewStates.Visible;

                // To Event
                if (SeatBlockedIsSucceeded(BlockedSeats, int.Parse(SeatHiace4.Text)) == true) SeatHiace4.SetBackgroundResource(Resource.Mipmap.BusSeatBlocked);
                else
                {
                    // Seat 11's availability is checked only after the blocked test fails,
                    // matching the order used for every seat in all three maps.
                    if (SeatAvailableIsSucceeded(AvaSeats.BusAvailableSeat, int.Parse(SeatHiace4.Text)) == true) { SeatHiace4.Click += Mainpage.SeatChoosing; SeatHiace4.SetBackgroundResource(Resource.Mipmap.BusSeatAvailable); }
                    else SeatHiace4.SetBackgroundResource(Resource.Mipmap.BusSeatSoild);
                }

                LinearLayout SeatRow5 = new LinearLayout(page) { Tag = "SeatsCover5" };
                SeatRow5.BaselineAligned = false;
                SeatRow5.SetGravity(GravityFlags.Center);
                // Last row: four seats and no gap. Its first spacing array {0,5,0,30} differs from
                // the {5,10,5,10} used by rows two to four.
                SeatRapper.AddView(new ViewCreator(page).CreateStandardLinearLayout(SeatRow5, Orientation.Horizontal, 12, -1, -2, new int[]
                { 0,5,0,30 }, new int[] { 0,0,0,0 }, Color.Transparent, 0));

                Button SeatHiace5 = new Button(page) { Tag = "Seat12" };
                SeatRow5.AddView(new ButtonCreator(page).CreateSubStandardButton(SeatHiace5, (int)ViewIds.Seat12, SeatSize, SeatSize, new int[] { 20, 10, 20, 10 },
                    new int[] { 0, 0, 0, 0 }, "12", 13, Color.Navy, Color.Transparent, Resource.Mipmap.BusSeatAvailable));
                SeatHiace5.Visibility = ViewStates.Visible;

                // To Event
                if (SeatBlockedIsSucceeded(BlockedSeats, int.Parse(SeatHiace5.Text)) == true) SeatHiace5.SetBackgroundResource(Resource.Mipmap.BusSeatBlocked);
                else
                {
                    // Example: BusAvailableSeat {"12","13"} with BlockedSeats {"13"} makes seat 12
                    // clickable, while seat 13 shows blocked.
                    if (SeatAvailableIsSucceeded(AvaSeats.BusAvailableSeat, int.Parse(SeatHiace5.Text)) == true) { SeatHiace5.Click += Mainpage.SeatChoosing; SeatHiace5.SetBackgroundResource(Resource.Mipmap.BusSeatAvailable); }
                    else SeatHiace5.SetBackgroundResource(Resource.Mipmap.BusSeatSoild);
                }

                Button Seat7 = new Button(page) { Tag = "Seat13" };
                SeatRow5.AddView(new ButtonCreator(page).CreateSubStandardButton(Seat7, (int)ViewIds.Seat13, SeatSize, SeatSize, new int[] { 20, 10, 20, 10 },
                    new int[] { 0, 0, 0, 0 }, "13", 13, Color.Navy, Color.Transparent, Resource.Mipmap.BusSeatAvailable));
                Seat7.Visibility = ViewStates.Visible;

                // To Event
                if (SeatBlockedIsSucceeded(BlockedSeats, int.Parse(Seat7.Text)) == true) Seat7.SetBackgroundResource(Resource.Mipmap.BusSeatBlocked);
                else
                {
                    // The variable Seat7 holds the button labelled "13"; the status lookup follows
                    // that label.
                    if (SeatAvailableIsSucceeded(AvaSeats.BusAvailableSeat, int.Parse(Seat7.Text)) == true) { Seat7.Click += Mainpage.SeatChoosing; Seat7.SetBackgroundResource(Resource.Mipmap.BusSeatAvailable); }
                    else Seat7.SetBackgroundResource(Resource.Mipmap.BusSeatSoild);
                }

                Button Seat9 = new Button(page) { Tag = "Seat14" };
                SeatRow5.AddView(new ButtonCreator(page).CreateSubStandardButton(Seat9, (int)ViewIds.Seat14, SeatSize, SeatSize, new int[] { 20, 10, 20, 10 },
                    new int[] { 0, 0, 0, 0 }, "14", 13, Color.Navy, Color.Transparent, Resource.Mipmap.BusSeatAvailable));
                Seat9.Visibility = ViewStates.Visible;

                // To Event
                if (SeatBlockedIsSucceeded(BlockedSeats, int.Parse(Seat9.Text)) == true) Seat9.SetBackgroundResource(Resource.Mipmap.BusSeatBlocked);
                else
                {
                    // Seat 14 falls to the sold background whenever "14" appears in neither array.
                    // No separate sold list is consulted, so sold simply means not blocked and not
                    // available.
                    if (SeatAvailableIsSucceeded(AvaSeats.BusAvailableSeat, int.Parse(Seat9.Text)) == true) { Seat9.Click += Mainpage.SeatChoosing; Seat9.SetBackgroundResource(Resource.Mipmap.BusSeatAvailable); }
                    else Seat9.SetBackgroundResource(Resource.Mipmap.BusSeatSoild);
                }

                Button Seat13 = new Button(page) { Tag = "Seat15" };
                SeatRow5.AddView(new ButtonCreator(page).CreateSubStandardButton(Seat13, (int)ViewIds.Seat15, SeatSize, SeatSize, new int[] { 20, 10, 20, 10 },
                    new int[] { 0, 0, 0, 0 }, "15", 13, Color.Navy, Color.Transparent, Resource.Mipmap.BusSeatAvailable));
                Seat13.Visibility = ViewStates.Visible;

                // To Event
                if (SeatBlockedIsSucceeded(BlockedSeats, int.Parse(Seat13.Text)) == true) Seat13.SetBackgroundResource(Resource.Mipmap.BusSeatBlocked);
                else
                {
                    // Seat 15 is the last seat of this map; the Hiace layout has no numbered seat
                    // above 15.
                    if (SeatAvailableIsSucceeded(AvaSeats.BusAvailableSeat, int.Parse(Seat13.Text)) == true) { Seat13.Click += Mainpage.SeatChoosing; Seat13.SetBackgroundResource(Resource.Mipmap.BusSeatAvailable); }
                    else Seat13.SetBackgroundResource(Resource.Mipmap.BusSeatSoild);
                }


                // The wrapper is returned without a parent; the caller must add it to a view to
                // show it. Each button's click handler stays attached for as long as the caller
                // keeps the tree.
                return SeatRapper;
            }
            catch (Exception err)
            {
                var message = err.Message;
                return null;
            }
        }

        /// <summary>
        /// Builds a 7-seat map. The driver row holds the driver icon, a gap and seat 1, and two
        /// rows follow with seats 2 to 4 and 5 to 7. Every row has three cells and there are no
        /// placeholders below the driver row.
        /// </summary>
        public LinearLayout MapSiennaSeats(double ScreenW, double ScreenH, BusAvailableDetails AvaSeats, string[] SoildSeats, string[] BlockedSeats)
        {
            try
            {
                LinearLayout SeatRapper = new LinearLayout(page) { Tag = "SeatRapper" };
                // Same vertical wrapper as the Hiace map, but with the first spacing array
                // {0,5,0,30} instead of {5,10,5,50}.
                new ViewCreator(page).CreateStandardLinearLayout(SeatRapper, Orientation.Vertical, 13, -1, -2, new int[]
                {
                    0,5,0,30}, new int[] { 0, 0, 0, 0 }, Color.Transparent, 0);

                //Driver and Empy 
                LinearLayout DriversRow1 = new LinearLayout(page)
                { BaselineAligned = false, Tag = "SeatsCover1" };
                // Here BaselineAligned is set in the object initializer rather than in a separate
                // statement; the result is the same as in the Hiace rows.
                DriversRow1.SetGravity(GravityFlags.Center);

                SeatRapper.AddView(new ViewCreator(page).CreateStandardLinearLayout(DriversRow1, Orientation.Horizontal, 12, -1, -2, new int[]
                {5, 20, 5, 5}, new int[] { 0, 0, 0, 0 }, Color.Transparent, 0));

                Button DriverSeat1 = new Button(page) { Tag = "SeatDriverSeat" };
                // The driver button's text "SeatDriverSeat" is not numeric, which is harmless
                // because the driver button never reaches int.Parse.
                DriversRow1.AddView(new ButtonCreator(page).CreateSubStandardButton(DriverSeat1, (int)ViewIds.SeatDriverSeat, SeatSize, SeatSize, new int[] { 20, 10, 20, 10 },
                    new int[] { 0, 0, 0, 0 }, "SeatDriverSeat", 1, Color.Transparent, Color.Transparent, Resource.Mipmap.DriveSeat));

                Button EmptySeat1 = new Button(page) { Tag = "SeatDriverSeat" };
                DriversRow1.AddView(new ButtonCreator(page).CreateSubStandardButton(EmptySeat1, (int)ViewIds.SeatEmptySeat, SeatSize, SeatSize, new int[] { 20, 10, 20, 10 },
                    new int[] { 0, 0, 0, 0 }, "SeatDriverSeat", 1, Color.Transparent, Color.Transparent, Resource.Mipmap.DriveSeat));
                // The hidden driver copy keeps the middle cell, so seat 1 sits in the third column
                // above seats 4 and 7.
                EmptySeat1.Visibility = ViewStates.Invisible;

                Button Seat11 = new Button(page) { Tag = "Seat1" };
                DriversRow1.AddView(new ButtonCreator(page).CreateSubStandardButton(Seat11, (int)ViewIds.Seat1, SeatSize, SeatSize, new int[] { 20, 10, 20, 10 },
                    new int[] { 0, 0, 0, 0 }, "1", 13, Color.Navy, Color.Transparent, Resource.Mipmap.BusSeatAvailable));
                Seat11.Visibility = ViewStates.Visible;
                // To Event
                if (SeatBlockedIsSucceeded(BlockedSeats, int.Parse(Seat11.Text)) == true) Seat11.SetBackgroundResource(Resource.Mipmap.BusSeatBlocked);
                else
                {
                    // Example: BusAvailableSeat {"1"} with nothing blocked makes seat 1 clickable,
                    // while seats 2 to 7 show sold.
                    if (SeatAvailableIsSucceeded(AvaSeats.BusAvailableSeat, int.Parse(Seat11.Text)) == true) { Seat11.Click += Mainpage.SeatChoosing; Seat11.SetBackgroundResource(Resource.Mipmap.BusSeatAvailable); }
                    else Seat11.SetBackgroundResource(Resource.Mipmap.BusSeatSoild);
                }

                //2
                LinearLayout SeatRow2 = new LinearLayout(page) { Tag = "SeatsCover2" };
                SeatRow2.BaselineAligned = false;
                SeatRow2.SetGravity(GravityFlags.Center);
                // Second row: seats 2, 3 and 4 in three equal cells, matching the driver row's
                // width.
                SeatRapper.AddView(new ViewCreator(page).CreateStandardLinearLayout(SeatRow2, Orientation.Horizontal, 12, -1, -2, new int[]
                { 5,10,5,10 }, new int[] { 0,0,0,0 }, Color.Transparent, 0));

                Button Seat1 = new Button(page) { Tag = "Seat2" };
                // Seat status is keyed on the number parsed from the Text, so the ViewIds value
                // passed alongside plays no part in deciding blocked, available or sold.
                SeatRow2.AddView(new ButtonCreator(page).CreateSubStandardButton(Seat1, (int)ViewIds.Seat3, SeatSize, SeatSize, new int[] { 20, 10, 20, 10 },
                   new int[] { 0, 0, 0, 0 }, "2", 13, Color.Navy, Color.Transparent, Resource.Mipmap.BusSeatAvailable));
                Seat1.Visibility = ViewStates.Visible;

                // To Event
                if (SeatBlockedIsSucceeded(BlockedSeats, int.Parse(Seat1.Text)) == true) Seat1.SetBackgroundResource(Resource.Mipmap.BusSeatBlocked);
                else
                {
                    // Example: BlockedSeats {"2"} with BusAvailableSeat {"2","3"} shows seat 2
                    // blocked and leaves only seat 3 clickable in this row.
                    if (SeatAvailableIsSucceeded(AvaSeats.BusAvailableSeat, int.Parse(Seat1.Text)) == true) { Seat1.Click += Mainpage.SeatChoosing; Seat1.SetBackgroundResource(Resource.Mipmap.BusSeatAvailable); }
                    else Seat1.SetBackgroundResource(Resource.Mipmap.BusSeatSoild);
                }

                Button Seat2 = new Button(page) { Tag = "Seat3" };
                SeatRow2.AddView(new ButtonCreator(page).CreateSubStandardButton(Seat2, (int)ViewIds.Seat4, SeatSize, SeatSize, new int[] { 20, 10, 20, 10 },
                    new int[] { 0, 0, 0, 0 }, "3", 13, Color.Navy, Color.Transparent, Resource.Mipmap.BusSeatAvailable));
                Seat2.Visibility = ViewStates.Visible;
                // To Event
                if (SeatBlockedIsSucceeded(BlockedSeats, int.Parse(Seat2.Text)) == true) Seat2.SetBackgroundResource(Resource.Mipmap.BusSeatBlocked);
                else
                {
                    // Seat 3 is handled exactly like seat 2: blocked first, then available, else
                    // sold.
                    if (SeatAvailableIsSucceeded(AvaSeats.BusAvailableSeat, int.Parse(Seat2.Text)) == true) { Seat2.Click += Mainpage.SeatChoosing; Seat2.SetBackgroundResource(Resource.Mipmap.BusSeatAvailable); }
                    else Seat2.SetBackgroundResource(Resource.Mipmap.BusSeatSoild);
                }

                Button Seat3 = new Button(page) { Tag = "Seat4" };
                SeatRow2.AddView(new ButtonCreator(page).CreateSubStandardButton(Seat3, (int)ViewIds.Seat5, SeatSize, SeatSize, new int[] { 20, 10, 20, 10 },
                    new int[] { 0, 0, 0, 0 }, "4", 13, Color.Navy, Color.Transparent, Resource.Mipmap.BusSeatAvailable));
                Seat3.Visibility = ViewStates.Visible;
                // To Event
                if (SeatBlockedIsSucceeded(BlockedSeats, int.Parse(Seat3.Text)) == true) Seat3.SetBackgroundResource(Resource.Mipmap.BusSeatBlocked);
                else
                {
                    // Seat 4 closes the second row. An empty BusAvailableSeat leaves it sold with
                    // no handler.
                    if (SeatAvailableIsSucceeded(AvaSeats.BusAvailableSeat, int.Parse(Seat3.Text)) == true) { Seat3.Click += Mainpage.SeatChoosing; Seat3.SetBackgroundResource(Resource.Mipmap.BusSeatAvailable); }
                    else Seat3.SetBackgroundResource(Resource.Mipmap.BusSeatSoild);
                }

                LinearLayout SeatRow3 = new LinearLayout(page) { Tag = "SeatsCover3" };
                SeatRow3.BaselineAligned = false;
                SeatRow3.SetGravity(GravityFlags.Center);
                // Third and last row: seats 5, 6 and 7.
                SeatRapper.AddView(new ViewCreator(page).CreateStandardLinearLayout(SeatRow3, Orientation.Horizontal, 12, -1, -2, new int[]
                { 5,10,5,10 }, new int[] { 0,0,0,0 }, Color.Transparent, 0));

                Button Seat4Hiace = new Button(page) { Tag = "Seat5" };
                SeatRow3.AddView(new ButtonCreator(page).CreateSubStandardButton(Seat4Hiace, (int)ViewIds.Seat6, SeatSize, SeatSize, new int[] { 20, 10, 20, 10 },
                    new int[] { 0, 0, 0, 0 }, "5", 13, Color.Navy, Color.Transparent, Resource.Mipmap.BusSeatAvailable));
                Seat4Hiace.Visibility = ViewStates.Visible;

                // The blocked test runs before availability for this seat too, so listing "5" as
                // blocked overrides any availability entry.
                if (SeatBlockedIsSucceeded(BlockedSeats, int.Parse(Seat4Hiace.Text)) == true) Seat4Hiace.SetBackgroundResource(Resource.Mipmap.BusSeatBlocked);
                else
                {
                    // Only this branch attaches the handler, so seat 5 can be tapped only when it
                    // is unblocked and listed as available.
                    if (SeatAvailableIsSucceeded(AvaSeats.BusAvailableSeat, int.Parse(Seat4Hiace.Text)) == true) { Seat4Hiace.Click += Mainpage.SeatChoosing; Seat4Hiace.SetBackgroundResource(Resource.Mipmap.BusSeatAvailable); }
                    else Seat4Hiace.SetBackgroundResource(Resource.Mipmap.BusSeatSoild);
                }
                Button Seat4 = new Button(page) { Tag = "Seat6" };
                SeatRow3.AddView(new ButtonCreator(page).CreateSubStandardButton(Seat4, (int)ViewIds.Seat7, SeatSize, SeatSize, new int[] { 20, 10, 20, 10 },
                    new int[] { 0, 0, 0, 0 }, "6", 13, Color.Navy, Color.Transparent, Resource.Mipmap.BusSeatAvailable));
                Seat4.Visibility = ViewStates.Visible;
                // To Event
                if (SeatBlockedIsSucceeded(BlockedSeats, int.Parse(Seat4.Text)) == true) Seat4.SetBackgroundResource(Resource.Mipmap.BusSeatBlocked);
                else
                {
                    // Example: BusAvailableSeat {"6","7"} makes seats 6 and 7 clickable together,
                    // and each tap goes to the same SeatChoosing handler.
                    if (SeatAvailableIsSucceeded(AvaSeats.BusAvailableSeat, int.Parse(Seat4.Text)) == true) { Seat4.Click += Mainpage.SeatChoosing; Seat4.SetBackgroundResource(Resource.Mipmap.BusSeatAvailable); }
                    else Seat4.SetBackgroundResource(Resource.Mipmap.BusSeatSoild);
                }


                Button Seat7 = new Button(page) { Tag = "Seat7" };
                SeatRow3.AddView(new ButtonCreator(page).CreateSubStandardButton(Seat7, (int)ViewIds.Seat8, SeatSize, SeatSize, new int[] { 20, 10, 20, 10 },
                    new int[] { 0, 0, 0, 0 }, "7", 13, Color.Navy, Color.Transparent, Resource.Mipmap.BusSeatAvailable));
                Seat7.Visibility = ViewStates.Visible;
                // To Event
                if (SeatBlockedIsSucceeded(BlockedSeats, int.Parse(Seat7.Text)) == true) Seat7.SetBackgroundResource(Resource.Mipmap.BusSeatBlocked);
                else
                {
                    // Seat 7 is the last button of this map; the method builds no seats beyond 7.
                    if (SeatAvailableIsSucceeded(AvaSeats.BusAvailableSeat, int.Parse(Seat7.Text)) == true) { Seat7.Click += Mainpage.SeatChoosing; Seat7.SetBackgroundResource(Resource.Mipmap.BusSeatAvailable); }
                    else Seat7.SetBackgroundResource(Resource.Mipmap.BusSeatSoild);
                }


                // Returned without a parent, in the same way as the Hiace map; a failure anywhere
                // above returns null instead.
                return SeatRapper;
            }
            catch (Exception err)
            {
                var message = err.Message;
                return null;
            }
        }
        /// <summary>
        /// Builds the largest map. The driver row holds the driver icon, two invisible cells and a
        /// non-selectable conductor button labelled "C". Thirteen rows of four seats hold 1 to 52.
        /// Next comes a row with seats 54 and 53 and two invisible cells. A last row of five holds
        /// 57, 58, 59, 55 and 56: 59 numbered seats in all.
        /// </summary>
        public LinearLayout MapLuxurySeats(double ScreenW, double ScreenH, BusAvailableDetails AvaSeats, string[] SoildSeats, string[] BlockedSeats)
        {
            try
            {
                LinearLayout SeatRapper = new LinearLayout(page) { Tag = "SeatRapper" };
                // Same wrapper setup as the Sienna map, spacing array {0,5,0,30}.
                new ViewCreator(page).CreateStandardLinearLayout(SeatRapper, Orientation.Vertical, 13, -1, -2, new int[]
                {
                    0,5,0,30}, new int[] { 0, 0, 0, 0 }, Color.Transparent, 0);

                //Driver 
                LinearLayout DriversRow1 = new LinearLayout(page)
                { BaselineAligned = false, Tag = "SeatsCover1" };
                DriversRow1.SetGravity(GravityFlags.Center);

                // The driver row has four cells: driver, two invisible cells, then the conductor
                // button.
                SeatRapper.AddView(new ViewCreator(page).CreateStandardLinearLayout(DriversRow1, Orientation.Horizontal, 12, -1, -2, new int[]
                {5, 20, 5, 5}, new int[] { 0, 0, 0, 0 }, Color.Transparent, 0));

                Button DriverSeat1 = new Button(page) { Tag = "SeatDriverSeat" };
                DriversRow1.AddView(new ButtonCreator(page).CreateSubStandardButton(DriverSeat1, (int)ViewIds.SeatDriverSeat, SeatSize, SeatSize, new int[] { 20, 10, 20, 10 },
                     new int[] { 0, 0, 0, 0 }, "", 1, Color.Navy, Color.Transparent, Resource.Mipmap.DriveSeat));

                Button EmptySeat1 = new Button(page) { Tag = "SeatDriverSeat" };
                DriversRow1.AddView(new ButtonCreator(page).CreateSubStandardButton(EmptySeat1, (int)ViewIds.SeatEmptySeat, SeatSize, SeatSize, new int[] { 20, 10, 20, 10 },
                    new int[] { 0, 0, 0, 0 }, "", 1, Color.Navy, Color.Transparent, Resource.Mipmap.DriveSeat));
                // The hidden driver copy holds the second cell of the driver row open.
                EmptySeat1.Visibility = ViewStates.Invisible;

                Button Empty2 = new Button(page) { Tag = "Empty2" };
                DriversRow1.AddView(new ButtonCreator(page).CreateSubStandardButton(Empty2, (int)ViewIds.Seat2, SeatSize, SeatSize, new int[] { 20, 10, 20, 10 },
                    new int[] { 0, 0, 0, 0 }, "", 13, Color.Navy, Color.Transparent, Resource.Mipmap.BusSeatAvailable));
                // This hidden cell reuses ViewIds.Seat2, which the third seat of every row below
                // also receives. Ids repeat throughout this method, so a seat is identified only
                // by its Text and Tag.
                Empty2.Visibility = ViewStates.Invisible;
                
                Button Conductor1 = new Button(page) { Tag = "Conductor1" };
                // Labelled "C" and never passed to int.Parse, so it has no status lookup and no
                // click handler; it keeps the ConductorPhoto background it was created with.
                DriversRow1.AddView(new ButtonCreator(page).CreateSubStandardButton(Conductor1, (int)ViewIds.Seat1, SeatSize, SeatSize, new int[] { 20, 10, 20, 10 },
                    new int[] { 0, 0, 0, 0 }, "C", 13, Color.Navy, Color.Transparent, Resource.Mipmap.ConductorPhoto));
                Conductor1.Visibility = ViewStates.Visible;


                // Every row in this method, the driver row included, is tagged "SeatsCover1", so a
                // tag alone cannot tell these rows apart.
                LinearLayout SeatRow1 = new LinearLayout(page) { Tag = "SeatsCover1" };
                SeatRow1.BaselineAligned = false;
                SeatRow1.SetGravity(GravityFlags.Center);
                // Seat rows here use the spacing array {5,10,5,5}.
                SeatRapper.AddView(new ViewCreator(page).CreateStandardLinearLayout(SeatRow1, Orientation.Horizontal, 12, -1, -2, new int[]
                { 5,10,5,5 }, new int[] { 0,0,0,0 }, Color.Transparent, 0));

                Button Seat1 = new Button(page) { Tag = "Seat1" };
                // In each row the first cell is created with the DriveSeat image and the
                // SeatDriverSeat id, the second with DriveSeat and SeatEmptySeat, the third with
                // Seat2 and the fourth with ConductorPhoto and Seat1. The status step always
                // replaces the background, so no numbered seat keeps those images.
                SeatRow1.AddView(new ButtonCreator(page).CreateSubStandardButton(Seat1, (int)ViewIds.SeatDriverSeat, SeatSize, SeatSize, new int[] { 20, 10, 20, 10 },
                    new int[] { 0, 0, 0, 0 }, "1", 13, Color.Navy, Color.Transparent, Resource.Mipmap.DriveSeat));
                Seat1.Visibility = ViewStates.Visible;

                // To Event
                if (SeatBlockedIsSucceeded(BlockedSeats, int.Parse(Seat1.Text)) == true) Seat1.SetBackgroundResource(Resource.Mipmap.BusSeatBlocked);
                else
                {
                    // Example: BlockedSeats is empty and BusAvailableSeat is {"1","3"}. Seats 1
                    // and 3 become clickable, while seats 2 and 4 show sold.
                    if (SeatAvailableIsSucceeded(AvaSeats.BusAvailableSeat, int.Parse(Seat1.Text)) == true) { Seat1.Click += Mainpage.SeatChoosing; Seat1.SetBackgroundResource(Resource.Mipmap.BusSeatAvailable); }
                    else Seat1.SetBackgroundResource(Resource.Mipmap.BusSeatSoild);
                }

                Button Seat2 = new Button(page) { Tag = "Seat2" };
                SeatRow1.AddView(new ButtonCreator(page).CreateSubStandardButton(Seat2, (int)ViewIds.SeatEmptySeat, SeatSize, SeatSize, new int[] { 20, 10, 20, 10 },
                    new int[] { 0, 0, 0, 0 }, "2", 13, Color.Navy, Color.Transparent, Resource.Mipmap.DriveSeat));
                Seat2.Visibility = ViewStates.Visible;

                // To Event
                if (SeatBlockedIsSucceeded(BlockedSeats, int.Parse(Seat2.Text)) == true) Seat2.SetBackgroundResource(Resource.Mipmap.BusSeatBlocked);
                else
                {
                    // Seat 2 sits in the second column; the column it occupies has no effect on
                    // its state.
                    if (SeatAvailableIsSucceeded(AvaSeats.BusAvailableSeat, int.Parse(Seat2.Text)) == true) { Seat2.Click += Mainpage.SeatChoosing; Seat2.SetBackgroundResource(Resource.Mipmap.BusSeatAvailable); }
                    else Seat2.SetBackgroundResource(Resource.Mipmap.BusSeatSoild);
                }


                Button Seat3 = new Button(page) { Tag = "Seat3" };
                SeatRow1.AddView(new ButtonCreator(page).CreateSubStandardButton(Seat3, (int)ViewIds.Seat2, SeatSize, SeatSize, new int[] { 20, 10, 20, 10 },
                    new int[] { 0, 0, 0, 0 }, "3", 13, Color.Navy, Color.Transparent, Resource.Mipmap.BusSeatAvailable));
                Seat3.Visibility = ViewStates.Visible;

                // To Event
                if (SeatBlockedIsSucceeded(BlockedSeats, int.Parse(Seat3.Text)) == true) Seat3.SetBackgroundResource(Resource.Mipmap.BusSeatBlocked);
                else
                {
                    // Seat 3's lookup is a plain string comparison against "3".
                    if (SeatAvailableIsSucceeded(AvaSeats.BusAvailableSeat, int.Parse(Seat3.Text)) == true) { Seat3.Click += Mainpage.SeatChoosing; Seat3.SetBackgroundResource(Resource.Mipmap.BusSeatAvailable); }
                    else Seat3.SetBackgroundResource(Resource.Mipmap.BusSeatSoild);
                }


                Button Seat4 = new Button(page) { Tag = "Seat4" };
                SeatRow1.AddView(new ButtonCreator(page).CreateSubStandardButton(Seat4, (int)ViewIds.Seat1, SeatSize, SeatSize, new int[] { 20, 10, 20, 10 },
                    new int[] { 0, 0, 0, 0 }, "4", 13, Color.Navy, Color.Transparent, Resource.Mipmap.ConductorPhoto));
                Seat4.Visibility = ViewStates.Visible;

                // To Event
                if (SeatBlockedIsSucceeded(BlockedSeats, int.Parse(Seat4.Text)) == true) Seat4.SetBackgroundResource(Resource.Mipmap.BusSeatBlocked);
                else
                {
                    // Seat 4 closes the first seat row. Its ConductorPhoto creation image is
                    // replaced here like every other numbered seat's.
                    if (SeatAvailableIsSucceeded(AvaSeats.BusAvailableSeat, int.Parse(Seat4.Text)) == true) { Seat4.Click += Mainpage.SeatChoosing; Seat4.SetBackgroundResource(Resource.Mipmap.BusSeatAvailable); }
                    else Seat4.SetBackgroundResource(Resource.Mipmap.BusSeatSoild);
                }

                LinearLayout SeatRow2 = new LinearLayout(page) { Tag = "SeatsCover1" };
                SeatRow2.BaselineAligned = false;
                SeatRow2.SetGravity(GravityFlags.Center);
                // Row of seats 5 to 8, same four-column pattern and spacing as the row above.
                SeatRapper.AddView(new ViewCreator(page).CreateStandardLinearLayout(SeatRow2, Orientation.Horizontal, 12, -1, -2, new int[]
                { 5,10,5,5 }, new int[] { 0,0,0,0 }, Color.Transparent, 0));

                Button Seat5 = new Button(page) { Tag = "Seat5" };
                SeatRow2.AddView(new ButtonCreator(page).CreateSubStandardButton(Seat5, (int)ViewIds.SeatDriverSeat, SeatSize, SeatSize, new int[] { 20, 10, 20, 10 },
                    new int[] { 0, 0, 0, 0 }, "5", 13, Color.Navy, Color.Transparent, Resource.Mipmap.DriveSeat));
                Seat5.Visibility = ViewStates.Visible;

                // To Event
                if (SeatBlockedIsSucceeded(BlockedSeats, int.Parse(Seat5.Text)) == true) Seat5.SetBackgroundResource(Resource.Mipmap.BusSeatBlocked);
                else
                {
                    // Example: BlockedSeats {"5"} shows seat 5 blocked without ever reaching this
                    // availability check.
                    if (SeatAvailableIsSucceeded(AvaSeats.BusAvailableSeat, int.Parse(Seat5.Text)) == true) { Seat5.Click += Mainpage.SeatChoosing; Seat5.SetBackgroundResource(Resource.Mipmap.BusSeatAvailable); }
                    else Seat5.SetBackgroundResource(Resource.Mipmap.BusSeatSoild);
                }

                Button Seat6 = new Button(page) { Tag = "Seat6" };
                SeatRow2.AddView(new ButtonCreator(page).CreateSubStandardButton(Seat6, (int)ViewIds.SeatEmptySeat, SeatSize, SeatSize, new int[] { 20, 10, 20, 10 },
                    new int[] { 0, 0, 0, 0 }, "6", 13, Color.Navy, Color.Transparent, Resource.Mipmap.DriveSeat));
                Seat6.Visibility = ViewStates.Visible;

                // To Event
                if (SeatBlockedIsSucceeded(BlockedSeats, int.Parse(Seat6.Text)) == true) Seat6.SetBackgroundResource(Resource.Mipmap.BusSeatBlocked);
                else
                {
                    // Seat 6 reuses the SeatEmptySeat id from the row above; its state still
                    // depends only on the label "6".
                    if (SeatAvailableIsSucceeded(AvaSeats.BusAvailableSeat, int.Parse(Seat6.Text)) == true) { Seat6.Click += Mainpage.SeatChoosing; Seat6.SetBackgroundResource(Resource.Mipmap.BusSeatAvailable); }
                    else Seat6.SetBackgroundResource(Resource.Mipmap.BusSeatSoild);
                }

                Button Seat7 = new Button(page) { Tag = "Seat7" };
                SeatRow2.AddView(new ButtonCreator(page).CreateSubStandardButton(Seat7, (int)ViewIds.Seat2, SeatSize, SeatSize, new int[] { 20, 10, 20, 10 },
                    new int[] { 0, 0, 0, 0 }, "7", 13, Color.Navy, Color.Transparent, Resource.Mipmap.BusSeatAvailable));
                Seat7.Visibility = ViewStates.Visible;

                // To Event
                if (SeatBlockedIsSucceeded(BlockedSeats, int.Parse(Seat7.Text)) == true) Seat7.SetBackgroundResource(Resource.Mipmap.BusSeatBlocked);
                else
                {
                    // Seat 7 becomes clickable only when "7" is in BusAvailableSeat and not in
                    // BlockedSeats.
                    if (SeatAvailableIsSucceeded(AvaSeats.BusAvailableSeat, int.Parse(Seat7.Text)) == true) { Seat7.Click += Mainpage.SeatChoosing; Seat7.SetBackgroundResource(Resource.Mipmap.BusSeatAvailable); }
                    else Seat7.SetBackgroundResource(Resource.Mipmap.BusSeatSoild);
                }

                Button Seat8 = new Button(page) { Tag = "Seat8" };
                SeatRow2.AddView(new ButtonCreator(page).CreateSubStandardButton(Seat8, (int)ViewIds.Seat1, SeatSize, SeatSize, new int[] { 20, 10, 20, 10 },
                    new int[] { 0, 0, 0, 0 }, "8", 13, Color.Navy, Color.Transparent, Resource.Mipmap.ConductorPhoto));
                Seat8.Visibility = ViewStates.Visible;

                // To Event
                if (SeatBlockedIsSucceeded(BlockedSeats, int.Parse(Seat8.Text)) == true) Seat8.SetBackgroundResource(Resource.Mipmap.BusSeatBlocked);
                else
                {
                    // Seat 8 ends this row. With empty arrays it shows sold, like every other
                    // seat.
                    if (SeatAvailableIsSucceeded(AvaSeats.BusAvailableSeat, int.Parse(Seat8.Text)) == true) { Seat8.Click += Mainpage.SeatChoosing; Seat8.SetBackgroundResource(Resource.Mipmap.BusSeatAvailable); }
                    else Seat8.SetBackgroundResource(Resource.Mipmap.BusSeatSoild);
                }

                LinearLayout SeatRow3 = new LinearLayout(page) { Tag = "SeatsCover1" };
                SeatRow3.BaselineAligned = false;
                SeatRow3.SetGravity(GravityFlags.Center);
                // Row of seats 9 to 12.
                SeatRapper.AddView(new ViewCreator(page).CreateStandardLinearLayout(SeatRow3, Orientation.Horizontal, 12, -1, -2, new int[]
                { 5,10,5,5 }, new int[] { 0,0,0,0 }, Color.Transparent, 0));

                Button Seat9 = new Button(page) { Tag = "Seat9" };
                SeatRow3.AddView(new ButtonCreator(page).CreateSubStandardButton(Seat9, (int)ViewIds.SeatDriverSeat, SeatSize, SeatSize, new int[] { 20, 10, 20, 10 },
                    new int[] { 0, 0, 0, 0 }, "9", 13, Color.Navy, Color.Transparent, Resource.Mipmap.DriveSeat));
                Seat9.Visibility = ViewStates.Visible;

                // To Event
                if (SeatBlockedIsSucceeded(BlockedSeats, int.Parse(Seat9.Text)) == true) Seat9.SetBackgroundResource(Resource.Mipmap.BusSeatBlocked);
                else
                {
                    // Example: BusAvailableSeat {"9","10","11","12"} with BlockedSeats {"11"}
                    // leaves seats 9, 10 and 12 clickable, while seat 11 shows blocked.
                    if (SeatAvailableIsSucceeded(AvaSeats.BusAvailableSeat, int.Parse(Seat9.Text)) == true) { Seat9.Click += Mainpage.SeatChoosing; Seat9.SetBackgroundResource(Resource.Mipmap.BusSeatAvailable); }
                    else Seat9.SetBackgroundResource(Resource.Mipmap.BusSeatSoild);
                }

                Button Seat10 = new Button(page) { Tag = "Seat10" };
                SeatRow3.AddView(new ButtonCreator(page).CreateSubStandardButton(Seat10, (int)ViewIds.SeatEmptySeat, SeatSize, SeatSize, new int[] { 20, 10, 20, 10 },
                    new int[] { 0, 0, 0, 0 }, "10", 13, Color.Navy, Color.Transparent, Resource.Mipmap.DriveSeat));
                Seat10.Visibility = ViewStates.Visible;

                // To Event
                if (SeatBlockedIsSucceeded(BlockedSeats, int.Parse(Seat10.Text)) == true) Seat10.SetBackgroundResource(Resource.Mipmap.BusSeatBlocked);
                else
                {
                    // Seat 10's lookup stops at the first matching entry, because Any returns as
                    // soon as one entry matches.
                    if (SeatAvailableIsSucceeded(AvaSeats.BusAvailableSeat, int.Parse(Seat10.Text)) == true) { Seat10.Click += Mainpage.SeatChoosing; Seat10.SetBackgroundResource(Resource.Mipmap.BusSeatAvailable); }
                    else Seat10.SetBackgroundResource(Resource.Mipmap.BusSeatSoild);
                }



                Button Seat11 = new Button(page) { Tag = "Seat11" };
                SeatRow3.AddView(new ButtonCreator(page).CreateSubStandardButton(Seat11, (int)ViewIds.Seat2, SeatSize, SeatSize, new int[] { 20, 10, 20, 10 },
                    new int[] { 0, 0, 0, 0 }, "11", 13, Color.Navy, Color.Transparent, Resource.Mipmap.BusSeatAvailable));
                Seat11.Visibility = ViewStates.Visible;

                // To Event
                if (SeatBlockedIsSucceeded(BlockedSeats, int.Parse(Seat11.Text)) == true) Seat11.SetBackgroundResource(Resource.Mipmap.BusSeatBlocked);
                else
                {
                    // Seat 11 is the third seat of its row and shares ViewIds.Seat2 with every
                    // third-column seat.
                    if (SeatAvailableIsSucceeded(AvaSeats.BusAvailableSeat, int.Parse(Seat11.Text)) == true) { Seat11.Click += Mainpage.SeatChoosing; Seat11.SetBackgroundResource(Resource.Mipmap.BusSeatAvailable); }
                    else Seat11.SetBackgroundResource(Resource.Mipmap.BusSeatSoild);
                }

                Button Seat12 = new Button(page) { Tag = "Seat12" };
                SeatRow3.AddView(new ButtonCreator(page).CreateSubStandardButton(Seat12, (int)ViewIds.Seat1, SeatSize, SeatSize, new int[] { 20, 10, 20, 10 },
                    new int[] { 0, 0, 0, 0 }, "12", 13, Color.Navy, Color.Transparent, Resource.Mipmap.ConductorPhoto));
                Seat12.Visibility = ViewStates.Visible;

                // To Event
                if (SeatBlockedIsSucceeded(BlockedSeats, int.Parse(Seat12.Text)) == true) Seat12.SetBackgroundResource(Resource.Mipmap.BusSeatBlocked);
                else
                {
                    // Seat 12 follows the same three-way rule; its creation image is always
                    // replaced.
                    if (SeatAvailableIsSucceeded(AvaSeats.BusAvailableSeat, int.Parse(Seat12.Text)) == true) { Seat12.Click += Mainpage.SeatChoosing; Seat12.SetBackgroundResource(Resource.Mipmap.BusSeatAvailable); }
                    else Seat12.SetBackgroundResource(Resource.Mipmap.BusSeatSoild);
                }

                LinearLayout SeatRow4 = new LinearLayout(page) { Tag = "SeatsCover1" };
                SeatRow4.BaselineAligned = false;
                SeatRow4.SetGravity(GravityFlags.Center);
                // Row of seats 13 to 16.
                SeatRapper.AddView(new ViewCreator(page).CreateStandardLinearLayout(SeatRow4, Orientation.Horizontal, 12, -1, -2, new int[]
                { 5,10,5,5 }, new int[] { 0,0,0,0 }, Color.Transparent, 0));

                Button Seat13 = new Button(page) { Tag = "Seat13" };
                SeatRow4.AddView(new ButtonCreator(page).CreateSubStandardButton(Seat13, (int)ViewIds.SeatDriverSeat, SeatSize, SeatSize, new int[] { 20, 10, 20, 10 },
                    new int[] { 0, 0, 0, 0 }, "13", 13, Color.Navy, Color.Transparent, Resource.Mipmap.DriveSeat));
                Seat13.Visibility = ViewStates.Visible;

                // To Event
                if (SeatBlockedIsSucceeded(BlockedSeats, int.Parse(Seat13.Text)) == true) Seat13.SetBackgroundResource(Resource.Mipmap.BusSeatBlocked);
                else
                {
                    // Example: "13" listed in both arrays shows seat 13 blocked, because the
                    // blocked test comes first.
                    if (SeatAvailableIsSucceeded(AvaSeats.BusAvailableSeat, int.Parse(Seat13.Text)) == true) { Seat13.Click += Mainpage.SeatChoosing; Seat13.SetBackgroundResource(Resource.Mipmap.BusSeatAvailable); }
                    else Seat13.SetBackgroundResource(Resource.Mipmap.BusSeatSoild);
                }


                Button Seat14 = new Button(page) { Tag = "Seat14" };
                SeatRow4.AddView(new ButtonCreator(page).CreateSubStandardButton(Seat14, (int)ViewIds.SeatEmptySeat, SeatSize, SeatSize, new int[] { 20, 10, 20, 10 },
                    new int[] { 0, 0, 0, 0 }, "14", 13, Color.Navy, Color.Transparent, Resource.Mipmap.DriveSeat));
                Seat14.Visibility = ViewStates.Visible;

                // To Event
                if (SeatBlockedIsSucceeded(BlockedSeats, int.Parse(Seat14.Text)) == true) Seat14.SetBackgroundResource(Resource.Mipmap.BusSeatBlocked);
                else
                {
                    // Seat 14 shows sold whenever its number is absent from both arrays.
                    if (SeatAvailableIsSucceeded(AvaSeats.BusAvailableSeat, int.Parse(Seat14.Text)) == true) { Seat14.Click += Mainpage.SeatChoosing; Seat14.SetBackgroundResource(Resource.Mipmap.BusSeatAvailable); }
                    else Seat14.SetBackgroundResource(Resource.Mipmap.BusSeatSoild);
                }

                Button Seat15 = new Button(page) { Tag = "Seat15" };
                SeatRow4.AddView(new ButtonCreator(page).CreateSubStandardButton(Seat15, (int)ViewIds.Seat2, SeatSize, SeatSize, new int[] { 20, 10, 20, 10 },
                    new int[] { 0, 0, 0, 0 }, "15", 13, Color.Navy, Color.Transparent, Resource.Mipmap.BusSeatAvailable));
                Seat15.Visibility = ViewStates.Visible;
                // To Event
                if (SeatBlockedIsSucceeded(BlockedSeats, int.Parse(Seat15.Text)) == true) Seat15.SetBackgroundResource(Resource.Mipmap.BusSeatBlocked);
                else
                {
                    // Seat 15's availability lookup runs only after its blocked lookup has
                    // returned false.
                    if (SeatAvailableIsSucceeded(AvaSeats.BusAvailableSeat, int.Parse(Seat15.Text)) == true) { Seat15.Click += Mainpage.SeatChoosing; Seat15.SetBackgroundResource(Resource.Mipmap.BusSeatAvailable); }
                    else Seat15.SetBackgroundResource(Resource.Mipmap.BusSeatSoild);
                }
                
                Button Seat16 = new Button(page) { Tag = "Seat16" };
                SeatRow4.AddView(new ButtonCreator(page).CreateSubStandardButton(Seat16, (int)ViewIds.Seat1, SeatSize, SeatSize, new int[] { 20, 10, 20, 10 },
                    new int[] { 0, 0, 0, 0 }, "16", 13, Color.Navy, Color.Transparent, Resource.Mipmap.ConductorPhoto));
                Seat16.Visibility = ViewStates.Visible;

                // To Event
                if (SeatBlockedIsSucceeded(BlockedSeats, int.Parse(Seat16.Text)) == true) Seat16.SetBackgroundResource(Resource.Mipmap.BusSeatBlocked);
                else
                {
                    // Seat 16 closes this row and becomes clickable only from this branch.
                    if (SeatAvailableIsSucceeded(AvaSeats.BusAvailableSeat, int.Parse(Seat16.Text)) == true) { Seat16.Click += Mainpage.SeatChoosing; Seat16.SetBackgroundResource(Resource.Mipmap.BusSeatAvailable); }
                    else Seat16.SetBackgroundResource(Resource.Mipmap.BusSeatSoild);
                }

                LinearLayout SeatRow5 = new LinearLayout(page) { Tag = "SeatsCover1" };
                SeatRow5.BaselineAligned = false;
                SeatRow5.SetGravity(GravityFlags.Center);
                // Row of seats 17 to 20.
                SeatRapper.AddView(new ViewCreator(page).CreateStandardLinearLayout(SeatRow5, Orientation.Horizontal, 12, -1, -2, new int[]
                { 5,10,5,5 }, new int[] { 0,0,0,0 }, Color.Transparent, 0));

                Button Seat17 = new Button(page) { Tag = "Seat17" };
                SeatRow5.AddView(new ButtonCreator(page).CreateSubStandardButton(Seat17, (int)ViewIds.SeatDriverSeat, SeatSize, SeatSize, new int[] { 20, 10, 20, 10 },
                    new int[] { 0, 0, 0, 0 }, "17", 13, Color.Navy, Color.Transparent, Resource.Mipmap.DriveSeat));
                Seat17.Visibility = ViewStates.Visible;

                // To Event
                if (SeatBlockedIsSucceeded(BlockedSeats, int.Parse(Seat17.Text)) == true) Seat17.SetBackgroundResource(Resource.Mipmap.BusSeatBlocked);
                else
                {
                    // Example: BusAvailableSeat {"17"} makes seat 17 the only clickable seat in
                    // this row.
                    if (SeatAvailableIsSucceeded(AvaSeats.BusAvailableSeat, int.Parse(Seat17.Text)) == true) { Seat17.Click += Mainpage.SeatChoosing; Seat17.SetBackgroundResource(Resource.Mipmap.BusSeatAvailable); }
                    else Seat17.SetBackgroundResource(Resource.Mipmap.BusSeatSoild);
                }

                Button Seat18 = new Button(page) { Tag = "Seat18" };
                SeatRow5.AddView(new ButtonCreator(page).CreateSubStandardButton(Seat18, (int)ViewIds.SeatEmptySeat, SeatSize, SeatSize, new int[] { 20, 10, 20, 10 },
                    new int[] { 0, 0, 0, 0 }, "18", 13, Color.Navy, Color.Transparent, Resource.Mipmap.DriveSeat));
                Seat18.Visibility = ViewStates.Visible;
                // To Event
                if (SeatBlockedIsSucceeded(BlockedSeats, int.Parse(Seat18.Text)) == true) Seat18.SetBackgroundResource(Resource.Mipmap.BusSeatBlocked);
                else
                {
                    // Seat 18 sits in the second column; its text "18" is what both lookups
                    // compare against.
                    if (SeatAvailableIsSucceeded(AvaSeats.BusAvailableSeat, int.Parse(Seat18.Text)) == true) { Seat18.Click += Mainpage.SeatChoosing; Seat18.SetBackgroundResource(Resource.Mipmap.BusSeatAvailable); }
                    else Seat18.SetBackgroundResource(Resource.Mipmap.BusSeatSoild);
                }

                Button Seat19 = new Button(page) { Tag = "Seat19" };
                SeatRow5.AddView(new ButtonCreator(page).CreateSubStandardButton(Seat19, (int)ViewIds.Seat2, SeatSize, SeatSize, new int[] { 20, 10, 20, 10 },
                    new int[] { 0, 0, 0, 0 }, "19", 13, Color.Navy, Color.Transparent, Resource.Mipmap.BusSeatAvailable));
                Seat19.Visibility = ViewStates.Visible;

                // To Event
                if (SeatBlockedIsSucceeded(BlockedSeats, int.Parse(Seat19.Text)) == true) Seat19.SetBackgroundResource(Resource.Mipmap.BusSeatBlocked);
                else
                {
                    // Seat 19 matches only the exact entry "19", not "19.0" or "019".
                    if (SeatAvailableIsSucceeded(AvaSeats.BusAvailableSeat, int.Parse(Seat19.Text)) == true) { Seat19.Click += Mainpage.SeatChoosing; Seat19.SetBackgroundResource(Resource.Mipmap.BusSeatAvailable); }
                    else Seat19.SetBackgroundResource(Resource.Mipmap.BusSeatSoild);
                }


                Button Seat20 = new Button(page) { Tag = "Seat20" };
                SeatRow5.AddView(new ButtonCreator(page).CreateSubStandardButton(Seat20, (int)ViewIds.Seat1, SeatSize, SeatSize, new int[] { 20, 10, 20, 10 },
                    new int[] { 0, 0, 0, 0 }, "20", 13, Color.Navy, Color.Transparent, Resource.Mipmap.ConductorPhoto));
                Seat20.Visibility = ViewStates.Visible;

                // To Event
                if (SeatBlockedIsSucceeded(BlockedSeats, int.Parse(Seat20.Text)) == true) Seat20.SetBackgroundResource(Resource.Mipmap.BusSeatBlocked);
                else
                {
                    // Seat 20 closes this row.
                    if (SeatAvailableIsSucceeded(AvaSeats.BusAvailableSeat, int.Parse(Seat20.Text)) == true) { Seat20.Click += Mainpage.SeatChoosing; Seat20.SetBackgroundResource(Resource.Mipmap.BusSeatAvailable); }
                    else Seat20.SetBackgroundResource(Resource.Mipmap.BusSeatSoild);
                }


                LinearLayout SeatRow6 = new LinearLayout(page) { Tag = "SeatsCover1" };
                SeatRow6.BaselineAligned = false;
                SeatRow6.SetGravity(GravityFlags.Center);
                // Row of seats 21 to 24.
                SeatRapper.AddView(new ViewCreator(page).CreateStandardLinearLayout(SeatRow6, Orientation.Horizontal, 12, -1, -2, new int[]
                { 5,10,5,5 }, new int[] { 0,0,0,0 }, Color.Transparent, 0));

                Button Seat21 = new Button(page) { Tag = "Seat21" };
                SeatRow6.AddView(new ButtonCreator(page).CreateSubStandardButton(Seat21, (int)ViewIds.SeatDriverSeat, SeatSize, SeatSize, new int[] { 20, 10, 20, 10 },
                    new int[] { 0, 0, 0, 0 }, "21", 13, Color.Navy, Color.Transparent, Resource.Mipmap.DriveSeat));
                Seat21.Visibility = ViewStates.Visible;

                // To Event
                if (SeatBlockedIsSucceeded(BlockedSeats, int.Parse(Seat21.Text)) == true) Seat21.SetBackgroundResource(Resource.Mipmap.BusSeatBlocked);
                else
                {
                    // Seat 21 gets the handler here only when it is unblocked and listed as
                    // available.
                    if (SeatAvailableIsSucceeded(AvaSeats.BusAvailableSeat, int.Parse(Seat21.Text)) == true) { Seat21.Click += Mainpage.SeatChoosing; Seat21.SetBackgroundResource(Resource.Mipmap.BusSeatAvailable); }
                    else Seat21.SetBackgroundResource(Resource.Mipmap.BusSeatSoild);
                }

                Button Seat22 = new Button(page) { Tag = "Seat22" };
                SeatRow6.AddView(new ButtonCreator(page).CreateSubStandardButton(Seat22, (int)ViewIds.SeatEmptySeat, SeatSize, SeatSize, new int[] { 20, 10, 20, 10 },
                    new int[] { 0, 0, 0, 0 }, "22", 13, Color.Navy, Color.Transparent, Resource.Mipmap.DriveSeat));
                Seat22.Visibility = ViewStates.Visible;

                // To Event
                if (SeatBlockedIsSucceeded(BlockedSeats, int.Parse(Seat22.Text)) == true) Seat22.SetBackgroundResource(Resource.Mipmap.BusSeatBlocked);
                else
                {
                    // Seat 22 falls to the sold background when "22" is in neither array.
                    if (SeatAvailableIsSucceeded(AvaSeats.BusAvailableSeat, int.Parse(Seat22.Text)) == true) { Seat22.Click += Mainpage.SeatChoosing; Seat22.SetBackgroundResource(Resource.Mipmap.BusSeatAvailable); }
                    else Seat22.SetBackgroundResource(Resource.Mipmap.BusSeatSoild);
                }


                Button Seat23 = new Button(page) { Tag = "Seat23" };
                SeatRow6.AddView(new ButtonCreator(page).CreateSubStandardButton(Seat23, (int)ViewIds.Seat2, SeatSize, SeatSize, new int[] { 20, 10, 20, 10 },
                    new int[] { 0, 0, 0, 0 }, "23", 13, Color.Navy, Color.Transparent, Resource.Mipmap.BusSeatAvailable));
                Seat23.Visibility = ViewStates.Visible;

                // To Event
                if (SeatBlockedIsSucceeded(BlockedSeats, int.Parse(Seat23.Text)) == true) Seat23.SetBackgroundResource(Resource.Mipmap.BusSeatBlocked);
                else
                {
                    // Seat 23 uses the same three-way decision as every other seat.
                    if (SeatAvailableIsSucceeded(AvaSeats.BusAvailableSeat, int.Parse(Seat23.Text)) == true) { Seat23.Click += Mainpage.SeatChoosing; Seat23.SetBackgroundResource(Resource.Mipmap.BusSeatAvailable); }
                    else Seat23.SetBackgroundResource(Resource.Mipmap.BusSeatSoild);
                }

                Button Seat24 = new Button(page) { Tag = "Seat24" };
                SeatRow6.AddView(new ButtonCreator(page).CreateSubStandardButton(Seat24, (int)ViewIds.Seat1, SeatSize, SeatSize, new int[] { 20, 10, 20, 10 },
                    new int[] { 0, 0, 0, 0 }, "24", 13, Color.Navy, Color.Transparent, Resource.Mipmap.ConductorPhoto));
                Seat24.Visibility = ViewStates.Visible;

                // To Event
                if (SeatBlockedIsSucceeded(BlockedSeats, int.Parse(Seat24.Text)) == true) Seat24.SetBackgroundResource(Resource.Mipmap.BusSeatBlocked);
                else
                {
                    // Example: BlockedSeats {"24"} shows seat 24 blocked and attaches no handler.
                    if (SeatAvailableIsSucceeded(AvaSeats.BusAvailableSeat, int.Parse(Seat24.Text)) == true) { Seat24.Click += Mainpage.SeatChoosing; Seat24.SetBackgroundResource(Resource.Mipmap.BusSeatAvailable); }
                    else Seat24.SetBackgroundResource(Resource.Mipmap.BusSeatSoild);
                }

                LinearLayout SeatRow7 = new LinearLayout(page) { Tag = "SeatsCover1" };
                SeatRow7.BaselineAligned = false;
                SeatRow7.SetGravity(GravityFlags.Center);
                // Row of seats 25 to 28.
                SeatRapper.AddView(new ViewCreator(page).CreateStandardLinearLayout(SeatRow7, Orientation.Horizontal, 12, -1, -2, new int[]
                { 5,10,5,5 }, new int[] { 0,0,0,0 }, Color.Transparent, 0));

                Button Seat25 = new Button(page) { Tag = "Seat25" };
                SeatRow7.AddView(new ButtonCreator(page).CreateSubStandardButton(Seat25, (int)ViewIds.SeatDriverSeat, SeatSize, SeatSize, new int[] { 20, 10, 20, 10 },
                    new int[] { 0, 0, 0, 0 }, "25", 13, Color.Navy, Color.Transparent, Resource.Mipmap.DriveSeat));
                Seat25.Visibility = ViewStates.Visible;

                // To Event
                if (SeatBlockedIsSucceeded(BlockedSeats, int.Parse(Seat25.Text)) == true) Seat25.SetBackgroundResource(Resource.Mipmap.BusSeatBlocked);
                else
                {
                    // Seat 25's number comes from its parsed Text; the DriveSeat image it was
                    // created with plays no part.
                    if (SeatAvailableIsSucceeded(AvaSeats.BusAvailableSeat, int.Parse(Seat25.Text)) == true) { Seat25.Click += Mainpage.SeatChoosing; Seat25.SetBackgroundResource(Resource.Mipmap.BusSeatAvailable); }
                    else Seat25.SetBackgroundResource(Resource.Mipmap.BusSeatSoild);
                }

                Button Seat26 = new Button(page) { Tag = "Seat26" };
                SeatRow7.AddView(new ButtonCreator(page).CreateSubStandardButton(Seat26, (int)ViewIds.SeatEmptySeat, SeatSize, SeatSize, new int[] { 20, 10, 20, 10 },
                    new int[] { 0, 0, 0, 0 }, "26", 13, Color.Navy, Color.Transparent, Resource.Mipmap.DriveSeat));
                Seat26.Visibility = ViewStates.Visible;
                // To Event
                if (SeatBlockedIsSucceeded(BlockedSeats, int.Parse(Seat26.Text)) == true) Seat26.SetBackgroundResource(Resource.Mipmap.BusSeatBlocked);
                else
                {
                    // Seat 26: available only when listed in BusAvailableSeat and not blocked.
                    if (SeatAvailableIsSucceeded(AvaSeats.BusAvailableSeat, int.Parse(Seat26.Text)) == true) { Seat26.Click += Mainpage.SeatChoosing; Seat26.SetBackgroundResource(Resource.Mipmap.BusSeatAvailable); }
                    else Seat26.SetBackgroundResource(Resource.Mipmap.BusSeatSoild);
                }

                Button Seat27 = new Button(page) { Tag = "Seat27" };
                SeatRow7.AddView(new ButtonCreator(page).CreateSubStandardButton(Seat27, (int)ViewIds.Seat2, SeatSize, SeatSize, new int[] { 20, 10, 20, 10 },
                    new int[] { 0, 0, 0, 0 }, "27", 13, Color.Navy, Color.Transparent, Resource.Mipmap.BusSeatAvailable));
                Seat27.Visibility = ViewStates.Visible;

                // To Event
                if (SeatBlockedIsSucceeded(BlockedSeats, int.Parse(Seat27.Text)) == true) Seat27.SetBackgroundResource(Resource.Mipmap.BusSeatBlocked);
                else
                {
                    // Seat 27 shares ViewIds.Seat2 with the other third-column seats.
                    if (SeatAvailableIsSucceeded(AvaSeats.BusAvailableSeat, int.Parse(Seat27.Text)) == true) { Seat27.Click += Mainpage.SeatChoosing; Seat27.SetBackgroundResource(Resource.Mipmap.BusSeatAvailable); }
                    else Seat27.SetBackgroundResource(Resource.Mipmap.BusSeatSoild);
                }

                Button Seat28 = new Button(page) { Tag = "Seat28" };
                SeatRow7.AddView(new ButtonCreator(page).CreateSubStandardButton(Seat28, (int)ViewIds.Seat1, SeatSize, SeatSize, new int[] { 20, 10, 20, 10 },
                    new int[] { 0, 0, 0, 0 }, "28", 13, Color.Navy, Color.Transparent, Resource.Mipmap.ConductorPhoto));
                Seat28.Visibility = ViewStates.Visible;

                // To Event
                if (SeatBlockedIsSucceeded(BlockedSeats, int.Parse(Seat28.Text)) == true) Seat28.SetBackgroundResource(Resource.Mipmap.BusSeatBlocked);
                else
                {
                    // Seat 28 closes this row.
                    if (SeatAvailableIsSucceeded(AvaSeats.BusAvailableSeat, int.Parse(Seat28.Text)) == true) { Seat28.Click += Mainpage.SeatChoosing; Seat28.SetBackgroundResource(Resource.Mipmap.BusSeatAvailable); }
                    else Seat28.SetBackgroundResource(Resource.Mipmap.BusSeatSoild);
                }

                LinearLayout SeatRow8 = new LinearLayout(page) { Tag = "SeatsCover1" };
                SeatRow8.BaselineAligned = false;
                SeatRow8.SetGravity(GravityFlags.Center);
                // Row of seats 29 to 32.
                SeatRapper.AddView(new ViewCreator(page).CreateStandardLinearLayout(SeatRow8, Orientation.Horizontal, 12, -1, -2, new int[]
                { 5,10,5,5 }, new int[] { 0,0,0,0 }, Color.Transparent, 0));

                Button Seat29 = new Button(page) { Tag = "Seat29" };
                SeatRow8.AddView(new ButtonCreator(page).CreateSubStandardButton(Seat29, (int)ViewIds.SeatDriverSeat, SeatSize, SeatSize, new int[] { 20, 10, 20, 10 },
                    new int[] { 0, 0, 0, 0 }, "29", 13, Color.Navy, Color.Transparent, Resource.Mipmap.DriveSeat));
                Seat29.Visibility = ViewStates.Visible;

                // To Event
                if (SeatBlockedIsSucceeded(BlockedSeats, int.Parse(Seat29.Text)) == true) Seat29.SetBackgroundResource(Resource.Mipmap.BusSeatBlocked);
                else
                {
                    // Example: BusAvailableSeat {"29","30"} makes seats 29 and 30 clickable, while
                    // 31 and 32 show sold.
                    if (SeatAvailableIsSucceeded(AvaSeats.BusAvailableSeat, int.Parse(Seat29.Text)) == true) { Seat29.Click += Mainpage.SeatChoosing; Seat29.SetBackgroundResource(Resource.Mipmap.BusSeatAvailable); }
                    else Seat29.SetBackgroundResource(Resource.Mipmap.BusSeatSoild);
                }

                Button Seat30 = new Button(page) { Tag = "Seat30" };
                SeatRow8.AddView(new ButtonCreator(page).CreateSubStandardButton(Seat30, (int)ViewIds.SeatEmptySeat, SeatSize, SeatSize, new int[] { 20, 10, 20, 10 },
                    new int[] { 0, 0, 0, 0 }, "30", 13, Color.Navy, Color.Transparent, Resource.Mipmap.DriveSeat));
                Seat30.Visibility = ViewStates.Visible;

                // To Event
                if (SeatBlockedIsSucceeded(BlockedSeats, int.Parse(Seat30.Text)) == true) Seat30.SetBackgroundResource(Resource.Mipmap.BusSeatBlocked);
                else
                {
                    // Seat 30 follows the same rule as seat 29.
                    if (SeatAvailableIsSucceeded(AvaSeats.BusAvailableSeat, int.Parse(Seat30.Text)) == true) { Seat30.Click += Mainpage.SeatChoosing; Seat30.SetBackgroundResource(Resource.Mipmap.BusSeatAvailable); }
                    else Seat30.SetBackgroundResource(Resource.Mipmap.BusSeatSoild);
                }

                Button Seat31 = new Button(page) { Tag = "Seat31" };
                SeatRow8.AddView(new ButtonCreator(page).CreateSubStandardButton(Seat31, (int)ViewIds.Seat2, SeatSize, SeatSize, new int[] { 20, 10, 20, 10 },
                    new int[] { 0, 0, 0, 0 }, "31", 13, Color.Navy, Color.Transparent, Resource.Mipmap.BusSeatAvailable));
                Seat31.Visibility = ViewStates.Visible;


                // To Event
                if (SeatBlockedIsSucceeded(BlockedSeats, int.Parse(Seat31.Text)) == true) Seat31.SetBackgroundResource(Resource.Mipmap.BusSeatBlocked);
                else
                {
                    // Seat 31 is blocked or sold unless "31" is listed as available.
                    if (SeatAvailableIsSucceeded(AvaSeats.BusAvailableSeat, int.Parse(Seat31.Text)) == true) { Seat31.Click += Mainpage.SeatChoosing; Seat31.SetBackgroundResource(Resource.Mipmap.BusSeatAvailable); }
                    else Seat31.SetBackgroundResource(Resource.Mipmap.BusSeatSoild);
                }

                Button Seat32 = new Button(page) { Tag = "Seat32" };
                SeatRow8.AddView(new ButtonCreator(page).CreateSubStandardButton(Seat32, (int)ViewIds.Seat1, SeatSize, SeatSize, new int[] { 20, 10, 20, 10 },
                    new int[] { 0, 0, 0, 0 }, "32", 13, Color.Navy, Color.Transparent, Resource.Mipmap.ConductorPhoto));
                Seat32.Visibility = ViewStates.Visible;

                // To Event
                if (SeatBlockedIsSucceeded(BlockedSeats, int.Parse(Seat32.Text)) == true) Seat32.SetBackgroundResource(Resource.Mipmap.BusSeatBlocked);
                else
                {
                    // Seat 32 closes this row.
                    if (SeatAvailableIsSucceeded(AvaSeats.BusAvailableSeat, int.Parse(Seat32.Text)) == true) { Seat32.Click += Mainpage.SeatChoosing; Seat32.SetBackgroundResource(Resource.Mipmap.BusSeatAvailable); }
                    else Seat32.SetBackgroundResource(Resource.Mipmap.BusSeatSoild);
                }

                LinearLayout SeatRow9 = new LinearLayout(page) { Tag = "SeatsCover1" };
                SeatRow9.BaselineAligned = false;
                SeatRow9.SetGravity(GravityFlags.Center);
                // Row of seats 33 to 36. The variable holding seat 36 is named Seat35Row9; the
                // label "36" is what counts.
                SeatRapper.AddView(new ViewCreator(page).CreateStandardLinearLayout(SeatRow9, Orientation.Horizontal, 12, -1, -2, new int[]
                { 5,10,5,5 }, new int[] { 0,0,0,0 }, Color.Transparent, 0));

                Button Seat33 = new Button(page) { Tag = "Seat33" };
                SeatRow9.AddView(new ButtonCreator(page).CreateSubStandardButton(Seat33, (int)ViewIds.SeatDriverSeat, SeatSize, SeatSize, new int[] { 20, 10, 20, 10 },
                   new int[] { 0, 0, 0, 0 }, "33", 13, Color.Navy, Color.Transparent, Resource.Mipmap.DriveSeat));
                Seat33.Visibility = ViewStates.Visible;

                // To Event
                if (SeatBlockedIsSucceeded(BlockedSeats, int.Parse(Seat33.Text)) == true) Seat33.SetBackgroundResource(Resource.Mipmap.BusSeatBlocked);
                else
                {
                    // Seat 33 uses the same lookup as every other seat.
                    if (SeatAvailableIsSucceeded(AvaSeats.BusAvailableSeat, int.Parse(Seat33.Text)) == true) { Seat33.Click += Mainpage.SeatChoosing; Seat33.SetBackgroundResource(Resource.Mipmap.BusSeatAvailable); }
                    else Seat33.SetBackgroundResource(Resource.Mipmap.BusSeatSoild);
                }

                Button Seat34 = new Button(page) { Tag = "Seat34" };
                SeatRow9.AddView(new ButtonCreator(page).CreateSubStandardButton(Seat34, (int)ViewIds.SeatEmptySeat, SeatSize, SeatSize, new int[] { 20, 10, 20, 10 },
                    new int[] { 0, 0, 0, 0 }, "34", 13, Color.Navy, Color.Transparent, Resource.Mipmap.DriveSeat));
                Seat34.Visibility = ViewStates.Visible;

                // To Event
                if (SeatBlockedIsSucceeded(BlockedSeats, int.Parse(Seat34.Text)) == true) Seat34.SetBackgroundResource(Resource.Mipmap.BusSeatBlocked);
                else
                {
                    // Seat 34's availability is decided only after its blocked check fails.
                    if (SeatAvailableIsSucceeded(AvaSeats.BusAvailableSeat, int.Parse(Seat34.Text)) == true) { Seat34.Click += Mainpage.SeatChoosing; Seat34.SetBackgroundResource(Resource.Mipmap.BusSeatAvailable); }
                    else Seat34.SetBackgroundResource(Resource.Mipmap.BusSeatSoild);
                }

                Button Seat35 = new Button(page) { Tag = "Seat35" };
                SeatRow9.AddView(new ButtonCreator(page).CreateSubStandardButton(Seat35, (int)ViewIds.Seat2, SeatSize, SeatSize, new int[] { 20, 10, 20, 10 },
                    new int[] { 0, 0, 0, 0 }, "35", 13, Color.Navy, Color.Transparent, Resource.Mipmap.BusSeatAvailable));
                Seat35.Visibility = ViewStates.Visible;
                // To Event
                if (SeatBlockedIsSucceeded(BlockedSeats, int.Parse(Seat35.Text)) == true) Seat35.SetBackgroundResource(Resource.Mipmap.BusSeatBlocked);
                else
                {
                    // Seat 35 takes the handler only from this branch.
                    if (SeatAvailableIsSucceeded(AvaSeats.BusAvailableSeat, int.Parse(Seat35.Text)) == true) { Seat35.Click += Mainpage.SeatChoosing; Seat35.SetBackgroundResource(Resource.Mipmap.BusSeatAvailable); }
                    else Seat35.SetBackgroundResource(Resource.Mipmap.BusSeatSoild);
                }

                Button Seat35Row9 = new Button(page) { Tag = "Seat36" };
                SeatRow9.AddView(new ButtonCreator(page).CreateSubStandardButton(Seat35Row9, (int)ViewIds.Seat1, SeatSize, SeatSize, new int[] { 20, 10, 20, 10 },
                    new int[] { 0, 0, 0, 0 }, "36", 13, Color.Navy, Color.Transparent, Resource.Mipmap.ConductorPhoto));
                Seat35Row9.Visibility = ViewStates.Visible;

                // To Event
                if (SeatBlockedIsSucceeded(BlockedSeats, int.Parse(Seat35Row9.Text)) == true) Seat35Row9.SetBackgroundResource(Resource.Mipmap.BusSeatBlocked);
                else
                {
                    // Seat 36's status comes from the label "36", not from the variable name.
                    if (SeatAvailableIsSucceeded(AvaSeats.BusAvailableSeat, int.Parse(Seat35Row9.Text)) == true) { Seat35Row9.Click += Mainpage.SeatChoosing; Seat35Row9.SetBackgroundResource(Resource.Mipmap.BusSeatAvailable); }
                    else Seat35Row9.SetBackgroundResource(Resource.Mipmap.BusSeatSoild);
                }
                LinearLayout SeatRow10 = new LinearLayout(page) { Tag = "SeatsCover1" };
                SeatRow10.BaselineAligned = false;
                SeatRow10.SetGravity(GravityFlags.Center);
                // Row of seats 37 to 40. From here on the variable names run one below the labels,
                // so Seat36 shows "37".
                SeatRapper.AddView(new ViewCreator(page).CreateStandardLinearLayout(SeatRow10, Orientation.Horizontal, 12, -1, -2, new int[]
                { 5,10,5,5 }, new int[] { 0,0,0,0 }, Color.Transparent, 0));

                Button Seat36 = new Button(page) { Tag = "Seat37" };
                SeatRow10.AddView(new ButtonCreator(page).CreateSubStandardButton(Seat36, (int)ViewIds.SeatDriverSeat, SeatSize, SeatSize, new int[] { 20, 10, 20, 10 },
                    new int[] { 0, 0, 0, 0 }, "37", 13, Color.Navy, Color.Transparent, Resource.Mipmap.DriveSeat));
                Seat36.Visibility = ViewStates.Visible;

                // To Event
                if (SeatBlockedIsSucceeded(BlockedSeats, int.Parse(Seat36.Text)) == true) Seat36.SetBackgroundResource(Resource.Mipmap.BusSeatBlocked);
                else
                {
                    // Example: BusAvailableSeat {"37"} makes the button held in Seat36, labelled
                    // "37", clickable.
                    if (SeatAvailableIsSucceeded(AvaSeats.BusAvailableSeat, int.Parse(Seat36.Text)) == true) { Seat36.Click += Mainpage.SeatChoosing; Seat36.SetBackgroundResource(Resource.Mipmap.BusSeatAvailable); }
                    else Seat36.SetBackgroundResource(Resource.Mipmap.BusSeatSoild);
                }

                Button Seat37 = new Button(page) { Tag = "Seat38" };
                SeatRow10.AddView(new ButtonCreator(page).CreateSubStandardButton(Seat37, (int)ViewIds.SeatEmptySeat, SeatSize, SeatSize, new int[] { 20, 10, 20, 10 },
                    new int[] { 0, 0, 0, 0 }, "38", 13, Color.Navy, Color.Transparent, Resource.Mipmap.DriveSeat));
                Seat37.Visibility = ViewStates.Visible;

                // To Event
                if (SeatBlockedIsSucceeded(BlockedSeats, int.Parse(Seat37.Text)) == true) Seat37.SetBackgroundResource(Resource.Mipmap.BusSeatBlocked);
                else
                {
                    // The button labelled "38" is decided by the label "38".
                    if (SeatAvailableIsSucceeded(AvaSeats.BusAvailableSeat, int.Parse(Seat37.Text)) == true) { Seat37.Click += Mainpage.SeatChoosing; Seat37.SetBackgroundResource(Resource.Mipmap.BusSeatAvailable); }
                    else Seat37.SetBackgroundResource(Resource.Mipmap.BusSeatSoild);
                }


                Button Seat38 = new Button(page) { Tag = "Seat39" };
                SeatRow10.AddView(new ButtonCreator(page).CreateSubStandardButton(Seat38, (int)ViewIds.Seat2, SeatSize, SeatSize, new int[] { 20, 10, 20, 10 },
                    new int[] { 0, 0, 0, 0 }, "39", 13, Color.Navy, Color.Transparent, Resource.Mipmap.BusSeatAvailable));
                Seat38.Visibility = ViewStates.Visible;

                // To Event
                if (SeatBlockedIsSucceeded(BlockedSeats, int.Parse(Seat38.Text)) == true) Seat38.SetBackgroundResource(Resource.Mipmap.BusSeatBlocked);
                else
                {
                    // The button labelled "39" is clickable only when "39" is available and not
                    // blocked.
                    if (SeatAvailableIsSucceeded(AvaSeats.BusAvailableSeat, int.Parse(Seat38.Text)) == true) { Seat38.Click += Mainpage.SeatChoosing; Seat38.SetBackgroundResource(Resource.Mipmap.BusSeatAvailable); }
                    else Seat38.SetBackgroundResource(Resource.Mipmap.BusSeatSoild);
                }

                Button Seat39 = new Button(page) { Tag = "Seat40" };
                SeatRow10.AddView(new ButtonCreator(page).CreateSubStandardButton(Seat39, (int)ViewIds.Seat1, SeatSize, SeatSize, new int[] { 20, 10, 20, 10 },
                    new int[] { 0, 0, 0, 0 }, "40", 13, Color.Navy, Color.Transparent, Resource.Mipmap.ConductorPhoto));
                Seat39.Visibility = ViewStates.Visible;

                // To Event
                if (SeatBlockedIsSucceeded(BlockedSeats, int.Parse(Seat39.Text)) == true) Seat39.SetBackgroundResource(Resource.Mipmap.BusSeatBlocked);
                else
                {
                    // The button labelled "40" closes this row.
                    if (SeatAvailableIsSucceeded(AvaSeats.BusAvailableSeat, int.Parse(Seat39.Text)) == true) { Seat39.Click += Mainpage.SeatChoosing; Seat39.SetBackgroundResource(Resource.Mipmap.BusSeatAvailable); }
                    else Seat39.SetBackgroundResource(Resource.Mipmap.BusSeatSoild);
                }

                LinearLayout SeatRow11 = new LinearLayout(page) { Tag = "SeatsCover1" };
                SeatRow11.BaselineAligned = false;
                SeatRow11.SetGravity(GravityFlags.Center);
                // Row of seats 41 to 44.
                SeatRapper.AddView(new ViewCreator(page).CreateStandardLinearLayout(SeatRow11, Orientation.Horizontal, 12, -1, -2, new int[]
                { 5,10,5,5 }, new int[] { 0,0,0,0 }, Color.Transparent, 0));

                Button Seat40 = new Button(page) { Tag = "Seat41" };
                SeatRow11.AddView(new ButtonCreator(page).CreateSubStandardButton(Seat40, (int)ViewIds.SeatDriverSeat, SeatSize, SeatSize, new int[] { 20, 10, 20, 10 },
                    new int[] { 0, 0, 0, 0 }, "41", 13, Color.Navy, Color.Transparent, Resource.Mipmap.DriveSeat));
                Seat40.Visibility = ViewStates.Visible;

                // To Event
                if (SeatBlockedIsSucceeded(BlockedSeats, int.Parse(Seat40.Text)) == true) Seat40.SetBackgroundResource(Resource.Mipmap.BusSeatBlocked);
                else
                {
                    // The button labelled "41" follows the same blocked, then available, then sold
                    // order.
                    if (SeatAvailableIsSucceeded(AvaSeats.BusAvailableSeat, int.Parse(Seat40.Text)) == true) { Seat40.Click += Mainpage.SeatChoosing; Seat40.SetBackgroundResource(Resource.Mipmap.BusSeatAvailable); }
                    else Seat40.SetBackgroundResource(Resource.Mipmap.BusSeatSoild);
                }

                Button Seat41 = new Button(page) { Tag = "Seat42" };
                SeatRow11.AddView(new ButtonCreator(page).CreateSubStandardButton(Seat41, (int)ViewIds.SeatEmptySeat, SeatSize, SeatSize, new int[] { 20, 10, 20, 10 },
                    new int[] { 0, 0, 0, 0 }, "42", 13, Color.Navy, Color.Transparent, Resource.Mipmap.DriveSeat));
                Seat41.Visibility = ViewStates.Visible;


                // To Event
                if (SeatBlockedIsSucceeded(BlockedSeats, int.Parse(Seat41.Text)) == true) Seat41.SetBackgroundResource(Resource.Mipmap.BusSeatBlocked);
                else
                {
                    // The button labelled "42" shows sold when its number is in neither array.
                    if (SeatAvailableIsSucceeded(AvaSeats.BusAvailableSeat, int.Parse(Seat41.Text)) == true) { Seat41.Click += Mainpage.SeatChoosing; Seat41.SetBackgroundResource(Resource.Mipmap.BusSeatAvailable); }
                    else Seat41.SetBackgroundResource(Resource.Mipmap.BusSeatSoild);
                }

                Button Seat42 = new Button(page) { Tag = "Seat43" };
                SeatRow11.AddView(new ButtonCreator(page).CreateSubStandardButton(Seat42, (int)ViewIds.Seat2, SeatSize, SeatSize, new int[] { 20, 10, 20, 10 },
                    new int[] { 0, 0, 0, 0 }, "43", 13, Color.Navy, Color.Transparent, Resource.Mipmap.BusSeatAvailable));
                Seat42.Visibility = ViewStates.Visible;

                // To Event
                if (SeatBlockedIsSucceeded(BlockedSeats, int.Parse(Seat42.Text)) == true) Seat42.SetBackgroundResource(Resource.Mipmap.BusSeatBlocked);
                else
                {
                    // The button labelled "43" sits in the third column.
                    if (SeatAvailableIsSucceeded(AvaSeats.BusAvailableSeat, int.Parse(Seat42.Text)) == true) { Seat42.Click += Mainpage.SeatChoosing; Seat42.SetBackgroundResource(Resource.Mipmap.BusSeatAvailable); }
                    else Seat42.SetBackgroundResource(Resource.Mipmap.BusSeatSoild);
                }

                Button Seat43 = new Button(page) { Tag = "Seat44" };
                SeatRow11.AddView(new ButtonCreator(page).CreateSubStandardButton(Seat43, (int)ViewIds.Seat1, SeatSize, SeatSize, new int[] { 20, 10, 20, 10 },
                    new int[] { 0, 0, 0, 0 }, "44", 13, Color.Navy, Color.Transparent, Resource.Mipmap.ConductorPhoto));
                Seat43.Visibility = ViewStates.Visible;

                // To Event
                if (SeatBlockedIsSucceeded(BlockedSeats, int.Parse(Seat43.Text)) == true) Seat43.SetBackgroundResource(Resource.Mipmap.BusSeatBlocked);
                else
                {
                    // The button labelled "44" closes this row.
                    if (SeatAvailableIsSucceeded(AvaSeats.BusAvailableSeat, int.Parse(Seat43.Text)) == true) { Seat43.Click += Mainpage.SeatChoosing; Seat43.SetBackgroundResource(Resource.Mipmap.BusSeatAvailable); }
                    else Seat43.SetBackgroundResource(Resource.Mipmap.BusSeatSoild);
                }

                LinearLayout SeatRow12 = new LinearLayout(page) { Tag = "SeatsCover1" };
                SeatRow12.BaselineAligned = false;
                SeatRow12.SetGravity(GravityFlags.Center);
                // Row of seats 45 to 48; here labels and variable names agree again.
                SeatRapper.AddView(new ViewCreator(page).CreateStandardLinearLayout(SeatRow12, Orientation.Horizontal, 12, -1, -2, new int[]
                { 5,10,5,5 }, new int[] { 0,0,0,0 }, Color.Transparent, 0));

                Button Seat45 = new Button(page) { Tag = "Seat45" };
                SeatRow12.AddView(new ButtonCreator(page).CreateSubStandardButton(Seat45, (int)ViewIds.SeatDriverSeat, SeatSize, SeatSize, new int[] { 20, 10, 20, 10 },
                    new int[] { 0, 0, 0, 0 }, "45", 13, Color.Navy, Color.Transparent, Resource.Mipmap.DriveSeat));
                Seat45.Visibility = ViewStates.Visible;

                // To Event
                if (SeatBlockedIsSucceeded(BlockedSeats, int.Parse(Seat45.Text)) == true) Seat45.SetBackgroundResource(Resource.Mipmap.BusSeatBlocked);
                else
                {
                    // Example: BlockedSeats {"45","46"} shows both of those seats blocked,
                    // whatever BusAvailableSeat holds.
                    if (SeatAvailableIsSucceeded(AvaSeats.BusAvailableSeat, int.Parse(Seat45.Text)) == true) { Seat45.Click += Mainpage.SeatChoosing; Seat45.SetBackgroundResource(Resource.Mipmap.BusSeatAvailable); }
                    else Seat45.SetBackgroundResource(Resource.Mipmap.BusSeatSoild);
                }

                Button Seat46 = new Button(page) { Tag = "Seat46" };
                SeatRow12.AddView(new ButtonCreator(page).CreateSubStandardButton(Seat46, (int)ViewIds.SeatEmptySeat, SeatSize, SeatSize, new int[] { 20, 10, 20, 10 },
                    new int[] { 0, 0, 0, 0 }, "46", 13, Color.Navy, Color.Transparent, Resource.Mipmap.DriveSeat));
                Seat46.Visibility = ViewStates.Visible;

                // To Event
                if (SeatBlockedIsSucceeded(BlockedSeats, int.Parse(Seat46.Text)) == true) Seat46.SetBackgroundResource(Resource.Mipmap.BusSeatBlocked);
                else
                {
                    // Seat 46 reaches this check only when it is not blocked.
                    if (SeatAvailableIsSucceeded(AvaSeats.BusAvailableSeat, int.Parse(Seat46.Text)) == true) { Seat46.Click += Mainpage.SeatChoosing; Seat46.SetBackgroundResource(Resource.Mipmap.BusSeatAvailable); }
                    else Seat46.SetBackgroundResource(Resource.Mipmap.BusSeatSoild);
                }


                Button Seat47 = new Button(page) { Tag = "Seat47" };
                SeatRow12.AddView(new ButtonCreator(page).CreateSubStandardButton(Seat47, (int)ViewIds.Seat2, SeatSize, SeatSize, new int[] { 20, 10, 20, 10 },
                    new int[] { 0, 0, 0, 0 }, "47", 13, Color.Navy, Color.Transparent, Resource.Mipmap.BusSeatAvailable));
                Seat47.Visibility = ViewStates.Visible;

                // To Event
                if (SeatBlockedIsSucceeded(BlockedSeats, int.Parse(Seat47.Text)) == true) Seat47.SetBackgroundResource(Resource.Mipmap.BusSeatBlocked);
                else
                {
                    // Seat 47 becomes clickable only from this branch.
                    if (SeatAvailableIsSucceeded(AvaSeats.BusAvailableSeat, int.Parse(Seat47.Text)) == true) { Seat47.Click += Mainpage.SeatChoosing; Seat47.SetBackgroundResource(Resource.Mipmap.BusSeatAvailable); }
                    else Seat47.SetBackgroundResource(Resource.Mipmap.BusSeatSoild);
                }

                Button Seat48 = new Button(page) { Tag = "Seat48" };
                SeatRow12.AddView(new ButtonCreator(page).CreateSubStandardButton(Seat48, (int)ViewIds.Seat1, SeatSize, SeatSize, new int[] { 20, 10, 20, 10 },
                    new int[] { 0, 0, 0, 0 }, "48", 13, Color.Navy, Color.Transparent, Resource.Mipmap.ConductorPhoto));
                Seat48.Visibility = ViewStates.Visible;

                // To Event
                if (SeatBlockedIsSucceeded(BlockedSeats, int.Parse(Seat48.Text)) == true) Seat48.SetBackgroundResource(Resource.Mipmap.BusSeatBlocked);
                else
                {
                    // Seat 48 closes this row.
                    if (SeatAvailableIsSucceeded(AvaSeats.BusAvailableSeat, int.Parse(Seat48.Text)) == true) { Seat48.Click += Mainpage.SeatChoosing; Seat48.SetBackgroundResource(Resource.Mipmap.BusSeatAvailable); }
                    else Seat48.SetBackgroundResource(Resource.Mipmap.BusSeatSoild);
                }

                LinearLayout SeatRow13 = new LinearLayout(page) { Tag = "SeatsCover1" };
                SeatRow13.BaselineAligned = false;
                SeatRow13.SetGravity(GravityFlags.Center);
                // Row of seats 49 to 52, the last full four-seat row.
                SeatRapper.AddView(new ViewCreator(page).CreateStandardLinearLayout(SeatRow13, Orientation.Horizontal, 12, -1, -2, new int[]
                { 5,10,5,5 }, new int[] { 0,0,0,0 }, Color.Transparent, 0));

                Button Seat49 = new Button(page) { Tag = "Seat49" };
                SeatRow13.AddView(new ButtonCreator(page).CreateSubStandardButton(Seat49, (int)ViewIds.SeatDriverSeat, SeatSize, SeatSize, new int[] { 20, 10, 20, 10 },
                    new int[] { 0, 0, 0, 0 }, "49", 13, Color.Navy, Color.Transparent, Resource.Mipmap.DriveSeat));
                Seat49.Visibility = ViewStates.Visible;

                // To Event
                if (SeatBlockedIsSucceeded(BlockedSeats, int.Parse(Seat49.Text)) == true) Seat49.SetBackgroundResource(Resource.Mipmap.BusSeatBlocked);
                else
                {
                    // Seat 49 uses the same lookup as every other seat.
                    if (SeatAvailableIsSucceeded(AvaSeats.BusAvailableSeat, int.Parse(Seat49.Text)) == true) { Seat49.Click += Mainpage.SeatChoosing; Seat49.SetBackgroundResource(Resource.Mipmap.BusSeatAvailable); }
                    else Seat49.SetBackgroundResource(Resource.Mipmap.BusSeatSoild);
                }

                Button Seat50 = new Button(page) { Tag = "Seat50" };
                SeatRow13.AddView(new ButtonCreator(page).CreateSubStandardButton(Seat50, (int)ViewIds.SeatEmptySeat, SeatSize, SeatSize, new int[] { 20, 10, 20, 10 },
                    new int[] { 0, 0, 0, 0 }, "50", 13, Color.Navy, Color.Transparent, Resource.Mipmap.DriveSeat));
                Seat50.Visibility = ViewStates.Visible;

                // To Event
                if (SeatBlockedIsSucceeded(BlockedSeats, int.Parse(Seat50.Text)) == true) Seat50.SetBackgroundResource(Resource.Mipmap.BusSeatBlocked);
                else
                {
                    // Seat 50 shows sold when "50" is in neither array.
                    if (SeatAvailableIsSucceeded(AvaSeats.BusAvailableSeat, int.Parse(Seat50.Text)) == true) { Seat50.Click += Mainpage.SeatChoosing; Seat50.SetBackgroundResource(Resource.Mipmap.BusSeatAvailable); }
                    else Seat50.SetBackgroundResource(Resource.Mipmap.BusSeatSoild);
                }

                Button Seat51 = new Button(page) { Tag = "Seat51" };
                SeatRow13.AddView(new ButtonCreator(page).CreateSubStandardButton(Seat51, (int)ViewIds.Seat2, SeatSize, SeatSize, new int[] { 20, 10, 20, 10 },
                    new int[] { 0, 0, 0, 0 }, "51", 13, Color.Navy, Color.Transparent, Resource.Mipmap.BusSeatAvailable));
                Seat51.Visibility = ViewStates.Visible;
                // To Event
                if (SeatBlockedIsSucceeded(BlockedSeats, int.Parse(Seat51.Text)) == true) Seat51.SetBackgroundResource(Resource.Mipmap.BusSeatBlocked);
                else
                {
                    // Seat 51 shares ViewIds.Seat2 with the other third-column seats.
                    if (SeatAvailableIsSucceeded(AvaSeats.BusAvailableSeat, int.Parse(Seat51.Text)) == true) { Seat51.Click += Mainpage.SeatChoosing; Seat51.SetBackgroundResource(Resource.Mipmap.BusSeatAvailable); }
                    else Seat51.SetBackgroundResource(Resource.Mipmap.BusSeatSoild);
                }
                
                Button Seat52 = new Button(page) { Tag = "Seat52" };
                SeatRow13.AddView(new ButtonCreator(page).CreateSubStandardButton(Seat52, (int)ViewIds.Seat1, SeatSize, SeatSize, new int[] { 20, 10, 20, 10 },
                    new int[] { 0, 0, 0, 0 }, "52", 13, Color.Navy, Color.Transparent, Resource.Mipmap.ConductorPhoto));
                Seat52.Visibility = ViewStates.Visible;

                // To Event
                if (SeatBlockedIsSucceeded(BlockedSeats, int.Parse(Seat52.Text)) == true) Seat52.SetBackgroundResource(Resource.Mipmap.BusSeatBlocked);
                else
                {
                    // Seat 52 is the highest number in the regular four-seat rows.
                    if (SeatAvailableIsSucceeded(AvaSeats.BusAvailableSeat, int.Parse(Seat52.Text)) == true) { Seat52.Click += Mainpage.SeatChoosing; Seat52.SetBackgroundResource(Resource.Mipmap.BusSeatAvailable); }
                    else Seat52.SetBackgroundResource(Resource.Mipmap.BusSeatSoild);
                }

                LinearLayout SeatRow14 = new LinearLayout(page) { Tag = "SeatsCover1" };
                SeatRow14.BaselineAligned = false;
                SeatRow14.SetGravity(GravityFlags.Center);
                // This row's spacing array {5,30,5,10} has a larger second value than the
                // {5,10,5,5} of the rows above. The row holds seats 54 and 53, then two invisible
                // cells.
                SeatRapper.AddView(new ViewCreator(page).CreateStandardLinearLayout(SeatRow14, Orientation.Horizontal, 12, -1, -2, new int[]
                { 5,30,5,10 }, new int[] { 0,0,0,0 }, Color.Transparent, 0));

                // Seat 54 is added before 53, so it appears on the left; position follows AddView
                // order, not numbering.
                Button Seat54 = new Button(page) { Tag = "Seat54" };
                SeatRow14.AddView(new ButtonCreator(page).CreateSubStandardButton(Seat54, (int)ViewIds.SeatDriverSeat, SeatSize, SeatSize, new int[] { 20, 10, 20, 10 },
                    new int[] { 0, 0, 0, 0 }, "54", 13, Color.Navy, Color.Transparent, Resource.Mipmap.DriveSeat));
                Seat54.Visibility = ViewStates.Visible;

                // To Event
                if (SeatBlockedIsSucceeded(BlockedSeats, int.Parse(Seat54.Text)) == true) Seat54.SetBackgroundResource(Resource.Mipmap.BusSeatBlocked);
                else
                {
                    // Seat 54 reaches this line only when it is not blocked.
                    if (SeatAvailableIsSucceeded(AvaSeats.BusAvailableSeat, int.Parse(Seat54.Text)) == true) { Seat54.Click += Mainpage.SeatChoosing; Seat54.SetBackgroundResource(Resource.Mipmap.BusSeatAvailable); }
                    else Seat54.SetBackgroundResource(Resource.Mipmap.BusSeatSoild);
                }

                Button Seat53 = new Button(page) { Tag = "Seat53" };
                SeatRow14.AddView(new ButtonCreator(page).CreateSubStandardButton(Seat53, (int)ViewIds.SeatEmptySeat, SeatSize, SeatSize, new int[] { 20, 10, 20, 10 },
                    new int[] { 0, 0, 0, 0 }, "53", 13, Color.Navy, Color.Transparent, Resource.Mipmap.DriveSeat));
                Seat53.Visibility = ViewStates.Visible;

                // To Event
                if (SeatBlockedIsSucceeded(BlockedSeats, int.Parse(Seat53.Text)) == true) Seat53.SetBackgroundResource(Resource.Mipmap.BusSeatBlocked);
                else
                {
                    // Example: BusAvailableSeat {"53"} makes seat 53, the second cell of this row,
                    // clickable.
                    if (SeatAvailableIsSucceeded(AvaSeats.BusAvailableSeat, int.Parse(Seat53.Text)) == true) { Seat53.Click += Mainpage.SeatChoosing; Seat53.SetBackgroundResource(Resource.Mipmap.BusSeatAvailable); }
                    else Seat53.SetBackgroundResource(Resource.Mipmap.BusSeatSoild);
                }

                Button Empty = new Button(page) { Tag = "Empty" };
                SeatRow14.AddView(new ButtonCreator(page).CreateSubStandardButton(Empty, (int)ViewIds.Seat2, SeatSize, SeatSize, new int[] { 20, 10, 20, 10 },
                   new int[] { 0, 0, 0, 0 }, "", 13, Color.Navy, Color.Transparent, Resource.Mipmap.BusSeatAvailable));
                // Invisible cells keep their size, so this row keeps four cells aligned with the
                // columns above.
                Empty.Visibility = ViewStates.Invisible;

                Button Empty1 = new Button(page) { Tag = "Empty"  };
                SeatRow14.AddView(new ButtonCreator(page).CreateSubStandardButton(Empty1, (int)ViewIds.Seat1, SeatSize, SeatSize, new int[] { 20, 10, 20, 10 },
                    new int[] { 0, 0, 0,  0 }, "", 13, Color.Navy, Color.Transparent, Resource.Mipmap.ConductorPhoto));
                // The second hidden cell fills the fourth column; neither hidden cell has a
                // numeric label, and neither is parsed.
                Empty1.Visibility = ViewStates.Invisible;

                LinearLayout SeatRow15 = new LinearLayout(page) { Tag = "SeatsCover1" };
                SeatRow15.BaselineAligned = false;
                SeatRow15.SetGravity(GravityFlags.Center);
                // Last row, with five seats instead of four.
                SeatRapper.AddView(new ViewCreator(page).CreateStandardLinearLayout(SeatRow15, Orientation.Horizontal, 12, -1, -2, new int[]
                { 5,10,5,5 }, new int[] { 0,0,0,0 }, Color.Transparent, 0));


                Button Seat57 = new Button(page) { Tag = "Seat57" };
                // These buttons use {10,10,10,10} instead of the {20,10,20,10} used elsewhere; the
                // smaller values leave more width for the fifth button.
                SeatRow15.AddView(new ButtonCreator(page).CreateSubStandardButton(Seat57, (int)ViewIds.SeatDriverSeat, SeatSize, SeatSize, new int[] { 10, 10, 10, 10 },
                    new int[] { 0, 0, 0, 0 }, "57", 13, Color.Navy, Color.Transparent, Resource.Mipmap.DriveSeat));
                Seat57.Visibility = ViewStates.Visible;

                // To Event
                if (SeatBlockedIsSucceeded(BlockedSeats, int.Parse(Seat57.Text)) == true) Seat57.SetBackgroundResource(Resource.Mipmap.BusSeatBlocked);
                else
                {
                    // Seat 57 is first in this row, and its state comes from the label "57".
                    if (SeatAvailableIsSucceeded(AvaSeats.BusAvailableSeat, int.Parse(Seat57.Text)) == true) { Seat57.Click += Mainpage.SeatChoosing; Seat57.SetBackgroundResource(Resource.Mipmap.BusSeatAvailable); }
                    else Seat57.SetBackgroundResource(Resource.Mipmap.BusSeatSoild);
                }

                Button Seat58 = new Button(page) { Tag = "Seat58" };
                SeatRow15.AddView(new ButtonCreator(page).CreateSubStandardButton(Seat58, (int)ViewIds.SeatEmptySeat, SeatSize, SeatSize, new int[] { 10, 10, 10, 10 },
                    new int[] { 0, 0, 0, 0 }, "58", 13, Color.Navy, Color.Transparent, Resource.Mipmap.DriveSeat));
                Seat58.Visibility = ViewStates.Visible;
                // To Event
                if (SeatBlockedIsSucceeded(BlockedSeats, int.Parse(Seat58.Text)) == true) Seat58.SetBackgroundResource(Resource.Mipmap.BusSeatBlocked);
                else
                {
                    // Seat 58 is decided only by the label "58".
                    if (SeatAvailableIsSucceeded(AvaSeats.BusAvailableSeat, int.Parse(Seat58.Text)) == true) { Seat58.Click += Mainpage.SeatChoosing; Seat58.SetBackgroundResource(Resource.Mipmap.BusSeatAvailable); }
                    else Seat58.SetBackgroundResource(Resource.Mipmap.BusSeatSoild);
                }
                Button Seat59 = new Button(page) { Tag = "Seat59" };
                // Seat 59 reuses the SeatEmptySeat id that seat 58 also received, so two buttons
                // in this row share an id.
                SeatRow15.AddView(new ButtonCreator(page).CreateSubStandardButton(Seat59, (int)ViewIds.SeatEmptySeat, SeatSize, SeatSize, new int[] { 10, 10, 10, 10 },
                    new int[] { 0, 0, 0, 0 }, "59", 13, Color.Navy, Color.Transparent, Resource.Mipmap.DriveSeat));
                Seat59.Visibility = ViewStates.Visible;

                // The blocked test for seat 59 runs before its availability test, so a seat in
                // both lists stays blocked.
                if (SeatBlockedIsSucceeded(BlockedSeats, int.Parse(Seat59.Text)) == true) Seat59.SetBackgroundResource(Resource.Mipmap.BusSeatBlocked);
                else
                {
                    // Seat 59 becomes clickable only when it is unblocked and "59" is available.
                    if (SeatAvailableIsSucceeded(AvaSeats.BusAvailableSeat, int.Parse(Seat59.Text)) == true) { Seat59.Click += Mainpage.SeatChoosing; Seat59.SetBackgroundResource(Resource.Mipmap.BusSeatAvailable); }
                    else Seat59.SetBackgroundResource(Resource.Mipmap.BusSeatSoild);
                }
                Button Seat55 = new Button(page) { Tag = "Seat55" };
                // Seat 55 is added after 59, so this row reads 57, 58, 59, 55, 56 from left to
                // right.
                SeatRow15.AddView(new ButtonCreator(page).CreateSubStandardButton(Seat55, (int)ViewIds.Seat2, SeatSize, SeatSize, new int[] { 10, 10, 10, 10 },
                    new int[] { 0, 0, 0, 0 }, "55", 13, Color.Navy, Color.Transparent, Resource.Mipmap.BusSeatAvailable));
                Seat55.Visibility = ViewStates.Visible;

                // To Event
                if (SeatBlockedIsSucceeded(BlockedSeats, int.Parse(Seat55.Text)) == true) Seat55.SetBackgroundResource(Resource.Mipmap.BusSeatBlocked);
                else
                {
                    // Seat 55 follows the same three-way rule as every other seat.
                    if (SeatAvailableIsSucceeded(AvaSeats.BusAvailableSeat, int.Parse(Seat55.Text)) == true) { Seat55.Click += Mainpage.SeatChoosing; Seat55.SetBackgroundResource(Resource.Mipmap.BusSeatAvailable); }
                    else Seat55.SetBackgroundResource(Resource.Mipmap.BusSeatSoild);
                }
                Button Seat56 = new Button(page) { Tag = "Seat56" };
                // Seat 56 is the last button added to this map.
                SeatRow15.AddView(new ButtonCreator(page).CreateSubStandardButton(Seat56, (int)ViewIds.Seat1, SeatSize, SeatSize, new int[] { 10, 10, 10, 10 },
                    new int[] { 0, 0, 0, 0 }, "56", 13, Color.Navy, Color.Transparent, Resource.Mipmap.ConductorPhoto));
                Seat56.Visibility = ViewStates.Visible;

                // To Event
                if (SeatBlockedIsSucceeded(BlockedSeats, int.Parse(Seat56.Text)) == true) Seat56.SetBackgroundResource(Resource.Mipmap.BusSeatBlocked);
                else
                {
                    // Seat 56's availability check is the last lookup this method performs.
                    if (SeatAvailableIsSucceeded(AvaSeats.BusAvailableSeat, int.Parse(Seat56.Text)) == true) { Seat56.Click += Mainpage.SeatChoosing; Seat56.SetBackgroundResource(Resource.Mipmap.BusSeatAvailable); }
                    else Seat56.SetBackgroundResource(Resource.Mipmap.BusSeatSoild);
                }

                // Returns the full map without a parent; the caller must attach it to show it.
                return SeatRapper;
            }
            catch (Exception err)
            {
                var message = err.Message;
                return null;
            }
        }



        /// <summary>
        /// Returns true when any entry equals the seat number's decimal text. For example, Seat 12
        /// matches "12" but not "12 " or "012". The scan stops at the first match, and an empty
        /// array gives false. A null array throws, which the calling method's catch turns into a
        /// null map.
        /// </summary>
        private bool SeatAvailableIsSucceeded(string[] AvaSeats, int Seat)
        {
            return AvaSeats.Where(seat => seat == Seat.ToString()).Any();
        }
        /// <summary>
        /// Same exact-text match as the availability check, applied to the blocked list. Because
        /// every caller runs it first, its true result decides precedence: that seat gets the
        /// blocked background and no handler.
        /// </summary>
        private bool SeatBlockedIsSucceeded(string[] BlockSeats, int Seat)
        {

            return BlockSeats.Where(seat => seat == Seat.ToString()).Any();
        }

    }

}
