// Stand-in for the Android host (Google Play Services): Android.Gms.Common. The app only names this
// namespace in a using; a namespace is seen from another assembly only when it holds a type.
namespace Android.Gms.Common
{
    internal static class NamespaceAnchor
    {
    }
}
