/*
 * Drives the booking app end to end through the console host, covering the map-related features:
 * closest terminals, the terminal directory, the route map, invite sharing, About Us, the update
 * prompt and live tracking. Each test builds a newline-separated command script from shared
 * fragments (GPS position, sign-in, the way to the routes), runs it with Phone.Run and cuts the
 * output at each echoed command with Phone.Steps. The local Step helper then reads the n-th
 * `screen` dump. Tests that need their own data start an in-process BookingApiServer on a random
 * loopback port, add seed rows or save an order through its store, then point the host at it with
 * --no-server and that port. Most tests end with the local NoCrash check.
 */
using System.Text.Json.Nodes;
using BookingApi;
using Xunit;

namespace OnlineBooking.Tests
{
    // Closest terminals, terminal directory, route map, invite friends, about us, app update
    // prompt, live bus tracking. Each test drives the app through the console host as a person would, from the seed
    // user's sign-in; the phone's position is set with `gps`, and `wait` lets the app's own one-second GPS poll run.
    public class MapsTests
    {
        /// <summary>
        /// Ends with a newline, like every fragment here, so fragments can be concatenated. The
        /// final Ok dismisses what the sign-in shows before the main menu.
        /// </summary>
        const string SignIn = "tap SIGN IN\ntype \"Phone number\" 08031234567\ntype Password secret12\ntap SIGN IN\ntap Ok\n";

        // Between the Jibowu and Ikeja terminals, under 5.2 km from each.
        const string NearTwoTerminals = "gps 6.5594 3.3634\n";

        // From the main menu's home area: both nearby terminals, then the first one's routes and a search from its first route.
        const string ToRoutes = NearTwoTerminals + SignIn + "wait 5\nscreen\ntap View Routes\nwait 4\nscreen\ntap Book Now\n";

        [Fact]
        public void ClosestTerminalsListsTheNearbyTerminalsTheirRoutesAndSearchesARoute()
        {
            // The route panel's date: another day picked (three days ahead) is the day searched.
            var day = DateTime.Today.AddDays(3);
            // The first tap hits the date field by its default text, which is tomorrow in the
            // panel's format; `date` then picks the day three days ahead. After Book Now,
            // answering NO to the details question skips the map and goes straight to the bus
            // list.
            var steps = Phone.Steps(Phone.Run(NearTwoTerminals + SignIn + "wait 5\nscreen\ntap View Routes\nwait 4\nscreen\n"
                + $"tap \"{DateTime.Now.AddDays(1):MMMM dd, yyyy}\"\ndate {day:yyyy-MM-dd}\ntap Book Now\nscreen\ntap NO\nscreen"));

            // Step 1 is the home area after sign-in, once the five-second wait has let several GPS
            // polls run.
            var home = Step(steps, 1);
            Assert.Contains("TextView \"Current Location : LAGOS\"", home);
            Assert.Contains("TextView \"Loading Terminal : JIBOWU\"", home);
            Assert.Contains("TextView \"Loading Terminal : IKEJA\"", home);
            // Each terminal card carries its own distance line and its own View Routes entry, so
            // each line is expected exactly twice.
            Assert.Equal(2, home.Count(l => l == "TextView \"Distance to the Terminal: 4.9 Km,\""));
            Assert.Equal(2, home.Count(l => l == "TextView \"View Routes\""));

            var routes = Step(steps, 2);
            // The routes panel opened from the first card is Jibowu's.
            Assert.Contains("TextView \"4  Routes found\"", routes);
            // Step 2 is taken before the date is changed, so the field still shows tomorrow.
            Assert.Contains($"EditText \"{DateTime.Now.AddDays(1):MMMM dd, yyyy}\"", routes);
            foreach (var to in new[] { "IBADAN", "BENIN", "PORT HARCOURT", "ENUGU" })
                Assert.Contains($"TextView \"Terminal & Destination : JIBOWU -> {to}\"", routes);
            Assert.Equal(4, routes.Count(l => l == "TextView \"Book Now\""));

            Assert.Contains("TextView \"Do you like to view our terminal and destination details\"", Step(steps, 3));
            var buses = Step(steps, 4);
            Assert.Equal("BusDisplay", buses[1]);
            // The bus list header writes the picked day as MM/dd/yyyy, which shows that the
            // changed date, not the default, reached the search.
            Assert.Contains($"TextView #go_date \"LAGOS  JIBOWU -> IBADAN,  Date: {day:MM/dd/yyyy}\"", buses);
            NoCrash(steps);
        }

