using Xunit;

namespace OnlineBooking.Tests
{
    // The console host plays the phone; the app runs its own screens and error paths through it.
    public class HostTests
    {
        [Fact]
        public void WithoutTheServerTheSettingsDownloadFailsAndOkRestartsAtTheLauncher()
        {
            var steps = Phone.Steps(Phone.Run("screen\ntap CONTINUE AS GUEST\nscreen\ntap OK\nscreen", "--no-server"));

            // The splash passes on to the sign-in choice of a new user, which starts the app's service.
            Assert.Equal("> screen", steps[1][0]);
            Assert.Equal("AskRegisterActivity", steps[1][1]);
            Assert.Contains("Button \"CONTINUE AS GUEST\"", steps[1]);
            Assert.Contains("service started PELVETEC.OnlineBooking.Android.ClassicGlobalServices", steps[1]);
            Assert.Single(steps[2]);

            // As a guest the settings screen tries to download, finds no server and shows the app's own alert.
            Assert.Equal("AppSettingsActivity", steps[3][1]);
            int dialog = steps[3].IndexOf("dialog Dialog");
            Assert.True(dialog > 0, string.Join("\n", steps[3]));
            var alert = steps[3].Skip(dialog).ToList();
            Assert.Contains("TextView \"An error has occur. Check internet connection and try again\"", alert);
            Assert.Contains("Button \"Ok\"", alert);
            Assert.Single(steps[4]);

            // Its button restarts the app at the launcher: the splash again, then a new sign-in choice (its service start
            // is new since the last screen), with no dialog left.
            Assert.Equal("AskRegisterActivity", steps[5][1]);
            Assert.DoesNotContain(steps[5], l => l.StartsWith("dialog"));
            Assert.Contains("service started PELVETEC.OnlineBooking.Android.ClassicGlobalServices", steps[5]);
            Assert.DoesNotContain(steps.SelectMany(s => s), l => l.StartsWith("crash") || l.StartsWith("host: the app"));
        }

    }
}
