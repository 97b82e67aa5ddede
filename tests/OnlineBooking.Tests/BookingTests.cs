/*
 * Drives the booking flow from the start screen through route and date choice, the seat map,
 * coupon, passenger cards, summary, terms and the payment page. Each test then checks both the
 * dumped screens and the order the in-process server stored under the expected reference. Scripts
 * are built from shared fragments (Guest, SignIn, Route, SecondAdult); the local Step picks the
 * nth screen dump and NoCrash scans every output line. One test also marks the order paid from a
 * background task, which keeps retrying until the app has saved the order.
 */
using BookingApi;
using Xunit;

namespace OnlineBooking.Tests
{
    // Book a one-way trip and a round trip, from Booking through seats, coupon, passengers,
    // summary, terms and payment to the gateway's page and back. The app runs on an in-process server (Phone.Run with
    // --no-server --port), so a test reads the order the app saved and may confirm its payment as the gateway would.
    public class BookingTests
    {
        const string Guest = "tap CONTINUE AS GUEST\n";
        /// <summary>
        /// Same sign-in as a known customer, with one more tap, Skip Now, after the result dialog
        /// and before the booking form is used.
        /// </summary>
        const string SignIn = "tap SIGN IN\ntype \"Phone number\" 08031234567\ntype Password secret12\ntap SIGN IN\ntap Ok\ntap Skip Now\n";
        // LAGOS, JIBOWU, then the destination row given.
        static string Route(int destination) => $"tap Select State\npick 0\ntap Select Terminal\npick 0\ntap Select Destination\npick {destination}\n";
        /// <summary>
        /// Fills a second adult's card. Because type fills the first empty field with that hint,
        /// values skip fields that are already filled; the round-trip test swaps the first names so
        /// that both cards match.
        /// </summary>
        const string SecondAdult = "type \"Phone number\" 08035550000\ntype Fullname \"Bola Ade\"\ntap Gender\npick 0\ntype \"Email Address\" bola@mail.com\n"
            + "type Fullname \"Kemi Ade\"\ntype \"Phone number\" 08035550001\n";

        [Fact]
        public void OneWayAsGuestWithAChildIsSavedAndInterswitchLeavesItUnpaid()
        {
            using var server = new Server();
            // One adult plus one child through the child counter, on seats 1 and 2, with the
            // coupon skipped. Typing the lead's phone loads the customer's details, and the
            // child's age is set with two + taps. The script comes back from the payment page by
            // visiting the return url and waiting before the final dump.
            var steps = Phone.Steps(server.Run(Guest + Route(0) + "tap No of child(ren)\ntap +\ntap OK\ntap Book Now\nscreen\n"
                + "tap CCGoButton\ntap 1\ntap 2\ntap Continue\ntap Skip\n"
                + "type \"Phone number\" 08031234567\ntype Fullname \"Tobi Obi\"\ntap Gender\npick 0\ntap Age\ntap +\ntap +\ntap Ok\nscreen\n"
                + "tap Continue\nscreen\ntap Continue\nscreen\ntap Process Transaction\ntap @interswithBtn\nscreen\n"
                + $"url {server.Url}/payreturn.php?txn_ref={server.Ref}\nwait 19\nscreen"));

            var buses = Step(steps, 0);
            Assert.Equal("BusDisplay", buses[1]);
            // The default departure is tomorrow, shown here as month/day/year.
            Assert.Contains("TextView #go_date \"LAGOS   JIBOWU  -> IBADAN,  Date: " + DateTime.Today.AddDays(1).ToString("MM/dd/yyyy") + "\"", buses);
            // On this route the child fare equals the adult fare.
            Assert.Contains("TextView #FareCost \"Adult: ₦3150.00 Child: ₦3150.00\"", buses);
            // The phone number brings the customer's details into the lead card; the second seat is the child's card.
            var passengers = Step(steps, 1);
            Assert.Equal("Passengers", passengers[1]);
            // Takes the first four fields after the lead card's header (phone, name, gender,
            // e-mail) as loaded for the typed phone; the name keeps its double space.
            Assert.Equal(new[] { "EditText \"08031234567\"", "EditText \"Ada  Obi\"", "EditText \"Female\"", "EditText \"ada@example.com\"" },
                passengers.SkipWhile(l => l != "TextView \"Passenger Details - Seat (1)\"").Where(l => l.StartsWith("EditText")).Take(4));
            // Age reads 4 after two taps on +, so the counter starts at 2.
            Assert.Equal(new[] { "EditText \"Tobi Obi\"", "EditText \"Male\"", "EditText \"4\"" },
                passengers.SkipWhile(l => l != "TextView \"Child Details - Seat (2)\"").Where(l => l.StartsWith("EditText")).Take(3));
            var summary = Step(steps, 2);
            Assert.Equal("TripSummaryActivity", summary[1]);
            Assert.Contains("TextView #TripSummary_SeatCount_Value \"1 Adult, 1 Child\"", summary);
            // Two fares of 3150 make 6,300.
            Assert.Contains("TextView #TripSummary_TotalFareAmt_Value \"₦ 6,300\"", summary);
            Assert.Contains("TextView \"2. Passengers must be at the terminal 30 minutes before departure.\"", Step(steps, 3));
            Assert.Contains($"| Order {server.Ref} for Ada Obi: NGN 6,300. This stand-in takes no card details and confirms no payment; the order stays pending.", Step(steps, 4));
            var receipt = Step(steps, 5);
            // Coming back from this gateway without payment leaves the receipt marked incomplete.
            Assert.Contains("TextView \"Incomplete Transaction\"", receipt);
            Assert.Contains("TextView \"Method Of Payment : Online Payment (Via InterSwitch)\"", receipt);
            Assert.Contains("TextView \"Total Amount : ₦6300\"", receipt);

            // Saved on the server with both riders, the child as a child, at the default coupon's 10%.
            var order = server.Store.Find(server.Ref);
            // The stored order matches the summary: unpaid, an amount of 6300, and passengers
            // listed as seat, name and child flag.
            Assert.False(order.Paid);
            Assert.Equal(6300, order.Amount);
            Assert.Equal(new[] { "1 Ada  Obi False", "2 Tobi Obi True" }, order.Passengers.Select(p => $"{p.Seat} {p.Name} {p.Child}"));
            NoCrash(steps);
        }

