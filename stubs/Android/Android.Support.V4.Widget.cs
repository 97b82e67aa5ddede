// Stand-in for the Android host (Android Support library v4): Android.Support.V4.Widget — DrawerLayout.
using Android.Content;
using Android.Views;

namespace Android.Support.V4.Widget
{
    /// <summary>A layout with a side drawer; it keeps whether the drawer is open and its listener.</summary>
    public class DrawerLayout : ViewGroup
    {
        public DrawerLayout(Context context) : base(context) { }

        public Android.Support.V4.App.ActionBarDrawerToggle DrawerListener { get; private set; }
        public bool IsDrawerOpen { get; private set; }
        /// <summary>The gravity of the drawer last opened (GravityCompat.Start, ...).</summary>
        public int OpenDrawerGravity { get; private set; }

        public void SetDrawerListener(Android.Support.V4.App.ActionBarDrawerToggle listener) { DrawerListener = listener; }

        public void OpenDrawer(int gravity) { IsDrawerOpen = true; OpenDrawerGravity = gravity; }

    }
}
