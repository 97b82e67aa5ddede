using System.Diagnostics;
using System.Net;
using System.Net.Sockets;

namespace OnlineBooking.Tests
{
    /// <summary>
    /// Plays the phone through the console host (stubs/AndroidHost, built into the test output): starts it as a child
    /// process on a free port with a fresh data folder, pipes the typed commands in and returns all it printed.
    /// </summary>
    static class Phone
    {
        public static string Run(string commands, params string[] hostArgs) => Run(commands.Trim().Split('\n'), hostArgs);

        /// <summary>As Run(string), each command written in turn: a later one may wait for what the app did before it
        /// (e.g. the code the test's in-process server texted).</summary>
        public static string Run(IEnumerable<string> commands, params string[] hostArgs)
        {
            string data = Path.Combine(Path.GetTempPath(), "onlinebooking-test-" + Guid.NewGuid().ToString("N"));
            var start = new ProcessStartInfo(Environment.GetEnvironmentVariable("DOTNET_HOST_PATH") ?? "dotnet")
            {
                RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true, UseShellExecute = false,
            };
            // A test's own --port (its in-process server) or --data (a prepared folder) replaces Phone's.
            start.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "AndroidHost.dll"));
            if (!hostArgs.Contains("--data")) { start.ArgumentList.Add("--data"); start.ArgumentList.Add(data); }
            if (!hostArgs.Contains("--port")) { start.ArgumentList.Add("--port"); start.ArgumentList.Add(FreePort().ToString()); }
            foreach (var arg in hostArgs) start.ArgumentList.Add(arg);
            // The host points the app at its own stand-ins; settings left over from other tests must not override them.
            foreach (var name in start.Environment.Keys.Where(k => k.StartsWith("ONLINEBOOKING_")).ToList()) start.Environment.Remove(name);
            try
            {
                using var host = Process.Start(start);
                var output = host.StandardOutput.ReadToEndAsync();
                var errors = host.StandardError.ReadToEndAsync();
                foreach (var command in commands.Append("quit")) host.StandardInput.WriteLine(command);
                host.StandardInput.Close();
                if (!host.WaitForExit(TimeSpan.FromMinutes(2)))
                {
                    host.Kill(true);
                    throw new TimeoutException("The host did not quit; it printed:\n" + output.Result);
                }
                return output.Result + errors.Result;
            }
            finally
            {
                if (Directory.Exists(data)) Directory.Delete(data, true);
            }
        }

        /// <summary>The host's output cut at each echoed command ("> ..."), lines trimmed: step 0 is what it printed before the first.</summary>
        public static List<List<string>> Steps(string output)
        {
            var steps = new List<List<string>> { new List<string>() };
            foreach (var line in output.Replace("\r", "").Split('\n', StringSplitOptions.RemoveEmptyEntries))
            {
                if (line.StartsWith("> ")) steps.Add(new List<string>());
                steps[^1].Add(line.Trim());
            }
            return steps;
        }

        /// <summary>The n-th (from 0) step of that command.</summary>
        public static List<string> Step(List<List<string>> steps, string command, int n) => steps.Where(s => s[0] == "> " + command).ElementAt(n);

        /// <summary>No crash and no host complaint (an app that closed, a target not shown) in any step.</summary>
        public static void NoCrash(List<List<string>> steps) =>
            Xunit.Assert.DoesNotContain(steps.SelectMany(s => s), l => l.StartsWith("crash") || l.StartsWith("host: the app") || l.StartsWith("host: no shown"));

        static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }
    }
}
