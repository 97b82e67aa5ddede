// The host's typed commands (shared/DESIGN.md "The host's typed commands"), played on the Android stand-in's device.
// Views are read and changed only inside Device.Invoke, on the app's UI thread.
using System.Globalization;
using Android.App;
using Android.Content;
using Android.Gms.Maps;
using Android.Support.V4.Widget;
using Android.Views;
using Android.Webkit;
using Android.Widget;

namespace AndroidHost
{
    sealed class Commands
    {
        static readonly TimeSpan QuietMax = TimeSpan.FromSeconds(30);

        readonly Device device;
        readonly TextWriter output;
        int seenNotifications, seenOutside, seenServices, seenCrashes;

        public Commands(Device device, TextWriter output) { this.device = device; this.output = output; }

        /// <summary>Waits until the app is quiet; says so when it is still busy after the limit.</summary>
        public void Quiet()
        {
            if (!device.WaitQuiet(QuietMax)) output.WriteLine($"host: the app is still busy after {QuietMax.TotalSeconds:0} s");
        }

        /// <summary>Runs one command line; a wrong command or target is answered with a "host:" line.</summary>
        public void Run(string line)
        {
            string verb = line.Split(' ', 2)[0], rest = line.Length > verb.Length ? line[(verb.Length + 1)..].Trim() : "";
            string answer = verb switch
            {
                "screen" => PrintScreen(),
                "tap" => OnUi(() => Tap(Unquote(rest))),
                "type" => Type(rest),
                "pick" => Pick(rest),
                "date" => Date(rest),
                "menu" => OnUi(() => PopupMenu.Open == null ? "no menu is open"
                    : PopupMenu.Open.Choose(Unquote(rest)) ? null : "the menu has no item " + Screen.Quote(Unquote(rest))),
                "back" => Back(),
                "gps" => Gps(rest),
                "wait" => Wait(rest),
                "clock" => Clock(rest),
                "url" => OnUi(() => Web() is { } web ? Do(() => web.Navigate(Unquote(rest))) : "no web page is shown"),
                "marker" => OnUi(() => Marker(Unquote(rest))),
                _ => "unknown command; commands: screen, type ID TEXT, tap TARGET, pick [LIST] N, date YYYY-MM-DD, menu TITLE, back, gps LAT LNG|off|on, wait SECONDS, clock +MINUTES, url ADDRESS, marker TITLE, quit"
            };
            if (answer != null) output.WriteLine("host: " + answer);
        }

        string OnUi(Func<string> action) => device.Invoke(action);

        static string Do(Action action) { action(); return null; }

        string PrintScreen()
        {
            var (screen, toasts) = device.Invoke(() => (Screen.Print(device.TopActivity, device.TopDialog), Toast.TakeShown()));
            output.Write(screen ?? "");
            foreach (var text in toasts ?? new List<string>()) output.WriteLine("toast " + Screen.Quote(text));
            foreach (var n in New(device.Notifications, ref seenNotifications))
                output.WriteLine("notification " + Screen.Quote(n.ContentTitle ?? "") + " " + Screen.Quote(n.ContentText ?? ""));
            foreach (var intent in New(device.OutsideIntents, ref seenOutside)) output.WriteLine("outside intent " + Describe(intent));
            foreach (var intent in New(device.StartedServices, ref seenServices)) output.WriteLine("service started " + intent.Component?.ClassName);
            foreach (var e in New(device.Crashes, ref seenCrashes)) output.WriteLine("crash " + e.GetType().Name + ": " + e.Message + At(e));
            return null;
        }

        static List<T> New<T>(IReadOnlyList<T> all, ref int seen)
        {
            var fresh = all.Skip(seen).ToList();
            seen = all.Count;
            return fresh;
        }

        static string Describe(Intent intent)
        {
            var target = intent.Extras?.Get(Intent.ExtraIntent) as Intent;
            if (target != null) return "chooser " + Screen.Quote(intent.Extras.GetString(Intent.ExtraTitle) ?? "") + " for " + Describe(target);
            var parts = new[] { intent.Action, intent.Data?.ToString(), intent.Component?.ClassName, intent.Type, intent.Extras?.GetString(Intent.ExtraText) };
            return string.Join(" ", parts.Where(p => !string.IsNullOrEmpty(p)));
        }

        static string At(Exception e)
        {
            var frame = e.StackTrace?.Split('\n').FirstOrDefault(l => l.Contains(" in ")) ?? e.StackTrace?.Split('\n').FirstOrDefault();
            return frame == null ? "" : " (" + frame.Trim() + ")";
        }

        /// <summary>The windows a tap may reach, the top dialog first, then the top activity.</summary>
        IEnumerable<View> Windows()
        {
            if (device.TopDialog?.ContentView is { } dialogView) yield return dialogView;
            if (device.TopActivity?.ContentView is { } activityView) yield return activityView;
        }

