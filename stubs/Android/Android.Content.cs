// Stand-in for the Android host (Mono.Android): Android.Content — contexts, intents and their extras.
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;

namespace Android.Content
{
    public abstract class Context : Java.Lang.Object
    {
        public const string ActivityService = "activity";
        public const string ConnectivityService = "connectivity";
        public const string InputMethodService = "input_method";
        public const string LocationService = "location";
        public const string NotificationService = "notification";
        public const string TelephonyService = "phone";
        public const string WindowService = "window";

        public abstract Resources Resources { get; }
        public abstract AssetManager Assets { get; }
        public abstract PackageManager PackageManager { get; }
        public abstract string PackageName { get; }
        public abstract Context ApplicationContext { get; }
        public abstract Java.IO.File CacheDir { get; }

        public abstract Java.Lang.Object GetSystemService(string name);
        public abstract Permission CheckSelfPermission(string permission);
        public abstract void StartActivity(Intent intent);
        public abstract ComponentName StartService(Intent service);
        public abstract bool StopService(Intent service);

        /// <summary>Xamarin's shortcut for StartActivity(new Intent(this, type)).</summary>
        public void StartActivity(Type type) => StartActivity(new Intent(this, type));
    }

    /// <summary>Passes every call to its base context (the application's device when none is given).</summary>
    public class ContextWrapper : Context
    {
        Context _base;

        public ContextWrapper() { }

        public ContextWrapper(Context @base) { _base = @base; }

        public Context BaseContext => _base ??= Device.Current;

        protected void AttachBaseContext(Context @base) { _base = @base; }

        public override Resources Resources => BaseContext.Resources;
        public override AssetManager Assets => BaseContext.Assets;
        public override PackageManager PackageManager => BaseContext.PackageManager;
        public override string PackageName => BaseContext.PackageName;
        public override Context ApplicationContext => BaseContext.ApplicationContext;
        public override Java.IO.File CacheDir => BaseContext.CacheDir;

        public override Java.Lang.Object GetSystemService(string name) => BaseContext.GetSystemService(name);
        public override Permission CheckSelfPermission(string permission) => BaseContext.CheckSelfPermission(permission);
        public override void StartActivity(Intent intent) => BaseContext.StartActivity(intent);
        public override ComponentName StartService(Intent service) => BaseContext.StartService(service);
        public override bool StopService(Intent service) => BaseContext.StopService(service);
    }

    /// <summary>
    /// The application context of the one app on the stand-in device: its package, resources, system services,
    /// and the record of what it asked the system to do (activities to start, services started).
    /// The host replaces <see cref="Current"/> or reads its records.
    /// </summary>
    public class Device : Context
    {
        public static Device Current { get; set; } = new Device();

        readonly Dictionary<string, Java.Lang.Object> _services = new Dictionary<string, Java.Lang.Object>();

        public override Resources Resources { get; } = new Resources();
        public override AssetManager Assets { get; } = new AssetManager();
        public override PackageManager PackageManager { get; }
        public override string PackageName { get; }
        public override Context ApplicationContext => this;
        public override Java.IO.File CacheDir { get; }
        public DeviceWindowManager WindowManager { get; }

        /// <summary>Intents passed to StartActivity, oldest first, for the host to act on.</summary>
        public List<Intent> StartedActivities { get; } = new List<Intent>();
        /// <summary>Services running, by the intent that started them.</summary>
        public List<Intent> RunningServices { get; } = new List<Intent>();

        /// <summary>A device with a placeholder package; the host makes one with the manifest's package and its data folder.</summary>
        public Device() : this("standin.app", System.IO.Path.Combine(System.IO.Path.GetTempPath(), "standin-app-cache")) { }

        public Device(string packageName, string cacheDir)
        {
            PackageName = packageName;
            PackageManager = new PackageManager(packageName);
            CacheDir = new Java.IO.File(cacheDir);
            WindowManager = new DeviceWindowManager(Resources.DisplayMetrics);
        }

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
            LocationService => new Android.Locations.LocationManager(),
            NotificationService => new NotificationManager(),
            TelephonyService => new Android.Telephony.TelephonyManager(),
            _ => null
        };

        public override Permission CheckSelfPermission(string permission) => Permission.Granted;

        public override void StartActivity(Intent intent) => StartedActivities.Add(intent);

        public override ComponentName StartService(Intent service)
        {
            RunningServices.Add(service);
            return service.Component;
        }

