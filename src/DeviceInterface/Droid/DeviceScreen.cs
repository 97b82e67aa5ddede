/*
 * Reads screen dimensions from the activity. The constructor fills ScreenWith/ScreenHeight from
 * the resource display metrics and FScreenWith/FScreenHeight from the window's default display. A
 * pair is set to 0 when its read throws. GetDeviceSize converts pixels to inches on each call.
 */
using Android.App;
using Android.Views;
using Android.Util;
using System;

namespace DeviceInterface.Droid
{
    public class DeviceScreen
	{
		readonly Activity _context;
		Display _Display;
		DisplayMetrics displayMetrics;
		public  static double Width = 2.436026;
		public  static double height = 4.014004;
		public int ScreenWith { get; set; }
		public int ScreenHeight { get; set; }

		public int FScreenWith { get; set; }
		public int FScreenHeight { get; set; }

		public DeviceScreen(Activity content)
		{
			_context = content;
			GetDeviceScreenPropertics();
			GetDeviceScreenProperticsAdvance();
		}

		private void GetDeviceScreenPropertics()
		{
			try
			{
				displayMetrics = _context.Resources.DisplayMetrics;
				ScreenWith = displayMetrics.WidthPixels;
				ScreenHeight = displayMetrics.HeightPixels;
			}
			catch (Exception ex)
			{
				ScreenWith = 0;
				ScreenHeight = 0;
				string w = ex.Message;
			}
		}

		private void GetDeviceScreenProperticsAdvance()
		{
			try
			{
				_Display = _context.WindowManager.DefaultDisplay;
				FScreenWith = _Display.Width;
				FScreenHeight = _Display.Height;
			}
			catch (Exception ex)
			{
				FScreenWith = 0;
				FScreenHeight = 0;
				string w = ex.Message;
			}
		}

		public double[] GetDeviceSize()
		{
			DisplayMetrics displayMetrics = new DisplayMetrics();
			_context.WindowManager.DefaultDisplay.GetMetrics(displayMetrics);
			// Pixels divided by dots per inch gives inches, e.g. 1920 px at 480 dpi is 4.0. This
			// is float division, so a zero dpi yields infinity or NaN instead of throwing.
			float yInches = displayMetrics.HeightPixels / displayMetrics.Ydpi;
			float xInches = displayMetrics.WidthPixels / displayMetrics.Xdpi;
			// Width comes first: index 0 is the inches across and index 1 the inches down.
			double[] screenInches = new double[] { xInches, yInches };
			return screenInches;
		}
	}
}