        [Fact]
        public void ClosestTerminalsAreFoundOnAPhoneThatWritesDecimalsWithAComma()
        {
            // Keeps the current value so the finally block can put it back.
            string language = Environment.GetEnvironmentVariable("LC_ALL");
            // The host is started after this change, and ProcessStartInfo copies the test
            // process's environment, so the child app runs under a locale whose decimal separator
            // is a comma.
            Environment.SetEnvironmentVariable("LC_ALL", "de_DE.UTF-8");
            try
            {
                // GPS coordinates are typed with dots here, so the check is that the app still
                // finds Lagos and Jibowu under a comma locale.
                var steps = Phone.Steps(Phone.Run(NearTwoTerminals + SignIn + "wait 5\nscreen"));

                var home = Step(steps, 1);
                Assert.Contains("TextView \"Current Location : LAGOS\"", home);
                Assert.Contains("TextView \"Loading Terminal : JIBOWU\"", home);
                NoCrash(steps);
            }
            finally
            {
                // Restoring a null value removes the variable again.
                Environment.SetEnvironmentVariable("LC_ALL", language);
            }
        }

        [Fact]
        public void ClosestTerminalsAsksForTheDeviceLocationAndSaysWhenNoneIsNear()
        {
            // Location off: its notice; its button opens the location settings and becomes Retry. Location on, in Lagos
            // State but far from every terminal (Epe): Retry searches and finds none. The menu entry searches again.
            var steps = Phone.Steps(Phone.Run("gps off\n" + SignIn + "wait 2\nscreen\ntap Turn On Device Location\nscreen\ngps on\ngps 6.58 3.98\n"
                + "tap Retry\nwait 6\nscreen\ntap @appmenu\ntap Closest Terminals\nwait 6\nscreen"));

            // Step 1 is the notice shown while location is off.
            var off = Step(steps, 1);
            Assert.Contains("TextView \"Click on the button and turn On Device Location.\"", off);
            // Step 2 follows the button tap: the host logs the location-settings intent and the
            // button now reads Retry.
            var settings = Step(steps, 2);
            Assert.Contains("Button \"Retry\"", settings);
            Assert.Contains(settings, l => l.StartsWith("outside intent android.settings.LOCATION_SOURCE_SETTINGS"));
            // Step 3, after Retry from Epe, and step 4, after the menu entry, must both show the
            // not-found panel with its two buttons.
            foreach (var none in new[] { Step(steps, 3), Step(steps, 4) })
            {
                Assert.Contains("TextView \"Closest Terminals not found.\"", none);
                Assert.Contains("Button \"Refresh\"", none);
                Assert.Contains("Button \"Skip\"", none);
            }
            NoCrash(steps);
        }

        [Fact]
        public void TerminalDirectoryFiltersAndOpensTheMapAndTheDialer()
        {
            // Each terminal's row has its map icon.
            const string Row = "ImageView @HotTerminalsearchicon";
            // "Ib" narrows the list to Ibadan, whose map icon and phone number are then tapped.
            // "xyz" matches nothing, and the quoted space types a blank search.
            var steps = Phone.Steps(Phone.Run(SignIn + "tap @appmenu\ntap Terminals\nscreen\ntype Search... Ib\nscreen\ntap @HotTerminalsearchicon\n"
                + "tap 08000000103\nscreen\ntype Search... xyz\nscreen\ntype Search... \" \"\nscreen"));

            var all = Step(steps, 1);
            Assert.Equal("TerminalActivity", all[1]);
            // The directory lists six terminals, counted by their map icons.
            Assert.Equal(6, all.Count(l => l == Row));
            var ibadan = Step(steps, 2);
            Assert.Equal(1, ibadan.Count(l => l == Row));
            Assert.Contains("TextView \"IBADAN\"", ibadan);
            var intents = Step(steps, 3);
            // The map icon opens a geo: URI with the terminal's coordinates, and tapping the
            // number places a call intent.
            Assert.Contains("outside intent geo:7.3476,3.8786", intents);
            Assert.Contains("outside intent android.intent.action.CALL tel:08000000103", intents);
            // A search matching nothing empties the list; a blank one restores it.
            Assert.DoesNotContain(Row, Step(steps, 4));
            Assert.Equal(6, Step(steps, 5).Count(l => l == Row));
            NoCrash(steps);
        }

