/*
 * Classifies the device as phone or tablet using four independent tests: the shorter screen side
 * in dp, the physical diagonal in inches, the width and height in dp, and the telephony network
 * type. The screen tests read display metrics from the Activity given to the constructor, and the
 * network test uses the stored Context. The only other state is the public dp threshold. The three
 * screen tests catch any exception and return a fixed answer instead of throwing, but that answer
 * differs between methods.
 */
using System;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Telephony;
using Android.Util;
using Android.Views;
using Android.Widget;
using Org.Json;
namespace Validation.Droid
{
	public class ClassicDeviceType
	{
		private readonly Activity Activity;
		private readonly Context ActivityContext;
		/// <summary>
		/// Only IsSmartphoneOrTablet reads this threshold, and it is compared against the shorter
		/// screen side in dp. It is public and mutable, so a caller can change it between calls.
		/// </summary>
		public int TABLET_MIN_DP_WEIGHT = 450;
		public ClassicDeviceType(Context ActivityContext, Activity Activity) 
		{
			this.ActivityContext = ActivityContext;
			this.Activity = Activity;
		}

		/// <summary>
		/// Returns true when the shorter screen side is below TABLET_MIN_DP_WEIGHT dp, meaning true
		/// signals a phone-sized screen. Example: 1080x1920 px at density 3 gives 360 dp, which is
		/// below 450, so the result is true.
		/// </summary>
		public bool IsSmartphoneOrTablet()
		{
			try
			{
				DisplayMetrics displayMetrics = new DisplayMetrics();
				Activity.WindowManager.DefaultDisplay.GetMetrics(displayMetrics);
				int displayDiagDp = 0;
				if (displayMetrics.WidthPixels < displayMetrics.HeightPixels)
				{
					displayDiagDp = (int)(displayMetrics.WidthPixels / displayMetrics.Density);
				}
				else
				{
					displayDiagDp = (int)(displayMetrics.HeightPixels / displayMetrics.Density);
				}
				if (displayDiagDp < TABLET_MIN_DP_WEIGHT)
					return true;
				else
					return false;
			}
			catch (Exception ex)
			{
				return false;
			}
		}
		public bool IsTablet() 
		{
			try {
				Display display = Activity.Window.WindowManager.DefaultDisplay;
				DisplayMetrics displayMetrics = new DisplayMetrics();
				display.GetMetrics(displayMetrics);
			// Xdpi and Ydpi are physical dots per inch, so dividing the pixel counts by them gives
			// inches.
			float widthInInches = displayMetrics.WidthPixels / displayMetrics.Xdpi;
			float heightInInches = displayMetrics.HeightPixels / displayMetrics.Ydpi;
			// Adding 0.5 before the cast rounds to the nearest inch. Example: a 2.7 by 5.9 inch
			// screen gives sqrt(42.1) = 6.49, which becomes 6.99 and truncates to 6, so the result
			// is false.
			int diagonalInInches = (int)(Math.Sqrt(
			    (widthInInches * widthInInches)
			    + (heightInInches * heightInInches)) + 0.5);
			return diagonalInInches >= 7;
				
			} 
			
		    catch (Exception ex) {
			    return false;
		    }
		}
		/// <summary>
		/// Returns true only when both sides are at least 600 dp, and also returns true if anything
		/// throws. Example: 1200x1920 px at density 2 gives 600x960 dp, so the result is true.
		/// </summary>
		public bool IsTablet1()
		{
			try {

				DisplayMetrics displayMetrics = new DisplayMetrics();
				Activity.WindowManager.DefaultDisplay.GetMetrics(displayMetrics);

				Display display = this.Activity.GetSystemService(Context.WindowService).JavaCast<Android.Views.IWindowManager>().DefaultDisplay;
				var width = display.Width;
				var height = display.Height;
				var scale = displayMetrics.Density;

				if (width / scale >= 600 && height / scale >= 600)
				{
					return true;
				}
				else
				{
					return false;
				}
			} catch(Exception ex)
			{
				return true;
			}
		}

		public bool IsTabletDevice()
		{
			// Judges by the radio network type, not by screen size. A device with an operator that
			// is on any network type other than the listed 2G/3G/4G/5G types counts as true.
			TelephonyManager tel = (TelephonyManager)ActivityContext.GetSystemService(Context.TelephonyService);
			// When NetworkOperator is null the result is false, whatever the network type.
			if (tel.NetworkOperator != null && tel.NetworkType != NetworkType.Umts && tel.NetworkType != NetworkType.Edge && tel.NetworkType != NetworkType.Gprs && tel.NetworkType != NetworkType.Hspa && tel.NetworkType != NetworkType.Hsdpa && tel.NetworkType != NetworkType.Hsupa && tel.NetworkType != NetworkType.Lte && tel.NetworkType != NetworkType.Nr)
			{
				return true;
			}
			return false;
		}

	}
}