        string Tap(string target)
        {
            if (device.TopDialog is AlertDialog alert)
                foreach (var button in alert.Buttons)
                    if (string.Equals(button.Value, target, StringComparison.OrdinalIgnoreCase)) return Do(() => alert.PerformButtonClick(button.Key));
            var view = Windows().Select(w => Find(w, target)).FirstOrDefault(v => v != null);
            if (view == null)
            {
                // Nothing on the screen: a notification with that title or text (as pulled down from the status bar).
                var note = device.Notifications.LastOrDefault(n => target.Equals(n.ContentTitle, StringComparison.OrdinalIgnoreCase)
                    || target.Equals(n.ContentText, StringComparison.OrdinalIgnoreCase));
                return note != null ? Do(() => device.TapNotification(note)) : "no shown view " + Screen.Quote(target);
            }
            if (!view.Enabled) return Screen.Quote(target) + " is disabled";
            // As a finger on the screen: a view that takes no tap passes it on to the nearest parent that does.
            return view.PerformTap() ? null : "nothing took the tap on " + Screen.Quote(target);
        }

        /// <summary>The shown view whose id name is the target, else the icon named "@drawable" (no id), else the first shown view whose text (or hint) is it
        /// (one that takes a tap itself first), else the first shown view of that type with no id and no text (e.g. a bare CheckBox).</summary>
        static View Find(View root, string target) =>
            Shown(root).FirstOrDefault(v => LayoutInflater.IdName(v.Id) == target)
            ?? Shown(root).FirstOrDefault(v => target.StartsWith('@') && LayoutInflater.IdName(v.Id) == null && Screen.Icon(v) == target[1..])
            ?? Shown(root).Where(v => v is TextView t && string.Equals(Seen(t).Trim(), target, StringComparison.OrdinalIgnoreCase))
                .OrderBy(v => !v.Clickable).FirstOrDefault() // a button before a title of the same text
            ?? Shown(root).FirstOrDefault(v => v.GetType().Name == target && LayoutInflater.IdName(v.Id) == null && (v is not TextView t || Seen(t).Length == 0));

        /// <summary>What a text view shows: its text, or its hint while the text is empty.</summary>
        static string Seen(TextView view) => view.DisplayedText.Length > 0 ? view.DisplayedText : view.Hint ?? "";

        /// <summary>The views a person can see: visible, with visible parents, in tree order.</summary>
        static IEnumerable<View> Shown(View view)
        {
            if (view == null || view.Visibility != ViewStates.Visible) yield break;
            yield return view;
            if (view is ViewGroup group)
                for (int i = 0; i < group.ChildCount; i++)
                    if (!Covered(group, group.GetChildAt(i)))
                        foreach (var child in Shown(group.GetChildAt(i))) yield return child;
        }

        /// <summary>Content under an open drawer: on Android the scrim over it takes the touch (and closes the drawer).</summary>
        static bool Covered(ViewGroup parent, View child) =>
            parent is DrawerLayout { IsDrawerOpen: true } && child.LayoutParameters is not DrawerLayout.LayoutParams { Gravity: not GravityFlags.NoGravity };

        string Type(string rest)
        {
            var (id, text) = First(rest);
            if (rest.Length == 0) return "type ID TEXT";
            return OnUi(() =>
            {
                var field = Windows().SelectMany(Shown).OfType<EditText>().FirstOrDefault(e => LayoutInflater.IdName(e.Id) == id)
                    ?? Windows().SelectMany(Shown).OfType<EditText>().Where(e => string.Equals(e.Hint ?? "", id, StringComparison.OrdinalIgnoreCase))
                        .OrderBy(e => e.Text.Length > 0).FirstOrDefault(); // a repeated hint: the first field still showing it (empty)
                if (field == null) return "no shown text field " + Screen.Quote(id);
                if (!field.Enabled) return Screen.Quote(id) + " is disabled";
                field.TypeText(Unquote(text));
                return null;
            });
        }

        string Pick(string rest)
        {
            int cut = rest.LastIndexOf(' ');
            string list = cut < 0 ? "" : Unquote(rest[..cut].Trim());
            if (!int.TryParse(cut < 0 ? rest : rest[(cut + 1)..], out int row)) return "pick [LIST] N";
            return OnUi(() =>
            {
                var lists = Windows().SelectMany(Shown).OfType<ListView>();
                var view = list.Length == 0 ? lists.FirstOrDefault() : lists.FirstOrDefault(l => LayoutInflater.IdName(l.Id) == list);
                if (view == null) return "no shown list" + (list.Length > 0 ? " " + Screen.Quote(list) : "");
                return view.PickRow(row) ? null : $"the list has no row {row}";
            });
        }

