/*
 * Acceptance tests for sign-up, sign-in, guest start, password recovery, profile editing, sign-out
 * and quitting. Each test builds a newline-separated command script (tap, type, screen, back,
 * clock) and passes it to Phone.Run, splits the output with Phone.Steps, and reads the dump taken
 * at each screen command by its zero-based index through Phone.Step. Tests that need saved state
 * across runs pass a fresh temporary --data folder and delete it in finally. Tests that need
 * texted codes or server-side checks start a CodeServer and point the app at it with --no-server
 * --port. Every test asserts Phone.NoCrash over all its steps.
 */
using BookingApi;
using Xunit;

namespace OnlineBooking.Tests
{
    // Start, sign up, sign in, guest, password recovery, profile, sign out, leave. Each test
    // drives the app through the console host as a person would; the recovery tests read the texted code from an
    // in-process server (Phone.Run with --no-server --port).
    public class AccountsTests
    {
        /// <summary>
        /// Signs in as a customer the server must already know, since no test here creates this
        /// phone number yet the sign-in succeeds; the final tap Ok dismisses the result dialog so
        /// the next command acts on the menu.
        /// </summary>
        const string SignIn = "tap SIGN IN\ntype \"Phone number\" 08031234567\ntype Password secret12\ntap SIGN IN\ntap Ok\n";

        /// <summary>Sign-up's form for Ada Obi with the given phone, e-mail and password; the second "First name", "Last name"
        /// and "Phone number" are the next of kin's (type fills the first empty field of a hint).</summary>
        static string SignUpForm(string phone, string email, string password) =>
            $"type \"Phone number\" {phone}\ntype \"First name\" Ada\ntype \"Last name\" Obi\ntap Gender\ntap Female\n"
            + $"type \"Email Address\" {email}\ntap \"Select Day\"\ntap 15\ntap \"Select Month\"\ntap March\n"
            + $"type \"First name\" Chidi\ntype \"Last name\" Obi\ntype \"Phone number\" 08039876543\ntype Password {password}\ntype \"Confirm Password\" {password}\n";

        [Fact]
        public void FirstStartOffersTheChoiceAndASignedInRestartOpensTheMenuWithItsDrawer()
        {
            // A Guid in N format (32 hex digits, no hyphens) makes the folder unique to this test,
            // so saved app state cannot leak in from other tests or earlier runs; both Phone.Run
            // calls below share it.
            string data = Path.Combine(Path.GetTempPath(), "onlinebooking-test-" + Guid.NewGuid().ToString("N"));
            try
            {
                // The first run dumps the screen before signing in, so screen 0 is the
                // fresh-install choice; the sign-in then writes its state into the data folder.
                var first = Phone.Steps(Phone.Run("screen\n" + SignIn, "--data", data));
                // A second process on the same folder: screen 0 is the screen it starts on, and
                // screen 1 is taken after tapping the app-menu button.
                var again = Phone.Steps(Phone.Run("screen\ntap @appmenu\nscreen", "--data", data));

                // In a dump, index 0 is the echoed command and index 1 is the current activity's
                // name.
                Assert.Equal("AskRegisterActivity", Phone.Step(first, "screen", 0)[1]);
                Assert.Contains("Button \"CONTINUE AS GUEST\"", Phone.Step(first, "screen", 0));
                // The same data folder starts at the main menu: its home area and advert, then the drawer with the user.
                var menu = Phone.Step(again, "screen", 0);
                Assert.Equal("OptionMenu", menu[1]);
                Assert.Contains("TextView \"Searching for G.U.O Transport Terminals close to your currrent location.\"", menu);
                // Matched by prefix, so only the start of the image line is pinned down.
                Assert.Contains(menu, l => l.StartsWith("ImageView [image"));
                Assert.Contains("ScrollView [hidden]", menu);
                var drawer = Phone.Step(again, "screen", 1);
                // The expected text keeps the double space between the names and the trailing
                // space exactly as the drawer renders them; a trimmed expectation would fail.
                Assert.Contains("TextView \"Mrs Ada  Obi \"", drawer);
                Assert.Contains("Button \"Book A Trip\"", drawer);
                Assert.Contains("Button \"Sign Out\"", drawer);
                // Checked for both runs, because a crash during the restart would not appear in
                // the first run's steps.
                Phone.NoCrash(first);
                Phone.NoCrash(again);
            }
            finally
            {
                // Runs even when an assertion throws, so the temporary folder is removed whether
                // the test passes or fails.
                if (Directory.Exists(data)) Directory.Delete(data, true);
            }
        }

