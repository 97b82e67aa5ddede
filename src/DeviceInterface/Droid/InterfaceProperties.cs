/*
 * Stores the given activity. font is readonly and has no assignment, so it reads 0.
 */
using Android.App;
using Android.Views;
using Android.Util;

namespace DeviceInterface.Droid
{
    public class InterfaceProperties
	{
		readonly Activity _Activity;
		public readonly  float font;
		public InterfaceProperties(Activity Activity)
        {
			_Activity = Activity;
        }

    }
}
