// Stand-in for the Android host (Mono.Android): the stand-in device — the application context of the one app, its
// UI thread, the activity back stack, started services, and what the host reads back (notifications, intents that
// leave the app, crashes) or does as the user (back key, location, tapping a notification).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using Activity = Android.App.Activity;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Android.App;
using Android.Content.PM;
using Android.Content.Res;
using Android.Locations;

namespace Android.Content
{
    /// <summary>
    /// The application context of the one app on the stand-in device: its package, resources and system services;
    /// once started (<see cref="Start"/>) also its UI thread and back stack of activities.
    /// </summary>
    public class Device : Context
    {
        /// <summary>How long the app must stay idle before <see cref="WaitQuiet"/> calls it quiet.</summary>
        static readonly TimeSpan Settle = TimeSpan.FromMilliseconds(250);

        public static Device Current { get; set; } = new Device();

        readonly Dictionary<string, Java.Lang.Object> _services = new Dictionary<string, Java.Lang.Object>();
        readonly Assembly _app;
        readonly List<Activity> _stack = new List<Activity>();
        readonly List<Action> _transitions = new List<Action>();
        readonly Dictionary<Type, Service> _running = new Dictionary<Type, Service>();
        readonly List<Intent> _outside = new List<Intent>();
        readonly List<Intent> _startedServices = new List<Intent>();
        readonly List<Exception> _crashes = new List<Exception>();
        UiLoop _loop;
        int _startId;

        public override Resources Resources { get; } = new Resources();
        public override AssetManager Assets { get; } = new AssetManager();
        public override PackageManager PackageManager { get; }
        public override string PackageName { get; }
        public override Context ApplicationContext => this;
        public override Java.IO.File CacheDir { get; }
        public DeviceWindowManager WindowManager { get; }

        /// <summary>Raised on the UI thread when an exception escaping one of the app's callbacks was caught.</summary>
        public event EventHandler<Exception> Crashed;

        /// <summary>A device with a placeholder package and no UI thread, for code run outside a started phone.</summary>
        public Device() : this("standin.app", Path.Combine(Path.GetTempPath(), "standin-app-cache"), null) { }

        Device(string packageName, string cacheDir, Assembly app)
        {
            _app = app;
            PackageName = packageName;
            PackageManager = new PackageManager(packageName);
            CacheDir = new Java.IO.File(cacheDir);
            WindowManager = new DeviceWindowManager(Resources.DisplayMetrics);
        }

        /// <summary>
        /// Starts the phone with the app: the data folder (created) becomes SpecialFolder.ApplicationData (its "files"
        /// folder SpecialFolder.Personal, as on Android), the app's
        /// [Activity] classes are installed (the MainLauncher one answering MAIN/LAUNCHER), the UI thread starts,
        /// the app's Resource.UpdateIdValues runs (the Resource class beside the launcher, as Xamarin's runtime calls it) and
        /// the launcher activity is started. Returns at once.
        /// </summary>
        public static Device Start(Assembly app, string dataFolder, string packageName = null)
        {
            Directory.CreateDirectory(dataFolder);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.GetFullPath(dataFolder));
            Environment.SetEnvironmentVariable("XDG_DOCUMENTS_DIR", Directory.CreateDirectory(Path.Combine(Path.GetFullPath(dataFolder), "files")).FullName);
            var activities = app.GetTypes()
                .Where(t => typeof(Activity).IsAssignableFrom(t) && t.GetCustomAttribute<ActivityAttribute>() != null).ToList();
            var launcher = activities.FirstOrDefault(t => t.GetCustomAttribute<ActivityAttribute>().MainLauncher)
                ?? throw new InvalidOperationException("The app has no [Activity(MainLauncher = true)] class.");
            var cache = Path.Combine(dataFolder, "cache");
            Directory.CreateDirectory(cache);
            var device = new Device(packageName ?? launcher.Namespace.ToLowerInvariant(), cache, app);
            foreach (var type in activities)
            {
                bool main = type == launcher;
                device.PackageManager.Activities.Add(new ResolveInfo(new ActivityInfo(device.PackageName, type.FullName),
                    main ? new[] { Intent.ActionMain } : new string[0], main ? new[] { Intent.CategoryLauncher } : new string[0]));
            }
            Current = device;
            HttpWatch.Start();
            device._loop = new UiLoop(device.RecordCrash);
            Activity.UiThread = device._loop;
            device.Post(() =>
            {
                app.GetType(launcher.Namespace + ".Resource")?.GetMethod("UpdateIdValues", Type.EmptyTypes)?.Invoke(null, null);
                device.StartActivity(device.PackageManager.GetLaunchIntentForPackage(device.PackageName));
            });
            return device;
        }