        string Date(string rest)
        {
            if (!DateTime.TryParseExact(rest, "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out var date)) return "date YYYY-MM-DD";
            return OnUi(() => device.TopDialog is DatePickerDialog picker
                ? Do(() => picker.PerformDateSet(date.Year, date.Month - 1, date.Day)) : "no date picker is open");
        }

        string Back()
        {
            // An open popup menu closes first; else the device gives the key to the top dialog, then to the activity.
            if (device.Invoke(() => { var menu = PopupMenu.Open; menu?.Dismiss(); return menu != null; })) return null;
            device.PressBack();
            return null;
        }

        string Gps(string rest)
        {
            if (rest is "off" or "on")
            {
                var manager = (Android.Locations.LocationManager)device.GetSystemService(Context.LocationService);
                foreach (var provider in manager.Providers.Keys.ToList()) manager.Providers[provider] = rest == "on";
                return null;
            }
            var parts = rest.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length != 2 || !double.TryParse(parts[0], CultureInfo.InvariantCulture, out var lat)
                || !double.TryParse(parts[1], CultureInfo.InvariantCulture, out var lng)) return "gps LAT LNG|off|on";
            device.SetLocation(lat, lng);
            return null;
        }

        /// <summary>A person waiting: the app's own timers (System.Timers) run on, unseen by the quiet check.</summary>
        string Wait(string rest)
        {
            if (!double.TryParse(rest, CultureInfo.InvariantCulture, out var seconds) || seconds < 0) return "wait SECONDS";
            Thread.Sleep(TimeSpan.FromSeconds(seconds));
            return null;
        }

        /// <summary>Sets the phone's clock MINUTES ahead (or back), as a person does in the phone's date and time settings:
        /// the process's local time zone moves, so DateTime.Now does; running timers keep their own pace.</summary>
        static string Clock(string rest)
        {
            if (!int.TryParse(rest, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out var minutes)) return "clock +MINUTES";
            var offset = TimeZoneInfo.Local.GetUtcOffset(DateTime.UtcNow) + TimeSpan.FromMinutes(minutes);
            if (offset.Duration() > TimeSpan.FromHours(14)) return "the clock can be at most 14 hours from UTC";
            // A time zone file (TZif: no transitions, one local time type) with that offset, named by TZ and read once.
            string file = Path.Combine(Path.GetTempPath(), "onlinebooking-clock-" + Guid.NewGuid().ToString("N"));
            using (var w = new BinaryWriter(File.Create(file)))
            {
                w.Write("TZif"u8); w.Write(new byte[16]);
                foreach (int n in new[] { 0, 0, 0, 0, 1, 4, (int)offset.TotalSeconds }) w.Write(System.Buffers.Binary.BinaryPrimitives.ReverseEndianness(n));
                w.Write(new byte[2]); w.Write("PHN\0"u8);
            }
            Environment.SetEnvironmentVariable("TZ", file);
            TimeZoneInfo.ClearCachedData();
            bool moved = TimeZoneInfo.Local.BaseUtcOffset == offset;
            File.Delete(file);
            return moved ? null : "the clock did not move";
        }

        /// <summary>The shown WebView of the top activity.</summary>
        WebView Web() => Shown(device.TopActivity?.ContentView).OfType<WebView>().FirstOrDefault();

        string Marker(string title)
        {
            foreach (var view in Shown(device.TopActivity?.ContentView))
                if (Maps.Of(device.TopActivity, view) is { } map)
                {
                    var marker = map.Markers.FirstOrDefault(m => m.Title == title);
                    if (marker != null) return Do(() => map.PerformMarkerClick(marker));
                }
            return "no marker " + Screen.Quote(title);
        }

        /// <summary>The first word (or "quoted words") and the rest of the line.</summary>
        static (string Word, string Tail) First(string s)
        {
            if (s.StartsWith('"'))
            {
                int end = s.IndexOf('"', 1);
                if (end > 0) return (s[1..end], s[(end + 1)..].Trim());
            }
            int space = s.IndexOf(' ');
            return space < 0 ? (s, "") : (s[..space], s[(space + 1)..].Trim());
        }

        static string Unquote(string s) => s.Length >= 2 && s[0] == '"' && s[^1] == '"' ? s[1..^1] : s;
    }

    static class Maps
    {
        /// <summary>The map shown in a view: a layout's map fragment, whose placeholder frame in the tree has the fragment's id.</summary>
        public static GoogleMap Of(Activity activity, View view) => view is MapView mapView ? mapView.Map :
            view.Id != View.NoId && activity?.FragmentManager.FindFragmentById(view.Id) is MapFragment fragment ? fragment.Map : null;
    }
}
