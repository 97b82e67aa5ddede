// Stand-in for the Android host (Android Support library v7): Android.Support.V7.App — AppCompatActivity.
using Android.Support.V4.App;

namespace Android.Support.V7.App
{
    public class AppCompatActivity : FragmentActivity { }
}