        // ---- UI thread ----

        /// <summary>Runs the action later on the UI thread (at once on the caller's thread before Start).</summary>
        public void Post(Action action)
        {
            if (_loop == null) Guard(action);
            else _loop.Post(_ => action(), null);
        }

        /// <summary>Runs the action on the UI thread and waits for it; an exception is recorded as a crash.</summary>
        public void Invoke(Action action) => Invoke<object>(() => { action(); return null; });

        /// <summary>Runs the function on the UI thread and returns its result (default when it threw: recorded as a crash).</summary>
        public T Invoke<T>(Func<T> function)
        {
            T result = default;
            if (_loop == null || _loop.IsCurrent)
            {
                Guard(() => result = function());
                return result;
            }
            using var done = new ManualResetEventSlim();
            _loop.Post(_ =>
            {
                try { result = function(); }
                finally { done.Set(); }
            }, null);
            done.Wait();
            return result;
        }

        /// <summary>
        /// Waits until the UI queue is empty, no async-void or BackgroundWorker operation started on the UI thread is
        /// outstanding and no HttpClient request is in flight, and that has held for a short settle time.
        /// False when <paramref name="max"/> ran out first.
        /// </summary>
        public bool WaitQuiet(TimeSpan max)
        {
            var clock = Stopwatch.StartNew();
            while (clock.Elapsed < max)
            {
                if (_loop == null) return true;
                if (_loop.IsIdle && HttpWatch.InFlight == 0 && _loop.IdleFor >= Settle && HttpWatch.IdleFor >= Settle) return true;
                Thread.Sleep(10);
            }
            return false;
        }

        void Guard(Action action)
        {
            try { action(); }
            catch (Exception e) { RecordCrash(e); }
        }

        void RecordCrash(Exception e)
        {
            while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
            lock (_crashes) _crashes.Add(e);
            Crashed?.Invoke(this, e);
        }

        static IReadOnlyList<T> Snapshot<T>(List<T> list)
        {
            lock (list) return list.ToArray();
        }

        // ---- what the host reads ----

        /// <summary>The back stack, bottom first.</summary>
        public IReadOnlyList<Activity> Activities => Snapshot(_stack);

        /// <summary>The activity on top, or null when the app has closed.</summary>
        public Activity TopActivity
        {
            get { lock (_stack) return _stack.LastOrDefault(); }
        }

        /// <summary>The dialogs on the screen (showing, not hidden) over the top activity, oldest first.</summary>
        public IReadOnlyList<Dialog> Dialogs
        {
            get
            {
                var top = TopActivity;
                lock (Dialog.Shown) return Dialog.Shown.Where(d => !d.IsHidden && OwnerOf(d.Context) is var owner && (owner == null || owner == top)).ToArray();
            }
        }

        public Dialog TopDialog => Dialogs.LastOrDefault();

        /// <summary>Every notification posted, oldest first.</summary>
        public IReadOnlyList<Notification> Notifications => ((NotificationManager)GetSystemService(NotificationService)).Posted;