        [Fact]
        public void RouteMapShowsTheTerminalAndTheRouteFromThePhoneAndContinuesToTheBuses()
        {
            // YES to the details question opens the route map (step 3) and Continue Booking leads
            // to step 4. Back returns to the map, and the `marker` command taps the marker by its
            // title, giving step 5.
            var steps = Phone.Steps(Phone.Run(ToRoutes + "tap YES\nwait 1\nscreen\ntap Continue Booking\nscreen\nback\nmarker G U O Terminal\nscreen"));

            var map = Step(steps, 3);
            Assert.Equal("BookingMapActivity", map[1]);
            Assert.Contains("marker \"G U O Terminal\" \"Book Now\"", map);
            // The route runs from the position NearTwoTerminals set to the terminal, drawn as one
            // line.
            Assert.Contains("route 6.5594,3.3634 to 6.517,3.3753 (1 lines)", map);
            Assert.Contains("TextView \"Terminal Address : 1 Ikorodu Road, Jibowu\"", map);
            Assert.Contains("TextView \"Terminal & Destination : JIBOWU -> IBADAN\"", map);
            // Continue Booking and the terminal's marker both lead to the bus list.
            Assert.Equal("BusDisplay", Step(steps, 4)[1]);
            Assert.Equal("BusDisplay", Step(steps, 5)[1]);
            NoCrash(steps);
        }

        [Fact]
        public void InviteFriendsFromTheRouteMapSharesThroughTheChosenApp()
        {
            // The invite text is tapped again before each choice because each choice closes the
            // dialog.
            const string Invite = "tap Invite your friends to join you and book a trip.\n";
            var steps = Phone.Steps(Phone.Run(ToRoutes + "tap YES\nwait 1\n" + Invite + "screen\ntap Facebook Messenger\nscreen\n" + Invite
                + "tap Google Messenger\nscreen\n" + Invite + "tap Cancel\nscreen"));

            var dialog = Step(steps, 3);
            Assert.Contains("TextView \"Invite you friend to book a trip with you.\"", dialog);
            foreach (var app in new[] { "Facebook", "Facebook Messenger", "WhatsApp", "Google Messenger", "Instagram", "Linkedin", "Twitter" })
                Assert.Contains($"Button \"{app}\"", dialog);
            const string Text = "text/plain Join me and book a trip from PELVETEC Transport";
            var messenger = Step(steps, 4);
            // Facebook Messenger goes straight to a plain-text SEND intent, and the dialog is gone
            // afterwards.
            Assert.Contains(messenger, l => l.StartsWith("outside intent android.intent.action.SEND " + Text));
            Assert.DoesNotContain(messenger, l => l.StartsWith("dialog"));
            // For Google Messenger the host logs a chooser titled with the not-installed message
            // around the same SEND intent.
            Assert.Contains(Step(steps, 5), l => l.StartsWith("outside intent chooser \"Hangouts is not installed.\" for android.intent.action.SEND " + Text));
            var cancelled = Step(steps, 6);
            Assert.DoesNotContain(cancelled, l => l.StartsWith("dialog") || l.StartsWith("outside intent"));
            NoCrash(steps);
        }

        [Fact]
        public void AboutUsOpensTheStorePageAndTheFacebookPage()
        {
            var steps = Phone.Steps(Phone.Run(SignIn + "tap @appmenu\ntap About Us\nscreen\ntap Rate us on Google Play\nscreen\ntap Like us on Facebook\nscreen"));

            var about = Step(steps, 1);
            Assert.Equal("AboutUsActivity", about[1]);
            Assert.Contains("TextView \"MISSION\"", about);
            Assert.Contains("TextView \"CORE VALUES\"", about);
            // No store app on the phone: the store's web page.
            Assert.Contains("outside intent android.intent.action.VIEW https://play.google.com/store/apps/details?id=pelvetec.onlinebooking.android", Step(steps, 2));
            // Only the start of the Facebook page address is checked.
            Assert.Contains(Step(steps, 3), l => l.StartsWith("outside intent android.intent.action.VIEW https://www.facebook.com/"));
            NoCrash(steps);
        }

        [Fact]
        public async Task AppUpdatePromptListsTheNewerVersionAndOpensTheStore()
        {
            // Port 0 lets the system pick a free port; the real one is read back from server.Url.
            await using var server = BookingApiServer.Start("http://127.0.0.1:0");
            AddVersion(server, "9.9", "Faster booking");
            // --no-server together with the in-process server's port makes the app fetch the
            // version list added above. Phone then adds no port of its own.
            var steps = Phone.Steps(Phone.Run(SignIn + "screen\ntap UPDATE NOW\nscreen", "--no-server", "--port", new Uri(server.Url).Port.ToString()));

            var prompt = Step(steps, 1);
            Assert.Equal("OptionMenu", prompt[1]);
            Assert.Contains("TextView \"Update Available\"", prompt);
            // The newer version's description is listed with its number in front.
            Assert.Contains("TextView \"1 Faster booking\"", prompt);
            // The installed version's entry must not appear among the listed changes.
            Assert.DoesNotContain("First release", string.Join("\n", prompt));
            var store = Step(steps, 2);
            Assert.Contains("outside intent android.intent.action.VIEW https://play.google.com/store/apps/details?id=pelvetec.onlinebooking.android", store);
            NoCrash(steps);
        }

