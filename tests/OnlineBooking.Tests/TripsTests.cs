/*
 * Drives the upcoming-trips, reminder, inactivity-notification, booking-status and my-trips
 * screens end to end with command scripts run through Phone.Run. Screens are picked with
 * Phone.Step by name and zero-based index, and Phone.NoCrash checks the whole run afterwards.
 * Tests that need orders use the nested Server, which starts an in-process BookingApiServer, locks
 * seats and saves orders in its Store the way the booking screens do, and stops it on Dispose.
 * Tests that need data kept between runs or preset on disk pass a fresh temporary --data folder
 * and delete it in finally.
 */
using BookingApi;
using Xunit;

namespace OnlineBooking.Tests
{
    // Upcoming trips, trip reminders, booking status, my trips. Each test drives the app through
    // the console host as a person would, from the seed user's sign-in; booking status and my trips read orders saved on an
    // in-process server (Phone.Run with --no-server --port), saved as the booking screens save them.
    public class TripsTests
    {
        const string SignIn = "tap SIGN IN\ntype \"Phone number\" 08031234567\ntype Password secret12\ntap SIGN IN\ntap Ok\n";

        [Fact]
        public void UpcomingTripsListsTwoPlannedTripsAndBooksOne()
        {
            // Two trips are added and saved, 7 and 9 days ahead on different rows; blocks are 0
            // the empty list, 1 the list with both, 2 the question after Book Now, 3 the bus list
            // after NO.
            var steps = Phone.Steps(Phone.Run(SignIn + "tap @appmenu\ntap Upcoming Trips\nscreen\n" + AddTrip(0, 0, 7) + "tap Save\n" + AddTrip(1, 1, 9)
                + "tap Save\nscreen\ntap Book Now\nscreen\ntap NO\nscreen"));

            var empty = Phone.Step(steps, "screen", 0);
            Assert.Equal("UpcomingTripsActivity", empty[1]);
            Assert.Contains("TextView \"No upcoming trips\"", empty);
            // The two trips are saved Active: each card has Delete and Book Now.
            var list = Phone.Step(steps, "screen", 1);
            Assert.Equal("UpcomingTripsActivity", list[1]);
            Assert.Equal(2, list.Count(l => l == "TextView \"Book Now\""));
            Assert.Equal(2, list.Count(l => l == "TextView \"Delete\""));
            Assert.Contains("TextView \"Terminal & Destination : JIBOWUTERMINAL -> IBADANTERMINAL\"", list);
            Assert.Contains("TextView \"Terminal & Destination : IKEJATERMINAL -> BENINTERMINAL\"", list);
            // The date uses the current culture's short date format, followed by the space the
            // card prints.
            Assert.Contains($"TextView \"Departing Date : {DateTime.Today.AddDays(9):d} \"", list);
            // Both save toasts are still in block 1 because a single `screen` follows both saves.
            Assert.Equal(2, list.Count(l => l == "toast \"Your upcoming trip has been saved.\""));
            // Book Now searches the first trip's buses and asks YES (the map) or NO (the bus list).
            Assert.Contains("TextView \"Do you like to view our terminal and destination details\"", Phone.Step(steps, "screen", 2));
            var buses = Phone.Step(steps, "screen", 3);
            Assert.Equal("BusDisplay", buses[1]);
            // Book Now on the first card searches the trip seven days ahead.
            Assert.Contains($"TextView #go_date \"LAGOS  JIBOWUTERMINAL -> IBADANTERMINAL,  Date: {DateTime.Today.AddDays(7):MM/dd/yyyy}\"", buses);
            Assert.Contains(buses, l => l.StartsWith("TextView #model_name"));
            Phone.NoCrash(steps);
        }

        [Fact]
        public void UpcomingTripRefusesTodayABlankFormAndASecondTripOnTheSameDayAndDeletesByDay()
        {
            // Blocks: 0 the refusal for today, 1 after Close, 2 after saving a blank form, 3 after
            // saving a second trip seven days ahead, 4 after Delete on the list; each back returns
            // to the list between attempts.
            var steps = Phone.Steps(Phone.Run(SignIn + "tap @appmenu\ntap Upcoming Trips\n" + AddTrip(0, 0, 0) + "screen\ntap Close\nscreen\nback\n"
                + "tap Add new trip\ntap Save\nscreen\nback\n" + AddTrip(0, 0, 7) + "tap Save\n" + AddTrip(1, 1, 7) + "tap Save\nscreen\nback\ntap Delete\nscreen"));

            // Today is refused and the date goes back to tomorrow.
            Assert.Contains("TextView \"Upcoming trips date are not cannot be your previous or current date.\"", Phone.Step(steps, "screen", 0));
            Assert.Contains($"EditText \"{DateTime.Today.AddDays(1):MMMM dd, yyyy}\"", Phone.Step(steps, "screen", 1));
            Assert.Contains("toast \"Please fill the blank space and try again.\"", Phone.Step(steps, "screen", 2));
            // A second Active trip on a day that has one is not saved.
            var second = Phone.Step(steps, "screen", 3);
            // The refused second trip keeps the add-trip screen open rather than returning to the
            // list.
            Assert.Equal("UpComingTripActivity", second[1]);
            Assert.Contains("toast \"Your trip cannot save because you have uncompleted trip that matches the same date\"", second);
            // Delete removes that day's trip, which leaves none.
            Assert.Contains("TextView \"No upcoming trips\"", Phone.Step(steps, "screen", 4));
            Phone.NoCrash(steps);
        }