        [Fact]
        public void SignUpSavesTheAccountOnTheServerAndRegistersTheDevice()
        {
            string data = Path.Combine(Path.GetTempPath(), "onlinebooking-test-" + Guid.NewGuid().ToString("N"));
            try
            {
                // One script signs up, dismisses the success dialog, opens the profile from the
                // drawer, then logs in through Edit Profile with the sign-up credentials; screen 2
                // can only be the edit form if the server accepted that password.
                var steps = Phone.Steps(Phone.Run("tap SIGN UP\n" + SignUpForm("08035550001", "ada.new@example.com", "Passw0rd1") + "tap SIGN UP\nscreen\ntap Ok\n"
                    + "tap @appmenu\ntap @femaleimage\nscreen\ntap Edit Profile\ntype Username 08035550001\ntype Password Passw0rd1\ntap Login\nscreen", "--data", data));

                Assert.Contains("TextView \"Your profile has been saved successfully\"", Phone.Step(steps, "screen", 0));
                var profile = Phone.Step(steps, "screen", 1);
                Assert.Equal("ViewProfileActivity", profile[1]);
                // The customer's and the next of kin's entries are both listed, so "Firstname:"
                // and "Phone number:" each appear twice with different values.
                foreach (var line in new[] { "Firstname: Ada", "Lastname: Obi", "Gender: Female", "Email Address: ada.new@example.com",
                    "Phone number: 08035550001", "Firstname: Chidi", "Phone number: 08039876543" })
                    Assert.Contains("TextView \"" + line + "\"", profile);
                // The server keeps the account: the password typed at sign-up logs in (LoginActivity) and loads it back.
                var server = Phone.Step(steps, "screen", 2);
                Assert.Equal("EditProfileActivity", server[1]);
                Assert.Contains("EditText \"ada.new@example.com\"", server);
                Assert.Contains("EditText \"08039876543\"", server);
                // Sign-up registered this device for the new customer (authmobiledev).
                Assert.Contains("\"CustomerID\":\"19\"", File.ReadAllText(Path.Combine(data, "AppDeviceInforSettings")));
                Phone.NoCrash(steps);
            }
            finally
            {
                if (Directory.Exists(data)) Directory.Delete(data, true);
            }
        }

        [Fact]
        public void SignUpRefusesAnEmptyFieldABadPhoneOrEMailSendsAKnownCustomerToSignInAndCompletesAWalkInCustomer()
        {
            // Five submissions, each followed by screen, give dumps 0 to 4: an empty form, a
            // ten-digit phone (one digit short of the eleven used elsewhere), an e-mail with no
            // dot-suffix, a phone the server has with a password, then, after back, a phone it has
            // without one.
            var steps = Phone.Steps(Phone.Run("tap SIGN UP\ntap SIGN UP\nscreen\n" + SignUpForm("0803555000", "ada@example.com", "Passw0rd1") + "tap SIGN UP\nscreen\n"
                + "type \"Phone number\" 08035550001\ntype \"Email Address\" ada@example\ntap SIGN UP\nscreen\ntype \"Email Address\" ada@example.com\ntype \"Phone number\" 08031234567\n"
                + "tap SIGN UP\nscreen\nback\ntype \"Phone number\" 08051112222\ntap SIGN UP\nscreen"));

            Assert.Contains("toast \"All fields are mandatory.\"", Phone.Step(steps, "screen", 0));
            Assert.Contains("toast \"Provide a valid phone number.\"", Phone.Step(steps, "screen", 1));
            Assert.Contains("toast \"Provide a valid e-mail address.\"", Phone.Step(steps, "screen", 2));
            var known = Phone.Step(steps, "screen", 3);
            Assert.Equal("AlreadyMemberActivity", known[1]);
            Assert.Contains("toast \"We found your phone number as one of our exiting customer. Login\"", known);
            // A customer the server knows without a password (a walk-in) completes the account instead.
            Assert.Contains("TextView \"Your profile has been saved successfully\"", Phone.Step(steps, "screen", 4));
            Phone.NoCrash(steps);
        }