        [Fact]
        public async Task AppUpdatePromptStaysAwayForTheInstalledVersionAndToastsABadOne()
        {
            // The seed's version is the installed 1.0: no prompt. A version the app cannot read: its toast.
            var current = Phone.Steps(Phone.Run(SignIn + "screen"));
            // This run uses the host's own server with only the seed data, so the main menu stays
            // clear of dialogs and toasts.
            Assert.Equal("OptionMenu", Step(current, 1)[1]);
            Assert.DoesNotContain(Step(current, 1), l => l.StartsWith("dialog") || l.StartsWith("toast"));

            await using var server = BookingApiServer.Start("http://127.0.0.1:0");
            AddVersion(server, "2", "Unreadable");
            var bad = Phone.Steps(Phone.Run(SignIn + "screen", "--no-server", "--port", new Uri(server.Url).Port.ToString()));
            // The unreadable version yields this toast and no update dialog.
            Assert.Contains("toast \"Not Null\"", Step(bad, 1));
            Assert.DoesNotContain(Step(bad, 1), l => l.StartsWith("dialog"));
        }

        /// <summary>
        /// Opens live tracking from the main menu.
        /// </summary>
        const string ToTracking = "tap @appmenu\ntap Live Travel Tracking\n";

        /// <summary>
        /// Fills the reference and phone fields and taps Track Now, then waits one second for a GPS
        /// poll before dumping the screen. The trailing newline lets further commands follow.
        /// </summary>
        static string Track(string refCode, string phone) =>
            $"type \"Enter your reference number\" {refCode}\ntype \"Enter your phone number\" {phone}\ntap Track Now\nwait 1\nscreen\n";

        [Fact]
        public async Task LiveTrackingFollowsThePhoneOnTodaysTrip()
        {
            await using var server = BookingApiServer.Start("http://127.0.0.1:0");
            // A bus leaving in two minutes (past midnight if need be: then the trip is today once the day has turned).
            var leaves = DateTime.Now.AddMinutes(2);
            // At 23:59:30, for example, leaves is 00:01:30 of the next day; the test sleeps until
            // 00:00:01, so a departure at 00:01 then lies on DateTime.Today and is still ahead.
            if (leaves.Date != DateTime.Today) await Task.Delay(leaves.Date.AddSeconds(1) - DateTime.Now);
            // Without this added departure, Order might find no trip of today still to leave.
            server.Store.Seed.Departures.Add(new SeedDeparture { BookingPeriodID = 3, BookingPeriod = "Evening", Time = leaves.ToString("HH:mm"), VehicleGroupTagID = 3 });
            // Two riders book seats 4 and 5; tracking below uses the second rider's phone, so any
            // rider on the order can track it.
            string refCode = Order(server, DateTime.Today, (4, "Ada Obi", "08031234567"), (5, "Chidi Obi", "08039876543"));

            // The phone starts near the terminals, then moves to 6.9 3.6 after the first map, and
            // the next screen must show the new distance.
            var steps = Phone.Steps(Phone.Run(NearTwoTerminals + SignIn + ToTracking + "screen\n" + Track(refCode, "08039876543") + "gps 6.9 3.6\nscreen\n"
                + "tap Click here, Keep your family informed about your journey\nscreen", "--no-server", "--port", new Uri(server.Url).Port.ToString()));

            var form = Step(steps, 1);
            Assert.Equal("LiveTravelMapActivity", form[1]);
            Assert.Contains("EditText hint \"Enter your reference number\"", form);
            Assert.Contains("Button \"Track Now\"", form);
            var map = Step(steps, 2);
            Assert.Contains("marker \"Destination\"", map);
            Assert.Contains("marker \"Current Location\"", map);
            Assert.Contains("TextView \"Distance from current location to your Destination: 104.5 Km\"", map);
            // The map follows the phone.
            Assert.Contains("TextView \"Distance from current location to your Destination: 58.5 Km\"", Step(steps, 3));
            Assert.Contains("TextView \"Keep your family informed about your journey.\"", Step(steps, 4));
            NoCrash(steps);
        }

