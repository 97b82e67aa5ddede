// Stand-in for the Android host (Android Support library v4): Android.Support.V4.App — FragmentActivity and
// the notification builders and the drawer toggle.
using Android.App;
using Android.Content;
using Android.Support.V4.Widget;

namespace Android.Support.V4.App
{
    public class FragmentActivity : Activity { }

    /// <summary>
    /// Ties the action bar's drawer indicator to a drawer layout; the indicator itself is not drawn.
    /// The v4 toggle (drawer image, open and close descriptions), as Validating/Droid/ToastAlert.cs imports it.
    /// </summary>
    public class ActionBarDrawerToggle : Java.Lang.Object
    {
        public ActionBarDrawerToggle(Activity activity, DrawerLayout drawerLayout, int drawerImageRes, int openDrawerContentDescRes, int closeDrawerContentDescRes)
        {
            Activity = activity;
            DrawerLayout = drawerLayout;
            DrawerImageRes = drawerImageRes;
            OpenDrawerContentDescRes = openDrawerContentDescRes;
            CloseDrawerContentDescRes = closeDrawerContentDescRes;
        }

        public Activity Activity { get; }
        public DrawerLayout DrawerLayout { get; }
        public int DrawerImageRes { get; }
        public int OpenDrawerContentDescRes { get; }
        public int CloseDrawerContentDescRes { get; }

        /// <summary>Matches the indicator to the drawer's state; with no indicator drawn there is nothing to update.</summary>
        public void SyncState() { }
    }

    public class NotificationCompat : Java.Lang.Object
    {
        public class Builder : Java.Lang.Object
        {
            readonly Notification _notification = new Notification();

            public Builder(Context context) { Context = context; }

            public Context Context { get; }

            public Builder SetAutoCancel(bool autoCancel) { _notification.AutoCancel = autoCancel; return this; }
            public Builder SetContentIntent(PendingIntent intent) { _notification.ContentIntent = intent; return this; }
            public Builder SetContentText(string text) { _notification.ContentText = text; return this; }
            public Builder SetContentTitle(string title) { _notification.ContentTitle = title; return this; }
            public Builder SetDefaults(int defaults) { _notification.Defaults = defaults; return this; }
            public Builder SetSmallIcon(int icon) { _notification.SmallIcon = icon; return this; }
            public Builder SetVibrate(long[] pattern) { _notification.Vibrate = pattern; return this; }

            /// <summary>A new notification with the values set so far.</summary>
            public Notification Build() => new Notification
            {
                AutoCancel = _notification.AutoCancel,
                ContentIntent = _notification.ContentIntent,
                ContentText = _notification.ContentText,
                ContentTitle = _notification.ContentTitle,
                Defaults = _notification.Defaults,
                SmallIcon = _notification.SmallIcon,
                Vibrate = _notification.Vibrate
            };
        }
    }

    /// <summary>The compatibility face of the device's notification manager.</summary>
    public sealed class NotificationManagerCompat : Java.Lang.Object
    {
        NotificationManagerCompat(NotificationManager manager) { Manager = manager; }

        public NotificationManager Manager { get; }

        public static NotificationManagerCompat From(Context context) =>
            new NotificationManagerCompat((NotificationManager)context.GetSystemService(Context.NotificationService));
    }
}
