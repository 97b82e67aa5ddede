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

        /// <summary>
        /// Android's ContextWrapper fails when it is used with no base context, while this stub
        /// attaches Device.Current on first use and keeps it.
        /// </summary>
        public Context BaseContext => _base ??= Device.Current;

        /// <summary>
        /// Android throws when a base context is already attached, while this stub replaces it.
        /// </summary>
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

    public class ComponentName : Java.Lang.Object
    {
        public ComponentName(string pkg, string cls) { PackageName = pkg; ClassName = cls; }

        /// <summary>
        /// Xamarin names the class by its Java wrapper class name, not the .NET full name this stub
        /// uses, so ClassName differs from what a real device gives.
        /// </summary>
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

        /// <summary>
        /// Android returns Component at once when it is set, whether or not it is installed, and
        /// otherwise resolves with MatchDefaultOnly. This stub passes no flags and returns null for
        /// a component absent from the package manager's Activities.
        /// </summary>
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