        [Fact]
        public void SavedUpcomingTripsShowOnTheMenuAfterARestart()
        {
            // A fresh folder per run keeps saved trips from leaking between tests.
            string data = Path.Combine(Path.GetTempPath(), "onlinebooking-test-" + Guid.NewGuid().ToString("N"));
            try
            {
                // The first run's output is ignored; only what it saves in the folder matters to
                // the second run.
                Phone.Run(SignIn + "tap @appmenu\ntap Upcoming Trips\n" + AddTrip(0, 0, 7) + "tap Save\n", "--data", data);
                // The second run only prints a screen, and the menu it shows means the sign-in and
                // the saved trip both came back from the folder.
                var steps = Phone.Steps(Phone.Run("screen", "--data", data));

                var menu = Phone.Step(steps, "screen", 0);
                Assert.Equal("OptionMenu", menu[1]);
                Assert.Contains("TextView \"Terminal & Destination : JIBOWUTERMINAL -> IBADANTERMINAL\"", menu);
                Assert.Contains("TextView \"Book Now\"", menu);
                Phone.NoCrash(steps);
            }
            finally
            {
                // Deleted recursively only if it exists.
                if (Directory.Exists(data)) Directory.Delete(data, true);
            }
        }

        [Fact]
        public void ReminderOnTheSignInScreenListsTripsDueWithinTwoDaysAndBooksOne()
        {
            // Trips 1, 2 and 3 days ahead are saved; then the profile name, Edit Profile and a
            // two-second wait let the reminder appear before block 0, with blocks 1 and 2 after
            // Book Now and NO.
            var steps = Phone.Steps(Phone.Run(SignIn + "tap @appmenu\ntap Upcoming Trips\n" + AddTrip(0, 0, 1) + "tap Save\n" + AddTrip(1, 1, 2) + "tap Save\n"
                + AddTrip(0, 2, 3) + "tap Save\nback\ntap \"Mrs Ada  Obi\"\ntap Edit Profile\nwait 2\nscreen\ntap Book Now\nscreen\ntap NO\nscreen"));

            // Profile → Edit Profile opens LoginActivity, whose reminder lists the trips 1 and 2 days ahead, not the one 3 days ahead.
            var reminder = Phone.Step(steps, "screen", 0);
            Assert.Equal("LoginActivity", reminder[1]);
            // The count is 2 because only the trips one and two days ahead fall within the
            // reminder's window.
            Assert.Contains("TextView \"Dear Ada  Obi you have 2 trips to book with PELVETEC Transport. Please book your ticket before it's late.\"", reminder);
            Assert.Contains($"TextView \"Departing Date : {DateTime.Today.AddDays(1):d}\"", reminder);
            Assert.Contains($"TextView \"Departing Date : {DateTime.Today.AddDays(2):d}\"", reminder);
            Assert.DoesNotContain($"TextView \"Departing Date : {DateTime.Today.AddDays(3):d}\"", reminder);
            // Book searches the trip and asks about the map; NO shows the buses.
            Assert.Contains("TextView \"Dear Guest do you want to display your current location to the terminal on the map?\"", Phone.Step(steps, "screen", 1));
            var buses = Phone.Step(steps, "screen", 2);
            Assert.Equal("BusDisplay", buses[1]);
            Assert.Contains(buses, l => l.StartsWith("TextView #model_name"));
            Phone.NoCrash(steps);
        }

