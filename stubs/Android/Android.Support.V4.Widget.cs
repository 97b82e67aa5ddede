// Stand-in for the Android host (Android Support library v4): Android.Support.V4.Widget — DrawerLayout.
using Android.Content;
using Android.Views;

namespace Android.Support.V4.Widget
{
    /// <summary>
    /// A layout with a side drawer: the children with a layout_gravity are drawers, kept Invisible while
    /// closed (as Android's DrawerLayout does) and made Visible by OpenDrawer; it keeps its listener.
    /// </summary>
    public class DrawerLayout : ViewGroup
    {
        public DrawerLayout(Context context) : base(context) { }

        public Android.Support.V4.App.ActionBarDrawerToggle DrawerListener { get; private set; }
        public bool IsDrawerOpen { get; private set; }
        /// <summary>The gravity of the drawer last opened (GravityCompat.Start, ...).</summary>
        public int OpenDrawerGravity { get; private set; }

        public void SetDrawerListener(Android.Support.V4.App.ActionBarDrawerToggle listener) { DrawerListener = listener; }

        public void OpenDrawer(int gravity)
        {
            IsDrawerOpen = true;
            OpenDrawerGravity = gravity;
            for (var i = 0; i < ChildCount; i++)
                if (GetChildAt(i).LayoutParameters is LayoutParams drawer && (int)drawer.Gravity == gravity)
                    GetChildAt(i).Visibility = ViewStates.Visible;
        }

        /// <summary>Closes the open drawer (the back key does this while a drawer is open); false if none was open.</summary>
        public bool CloseDrawers()
        {
            if (!IsDrawerOpen) return false;
            IsDrawerOpen = false;
            for (var i = 0; i < ChildCount; i++)
                if (IsDrawer(GetChildAt(i))) GetChildAt(i).Visibility = ViewStates.Invisible;
            return true;
        }

        public override bool DispatchKeyEvent(KeyEvent e) =>
            e.KeyCode == Keycode.Back && IsDrawerOpen ? CloseDrawers() : base.DispatchKeyEvent(e);

        public override void AddView(Android.Views.View child, int index)
        {
            base.AddView(child, index);
            if (IsDrawer(child) && !IsDrawerOpen) child.Visibility = ViewStates.Invisible;
        }

        private static bool IsDrawer(Android.Views.View child) =>
            child.LayoutParameters is LayoutParams drawer && drawer.Gravity != GravityFlags.NoGravity;

        internal override ViewGroup.LayoutParams GenerateLayoutParams(int width, int height, float weight, GravityFlags? gravity) =>
            new LayoutParams(width, height) { Gravity = gravity ?? GravityFlags.NoGravity };

        public new class LayoutParams : MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height) { }

            public GravityFlags Gravity { get; set; }
        }
    }
}
