// The host's `screen`: what a person would see on the phone, printed from the app's views (call on the UI thread).
using System.Text;
using Android.App;
using Android.Views;
using Android.Webkit;
using Android.Widget;

namespace AndroidHost
{
    static class Screen
    {
        /// <summary>The activity's name and view tree, then the top dialog and the open popup menu.</summary>
        public static string Print(Activity activity, Dialog dialog)
        {
            var sb = new StringBuilder();
            sb.AppendLine(activity == null ? "(no activity)" : activity.GetType().Name);
            if (activity?.ContentView != null) Tree(sb, activity, activity.ContentView, 1);
            if (dialog != null) Dialog(sb, activity, dialog);
            var menu = PopupMenu.Open;
            if (menu != null) sb.AppendLine("menu: " + string.Join(" | ", menu.Items.Select(i => i.TitleFormatted?.ToString())));
            return sb.ToString();
        }

        static void Dialog(StringBuilder sb, Activity activity, Dialog dialog)
        {
            sb.AppendLine("dialog " + dialog.GetType().Name);
            if (dialog is AlertDialog alert)
            {
                if (!string.IsNullOrEmpty(alert.Title)) sb.AppendLine("  title " + Quote(alert.Title));
                if (!string.IsNullOrEmpty(alert.Message)) sb.AppendLine("  message " + Quote(alert.Message));
                if (alert is DatePickerDialog picker)
                    sb.AppendLine($"  date {picker.DatePicker.Year:D4}-{picker.DatePicker.Month + 1:D2}-{picker.DatePicker.DayOfMonth:D2}");
                if (alert.Buttons.Count > 0) sb.AppendLine("  buttons " + string.Join(" ", alert.Buttons.Values.Select(b => "[" + b + "]")));
            }
            if (dialog.ContentView != null) Tree(sb, activity, dialog.ContentView, 1);
        }

        static void Tree(StringBuilder sb, Activity activity, View view, int depth)
        {
            sb.Append(' ', depth * 2).Append(view.GetType().Name);
            string id = LayoutInflater.IdName(view.Id);
            if (id != null) sb.Append(" #").Append(id);
            else if (Icon(view) is { } icon) sb.Append(" @").Append(icon);
            if (view is ImageView { ImageBitmap: { } bitmap }) sb.Append($" [image {bitmap.Width}x{bitmap.Height}]");
            if (view is TextView text)
            {
                if (text.DisplayedText.Length > 0) sb.Append(' ').Append(Quote(text.DisplayedText));
                else if (!string.IsNullOrEmpty(text.Hint)) sb.Append(" hint ").Append(Quote(text.Hint));
                if (text is CompoundButton { Checked: true }) sb.Append(" [checked]");
            }
            if (view is WebView web) sb.Append(' ').Append(web.Url).Append(' ').Append(Quote(web.Title ?? ""));
            bool hidden = view.Visibility != ViewStates.Visible;
            if (hidden) sb.Append(" [hidden]");
            if (!view.Enabled) sb.Append(" [disabled]");
            sb.AppendLine();
            if (hidden) return;
            if (view is WebView page && !string.IsNullOrEmpty(page.PageText))
                foreach (var line in page.PageText.Split('\n', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries))
                    sb.Append(' ', depth * 2 + 2).AppendLine("| " + line);
            if (view is WebView linked)
                foreach (var link in linked.Links) sb.Append(' ', depth * 2 + 2).AppendLine("link " + Quote(link.Key) + " " + link.Value);
            if (Maps.Of(activity, view) is { } map)
            {
                foreach (var marker in map.Markers) sb.Append(' ', depth * 2 + 2).AppendLine("marker " + Marker(marker));
                if (map.InfoWindowMarker != null) sb.Append(' ', depth * 2 + 2).AppendLine("info window " + Marker(map.InfoWindowMarker));
                var points = map.Polylines.SelectMany(line => line.Points).ToList();
                if (points.Count > 0)
                    sb.Append(' ', depth * 2 + 2).AppendLine(FormattableString.Invariant($"route {points[0].Latitude:0.####},{points[0].Longitude:0.####} to {points[^1].Latitude:0.####},{points[^1].Longitude:0.####} ({map.Polylines.Count} lines)"));
            }
            if (view is ViewGroup group)
                for (int i = 0; i < group.ChildCount; i++) Tree(sb, activity, group.GetChildAt(i), depth + 1);
        }

        /// <summary>The drawable name of an image without id or text (an icon a person taps): its image, else its background; else null.</summary>
        public static string Icon(View view) => view is ImageView { ImageBitmap: null } image && (image.ImageResource != 0 ? image.ImageResource : image.BackgroundResource) is var icon && icon != 0
            ? LayoutInflater.DrawableName(icon) : null;

        static string Marker(Android.Gms.Maps.Model.Marker m) => Quote(m.Title ?? "") + (string.IsNullOrEmpty(m.Snippet) ? "" : " " + Quote(m.Snippet));

        /// <summary>The text in quotes on one line (line breaks shown as \n).</summary>
        public static string Quote(string s) => "\"" + s.Replace("\r", "").Replace("\n", "\\n") + "\"";
    }
}
