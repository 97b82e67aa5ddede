/*
 * Keeps one shared ClassicReminderTimer, created and started by the first RunService call.
 */
using Android.App;
using Android.Animation;
using Android.Widget;
using Android.Support.V7.App;

namespace Validation.Droid
{
	public static class ClassicSetLocationTimer
	{
		static  ClassicReminderTimer Timer;
		static bool IsEnable;

		public static void RunService(Activity context, long Duration)
		{
			if (Timer == null && IsEnable == false)
			{
				Timer = new ClassicReminderTimer(context, Duration, 2, 8, true);
				IsEnable = true;
				Timer.StartAnimation();
			}
		}

		/// <summary>
		/// Only stops the ticks; Timer and IsEnable stay set, so later RunService calls do nothing.
		/// </summary>
		public static void StopService()
		{
			if (Timer != null && IsEnable == true)
			{
				
				Timer.StopAnimation();
				
			}
		}

	}
}