        [Fact]
        public void SignUpRefusesMismatchedPasswordsThenKeepsALongPasswordWholeAndShowsAManHisPicture()
        {
            // Reuses the shared form for a male customer by swapping one tap, with a 14-character
            // password; the first Confirm Password swaps its last two digits, so the mismatch
            // toast appears before the corrected retry.
            var steps = Phone.Steps(Phone.Run("tap SIGN UP\n" + SignUpForm("08035550002", "musa@example.com", "LongPassw0rd12").Replace("tap Female", "tap Male")
                + "type \"Confirm Password\" LongPassw0rd21\ntap SIGN UP\nscreen\ntype \"Confirm Password\" LongPassw0rd12\ntap SIGN UP\ntap Ok\n"
                + "tap @appmenu\nscreen\ntap @male_user\ntap Edit Profile\ntype Username 08035550002\ntype Password LongPassw0rd12\ntap Login\nscreen"));

            Assert.Contains("toast \"Password and confirm password do not match.\"", Phone.Step(steps, "screen", 0));
            // Screen 1 is the drawer, where a male customer's picture is the @male_user image, the
            // same one tapped next to open the profile.
            Assert.Contains("ImageView @male_user", Phone.Step(steps, "screen", 1));
            // All 14 characters reached the server: they log in.
            Assert.Equal("EditProfileActivity", Phone.Step(steps, "screen", 2)[1]);
            Phone.NoCrash(steps);
        }

        [Fact]
        public void SignInRefusesAWrongPasswordThenOpensTheMenu()
        {
            // Three attempts: both fields empty, a wrong password, then the right one. Each result
            // dialog is closed with Ok, and the last dump is taken after that Ok.
            var steps = Phone.Steps(Phone.Run("tap SIGN IN\ntap SIGN IN\nscreen\ntap Ok\ntype \"Phone number\" 08031234567\ntype Password wrongpass\ntap SIGN IN\nscreen\ntap Ok\n"
                + "type Password secret12\ntap SIGN IN\nscreen\ntap Ok\nscreen"));

            // Empty fields and a wrong password give the same message, so screens 0 and 1 differ
            // only in what was typed.
            Assert.Contains("TextView \"Invalid Phone number or Password.\"", Phone.Step(steps, "screen", 0));
            Assert.Contains("TextView \"Invalid Phone number or Password.\"", Phone.Step(steps, "screen", 1));
            // Sign-in's success text ends with a period and sign-up's does not; each assert
            // matches its own text exactly.
            Assert.Contains("TextView \"Your profile has been saved successfully.\"", Phone.Step(steps, "screen", 2));
            Assert.Equal("OptionMenu", Phone.Step(steps, "screen", 3)[1]);
            Phone.NoCrash(steps);
        }

        [Fact]
        public void ContinueAsGuestOpensTheBookingForm()
        {
            // Guest mode needs no account and no data folder: a single tap from the start screen
            // reaches the booking form.
            var steps = Phone.Steps(Phone.Run("tap CONTINUE AS GUEST\nscreen"));

            var booking = Phone.Step(steps, "screen", 0);
            Assert.Equal("Booking", booking[1]);
            Assert.Contains("EditText hint \"Select State\"", booking);
            Assert.Contains("Button \"Book Now\"", booking);
            Phone.NoCrash(steps);
        }