        [Fact]
        public void TheCoachMapShowsEachSeatOnceAndSeat44CanBeChosen()
        {
            using var server = new Server();
            // Expands the header, filters to one coach type and opens its seat map; screen 1 is
            // taken after tapping 44.
            var steps = Phone.Steps(server.Run(Guest + Route(0) + "tap Book Now\ntap head_expand\nmenu Filter By Luxury\ntap CCGoButton\nscreen\ntap 44\nscreen"));

            var seats = Step(steps, 0);
            // Assert.Single fails on a duplicate as well as on a missing button, so each seat
            // button must be drawn exactly once.
            Assert.Single(seats, l => l == "Button \"32\"");
            Assert.Single(seats, l => l == "Button \"44\"");
            // One seat on this coach totals 4,200, so tapping 44 really selected it.
            Assert.Contains("TextView \"Total to pay: ₦ 4,200\"", Step(steps, 1));
            NoCrash(steps);
        }

        [Fact]
        public void OneWayPaidThroughPaystackShowsSuccessAndSavesTheUpcomingTrip()
        {
            using var server = new Server();
            // The gateway's confirmation: the order is marked paid as soon as the app has saved it.
            using var paid = new CancellationTokenSource();
            // Polls MarkPaid every 200 ms, because the order exists only once the app has saved
            // it; the loop ends at the first success or on cancellation.
            var payer = Task.Run(async () =>
            {
                while (!server.Store.MarkPaid(server.Ref) && !paid.IsCancellationRequested) await Task.Delay(200);
            });
            // Signed in, two adults on seats 5 and 6 towards destination row 1; after skipping the
            // coupon the script taps Yes, then fills the second adult's card.
            var steps = Phone.Steps(server.Run(SignIn + Route(1) + "tap Book Now\ntap CCGoButton\ntap 5\ntap 6\ntap Continue\ntap Skip\ntap Yes\n" + SecondAdult
                + "tap Continue\nscreen\ntap Continue\ntap Process Transaction\ntap @PaystackIcon\n"
                + $"url {server.Url}/payreturn.php?trxref={server.Ref}&reference={server.Ref}\nwait 17\nscreen\ntap @HomeMenuButton\nscreen"));
            // Cancelled after the run so the poller stops even if MarkPaid never succeeded; Wait
            // then joins the task before the asserts.
            paid.Cancel();
            payer.Wait();

            var summary = Step(steps, 0);
            Assert.Contains("TextView #TripSummary_Routes_Value \"JIBOWU -> BENIN\"", summary);
            Assert.Contains("TextView #TripSummary_SeatChosen_Value \"[ 5 , 6 ]\"", summary);
            Assert.Contains("TextView #TripSummary_TotalFareAmt_Value \"₦ 16,200\"", summary);
            var receipt = Step(steps, 1);
            Assert.Equal("PayStackGateWayActivity", receipt[1]);
            Assert.Contains("TextView \"Transaction  Successful\"", receipt);
            Assert.Contains("TextView \"Method Of Payment : Online Payment (Via PayStack)\"", receipt);
            // The receipt's header button opens the upcoming trips, where the paid trip is now listed.
            var upcoming = Step(steps, 2);
            Assert.Equal("UpcomingTripsActivity", upcoming[1]);
            // Matched by prefix against tomorrow's date in the culture's short-date format.
            Assert.Contains(upcoming, l => l.StartsWith("TextView \"Departing Date : " + DateTime.Today.AddDays(1).ToString("d")));

            var order = server.Store.Find(server.Ref);
            Assert.True(order.Paid);
            // The lead's stored name includes the profile's title and a double space.
            Assert.Equal(new[] { "5 Mrs Ada  Obi", "6 Bola Ade" }, order.Passengers.Select(p => $"{p.Seat} {p.Name}"));
            NoCrash(steps);
        }

