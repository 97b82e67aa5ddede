using System;
using Android.Widget;
using Android.Content.Res;
using Android.Views;
using Android.Content;
using Android.Graphics;
using DeviceInterface.Droid;
using Validation.Droid;

namespace InterfaceCreator.Droid
{ 
    /// <summary>
    /// Builds and styles TextViews that the caller has already created; every setter returns null
    /// instead of throwing when styling fails.
    /// </summary>
    public class DisplayCreator
    {
        readonly Android.App.Activity _Activity;
        private Android.Widget.LinearLayout.LayoutParams LayoutParams;
        public DisplayCreator(Android.App.Activity Activity)
        {
            _Activity = Activity;
        }
        /// <summary>
        /// Width and height are used as given. The GlobalLayout result is discarded, so only
        /// margins and padding are converted through GlobalDirectMarginPx.
        /// </summary>
        public TextView SetSubStandardTextView(object TextView, int Id, int viewWidth, int ViewHeight, int[] ViewMargins, int[] ViewPadding,
            Color TxtColor, int? TxtSize, Color TxtBKColor, int? BackgroundImage, string Txt, TextAlignment TxtAlignment,
            PaintFlags TxtStrickOut, GravityFlags Gravity)
        {
            // Any exception, including a null or non-TextView argument or margin and padding
            // arrays shorter than four, yields null, so callers must check the result.
            try
            {
                var _TextView = TextView as TextView;
                var customFont = Typeface.CreateFromAsset(_Activity.Assets, "fonts/Roboto-Regular.ttf");

                // The return value is ignored here; only the call's side effects, if any, remain.
                new ClassicGlobalLayout().GlobalLayout(_Activity, viewWidth, ViewHeight);
                var iPadding = new ClassicGlobalLayout().GlobalDirectMarginPx(_Activity, ViewPadding);
                var _ViewMargins = new ClassicGlobalLayout().GlobalDirectMarginPx(_Activity, ViewMargins);

                var LayoutParams = new LinearLayout.LayoutParams(viewWidth, ViewHeight);
                // Margins and padding are read as left, top, right, bottom from the converted
                // arrays.
                LayoutParams.SetMargins(_ViewMargins[0], _ViewMargins[1], _ViewMargins[2], _ViewMargins[3]);
                LayoutParams.Width = viewWidth;
                LayoutParams.Height = ViewHeight;

                // Check if is a right align
                if (UIValidation.IsalignLayoutRight)
                {
                    LayoutParams.Gravity = GravityFlags.Right;
                }
                _TextView.LayoutParameters = LayoutParams;
                _TextView.Text = Txt;
                _TextView.Gravity = Gravity;
                _TextView.TextAlignment = TxtAlignment;
                // TxtSize goes through its string form, so a null size gives an empty string,
                // int.Parse throws and the method returns null.
                _TextView.SetTextSize(Android.Util.ComplexUnitType.Px, int.Parse(TxtSize.ToString()));
                _TextView.SetTypeface(customFont, TypefaceStyle.Normal);
                _TextView.SetTextColor(TxtColor);
                _TextView.Id = Id;
                _TextView.SetBackgroundColor(TxtBKColor);
                _TextView.SetPadding(iPadding[0], iPadding[1], iPadding[2], iPadding[3]);
                // The flags are OR-ed in, so strike-through or other paint flags already on the
                // view are kept.
                _TextView.PaintFlags |= TxtStrickOut;
                // Zero and null both mean no image, so the plain background colour set above
                // stays.
                if (BackgroundImage != null && BackgroundImage != 0)
                {
                    _TextView.SetBackgroundResource(int.Parse(BackgroundImage.ToString()));
                }

                return _TextView;
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// This version takes its width from GlobalLayout's first element while keeping the height
        /// as given, and it ignores the right-align flag.
        /// </summary>
        public TextView SetSubStandardTextViewv2(object TextView, int Id, int viewWidth, int ViewHeight, int[] ViewMargins, int[] ViewPadding,
            Color TxtColor, int? TxtSize, Color TxtBKColor, int? BackgroundImage, string Txt, TextAlignment TxtAlignment,
            PaintFlags TxtStrickOut, GravityFlags Gravity)
        {
            try
            {
                var _TextView = TextView as TextView;
                var customFont = Typeface.CreateFromAsset(_Activity.Assets, "fonts/Roboto-Regular.ttf");
                var ViewWidthAndHeight = new ClassicGlobalLayout().GlobalLayout(_Activity, viewWidth, ViewHeight);
                var iPadding = new ClassicGlobalLayout().GlobalDirectMarginPx(_Activity, ViewPadding);
                var _ViewMargins = new ClassicGlobalLayout().GlobalDirectMarginPx(_Activity, ViewMargins);
                var LayoutParams = new LinearLayout.LayoutParams(ViewWidthAndHeight[0], ViewHeight);
                LayoutParams.SetMargins(_ViewMargins[0], _ViewMargins[1], _ViewMargins[2], _ViewMargins[3]);
                LayoutParams.Width = ViewWidthAndHeight[0];
                LayoutParams.Height = ViewHeight;
                _TextView.LayoutParameters = LayoutParams;
                _TextView.Text = Txt;
                _TextView.Gravity = Gravity;
                _TextView.TextAlignment = TxtAlignment;
                _TextView.SetTextSize(Android.Util.ComplexUnitType.Px, int.Parse(TxtSize.ToString()));
                _TextView.SetTypeface(customFont, TypefaceStyle.Normal);
                _TextView.SetTextColor(TxtColor);
                _TextView.Id = Id;
                _TextView.SetBackgroundColor(TxtBKColor);
                _TextView.SetPadding(iPadding[0], iPadding[1], iPadding[2], iPadding[3]);
                _TextView.PaintFlags |= TxtStrickOut;
                if (BackgroundImage != null && BackgroundImage != 0)
                {
                    _TextView.SetBackgroundResource(int.Parse(BackgroundImage.ToString()));
                }
                return _TextView;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// This matches SetSubStandardTextViewv2 step for step.
        /// </summary>
        public TextView SetSubStandardTextViewVi1(object TextView, int Id, int viewWidth, int ViewHeight, int[] ViewMargins, int[] ViewPadding, 
            Color TxtColor, int? TxtSize, Color TxtBKColor, int? BackgroundImage, string Txt, TextAlignment TxtAlignment,
            PaintFlags TxtStrickOut, GravityFlags Gravity)
        {
            try
            {
                var _TextView = TextView as TextView;
                var customFont = Typeface.CreateFromAsset(_Activity.Assets, "fonts/Roboto-Regular.ttf");
                var ViewWidthAndHeight = new ClassicGlobalLayout().GlobalLayout(_Activity, viewWidth, ViewHeight);
                
                var iPadding = new ClassicGlobalLayout().GlobalDirectMarginPx(_Activity, ViewPadding);
                var _ViewMargins = new ClassicGlobalLayout().GlobalDirectMarginPx(_Activity, ViewMargins);

                var LayoutParams = new LinearLayout.LayoutParams(ViewWidthAndHeight[0], ViewHeight);
                LayoutParams.SetMargins(_ViewMargins[0], _ViewMargins[1], _ViewMargins[2], _ViewMargins[3]);
                LayoutParams.Width = ViewWidthAndHeight[0];
                LayoutParams.Height = ViewHeight;

                _TextView.LayoutParameters = LayoutParams;
                _TextView.Text = Txt;
                _TextView.Gravity = Gravity;
                _TextView.TextAlignment = TxtAlignment;
                _TextView.SetTextSize(Android.Util.ComplexUnitType.Px, int.Parse(TxtSize.ToString()));
                _TextView.SetTypeface(customFont, TypefaceStyle.Normal);
                _TextView.SetTextColor(TxtColor);
                _TextView.Id = Id;
                _TextView.SetBackgroundColor(TxtBKColor);
                _TextView.SetPadding(iPadding[0], iPadding[1], iPadding[2], iPadding[3]);
                _TextView.PaintFlags |= TxtStrickOut;

                if (BackgroundImage != null && BackgroundImage != 0)
                {
                    _TextView.SetBackgroundResource(int.Parse(BackgroundImage.ToString()));
                }

                return _TextView;
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// Text sizes throughout are raw pixels, not scaled units.
        /// </summary>
        public Android.Util.ComplexUnitType ComplexUnitType()
        {
            return Android.Util.ComplexUnitType.Px;
        }
    }
}
