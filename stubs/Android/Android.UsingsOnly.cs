// Stand-in for the Android host (Mono.Android and the Support libraries): namespaces the app only names in
// `using` directives. A namespace only reaches another assembly through a type in it, so each holds one
// internal marker class and nothing else.
namespace Android.Hardware { static class NamespaceMarker { } }
namespace Android.Hardware.Usb { static class NamespaceMarker { } }
namespace Android.Media { static class NamespaceMarker { } }
namespace Android.Net.Wifi { static class NamespaceMarker { } }
namespace Android.OS.Storage { static class NamespaceMarker { } }
namespace Android.Preferences { static class NamespaceMarker { } }
namespace Android.Speech { static class NamespaceMarker { } }
namespace Android.Support.V4.Content { static class NamespaceMarker { } }
namespace Android.Support.V4.Media { static class NamespaceMarker { } }
namespace Android.Support.V7.Widget { static class NamespaceMarker { } }
namespace Android.Text.Format { static class NamespaceMarker { } }
namespace Android.Text.Style { static class NamespaceMarker { } }
namespace Java.Net { static class NamespaceMarker { } }
namespace Java.Security { static class NamespaceMarker { } }
namespace Java.Text { static class NamespaceMarker { } }
namespace Org.Json { static class NamespaceMarker { } }