        [Fact]
        public void RoundTripWithACouponPutsBothLegsOnTheSummaryAndTheOrder()
        {
            using var server = new Server();
            // The return date is three days ahead; the departure is first moved onto it, then back to tomorrow.
            string back = DateTime.Today.AddDays(3).ToString("MMMM dd, yyyy");
            // The departure is first moved onto the return day, which gives the refusal; then the
            // button now showing that day is set back to tomorrow. Two outbound seats are chosen,
            // then a second coach filter for the return, where one seat brings the "select 2
            // seats" toast before seat 2 is added.
            var steps = Phone.Steps(server.Run(Guest + "tap Round Trip\n" + Route(0) + "tap Select Return Terminal\npick 0\n"
                + $"tap \"{DateTime.Today.AddDays(1):MMMM dd, yyyy}\"\ndate {DateTime.Today.AddDays(3):yyyy-MM-dd}\ntap Book Now\nscreen\n"
                + $"tap \"{back}\"\ndate {DateTime.Today.AddDays(1):yyyy-MM-dd}\ntap Book Now\n"
                + "tap CCGoButton\ntap 3\ntap 4\ntap Continue\nscreen\n"
                + "tap TripDropDown\nmenu Filter By Sienna\ntap CCGoButton\ntap 1\ntap Continue\nscreen\ntap 2\ntap Continue\n"
                + "type \"Enter Coupon Code\" SAVE500\ntap Continue\n" + SecondAdult.Replace("Bola", "Ada").Replace("Kemi", "Ike") + "tap CheckBox\nscreen\n"
                + "tap Continue\nscreen\ntap Continue\ntap Process Transaction\ntap @PaystackIcon\nscreen\n"
                + $"url {server.Url}/payreturn.php?trxref={server.Ref}&reference={server.Ref}\nwait 17\nscreen"));

            // A departure on the return day is refused.
            Assert.Contains("toast \"Invalid travel date selected\"", Step(steps, 0));
            var returns = Step(steps, 1);
            Assert.Equal("ReturnTripBusesActivity", returns[1]);
            // The return leg runs in the reverse direction on the return date.
            Assert.Contains($"TextView #TripPageLocation \"OYO IBADAN -> JIBOWU,  Date: {DateTime.Today.AddDays(3):MM/dd/yyyy}\"", returns);
            // The return leg must take as many seats as the outbound one.
            Assert.Contains("toast \"You must select 2 seats\"", Step(steps, 2));
            // "Apply To Other Users" copies the lead's details to the second card.
            var passengers = Step(steps, 3);
            Assert.Contains("CheckBox [checked]", passengers);
            // Both cards hold the copied name.
            Assert.Equal(2, passengers.Count(l => l == "EditText \"Ada Ade\""));
            var summary = Step(steps, 4);
            Assert.Contains("TextView #TripSummary_Routes_Value \"JIBOWU -> IBADAN\"", summary);
            Assert.Contains("TextView #TripSummary_SeatChosen_Value \"[ 3 , 4 ]\"", summary);
            Assert.Contains("TextView #ReturnTripSummary_Routes_Value \"IBADAN -> JIBOWU\"", summary);
            Assert.Contains("TextView #ReturnTripSummary_VehicleName_Value \"Sienna\"", summary);
            Assert.Contains("TextView #ReturnTripSummary_SeatChosen_Value \"[ 1 , 2 ]\"", summary);
            Assert.Contains($"| Order {server.Ref}: NGN 14,800. This stand-in takes no card details and confirms no payment; the order stays pending.", Step(steps, 5));
            Assert.Contains("TextView \"Incomplete Transaction\"", Step(steps, 6));

            // Both legs are in the order, each with the coupon's 500 off a seat; the summary's total is the order's amount.
            var order = server.Store.Find(server.Ref);
            // The #,0 format renders the stored amount with thousands separators, as the summary
            // does, so this ties the summary's grand total to the order rather than to a fixed
            // number.
            Assert.Contains($"TextView #TripSummary_GrandTotalAmt_Value \"₦ {order.Amount:#,0}\"", summary);
            Assert.False(order.Paid);
            // Each leg's Discount of 1000 is the coupon's 500 times its 2 seats.
            Assert.Equal(new[] { "Hiace 3,4 1000", "Sienna 1,2 1000" }, order.Legs.Select(l => $"{l.Trip.Type.Name} {string.Join(",", l.Seats)} {l.Discount}"));
            NoCrash(steps);
        }