        /// <summary>Intents the app started that name none of its own activities or services (dialer, browser, store, share...).</summary>
        public IReadOnlyList<Intent> OutsideIntents => Snapshot(_outside);

        /// <summary>The intent of each StartService call, oldest first.</summary>
        public IReadOnlyList<Intent> StartedServices => Snapshot(_startedServices);

        /// <summary>The app's services now running.</summary>
        public IReadOnlyList<Service> RunningServices
        {
            get { lock (_running) return _running.Values.ToArray(); }
        }

        public IReadOnlyList<Exception> Crashes => Snapshot(_crashes);

        static Activity OwnerOf(Context context)
        {
            while (context is ContextWrapper wrapper && !(context is Activity)) context = wrapper.BaseContext;
            return context as Activity;
        }

        // ---- what the host does as the user ----

        /// <summary>The back key: the top dialog gets it, else the top activity's views, then its OnBackPressed.</summary>
        public void PressBack() => Post(() =>
        {
            var dialog = TopDialog;
            var activity = TopActivity;
            if (dialog != null) dialog.PerformKeyPress(Android.Views.Keycode.Back);
            else if (activity?.ContentView?.DispatchKeyEvent(new Android.Views.KeyEvent(Android.Views.Keycode.Back)) != true)
                activity?.OnBackPressed();
        });

        /// <summary>Taps a notification: its content intent is started; an auto-cancel notification goes away.</summary>
        public void TapNotification(Notification notification) => Post(() =>
        {
            if (notification.AutoCancel) ((NotificationManager)GetSystemService(NotificationService)).Remove(notification);
            if (notification.ContentIntent != null) StartActivity(notification.ContentIntent.Intent);
        });

        /// <summary>Sets the device's position: the location service's listeners are told on the UI thread.</summary>
        public void SetLocation(double latitude, double longitude) =>
            ((LocationManager)GetSystemService(LocationService)).PerformLocationChanged(latitude, longitude);

        // ---- system services ----

        /// <summary>The device's one instance of each system service, made on first ask.</summary>
        public override Java.Lang.Object GetSystemService(string name)
        {
            lock (_services)
            {
                if (!_services.TryGetValue(name, out var service))
                {
                    service = NewSystemService(name);
                    if (service != null) _services[name] = service;
                }
                return service;
            }
        }

        Java.Lang.Object NewSystemService(string name) => name switch
        {
            ActivityService => new ActivityManager(PackageName),
            WindowService => WindowManager,
            InputMethodService => new Android.Views.InputMethods.InputMethodManager(),
            ConnectivityService => new Android.Net.ConnectivityManager(),
            LocationService => new LocationManager(),
            NotificationService => new NotificationManager(),
            TelephonyService => new Android.Telephony.TelephonyManager(),
            _ => null
        };

        public override Permission CheckSelfPermission(string permission) => Permission.Granted;

        // ---- activities ----

        /// <summary>Starts the activity the intent names after the current callback returns, as Android does.</summary>
        public override void StartActivity(Intent intent) => Transition(() => Launch(intent));

        internal void Finish(Activity activity) => Transition(() => Destroy(activity));

        /// <summary>Finishes the activity and every one below it in the task.</summary>
        internal void FinishAffinity(Activity activity)
        {
            List<Activity> below;
            lock (_stack) below = _stack.Take(_stack.IndexOf(activity) + 1).ToList();
            foreach (var a in below) a.IsFinishing = true;
            Transition(() => below.ForEach(Destroy));
        }

        /// <summary>Queues a change of the back stack; the changes a callback asks for run together once it returns.</summary>
        void Transition(Action step)
        {
            lock (_transitions)
            {
                _transitions.Add(step);
                if (_transitions.Count > 1) return;
            }
            Post(RunTransitions);
        }