        [Fact]
        public async Task LiveTrackingAnswersEmptyFieldsAWrongReferenceAndATripNotToday()
        {
            await using var server = BookingApiServer.Start("http://127.0.0.1:0");
            // The order is for tomorrow, so tracking it today must be refused.
            string tomorrow = Order(server, DateTime.Today.AddDays(1), (4, "Ada Obi", "08031234567"));

            // The attempts in turn are: empty fields, an unknown reference with the seed phone,
            // tomorrow's reference with a phone not on it, and tomorrow's reference with its
            // rider's phone. Each refusal offers Retry before the next attempt.
            var steps = Phone.Steps(Phone.Run(SignIn + ToTracking + "tap Track Now\nscreen\ntap Retry\n" + Track("PVT999999", "08031234567") + "tap Retry\n"
                + Track(tomorrow, "08039999999") + "tap Retry\n" + Track(tomorrow, "08031234567"), "--no-server", "--port", new Uri(server.Url).Port.ToString()));

            Assert.Contains("TextView \"Provide your phone number and refrence code.\"", Step(steps, 1));
            // An unknown reference, and a known one with another phone, are both refused.
            Assert.Contains("TextView \"Invalid phone number or refrence code.\"", Step(steps, 2));
            Assert.Contains("TextView \"Invalid phone number or refrence code.\"", Step(steps, 3));
            Assert.Contains("TextView \"Your trip is not active yet for the tracking\"", Step(steps, 4));
            // No attempt may reach the map.
            Assert.DoesNotContain(steps.SelectMany(s => s), l => l.StartsWith("MapView"));
            NoCrash(steps);
        }

        /// <summary>An order on the first Jibowu-Ibadan bus of the day still to leave, saved as the booking screens save it
        /// (its seats locked by its reference, then the order form). Returns its reference.</summary>
        static string Order(BookingApiServer server, DateTime day, params (int seat, string name, string phone)[] riders)
        {
            // First throws InvalidOperationException when none of that day's trips departs after
            // now.
            var trip = server.Store.Seed.Trips(day, 1, 103).First(t => t.Departure > DateTime.Now);
            // Trip 42, for example, gets the reference PVT42.
            string refCode = "PVT" + trip.TripID;
            var form = new Dictionary<string, string>
            {
                ["OrderID"] = refCode, ["PaymentID"] = "4", ["TripID"] = trip.TripID + "", ["SelectedSeats"] = string.Join(",", riders.Select(r => r.seat))
            };
            foreach (var (seat, name, phone) in riders)
            {
                // Each seat is locked separately under the order's reference before the order
                // itself is saved.
                server.Store.LockSeat(new Params(new Dictionary<string, string> { ["TripID"] = trip.TripID + "", ["SelectedSeats"] = seat + "", ["lockedby"] = refCode }));
                // Rider details are keyed by seat number, such as "4_fullname" and "4_Phone".
                form[seat + "_fullname"] = name;
                form[seat + "_Phone"] = phone;
            }
            server.Store.SaveOrder(new Params(form), server.Url);
            // The order must be findable by its reference before the phone tries to track it.
            Assert.NotNull(server.Store.Find(refCode));
            return refCode;
        }

        /// <summary>
        /// Adds an active version row to the seed; only the version text and description vary
        /// between tests.
        /// </summary>
        static void AddVersion(BookingApiServer server, string version, string description) =>
            server.Store.Seed.AppVersions.Add(new JsonObject
            {
                ["MobiAppVerID"] = "2", ["DeviceTypeID"] = "1", ["ActiveAppVersion"] = version, ["AppDescription"] = description,
                ["Status"] = "Active", ["ReleaseDate"] = "2026-01-01", ["ModifiedLast"] = "", ["DateCreated"] = "2026-01-01"
            });

        /// <summary>What the n-th `screen` printed (from its echo on).</summary>
        static List<string> Step(List<List<string>> steps, int n) => steps.Where(s => s[0] == "> screen").ElementAt(n - 1);

        /// <summary>
        /// Stricter than Phone.NoCrash: any line starting "host: " fails, except the data folder
        /// line. Because &amp;&amp; binds tighter than ||, that exception applies only to host
        /// lines.
        /// </summary>
        static void NoCrash(List<List<string>> steps) =>
            Assert.DoesNotContain(steps.SelectMany(s => s), l => l.StartsWith("crash") || l.StartsWith("host: ") && !l.StartsWith("host: data folder"));

    }
}