        [Fact]
        public void InactivityNotificationsComeAfterTheScreenIsOpenLongAndTheLastActionIsOldAndOpenBooking()
        {
            // The data folder records the last action 30 days ago; the sign-up screen then stays open 58 minutes (the clock).
            string data = Path.Combine(Path.GetTempPath(), "onlinebooking-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(data);
            // The last action is written in the current culture's DateTime.ToString format, 30
            // days back, before the app starts and reads the folder.
            File.WriteAllText(Path.Combine(data, "QueryLastBooking.txt"), DateTime.Now.AddDays(-30).ToString());
            try
            {
                // No sign-in here: the sign-up screen is printed, then `clock +58` moves the clock
                // 58 minutes; blocks are 0 before, 1 after, 2 after tapping the notification.
                var steps = Phone.Steps(Phone.Run("tap SIGN UP\nwait 2\nscreen\nclock +58\nwait 2\nscreen\ntap Notification.\nscreen", "--data", data));

                Assert.Equal("MainRegisterActivity", Phone.Step(steps, "screen", 0)[1]);
                Assert.DoesNotContain(Phone.Step(steps, "screen", 0), l => l.StartsWith("notification"));
                var inactive = Phone.Step(steps, "screen", 1);
                Assert.Contains("notification \"Notification.\" \"Dear customer you are currently inactive\"", inactive);
                Assert.Contains("notification \"Notification.\" \"Dear customer you are currently inactive.\"", inactive);
                Assert.Contains("Button \"Start a new booking\"", inactive);
                Assert.Equal("Booking", Phone.Step(steps, "screen", 2)[1]);
                Phone.NoCrash(steps);
            }
            finally
            {
                // The folder always exists here because it was created above.
                Directory.Delete(data, true);
            }
        }

        [Fact]
        public void BookingStatusShowsTheReceiptWithItsQrImage()
        {
            // `using` calls Dispose at the end of the test, which stops the server.
            using var server = new Server();
            // A paid order with two riders; the receipt names the first rider and counts both
            // seats.
            string refCode = server.Order(true, (3, "Ada Obi", "08031234567"), (4, "Tunde Ade", "08090000001"));
            var steps = Phone.Steps(Phone.Run(SignIn + "tap @appmenu\ntap Booking Status\ntype \"Enter Refrence code\" " + refCode + "\ntap Search\nscreen",
                "--no-server", "--port", server.Port));

            var receipt = Phone.Step(steps, "screen", 0);
            Assert.Equal("BookingStatusActivity", receipt[1]);
            Assert.Contains("TextView \"Transaction  Successful\"", receipt);
            Assert.Contains("TextView \"Transaction Ref : " + refCode + "\"", receipt);
            Assert.Contains("TextView \"Name : Ada Obi\"", receipt);
            Assert.Contains("TextView \"Number Of Seats : 2\"", receipt);
            Assert.Contains(receipt, l => l.StartsWith("ImageView [image "));
            Phone.NoCrash(steps);
        }

        [Fact]
        public void BookingStatusAnswersAnEmptyAnUnknownAndAnUnpaidReference()
        {
            using var server = new Server();
            // One unpaid order, which the third search must report as incomplete.
            string refCode = server.Order(false, (5, "Ada Obi", "08031234567"));
            // Blocks: 0 an empty search, 1 an unknown reference, 2 the unpaid order's reference.
            var steps = Phone.Steps(Phone.Run(SignIn + "tap @appmenu\ntap Booking Status\ntap Search\nscreen\ntype \"Enter Refrence code\" PVT999999\ntap Search\nscreen\n"
                + "type \"Enter Refrence code\" " + refCode + "\ntap Search\nscreen", "--no-server", "--port", server.Port));

            Assert.Contains("TextView \"Your refrence code is required\"", Phone.Step(steps, "screen", 0));
            Assert.Contains("TextView \"Change your search option For Assistance: Kindly use the livechat below or call our support desk on 08000000000.\"", Phone.Step(steps, "screen", 1));
            var unpaid = Phone.Step(steps, "screen", 2);
            Assert.Contains("TextView \"Incomplete Transaction\"", unpaid);
            Assert.Contains("TextView \"Transaction Ref : " + refCode + "\"", unpaid);
            Phone.NoCrash(steps);
        }

        [Fact]
        public void MyTripsListsThePaidTicketsAndOpensOnesDetails()
        {
            using var server = new Server();
            // Both paid seats carry the profile's phone, so the history lists one ticket per seat;
            // the unpaid order on the same phone must add none.
            string refCode = server.Order(true, (3, "Ada Obi", "08031234567"), (4, "Ada Obi", "08031234567"));
            server.Order(false, (5, "Ada Obi", "08031234567"));
            var steps = Phone.Steps(Phone.Run(SignIn + "tap @appmenu\ntap My Trips\nscreen\ntap View Details\nscreen", "--no-server", "--port", server.Port));

            // History by the profile's phone: the two paid tickets; the unpaid order's is not acknowledged.
            var trips = Phone.Step(steps, "screen", 0);
            Assert.Equal("MyTripsActivity", trips[1]);
            Assert.Equal(2, trips.Count(l => l == "TextView \"View Details\""));
            // The two tickets are told apart by their endings, one per paid seat.
            Assert.Contains(trips, l => l.StartsWith("TextView \"Ticket No : T-") && l.EndsWith("-1-1\""));
            Assert.Contains(trips, l => l.StartsWith("TextView \"Ticket No : T-") && l.EndsWith("-1-2\""));
            Assert.Contains("TextView \"JIBOWU -> IBADAN\"", trips);
            // View Details opens the first ticket.
            var ticket = Phone.Step(steps, "screen", 1);
            Assert.Equal("MyTripDetails", ticket[1]);
            Assert.Contains("TextView \"Transaction  Successful\"", ticket);
            Assert.Contains("TextView \"Transaction Ref : " + refCode + "\"", ticket);
            Assert.Contains(ticket, l => l.StartsWith("ImageView [image "));
            Phone.NoCrash(steps);
        }

        [Fact]
        public void MyTripsWithoutTicketsSaysTheTripIsEmpty()
        {
            // Uses the host's own server, where the seed user has no orders.
            var steps = Phone.Steps(Phone.Run(SignIn + "tap @appmenu\ntap My Trips\nscreen"));

            var trips = Phone.Step(steps, "screen", 0);
            Assert.Equal("MyTripsActivity", trips[1]);
            Assert.Contains("TextView \"Dear customer your trip is empty\"", trips);
            Assert.Contains("Button \"Reload again\"", trips);
        }

        /// <summary>Adds a trip through "Add new trip": LAGOS, the departure and destination rows given, on that day.</summary>
        static string AddTrip(int departure, int destination, int daysAhead) =>
            $"tap Add new trip\ntap Select State\npick 0\ntap Select Terminal\npick {departure}\ntap Select Destination\npick {destination}\n"
            + $"tap \"{DateTime.Today.AddDays(1):MMMM dd, yyyy}\"\ndate {DateTime.Today.AddDays(daysAhead):yyyy-MM-dd}\n";

        /// <summary>The booking server in-process, for a test that needs orders on it.</summary>
        sealed class Server : IDisposable
        {
            /// <summary>
            /// Port 0 lets the system choose a free port; Port reads the real one back from
            /// server.Url.
            /// </summary>
            readonly BookingApiServer server = BookingApiServer.Start("http://127.0.0.1:0");
            /// <summary>
            /// Counts orders made on this server so each gets a new reference.
            /// </summary>
            int next;

            public string Port => new Uri(server.Url).Port.ToString();

            /// <summary>An order for tomorrow's first Jibowu-Ibadan bus, saved as the booking screens save it: its seats
            /// locked by its reference, then the order form (Interswitch); marked paid when asked. Returns its reference.</summary>
            public string Order(bool paid, params (int seat, string name, string phone)[] riders)
            {
                // Always the first trip tomorrow, so every order on one Server shares that trip
                // and the tests give each order different seats.
                var trip = server.Store.Seed.Trips(DateTime.Today.AddDays(1), 1, 103)[0];
                // The first order gets PVT700101, the next PVT700102.
                string refCode = "PVT" + (700100 + ++next);
                var form = new Dictionary<string, string>
                {
                    { "OrderID", refCode }, { "PaymentID", "3" }, { "TripID", trip.TripID + "" }, { "childSeat", "0" },
                    { "SelectedSeats", string.Join(",", riders.Select(r => r.seat)) }
                };
                foreach (var (seat, name, phone) in riders)
                {
                    server.Store.LockSeat(new Params(new Dictionary<string, string> { { "TripID", trip.TripID + "" }, { "SelectedSeats", seat + "" }, { "lockedby", refCode } }));
                    // Each rider adds six seat-prefixed fields; Dictionary.Add throws if two
                    // riders share a seat number.
                    foreach (var (key, value) in new[] { ("fullname", name), ("Phone", phone), ("sex", "Female"), ("email", ""), ("nextKin", "Kin"), ("nextKinPhone", "08000000000") })
                        form.Add(seat + "_" + key, value);
                }
                // Saving must return a result; null fails the test.
                Assert.NotNull(server.Store.SaveOrder(new Params(form), server.Url));
                Assert.NotNull(server.Store.Find(refCode));
                // Paid orders must be marked paid successfully, or the test fails here.
                if (paid) Assert.True(server.Store.MarkPaid(refCode));
                return refCode;
            }

            /// <summary>
            /// Dispose is synchronous, so it blocks until the server's async disposal completes.
            /// </summary>
            public void Dispose() => server.DisposeAsync().AsTask().GetAwaiter().GetResult();
        }
    }
}