        [Fact]
        public void RecoveringThePasswordWithTheTextedCodeSignsInWithTheNewPasswordNotTheOld()
        {
            // Disposed when the method ends, after every assertion has read the dumps and the
            // store.
            using var server = new CodeServer();
            // Two parts. The first asks for a reset code. The second runs once that code has been
            // typed: it sets a new password, then tries the old password and the new one at
            // sign-in.
            var steps = Phone.Steps(Phone.Run(server.Commands("tap SIGN IN\ntap Forget Password\ntype \"Enter your phone number\" 08031234567\ntap Continue\n",
                "tap Continue\ntype \"New Password\" NewPass1\ntype \"Confirm Password\" NewPass1\ntap Continue\nscreen\n"
                + "type \"Phone number\" 08031234567\ntype Password secret12\ntap SIGN IN\nscreen\ntap Ok\ntype Password NewPass1\ntap SIGN IN\nscreen"),
                "--no-server", "--port", server.Port));

            var signIn = Phone.Step(steps, "screen", 0);
            Assert.Equal("AlreadyMemberActivity", signIn[1]);
            Assert.Contains("toast \"Your new password has been updated successfully.\"", signIn);
            // Screen 1 shows the old password refused after the reset; screen 2 shows the new one
            // accepted.
            Assert.Contains("TextView \"Invalid Phone number or Password.\"", Phone.Step(steps, "screen", 1));
            Assert.Contains("TextView \"Your profile has been saved successfully.\"", Phone.Step(steps, "screen", 2));
            Phone.NoCrash(steps);
        }

        [Fact]
        public void RecoveryRefusesAnEmptyOrShortPhoneAnEmptyWrongOrExpiredCodeAndMismatchedPasswords()
        {
            using var server = new CodeServer();
            // Three parts, so two texted codes are typed. The first part runs the phone-number and
            // code refusals, including the wrong code 12345 typed by hand. The second sets
            // mismatched passwords, goes back, runs clock +11 and taps Continue. The third submits
            // the code typed after that.
            var steps = Phone.Steps(Phone.Run(server.Commands("tap SIGN IN\ntap Forget Password\ntap Continue\nscreen\ntype \"Enter your phone number\" 0803123456\n"
                + "tap Continue\nscreen\ntype \"Enter your phone number\" 08031234567\ntap Continue\ntap Continue\nscreen\ntype \"\" 12345\ntap Continue\nscreen\n",
                "tap Continue\ntype \"New Password\" NewPass1\ntype \"Confirm Password\" NewPass2\ntap Continue\nscreen\nback\nclock +11\n"
                + "tap Continue\n", "tap Continue\nscreen"), "--no-server", "--port", server.Port));

            Assert.Contains("toast \"Phone number is required.\"", Phone.Step(steps, "screen", 0));
            // The phone's own length check, before asking the server.
            Assert.Contains("toast \"Your phone number is invalid.\"", Phone.Step(steps, "screen", 1));
            // Continue pressed with an empty code field.
            Assert.Contains("toast \"Enter your code and try again.\"", Phone.Step(steps, "screen", 2));
            // The hand-typed 12345 is refused.
            Assert.Contains("toast \"You have enter invalid code and try again.\"", Phone.Step(steps, "screen", 3));
            Assert.Contains("toast \"Confirm password mismatch Password try again.\"", Phone.Step(steps, "screen", 4));
            // A code typed after its ten minutes have passed is refused and the screen goes back to the phone number.
            var expired = Phone.Step(steps, "screen", 5);
            // The refusal returns to the phone-number screen, so recovery has to start again from
            // a new code.
            Assert.Equal("SettingAccountActivity", expired[1]);
            Assert.Contains("toast \"The OTP has expired or check if your phone date/time is correct and try again.\"", expired);
            Phone.NoCrash(steps);
        }