        void RunTransitions()
        {
            Action[] steps;
            lock (_transitions)
            {
                steps = _transitions.ToArray();
                _transitions.Clear();
            }
            foreach (var step in steps) Guard(step);
            var top = TopActivity;
            if (top != null && !top.IsFinishing && top.State != Activity.Stage.Resumed)
            {
                top.State = Activity.Stage.Resumed;
                Guard(top.PerformResume);
            }
        }

        Type AppClass(Intent intent, Type kind)
        {
            var component = intent.Component;
            if (component == null) component = PackageManager.ResolveActivity(intent, 0)?.ActivityInfo.ComponentName;
            if (component == null || component.PackageName != PackageName) return null;
            var type = component.Type ?? _app?.GetType(component.ClassName);
            return type != null && kind.IsAssignableFrom(type) && !type.IsAbstract ? type : null;
        }

        void Launch(Intent intent)
        {
            var type = AppClass(intent, typeof(Activity));
            if (type == null)
            {
                lock (_outside) _outside.Add(intent);
                return;
            }
            if ((intent.Flags & ActivityFlags.ClearTask) != 0)
                foreach (var a in Activities.Reverse()) Destroy(a);
            else if ((intent.Flags & ActivityFlags.ClearTop) != 0)
            {
                var stack = Activities;
                int found = stack.Count - 1;
                while (found >= 0 && (stack[found].GetType() != type || stack[found].IsFinishing)) found--;
                if (found >= 0)
                {
                    for (int i = stack.Count - 1; i > found; i--) Destroy(stack[i]);
                    if ((intent.Flags & ActivityFlags.SingleTop) != 0) return;
                    Destroy(stack[found]);
                }
            }
            var below = TopActivity;
            if (below != null && below.State == Activity.Stage.Resumed)
            {
                below.State = Activity.Stage.Paused;
                Guard(below.PerformPause);
            }
            var activity = (Activity)Activator.CreateInstance(type);
            activity.Intent = intent;
            lock (_stack) _stack.Add(activity);
            Guard(activity.PerformCreate);
            if (activity.IsFinishing) return;
            Guard(activity.PerformStart);
            activity.State = Activity.Stage.Resumed;
            Guard(activity.PerformResume);
        }

        /// <summary>Takes the activity off the stack: paused if it was resumed, then destroyed, its dialogs gone.</summary>
        void Destroy(Activity activity)
        {
            lock (_stack)
                if (!_stack.Remove(activity)) return;
            activity.IsFinishing = true;
            if (activity.State == Activity.Stage.Resumed) Guard(activity.PerformPause);
            activity.State = Activity.Stage.Destroyed;
            Guard(activity.PerformDestroy);
            Dialog[] dialogs;
            lock (Dialog.Shown) dialogs = Dialog.Shown.Where(d => OwnerOf(d.Context) == activity).ToArray();
            foreach (var dialog in dialogs) dialog.RemoveWindow();
        }

        // ---- services ----

        /// <summary>Records the start; the app's service is created (OnCreate) if not running and gets OnStartCommand.</summary>
        public override ComponentName StartService(Intent service)
        {
            lock (_startedServices) _startedServices.Add(service);
            Post(() =>
            {
                var type = AppClass(service, typeof(Service));
                if (type == null) return;
                Service instance;
                bool created = false;
                lock (_running)
                    if (!_running.TryGetValue(type, out instance))
                    {
                        _running[type] = instance = (Service)Activator.CreateInstance(type);
                        created = true;
                    }
                if (created) Guard(instance.OnCreate);
                Guard(() => instance.OnStartCommand(service, 0, ++_startId));
            });
            return service.Component;
        }

        /// <summary>Stops the app's service of that class (OnDestroy); false when none was running.</summary>
        public override bool StopService(Intent service)
        {
            var type = AppClass(service, typeof(Service));
            Service instance;
            lock (_running)
                if (type == null || !_running.Remove(type, out instance)) return false;
            Post(instance.OnDestroy);
            return true;
        }

