// Stand-in for the Android host (Mono.Android): Android.Content.PM — the package manager of the stand-in
// device (installed packages and their activities), permissions and the [Activity] attribute's enums.
using System;
using System.Collections.Generic;

namespace Android.Content.PM
{
    public enum Permission { Denied = -1, Granted = 0 }

    public enum ScreenOrientation { Unspecified = -1, Landscape = 0, Portrait = 1 }

    [Flags]
    public enum ConfigChanges
    {
        Keyboard = 0x10,
        KeyboardHidden = 0x20,
        Navigation = 0x40,
        Orientation = 0x80,
        ScreenSize = 0x400,
        Locale = 0x4
    }

    [Flags]
    public enum PackageInfoFlags { MatchDefaultOnly = 0x10000 }

    public class ApplicationInfo : Java.Lang.Object
    {
        public ApplicationInfo(string packageName) { PackageName = packageName; }

        public string PackageName { get; }
    }

    public class ActivityInfo : Java.Lang.Object
    {
        public ActivityInfo(string packageName, string name)
        {
            ApplicationInfo = new ApplicationInfo(packageName);
            Name = name;
        }

        public ApplicationInfo ApplicationInfo { get; }
        public string PackageName => ApplicationInfo.PackageName;
        public string Name { get; }

        internal ComponentName ComponentName => new ComponentName(PackageName, Name);
    }

    /// <summary>An installed activity and the intent actions and categories it answers.</summary>
    public class ResolveInfo : Java.Lang.Object
    {
        public ResolveInfo(ActivityInfo activityInfo, string[] actions, string[] categories)
        {
            ActivityInfo = activityInfo;
            Actions = actions;
            Categories = categories;
        }

        public ActivityInfo ActivityInfo { get; }
        public IReadOnlyList<string> Actions { get; }
        public IReadOnlyList<string> Categories { get; }

        internal bool Matches(Intent intent)
        {
            if (intent.Component != null) return intent.Component.Equals(ActivityInfo.ComponentName);
            if (intent.Package != null && intent.Package != ActivityInfo.PackageName) return false;
            if (intent.Action == null || !((IList<string>)Actions).Contains(intent.Action)) return false;
            foreach (var category in intent.Categories)
                if (!((IList<string>)Categories).Contains(category)) return false;
            return true;
        }
    }

    public class PackageInfo : Java.Lang.Object
    {
        public PackageInfo(string packageName, string versionName, int versionCode)
        {
            PackageName = packageName; VersionName = versionName; VersionCode = versionCode;
        }

        public string PackageName { get; }
        public string VersionName { get; }
        public int VersionCode { get; }
    }

    public class PackageManager : Java.Lang.Object
    {
        /// <summary>Installed packages by name (the app's own among them, as its manifest gives it).</summary>
        public Dictionary<string, PackageInfo> Packages { get; } = new Dictionary<string, PackageInfo>();
        /// <summary>Activities of the installed packages.</summary>
        public List<ResolveInfo> Activities { get; } = new List<ResolveInfo>();

        public PackageManager(string ownPackageName)
        {
            // Android takes the version name and code from the manifest, but this stub always
            // gives its own package "1.0" and 1.
            Packages[ownPackageName] = new PackageInfo(ownPackageName, "1.0", 1);
        }

        public PackageInfo GetPackageInfo(string packageName, PackageInfoFlags flags) =>
            Packages.TryGetValue(packageName, out var info) ? info : throw new NameNotFoundException(packageName);

        /// <summary>
        /// The flags are ignored. With MatchDefaultOnly, Android keeps only activities whose
        /// filters list CategoryDefault, while this stub keeps every match.
        /// </summary>
        public IList<ResolveInfo> QueryIntentActivities(Intent intent, PackageInfoFlags flags) =>
            Activities.FindAll(a => a.Matches(intent));

        /// <summary>
        /// When several activities match and none is preferred, Android returns its resolver
        /// activity, while this stub returns the first match in Activities, or null.
        /// </summary>
        public ResolveInfo ResolveActivity(Intent intent, PackageInfoFlags flags) => Activities.Find(a => a.Matches(intent));

        /// <summary>The MAIN/LAUNCHER intent of an installed package, or null when it has none.</summary>
        public Intent GetLaunchIntentForPackage(string packageName)
        {
            var launcher = Activities.Find(a => a.ActivityInfo.PackageName == packageName
                && ((IList<string>)a.Actions).Contains(Intent.ActionMain)
                && ((IList<string>)a.Categories).Contains(Intent.CategoryLauncher));
            if (launcher == null) return null;
            // Android also sets ActivityFlags.NewTask on this intent, while this stub leaves Flags
            // unset.
            return new Intent(Intent.ActionMain)
                .AddCategory(Intent.CategoryLauncher)
                .SetComponent(launcher.ActivityInfo.ComponentName);
        }

        public class NameNotFoundException : Exception
        {
            public NameNotFoundException(string name) : base(name) { }
        }
    }
}