        [Fact]
        public void BookingRefusesAMissingDestinationNoSeatACouponLeftBlankOrUnknownAndAnIncompletePassenger()
        {
            using var server = new Server();
            // Refusals in order: no destination, no seat, an empty coupon, an unknown coupon, a
            // blank second card, a ten-digit phone, then an e-mail with no dot-suffix. Each dialog
            // is closed with Ok before the next attempt.
            var steps = Phone.Steps(server.Run(Guest + "tap Select State\npick 0\ntap Book Now\nscreen\n" + "tap Select Terminal\npick 0\ntap Select Destination\npick 0\n"
                + "tap Book Now\ntap CCGoButton\ntap Continue\nscreen\ntap 7\ntap Continue\ntap Continue\nscreen\ntap Ok\n"
                + "type \"Enter Coupon Code\" BOGUS\ntap Continue\nscreen\ntap Ok\ntap Skip\ntap Continue\nscreen\ntap Ok\n"
                + "type \"Phone number\" 0803555000\ntype Fullname \"Bola Ade\"\ntap Gender\npick 0\ntype \"Email Address\" bola@mail\n"
                + "type Fullname \"Kemi Ade\"\ntype \"Phone number\" 08035550001\ntap Continue\nscreen\ntap Ok\n"
                + "type \"Phone number\" 08035550000\ntap Continue\nscreen"));

            Assert.Contains("toast \"Please fill the blank space and try again\"", Step(steps, 0));
            Assert.Contains("toast \"Choose a seat and continue\"", Step(steps, 1));
            Assert.Contains("TextView \"Dear customer Please enter coupon code and try again.\"", Step(steps, 2));
            Assert.Contains("TextView \"Please provide a valid coupon code\"", Step(steps, 3));
            Assert.Contains("TextView \"All fields are mandatory.\"", Step(steps, 4));
            Assert.Contains("TextView \"Invalid Phonenumber\"", Step(steps, 5));
            Assert.Contains("TextView \"Invalid E-mail Address.\"", Step(steps, 6));
            // No refused step reached the save, so no order exists under the reference.
            Assert.Null(server.Store.Find(server.Ref));
            NoCrash(steps);
        }

        /// <summary>The replacement server in-process; the first search's booking reference is the order's.</summary>
        sealed class Server : IDisposable
        {
            /// <summary>
            /// Port 0 lets the system choose a free port; Run reads it back from Url.
            /// </summary>
            readonly BookingApiServer server = BookingApiServer.Start("http://127.0.0.1:0");
            public Store Store => server.Store;
            public string Url => server.Url;
            /// <summary>
            /// Computed rather than read from the server: "BK", then today's local date as yyMMdd
            /// (six digits), then 0001.
            /// </summary>
            public string Ref { get; } = $"BK{DateTime.Now:yyMMdd}0001";
            /// <summary>
            /// Passes this server's port to the app together with --no-server.
            /// </summary>
            public string Run(string commands) => Phone.Run(commands, "--no-server", "--port", new Uri(server.Url).Port.ToString());
            /// <summary>
            /// Waits for the asynchronous dispose, so the server has stopped when the using scope
            /// ends.
            /// </summary>
            public void Dispose() => server.DisposeAsync().AsTask().Wait();
        }

        /// <summary>
        /// Keeps only the steps whose first line is the echoed "&gt; screen" command and returns
        /// the nth, counting from zero; ElementAt throws if fewer screens were dumped.
        /// </summary>
        static List<string> Step(List<List<string>> steps, int n) => steps.Where(s => s[0] == "> screen").ElementAt(n);

        /// <summary>
        /// &amp;&amp; binds tighter than ||, so any line starting with "crash" fails the test, and
        /// a line starting with "host:" fails it unless it is the "host: data folder" notice.
        /// </summary>
        static void NoCrash(List<List<string>> steps) =>
            Assert.DoesNotContain(steps.SelectMany(s => s), l => l.StartsWith("crash") || l.StartsWith("host:") && !l.StartsWith("host: data folder"));
    }
}