        [Fact]
        public void EditingTheProfileAfterLoggingInAgainSavesOnTheServer()
        {
            // Edit Profile asks for credentials on every visit, so the same login steps are reused
            // for both visits.
            const string Login = "tap Edit Profile\ntype Username 08031234567\ntype Password secret12\ntap Login\n";
            using var server = new CodeServer();
            // Visits the profile twice. The first save changes the e-mail and the next-of-kin
            // phone. The second visit logs in again to read those values back, then saves once
            // more with the earlier e-mail.
            var steps = Phone.Steps(Phone.Run(SignIn + "tap @appmenu\ntap @femaleimage\nscreen\n" + Login + "screen\ntap Title\ntap Mrs\n"
                + "type \"Email Address\" ada.obi@example.com\ntype \"Next-of-kin Phonenumber\" 08030000000\ntap Save Change\nscreen\ntap Ok\n"
                + "tap @appmenu\ntap @femaleimage\n" + Login + "screen\ntap Title\ntap Mrs\ntype \"Email Address\" ada@example.com\ntap Save Change\nscreen",
                "--no-server", "--port", server.Port));

            // Screen 0 is the profile view before any edit, built from what the sign-in stored.
            var view = Phone.Step(steps, "screen", 0);
            Assert.Equal("ViewProfileActivity", view[1]);
            Assert.Contains("TextView \"Email Address: ada@example.com\"", view);
            // Sign-in keeps the server's one-line names: the next of kin's in its first-name slot, as the user's.
            Assert.Contains("TextView \"Firstname: Ike Obi\"", view);
            // One-line names leave both last-name slots blank, so exactly two empty "Lastname:"
            // lines appear.
            Assert.Equal(2, view.Count(l => l == "TextView \"Lastname: \""));
            // Edit Profile asks for the password again (LoginActivity), then opens the form with the server's values.
            var form = Phone.Step(steps, "screen", 1);
            Assert.Equal("EditProfileActivity", form[1]);
            Assert.Contains("EditText \"ada@example.com\"", form);
            // The next-of-kin phone before the edit; the first save replaces it.
            Assert.Contains("EditText \"08037654321\"", form);
            Assert.Contains("TextView \"Your profile has been updated successfully\"", Phone.Step(steps, "screen", 2));
            // Logging in again loads the edited values back from the server.
            var edited = Phone.Step(steps, "screen", 3);
            Assert.Equal("EditProfileActivity", edited[1]);
            Assert.Contains("EditText \"ada.obi@example.com\"", edited);
            Assert.Contains("EditText \"08030000000\"", edited);
            // A second save passes too: the next of kin keeps both names on the server.
            Assert.Contains("TextView \"Your profile has been updated successfully\"", Phone.Step(steps, "screen", 4));
            // Reads the customer straight from the store and serializes it to JSON. The " +" in
            // the pattern accepts one or more spaces between the two names, so the test requires
            // both names to be kept but not how they are joined.
            Assert.Matches("\"Next_Of_Kin_Name\":\"Ike +Obi\"", Newtonsoft.Json.JsonConvert.SerializeObject(server.Store.ValidePhone("08031234567")));
            Phone.NoCrash(steps);
        }

        [Fact]
        public void ProfileLoginAndEditRefuseMissingOrWrongValues()
        {
            // Each refusal is read from a dialog, closed with Close (or Ok after the e-mail one)
            // before the next attempt: an empty login, a wrong password, a save with nothing
            // chosen, an e-mail with no dot-suffix, then a ten-digit next-of-kin phone.
            var steps = Phone.Steps(Phone.Run(SignIn + "tap @appmenu\ntap @femaleimage\ntap Edit Profile\ntap Login\nscreen\ntap Close\n"
                + "type Username 08031234567\ntype Password wrongpass\ntap Login\nscreen\ntap Close\ntype Password secret12\ntap Login\n"
                + "tap Save Change\nscreen\ntap Close\ntap Title\ntap Mrs\ntype \"Email Address\" ada@example\ntap Save Change\nscreen\ntap Ok\n"
                + "type \"Email Address\" ada@example.com\ntype \"Next-of-kin Phonenumber\" 0803000000\ntap Save Change\nscreen"));

            Assert.Contains("TextView \"Username or password is required.\"", Phone.Step(steps, "screen", 0));
            Assert.Contains("TextView \"Invalid username or password.\"", Phone.Step(steps, "screen", 1));
            // The form from the server has no title yet: every field is needed.
            Assert.Contains("TextView \"Provide your profile details.\"", Phone.Step(steps, "screen", 2));
            Assert.Contains("TextView \"Provide a invalid emailAddress.\"", Phone.Step(steps, "screen", 3));
            Assert.Contains("TextView \"Provide a invalid phone number.\"", Phone.Step(steps, "screen", 4));
            Phone.NoCrash(steps);
        }

