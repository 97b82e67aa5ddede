// Stand-in for the Android host (Mono.Android): Android.Views.ContextThemeWrapper — a context with a theme,
// the base of Activity (the rest of Android.Views is in Android.Views.cs).
using Android.Content;

namespace Android.Views
{
    public class ContextThemeWrapper : ContextWrapper
    {
        public ContextThemeWrapper() { }

        public ContextThemeWrapper(Context @base, int themeResId) : base(@base) { ThemeResId = themeResId; }

        /// <summary>The style resource given as theme (0 for the default theme).</summary>
        public int ThemeResId { get; }
    }
}
