// Stand-in for the Android host (Mono.Android): Android.Views.InputMethods — the soft keyboard.
using System;
using Android.OS;

namespace Android.Views.InputMethods
{
    public enum ImeAction { Unspecified = 0, Search = 3, Next = 5, Done = 6 }

    [Flags]
    public enum HideSoftInputFlags { None = 0, ImplicitOnly = 1, NotAlways = 2 }

    /// <summary>The soft keyboard of the device; the host has none on screen, so it only records whether it is shown.</summary>
    public class InputMethodManager : Java.Lang.Object
    {
        public bool IsSoftInputShown { get; set; }

        /// <summary>Hides the keyboard; returns false for a null window token, as Android does for a view not in a window.</summary>
        public bool HideSoftInputFromWindow(IBinder windowToken, HideSoftInputFlags flags)
        {
            if (windowToken == null) return false;
            IsSoftInputShown = false;
            return true;
        }
    }
}