        [Fact]
        public void EditingAProfileWithoutAnEMailShowsEveryFieldAndKeepsTheBirthDate()
        {
            // A customer with no e-mail and a one-word next of kin signs in; Edit Profile then opens the form straight
            // from the stored profile, where the next of kin's last name is still to be filled.
            using var server = new CodeServer();
            // Seeded straight into the store before the app starts: no Email key, a one-word
            // Next_Of_Kin_Name, and a dob of "3,7", which must come back unchanged both on the
            // form and in the store after the save.
            server.Store.NewCustomer(new Params(new Dictionary<string, string> { ["Name"] = "Musa Bello", ["Sex"] = "Male", ["Phone"] = "08061234567",
                ["vpassword"] = "secret34", ["Next_Of_Kin_Name"] = "Aisha", ["Next_Of_Kin_Addy"] = "08053334444", ["dob"] = "3,7" }));
            // Here screen 0 is already the edit form, with no Username or Password typed after
            // Edit Profile. The script fills the missing last name, e-mail and next-of-kin last
            // name before saving.
            var steps = Phone.Steps(Phone.Run("tap SIGN IN\ntype \"Phone number\" 08061234567\ntype Password secret34\ntap SIGN IN\ntap Ok\n"
                + "tap @appmenu\ntap @male_user\ntap Edit Profile\nscreen\ntype \"Last name\" Bello\ntype \"Email Address\" musa@example.com\n"
                + "type \"Next-of-kin lastname\" Bello\ntap Save Change\nscreen", "--no-server", "--port", server.Port));

            var form = Phone.Step(steps, "screen", 0);
            Assert.Equal("EditProfileActivity", form[1]);
            Assert.Contains("EditText \"08061234567\"", form);
            Assert.Contains("EditText \"3,7\"", form);
            // A field rendered as bullets shows that a masked value was filled in, without the
            // test reading it.
            Assert.Contains(form, l => l.StartsWith("EditText \"•"));
            Assert.Contains("TextView \"Your profile has been updated successfully\"", Phone.Step(steps, "screen", 1));
            // The birth date survives the save on the server as well as on the form.
            Assert.Contains("\"dob\":\"3,7\"", Newtonsoft.Json.JsonConvert.SerializeObject(server.Store.ValidePhone("08061234567")));
            Phone.NoCrash(steps);
        }

