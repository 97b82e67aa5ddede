// Stand-in for the Android host (Mono.Android): Android.Resource — the framework resource ids the app
// names (the public values of the Android platform).
namespace Android
{
    public sealed class Resource
    {
        public static class Drawable
        {
            public const int IcDialogAlert = 17301543;
        }

        public static class Id
        {
            public const int Text1 = 16908308;
            public const int Text2 = 16908309;
        }

        public static class Layout
        {
            public const int SimpleListItemActivated2 = 17367063;
        }
    }
}
