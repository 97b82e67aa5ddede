// Stand-in for the Android host (Mono.Android): Android.App — activities, dialogs, fragments, services,
// notifications and the [Activity] attribute.
using System;
using System.Collections.Generic;
using System.Threading;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class ActivityAttribute : Attribute
    {
        public bool MainLauncher { get; set; }
        public string Theme { get; set; }
        public string Icon { get; set; }
        public string Label { get; set; }
        public ScreenOrientation ScreenOrientation { get; set; }
        public ConfigChanges ConfigurationChanges { get; set; }
        public SoftInput WindowSoftInputMode { get; set; }
    }

    /// <summary>Declares a service in the manifest; inert.</summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class ServiceAttribute : Attribute { }

    public class Activity : ContextThemeWrapper
    {
        /// <summary>The UI thread's context, set by Device.Start; RunOnUiThread posts to it.</summary>
        public static SynchronizationContext UiThread { get; set; }

        Window _window;
        FragmentManager _fragmentManager;

        public Intent Intent { get; set; }
        public bool IsFinishing { get; internal set; }
        public bool IsDestroyed => State == Stage.Destroyed;
        /// <summary>The view tree given to SetContentView (null before).</summary>
        public View ContentView { get; private set; }
        /// <summary>The view that has the focus in this activity's tree, or null.</summary>
        public View CurrentFocus => FindFocus(ContentView);
        public Window Window => _window ??= new Window(Device.Current.WindowManager);
        public IWindowManager WindowManager => Window.WindowManager;
        public LayoutInflater LayoutInflater => new LayoutInflater(this);
        public FragmentManager FragmentManager => _fragmentManager ??= new FragmentManager(this);
        /// <summary>The last transition given to OverridePendingTransition (enter, exit animation ids).</summary>
        public (int Enter, int Exit) PendingTransition { get; private set; }

        /// <summary>Where the activity is in its lifecycle; the device moves it.</summary>
        internal enum Stage { Created, Resumed, Paused, Destroyed }

        internal Stage State { get; set; }

        /// <summary>
        /// The saved-state bundle is always null here, so OnCreate never sees restored state,
        /// whereas Android passes the saved Bundle when it recreates an activity.
        /// </summary>
        internal void PerformCreate() => OnCreate(null);
        internal void PerformStart() => OnStart();
        internal void PerformResume() => OnResume();
        internal void PerformPause() => OnPause();
        internal void PerformDestroy() => OnDestroy();

        protected virtual void OnCreate(Bundle savedInstanceState) { }
        protected virtual void OnStart() { }
        protected virtual void OnResume() { }
        protected virtual void OnPause() { }
        protected virtual void OnDestroy() { }
        public virtual void OnLowMemory() { }
        public virtual void OnWindowFocusChanged(bool hasFocus) { }
        public virtual bool OnTouchEvent(MotionEvent e) => false;

        /// <summary>The back key: finishes the activity.</summary>
        public virtual void OnBackPressed() => Finish();

        /// <summary>Asks the device to take the activity off the stack once the current callback returns.</summary>
        public virtual void Finish()
        {
            if (IsFinishing) return;
            IsFinishing = true;
            Device.Current.Finish(this);
        }

        /// <summary>Finishes this activity and the ones below it in the task.</summary>
        public void FinishAffinity() => Device.Current.FinishAffinity(this);

        public void SetContentView(View view) { ContentView = view; }

        public void SetContentView(int layoutResID) => SetContentView(LayoutInflater.Inflate(layoutResID, null));

        public View FindViewById(int id) => ContentView?.FindViewById(id);

        public T FindViewById<T>(int id) where T : View => ContentView?.FindViewById<T>(id);

        public void OverridePendingTransition(int enterAnim, int exitAnim) { PendingTransition = (enterAnim, exitAnim); }

        /// <summary>Every permission asked for is granted (Device.CheckSelfPermission answers Granted).</summary>
        public void RequestPermissions(string[] permissions, int requestCode) { }

        public void RunOnUiThread(Action action)
        {
            var ui = UiThread;
            // With no UI context set, the action runs at once on the calling thread; Android
            // instead posts it to the main thread whenever the caller is on another thread.
            if (ui == null || SynchronizationContext.Current == ui) action();
            else ui.Post(_ => action(), null);
        }

        static View FindFocus(View view)
        {
            if (view == null || view.HasFocus) return view;
            if (view is ViewGroup group)
                for (int i = 0; i < group.ChildCount; i++)
                {
                    var focused = FindFocus(group.GetChildAt(i));
                    if (focused != null) return focused;
                }
            return null;
        }
    }

    /// <summary>Named only by a `using static` in Validating.Droid.cs.</summary>
    public class ActionBar : Java.Lang.Object { }

    public class ActivityManager : Java.Lang.Object
    {
        /// <summary>The device reports the app's own process as running, as Android does to an app.</summary>
        public ActivityManager(string ownProcessName) { RunningAppProcesses.Add(new RunningAppProcessInfo(ownProcessName)); }

        public IList<RunningAppProcessInfo> RunningAppProcesses { get; } = new List<RunningAppProcessInfo>();

        public class RunningAppProcessInfo : Java.Lang.Object
        {
            public RunningAppProcessInfo(string processName) { ProcessName = processName; }

            public string ProcessName { get; }
        }
    }

    public class Dialog : Java.Lang.Object
    {
        Window _window;

        public Dialog(Context context) { Context = context; }

        public Context Context { get; }
        bool showing;
        /// <summary>On the screen: as Android's isShowing() (the window's visibility), false after Hide() until shown again.</summary>
        public bool IsShowing => showing && !IsHidden;
        /// <summary>Hidden by Hide(): not on the screen, but not dismissed either.</summary>
        public bool IsHidden { get; private set; }
        public bool Cancelable { get; private set; } = true;
        public View ContentView { get; private set; }
        public Window Window => _window ??= new Window(Device.Current.WindowManager);
        public LayoutInflater LayoutInflater => new LayoutInflater(Context);

        /// <summary>The dialogs showing, oldest first; the host puts the last one not hidden on top.</summary>
        public static List<Dialog> Shown { get; } = new List<Dialog>();

        public event EventHandler CancelEvent;
        public event EventHandler DismissEvent;
        public event EventHandler<DialogKeyEventArgs> KeyPress;

        public void SetContentView(View view) { ContentView = view; }
        public void SetCancelable(bool flag) { Cancelable = flag; }

        public void Show()
        {
            IsHidden = false;
            if (showing) return;
            showing = true;
            lock (Shown) Shown.Add(this);
        }

        /// <summary>Takes the dialog off the screen; as on Android it stays undismissed (Show brings it back).</summary>
        public void Hide() { IsHidden = true; }

        /// <summary>The owner activity was destroyed: the dialog's window goes with it, no listener is told.</summary>
        internal void RemoveWindow()
        {
            showing = false;
            IsHidden = false;
            lock (Shown) Shown.Remove(this);
        }

        public void Dismiss()
        {
            if (!showing) return;
            showing = false;
            IsHidden = false;
            lock (Shown) Shown.Remove(this);
            // The dismiss handlers run synchronously inside Dismiss here, whereas Android delivers
            // the dismiss listener through a message posted to the dialog's handler.
            DismissEvent?.Invoke(this, EventArgs.Empty);
        }

        public void Cancel()
        {
            // CancelEvent fires on every call here, even for a dialog already dismissed or
            // cancelled, whereas Android sends the cancel listener at most once until the dialog
            // is shown again, through a posted message.
            CancelEvent?.Invoke(this, EventArgs.Empty);
            Dismiss();
        }

        /// <summary>The back key: cancels the dialog when it is cancelable.</summary>
        public virtual void OnBackPressed()
        {
            if (Cancelable) Cancel();
        }

        /// <summary>Delivers a key press: KeyPress handlers first, then the back key's default.</summary>
        public bool PerformKeyPress(Keycode keyCode)
        {
            var args = new DialogKeyEventArgs(false, keyCode);
            KeyPress?.Invoke(this, args);
            if (!args.Handled && keyCode == Keycode.Back)
            {
                OnBackPressed();
                return true;
            }
            return args.Handled;
        }
    }

    public class DialogClickEventArgs : EventArgs
    {
        public DialogClickEventArgs(int which) { Which = which; }

        public int Which { get; }
    }

    public class AlertDialog : Dialog
    {
        public const int ButtonPositive = -1;
        public const int ButtonNegative = -2;

        readonly Dictionary<int, (string Text, EventHandler<DialogClickEventArgs> Handler)> _buttons =
            new Dictionary<int, (string, EventHandler<DialogClickEventArgs>)>();

        protected AlertDialog(Context context) : base(context) { }

        public string Title { get; private set; }
        public string Message { get; private set; }
        public int IconId { get; private set; }
        public Android.Graphics.Drawables.Drawable Icon { get; private set; }

        public void SetTitle(string title) { Title = title; }
        public void SetMessage(string message) { Message = message; }

        /// <summary>The buttons' texts by which (ButtonPositive, ButtonNegative).</summary>
        public IReadOnlyDictionary<int, string> Buttons
        {
            get
            {
                var texts = new Dictionary<int, string>();
                foreach (var b in _buttons) texts[b.Key] = b.Value.Text;
                return texts;
            }
        }

        /// <summary>Taps a button: its handler runs, then the dialog is dismissed.</summary>
        public void PerformButtonClick(int which)
        {
            if (!_buttons.TryGetValue(which, out var button)) return;
            button.Handler?.Invoke(this, new DialogClickEventArgs(which));
            Dismiss();
        }

        public class Builder : Java.Lang.Object
        {
            readonly Context _context;
            string _title, _message;
            int _iconId;
            Android.Graphics.Drawables.Drawable _icon;
            readonly Dictionary<int, (string, EventHandler<DialogClickEventArgs>)> _buttons =
                new Dictionary<int, (string, EventHandler<DialogClickEventArgs>)>();

            public Builder(Context context) { _context = context; }

            public Builder SetTitle(string title) { _title = title; return this; }
            public Builder SetMessage(string message) { _message = message; return this; }
            public Builder SetIcon(int iconId) { _iconId = iconId; return this; }
            public Builder SetIcon(Android.Graphics.Drawables.Drawable icon) { _icon = icon; return this; }

            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler)
            {
                _buttons[ButtonPositive] = (text, handler);
                return this;
            }

            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler)
            {
                _buttons[ButtonNegative] = (text, handler);
                return this;
            }

            public AlertDialog Create()
            {
                var dialog = new AlertDialog(_context) { Title = _title, Message = _message, IconId = _iconId, Icon = _icon };
                foreach (var b in _buttons) dialog._buttons[b.Key] = b.Value;
                return dialog;
            }

            public AlertDialog Show()
            {
                var dialog = Create();
                dialog.Show();
                return dialog;
            }
        }
    }

    public class DatePickerDialog : AlertDialog
    {
        readonly IOnDateSetListener _listener;

        public DatePickerDialog(Context context, IOnDateSetListener listener, int year, int monthOfYear, int dayOfMonth)
            : base(context)
        {
            _listener = listener;
            DatePicker = new DatePicker(context);
            DatePicker.UpdateDate(year, monthOfYear, dayOfMonth);
        }

        public DatePicker DatePicker { get; }

        /// <summary>Answers the picker with a date (month from 0), as its OK button does.</summary>
        public void PerformDateSet(int year, int monthOfYear, int dayOfMonth)
        {
            DatePicker.UpdateDate(year, monthOfYear, dayOfMonth);
            _listener?.OnDateSet(DatePicker, DatePicker.Year, DatePicker.Month, DatePicker.DayOfMonth);
            Dismiss();
        }

        public interface IOnDateSetListener
        {
            void OnDateSet(DatePicker view, int year, int monthOfYear, int dayOfMonth);
        }
    }

    public enum ProgressDialogStyle { Spinner = 0, Horizontal = 1 }

    public class ProgressDialog : AlertDialog
    {
        public ProgressDialog(Context context) : base(context) { }

        public bool Indeterminate { get; set; }
        public int Max { get; set; } = 100;
        public int Progress { get; set; }
        public ProgressDialogStyle Style { get; private set; }

        public void SetProgressStyle(ProgressDialogStyle style) { Style = style; }
        /// <summary>
        /// Progress is never clamped here, neither by this method nor by the setter, whereas
        /// Android's progress bar keeps the value between 0 and Max.
        /// </summary>
        public void IncrementProgressBy(int diff) { Progress += diff; }

        public static ProgressDialog Show(Context context, string title, string message, bool indeterminate)
        {
            var dialog = new ProgressDialog(context) { Indeterminate = indeterminate };
            dialog.SetTitle(title);
            dialog.SetMessage(message);
            dialog.Show();
            return dialog;
        }
    }

    public class Fragment : Java.Lang.Object
    {
        public Activity Activity { get; internal set; }
        public int Id { get; internal set; }
        public string Tag { get; internal set; }

        public virtual void OnStart() { }
    }

    public class DialogFragment : Fragment
    {
        public Dialog Dialog { get; private set; }

        public virtual Dialog OnCreateDialog(Bundle savedInstanceState) => new Dialog(Activity);

        /// <summary>Adds the fragment to the manager; once the caller's callback returns, builds its dialog and shows it.</summary>
        public void Show(FragmentManager manager, string tag)
        {
            manager.Add(this, 0, tag);
            Device.Current.Post(() =>
            {
                Dialog = OnCreateDialog(null);
                OnStart();
                Dialog?.Show();
            });
        }
    }

    public class FragmentManager : Java.Lang.Object
    {
        readonly List<Fragment> _fragments = new List<Fragment>();

        public FragmentManager(Activity activity) { Activity = activity; }

        public Activity Activity { get; }

        /// <summary>Attaches a fragment to the activity (the layout loader adds the &lt;fragment&gt; elements it meets).</summary>
        public void Add(Fragment fragment, int id, string tag)
        {
            fragment.Activity = Activity;
            fragment.Id = id;
            fragment.Tag = tag;
            _fragments.Add(fragment);
        }

        public Fragment FindFragmentById(int id) => _fragments.FindLast(f => f.Id == id);
    }

    public abstract class Service : ContextWrapper
    {
        protected Service() { }

        public virtual void OnCreate() { }
        public virtual void OnDestroy() { }
        public virtual void OnLowMemory() { }
        public abstract IBinder OnBind(Intent intent);

        public virtual StartCommandResult OnStartCommand(Intent intent, [Android.Runtime.GeneratedEnum] StartCommandFlags flags, int startId) =>
            StartCommandResult.Sticky;
    }

    [Flags]
    public enum StartCommandFlags { Redelivery = 1, Retry = 2 }

    public enum StartCommandResult { NotSticky = 2, Sticky = 1 }

    public class Notification : Java.Lang.Object
    {
        public string ContentTitle { get; internal set; }
        public string ContentText { get; internal set; }
        public int SmallIcon { get; internal set; }
        public PendingIntent ContentIntent { get; internal set; }
        public bool AutoCancel { get; internal set; }
        public int Defaults { get; internal set; }
        public long[] Vibrate { get; internal set; }
    }

    public class NotificationManager : Java.Lang.Object
    {
        readonly List<Notification> _posted = new List<Notification>();

        /// <summary>Notifications posted and not cancelled, by id.</summary>
        public Dictionary<int, Notification> Active { get; } = new Dictionary<int, Notification>();

        /// <summary>Every notification posted, oldest first.</summary>
        public IReadOnlyList<Notification> Posted
        {
            get { lock (Active) return _posted.ToArray(); }
        }

        public void Notify(int id, Notification notification)
        {
            lock (Active)
            {
                Active[id] = notification;
                _posted.Add(notification);
            }
        }

        /// <summary>Takes the notification off the status bar (the user tapped an auto-cancel one).</summary>
        internal void Remove(Notification notification)
        {
            lock (Active)
                foreach (var id in new List<int>(Active.Keys))
                    if (Active[id] == notification) Active.Remove(id);
        }
    }

    [Flags]
    public enum PendingIntentFlags { OneShot = 0x40000000, UpdateCurrent = 0x08000000 }

    public sealed class PendingIntent : Java.Lang.Object
    {
        PendingIntent(Context context, int requestCode, Intent intent, PendingIntentFlags flags)
        {
            Context = context; RequestCode = requestCode; Intent = intent; Flags = flags;
        }

        public Context Context { get; }
        public int RequestCode { get; }
        public Intent Intent { get; }
        public PendingIntentFlags Flags { get; }

        public static PendingIntent GetActivity(Context context, int requestCode, Intent intent, PendingIntentFlags flags) =>
            new PendingIntent(context, requestCode, intent, flags);
    }
}