        public override bool StopService(Intent service) =>
            RunningServices.RemoveAll(s => Equals(s.Component, service.Component)) > 0;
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

    public class ComponentName : Java.Lang.Object
    {
        public ComponentName(string pkg, string cls) { PackageName = pkg; ClassName = cls; }

        public ComponentName(Context pkg, Type cls) : this(pkg.PackageName, cls.FullName) { Type = cls; }

        public string PackageName { get; }
        public string ClassName { get; }
        /// <summary>The .NET class, when the component is one of the app's own.</summary>
        public Type Type { get; }

        public override bool Equals(object obj) =>
            obj is ComponentName other && other.PackageName == PackageName && other.ClassName == ClassName;

        public override int GetHashCode() => (PackageName + "/" + ClassName).GetHashCode();

        public override string ToString() => "ComponentInfo{" + PackageName + "/" + ClassName + "}";
    }

    [Flags]
    public enum ActivityFlags
    {
        NoHistory = 0x40000000,
        SingleTop = 0x20000000,
        NewTask = 0x10000000,
        ClearTop = 0x04000000,
        ExcludeFromRecents = 0x00800000,
        ResetTaskIfNeeded = 0x00200000,
        LaunchedFromHistory = 0x00100000,
        ClearTask = 0x00008000
    }

    public class Intent : Java.Lang.Object
    {
        public const string ActionCall = "android.intent.action.CALL";
        public const string ActionDial = "android.intent.action.DIAL";
        public const string ActionMain = "android.intent.action.MAIN";
        public const string ActionSend = "android.intent.action.SEND";
        public const string ActionView = "android.intent.action.VIEW";
        public const string ActionChooser = "android.intent.action.CHOOSER";
        public const string CategoryDefault = "android.intent.category.DEFAULT";
        public const string CategoryLauncher = "android.intent.category.LAUNCHER";
        public const string ExtraText = "android.intent.extra.TEXT";
        public const string ExtraIntent = "android.intent.extra.INTENT";
        public const string ExtraTitle = "android.intent.extra.TITLE";

        Bundle _extras;

        public Intent() { }

        public Intent(string action) { Action = action; }

        public Intent(string action, Android.Net.Uri uri) { Action = action; Data = uri; }

        public Intent(Context packageContext, Type type) { Component = new ComponentName(packageContext, type); }

        public string Action { get; set; }
        public Android.Net.Uri Data { get; set; }
        public string Type { get; set; }
        public string Package { get; set; }
        public ComponentName Component { get; set; }
        public ActivityFlags Flags { get; set; }
        public ICollection<string> Categories { get; } = new List<string>();

        /// <summary>A copy of the extras, or null when none were put.</summary>
        public Bundle Extras => _extras == null ? null : new Bundle(_extras);

        public Intent PutExtra(string name, string value) => Put(name, value);
        public Intent PutExtra(string name, double value) => Put(name, value);

        Intent Put(string name, Java.Lang.Object value)
        {
            (_extras ??= new Bundle()).Put(name, value);
            return this;
        }

        public string GetStringExtra(string name) => _extras?.GetString(name);

        public Intent AddCategory(string category) { Categories.Add(category); return this; }
        public Intent AddFlags(ActivityFlags flags) { Flags |= flags; return this; }
        public Intent SetFlags(ActivityFlags flags) { Flags = flags; return this; }
        public Intent SetAction(string action) { Action = action; return this; }
        public Intent SetData(Android.Net.Uri data) { Data = data; Type = null; return this; }
        public Intent SetType(string type) { Type = type; Data = null; return this; }
        public Intent SetPackage(string packageName) { Package = packageName; return this; }
        public Intent SetComponent(ComponentName component) { Component = component; return this; }
        public Intent SetClassName(string packageName, string className) => SetComponent(new ComponentName(packageName, className));

        public ComponentName ResolveActivity(PackageManager pm) => pm.ResolveActivity(this, 0)?.ActivityInfo.ComponentName;

        public static Intent CreateChooser(Intent target, string title)
        {
            var chooser = new Intent(ActionChooser);
            chooser.Put(ExtraIntent, target);
            chooser.Put(ExtraTitle, title);
            return chooser;
        }
    }

    public class DialogKeyEventArgs : EventArgs
    {
        public DialogKeyEventArgs(bool handled, Android.Views.Keycode keyCode)
        {
            Handled = handled;
            KeyCode = keyCode;
        }

        public bool Handled { get; set; }
        public Android.Views.Keycode KeyCode { get; }
    }
}