        /// <summary>The UI thread: a queue of callbacks run one at a time, and the SynchronizationContext posting to it.</summary>
        sealed class UiLoop : SynchronizationContext
        {
            readonly BlockingCollection<(SendOrPostCallback Callback, object State)> _queue =
                new BlockingCollection<(SendOrPostCallback, object)>();
            readonly Action<Exception> _crash;
            readonly Thread _thread;
            int _pending, _operations;
            long _lastBusy = Stopwatch.GetTimestamp();

            public UiLoop(Action<Exception> crash)
            {
                _crash = crash;
                _thread = new Thread(Run) { IsBackground = true, Name = "UI thread" };
                _thread.Start();
            }

            public bool IsCurrent => Thread.CurrentThread == _thread;
            public bool IsIdle => Volatile.Read(ref _pending) == 0 && Volatile.Read(ref _operations) == 0;
            public TimeSpan IdleFor => Stopwatch.GetElapsedTime(Interlocked.Read(ref _lastBusy));

            void Touch() => Interlocked.Exchange(ref _lastBusy, Stopwatch.GetTimestamp());

            public override void Post(SendOrPostCallback d, object state)
            {
                Interlocked.Increment(ref _pending);
                Touch();
                _queue.Add((d, state));
            }

            public override void Send(SendOrPostCallback d, object state)
            {
                if (IsCurrent)
                {
                    d(state);
                    return;
                }
                using var done = new ManualResetEventSlim();
                Post(_ =>
                {
                    try { d(state); }
                    finally { done.Set(); }
                }, null);
                done.Wait();
            }

            public override SynchronizationContext CreateCopy() => this;

            public override void OperationStarted()
            {
                Interlocked.Increment(ref _operations);
                Touch();
            }

            public override void OperationCompleted()
            {
                Interlocked.Decrement(ref _operations);
                Touch();
            }

            void Run()
            {
                foreach (var (callback, state) in _queue.GetConsumingEnumerable())
                {
                    SetSynchronizationContext(this);
                    try { callback(state); }
                    catch (Exception e) { _crash(e); }
                    Touch();
                    Interlocked.Decrement(ref _pending);
                }
            }
        }

        /// <summary>Counts the HttpClient requests in flight, from the HTTP handler's diagnostic events.</summary>
        sealed class HttpWatch : IObserver<DiagnosticListener>, IObserver<KeyValuePair<string, object>>
        {
            static int _started, _inFlight;
            static long _lastBusy = Stopwatch.GetTimestamp();

            public static int InFlight => Volatile.Read(ref _inFlight);
            public static TimeSpan IdleFor => Stopwatch.GetElapsedTime(Interlocked.Read(ref _lastBusy));

            public static void Start()
            {
                if (Interlocked.Exchange(ref _started, 1) == 0) DiagnosticListener.AllListeners.Subscribe(new HttpWatch());
            }

            public void OnNext(DiagnosticListener listener)
            {
                if (listener.Name == "HttpHandlerDiagnosticListener") listener.Subscribe(this);
            }

            public void OnNext(KeyValuePair<string, object> e)
            {
                if (e.Key == "System.Net.Http.HttpRequestOut.Start") Interlocked.Increment(ref _inFlight);
                else if (e.Key == "System.Net.Http.HttpRequestOut.Stop") Interlocked.Decrement(ref _inFlight);
                else return;
                Interlocked.Exchange(ref _lastBusy, Stopwatch.GetTimestamp());
            }

            public void OnCompleted() { }
            public void OnError(Exception error) { }
        }
    }

    /// <summary>The device's window manager: one display the size of the screen in the resources' metrics.</summary>
    public sealed class DeviceWindowManager : Java.Lang.Object, Android.Views.IWindowManager
    {
        public DeviceWindowManager(Android.Util.DisplayMetrics metrics)
        {
            DefaultDisplay = new Android.Views.Display(metrics);
        }

        public Android.Views.Display DefaultDisplay { get; }
    }
}