        [Fact]
        public void SignOutAsksFirstThenWipesTheDataAndRestartsAtTheChoice()
        {
            string data = Path.Combine(Path.GetTempPath(), "onlinebooking-test-" + Guid.NewGuid().ToString("N"));
            try
            {
                // The first Sign Out is answered No and the second Yes, so screen 1 checks that
                // nothing was wiped and screen 2 checks the restart.
                var steps = Phone.Steps(Phone.Run(SignIn + "tap @appmenu\ntap Sign Out\nscreen\ntap No\nscreen\ntap Sign Out\ntap Yes\nscreen", "--data", data));

                Assert.Contains("TextView \"Are you sure that you want to sign out\"", Phone.Step(steps, "screen", 0));
                var kept = Phone.Step(steps, "screen", 1);
                Assert.Equal("OptionMenu", kept[1]);
                // No dialog line remains after No, so the confirmation was closed rather than left
                // open.
                Assert.DoesNotContain(kept, l => l.StartsWith("dialog"));
                Assert.Equal("AskRegisterActivity", Phone.Step(steps, "screen", 2)[1]);
                // Sign-out's effects are checked in the data folder itself: the registration flag
                // file holds false, and the saved profile no longer contains the signed-in phone
                // number.
                Assert.Equal("false", File.ReadAllText(Path.Combine(data, "IsRegister.txt")).Trim());
                Assert.DoesNotContain("08031234567", File.ReadAllText(Path.Combine(data, "UserProfile.txt")));
                Phone.NoCrash(steps);
            }
            finally
            {
                if (Directory.Exists(data)) Directory.Delete(data, true);
            }
        }

        [Fact]
        public void BackOnTheMenuAsksToQuitCancelKeepsTheAppAndExitClosesIt()
        {
            // back opens the quit dialog and Cancel closes it; a second back followed by Exit ends
            // the app.
            var steps = Phone.Steps(Phone.Run(SignIn + "back\nscreen\ntap Cancel\nscreen\nback\ntap Exit\nscreen"));

            var quit = Phone.Step(steps, "screen", 0);
            Assert.Contains("TextView \"Are you sure you want to exit the application\"", quit);
            Assert.DoesNotContain(Phone.Step(steps, "screen", 1), l => l.StartsWith("dialog"));
            Assert.Equal("OptionMenu", Phone.Step(steps, "screen", 1)[1]);
            // "(no activity)" in the activity slot means no screen is left after Exit.
            Assert.Equal("(no activity)", Phone.Step(steps, "screen", 2)[1]);
            Phone.NoCrash(steps);
        }

        /// <summary>The booking server in-process: its store, and each password reset code it texts typed into the code field.</summary>
        sealed class CodeServer : IDisposable
        {
            /// <summary>
            /// Binding to port 0 lets the operating system choose a free port, so no fixed port is
            /// needed; Port reads the chosen one back from Url.
            /// </summary>
            readonly BookingApiServer server = BookingApiServer.Start("http://127.0.0.1:0");
            /// <summary>
            /// A thread-safe first-in, first-out hand-off between the server's TextSent event and
            /// Commands, which waits on it.
            /// </summary>
            readonly System.Collections.Concurrent.BlockingCollection<string> codes = new();

            /// <summary>
            /// Keeps only the last space-separated word of each text: a message ending in " 4821"
            /// yields "4821", and a message ending in a space would yield an empty code.
            /// </summary>
            public CodeServer() => server.Store.TextSent += (to, text) => codes.Add(text.Split(' ')[^1]);

            public string Port => new Uri(server.Url).Port.ToString();

            public Store Store => server.Store;

            /// <summary>The parts' commands, with `type "" CODE` between each two, CODE the next code the server texts
            /// (written once it has: the host is then at the code screen).</summary>
            public IEnumerable<string> Commands(params string[] parts)
            {
                // An iterator, so each part's lines are produced only as the consumer reads them;
                // the wait for a code therefore starts only after the previous part has been
                // handed over.
                for (int i = 0; i < parts.Length; i++)
                {
                    // Blocks for up to 60 seconds for the next code. On timeout "none" is typed
                    // instead, so a missing text makes the test's assertions fail rather than
                    // stall the run.
                    if (i > 0) yield return "type \"\" " + (codes.TryTake(out var code, TimeSpan.FromSeconds(60)) ? code : "none");
                    // Trim drops the part's trailing newline, so no empty command line is
                    // produced.
                    foreach (var line in parts[i].Trim().Split('\n')) yield return line;
                }
            }

            /// <summary>
            /// Blocks on the asynchronous dispose, so the server is stopped before the using scope
            /// ends.
            /// </summary>
            public void Dispose() => server.DisposeAsync().AsTask().GetAwaiter().GetResult();
        }
    }
}
