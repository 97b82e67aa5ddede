/*
 * Converts layout sizes, paddings and margins between dp, pixels and dimension resource ids for an
 * Activity. The four-value methods take arrays ordered left, top, right, bottom and return a new
 * array in the same order; extra elements are ignored. dp-to-px conversion multiplies by the
 * display density and px-to-dp divides by it. Variants differ in whether they truncate or round by
 * adding 0.5, and in whether they catch exceptions and return null or let them reach the caller.
 * Nothing is kept between calls.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using DeviceInterface.Droid;
using Android.Util;
using Android.Graphics;
namespace Validation.Droid
{
	public class ClassicGlobalLayout
	{
		/// <summary>
		/// Scales a size designed for a 320x480 reference screen to the current screen size
		/// reported by DeviceScreen. Example: width 160 on a 720-wide screen gives 160/320*100 =
		/// 50, then 50*720/100 = 360.
		/// </summary>
		public int[] GlobalLayout(Activity content, float width, float height)
		{
			try
			{
				int WidthConvenient = new DeviceScreen(content).ScreenWith;
				int HeightConvenient = new DeviceScreen(content).ScreenHeight;

				float TinyWidth = width / 320 * 100;
				float Tinyheight = height / 480 * 100;
				int Width = (int)(TinyWidth * WidthConvenient / 100);
				int Height = (int)(Tinyheight * HeightConvenient / 100);
				return new int[] { Width, Height };
			}
			catch (Exception ex)
			{
				return null;
			}
		}

		/// <summary>
		/// Multiplies each dp value by the density and truncates. Example: 10 dp at density 2.625
		/// gives 26.25, which becomes 26. An array shorter than four elements throws, and the
		/// method returns null.
		/// </summary>
		public int[] GlobalPaddingPx(Activity content, int[] Padding)
		{
			try
			{
				float scale = content.Resources.DisplayMetrics.Density;
				int dpLeft = (int)(Padding[0] * scale);
				int dpTop = (int)(Padding[1] * scale);
				int dpRight = (int)(Padding[2] * scale);
				int dpBottom = (int)(Padding[3] * scale);
				return new int[] {dpLeft,dpTop, dpRight,dpBottom };
			}
			catch (Exception ex)
			{
				return null;
			}
		}

		/// <summary>
		/// Divides pixels by the density and truncates. Example: 26 px at density 3 gives 8.67,
		/// which becomes 8.
		/// </summary>
		public int[] GlobalPaddingDp(Activity content, int[] Padding)
		{
			try
			{
				float scale = content.Resources.DisplayMetrics.Density;
				int dpLeft = (int)(Padding[0] / scale);
				int dpTop = (int)(Padding[1] / scale);
				int dpRight = (int)(Padding[2] / scale);
				int dpBottom = (int)(Padding[3] / scale);
				return new int[] { dpLeft, dpTop, dpRight, dpBottom};
			}
			catch (Exception ex)
			{
				return null;
			}
		}

		/// <summary>
		/// Adds 0.5 so the result is rounded instead of truncated: 26 px at density 3 gives 9 here,
		/// against 8 in GlobalPaddingDp. There is no catch, so a short array throws to the caller.
		/// </summary>
		public int[] GlobalPaddingDps(Activity content, int[] Padding)
		{
			float scale = content.Resources.DisplayMetrics.Density;
			int dpLeft = (int)(Padding[0] / scale + 0.5f);
			int dpTop = (int)(Padding[1] / scale + 0.5f);
			int dpRight = (int)(Padding[2] / scale + 0.5f);
			int dpBottom = (int)(Padding[3] / scale + 0.5f);
			return new int[] { dpLeft, dpTop, dpRight, dpBottom };

		}

		/// <summary>
		/// Same computation as GlobalPaddingPx, but the density is read again for each element.
		/// </summary>
		public int[] GlobalMarginPx(Activity content, int[] Padding)
		{
			try
			{
				int L = (int)(Padding[0] * content.Resources.DisplayMetrics.Density);
				int T = (int)(Padding[1] * content.Resources.DisplayMetrics.Density);
				int R = (int)(Padding[2] * content.Resources.DisplayMetrics.Density);
				int B = (int)(Padding[3] * content.Resources.DisplayMetrics.Density);
				return new int[] { L, T, R, B};
			}
			catch (Exception ex)
			{
				return null;
			}
		}
		/// <summary>
		/// Same truncating px-to-dp division as GlobalPaddingDp.
		/// </summary>
		public int[] GlobalMarginDps(Activity content, int[] Padding)
		{
			try
			{
				int L = (int)(Padding[0] / content.Resources.DisplayMetrics.Density);
				int T = (int)(Padding[1] / content.Resources.DisplayMetrics.Density);
				int R = (int)(Padding[2] / content.Resources.DisplayMetrics.Density);
				int B = (int)(Padding[3] / content.Resources.DisplayMetrics.Density);
				return new int[] { L, T, R, B };
			}
			catch (Exception ex)
			{
				return null;
			}
		}

		/// <summary>
		/// Same truncating dp-to-px conversion as GlobalPaddingPx.
		/// </summary>
		public int[] GlobalDirectMarginPx(Activity content, int[] dpValue)
		{
			try
			{
				float scale = content.Resources.DisplayMetrics.Density;
				int dpLeft = (int)(dpValue[0] * scale);
				int dpTop = (int)(dpValue[1] * scale);
				int dpRight = (int)(dpValue[2] * scale);
				int dpBottom = (int)(dpValue[3] * scale);
				return new int[] { dpLeft, dpTop, dpRight, dpBottom };
			}
			catch (Exception ex)
			{
				return null;
			}
		}
		/// <summary>
		/// Each value is half the screen size on that axis minus the margin converted from dp to
		/// pixels, then rounded. Example: a 1080 px wide screen with a 100 dp left margin at
		/// density 3 gives 540 - 300 = 240. The result is negative when the margin exceeds half the
		/// screen.
		/// </summary>
		public int[] GlobalDirectMarginDp(Activity content, int[] Margins)
		{
			try
			{
				Display display = content.WindowManager.DefaultDisplay;
				Point Size = new Point ();
				display.GetSize(Size);
				// Size.X / 2 is integer division, so an odd width loses half a pixel before the
				// subtraction.
				double left = Math.Round((double)((Size.X / 2) - (double)TypedValue.ApplyDimension (ComplexUnitType.Dip, Margins [0], content.Resources.DisplayMetrics)));
				double top = Math.Round((double)((Size.Y / 2) - TypedValue.ApplyDimension (ComplexUnitType.Dip, Margins [1], content.Resources.DisplayMetrics)));
				double right = Math.Round((double)((Size.X / 2) - TypedValue.ApplyDimension (ComplexUnitType.Dip, Margins [2], content.Resources.DisplayMetrics)));
				double bottom = Math.Round((double)((Size.Y / 2) - TypedValue.ApplyDimension (ComplexUnitType.Dip, Margins [3], content.Resources.DisplayMetrics)));

				return new int[] { int.Parse(left.ToString()), int.Parse(top.ToString()), int.Parse(right.ToString()),int.Parse(bottom.ToString())};
			}
			catch (Exception ex)
			{
				return null;
			}
		}
		/// <summary>
		/// The width and height arguments are dimension resource ids, not sizes.
		/// GetDimensionPixelSize resolves each one to whole pixels, and the result is returned with
		/// width first.
		/// </summary>
		public int[] GlobalDirectWidthAndHeight(Activity content, int width, int height)
		{
			int Height = content.Resources.GetDimensionPixelSize(height);
			int Width = content.Resources.GetDimensionPixelSize(width);
			
				return new int[] { Width , Height };
		}

		/// <summary>
		/// Truncating dp-to-px conversion for a single width and height, returning null on any
		/// exception.
		/// </summary>
		public int[] GlobalDirectWidthAndHeightV1(Activity content, int width, int height)
		{
			try
			{
				float scale = content.Resources.DisplayMetrics.Density;
				int Width = (int)(width * scale);
				int Height = (int)(height * scale);
				return new int[] { Width, Height };
			}
			catch (Exception ex)
			{
				return null;
			}
		}
		/// <summary>
		/// Rounds instead of truncating. Example: 2 dp at density 1.75 gives 3.5 + 0.5, which
		/// becomes 4 here against 3 in GlobalDirectWidthAndHeightV1. There is no catch.
		/// </summary>
		public int[] GlobalDirectWidthAndHeightV1Dp(Activity content, int width, int height)
		{
			float scale = content.Resources.DisplayMetrics.Density;
			int Width = (int)(width * scale + 0.5f);
			int Height = (int)(height * scale + 0.5f);
			return new int[] { Width, Height };
		}

		/// <summary>
		/// Each element is a dimension resource id, resolved to whole pixels.
		/// </summary>
		public int[] GlobalDirectMargin(Activity content, int[] margin)
		{
			int left = content.Resources.GetDimensionPixelSize (margin[0]);
			int top = content.Resources.GetDimensionPixelSize (margin[1]);
			int right = content.Resources.GetDimensionPixelSize (margin[2]);
			int bottom = content.Resources.GetDimensionPixelSize (margin [3]);
			return new int[] { left, top, right, bottom };
		}

		/// <summary>
		/// Same truncating dp-to-px conversion as GlobalDirectMarginPx, without a catch.
		/// </summary>
		public int[] MarginType(Activity content, int[] dpValue)
		{
			float scale = content.Resources.DisplayMetrics.Density;
			int dpLeft = (int)(dpValue[0] * scale);
			int dpTop = (int)(dpValue[1] * scale);
			int dpRight = (int)(dpValue[2] * scale);
			int dpBottom = (int)(dpValue[3] * scale);
			return new int[] { dpLeft, dpTop, dpRight, dpBottom };
		}
		/// <summary>
		/// ApplyDimension with Dip multiplies by the density. The results are rounded to whole
		/// numbers but returned as doubles, or null on any exception.
		/// </summary>
		public double[] MarginSet(Activity content, int[] dpValue)
		{
			try
			{
				var metrics = content.Resources;
				var Left = TypedValue.ApplyDimension(ComplexUnitType.Dip, dpValue[0], metrics.DisplayMetrics);
				var Top = TypedValue.ApplyDimension(ComplexUnitType.Dip, dpValue[1], metrics.DisplayMetrics);
				var Right = TypedValue.ApplyDimension(ComplexUnitType.Dip, dpValue[2], metrics.DisplayMetrics);
				var Bottom = TypedValue.ApplyDimension(ComplexUnitType.Dip, dpValue[3], metrics.DisplayMetrics);
				return new double[] { Math.Round((double)Left), Math.Round((double)Top), Math.Round((double)Right), Math.Round((double)Bottom) };
			}
			catch (Exception ex)
			{
				return null;
			}
		}
	}
}
