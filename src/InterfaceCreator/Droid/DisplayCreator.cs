/*
 * Fills in a TextView passed as an object with layout, text, font, colours and padding, and
 * returns it typed, or null when any step throws. The main SetSubStandardTextView does the work.
 * The other overloads map each screen's argument list onto it, then add a border, a weight or a
 * font style to the view it returns, and skip that step when it is null. Margins and padding go
 * through ClassicGlobalLayout.GlobalDirectMarginPx, and the static UIValidation.IsalignLayoutRight
 * flag decides right gravity for every call routed through the main method.
 * SetSubStandardTextViewv2 and SetSubStandardTextViewVi1 share one body that takes the width from
 * ClassicGlobalLayout.GlobalLayout instead.
 */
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
    public class DisplayCreator
    {
        /// <summary>
        /// Set once in the constructor; supplies the assets for the font and the context for every
        /// ClassicGlobalLayout call.
        /// </summary>
        readonly Android.App.Activity _Activity;
        private Android.Widget.LinearLayout.LayoutParams LayoutParams;
        public DisplayCreator(Android.App.Activity Activity)
        {
            _Activity = Activity;
        }
        /// <summary>
        /// The core form that every overload calls. If the object is not a TextView, the as-cast
        /// yields null, the first member access throws and null is returned. Width and height are
        /// used as given: pixels, or MatchParent or WrapContent.
        /// </summary>
        public TextView SetSubStandardTextView(object TextView, int Id, int viewWidth, int ViewHeight, int[] ViewMargins, int[] ViewPadding,
            Color TxtColor, int? TxtSize, Color TxtBKColor, int? BackgroundImage, string Txt, TextAlignment TxtAlignment,
            PaintFlags TxtStrickOut, GravityFlags Gravity)
        {
            try
            {
                var _TextView = TextView as TextView;
                // The font is loaded from the app's assets on each call. If it cannot be created,
                // the exception lands in the catch and the method returns null.
                var customFont = Typeface.CreateFromAsset(_Activity.Assets, "fonts/Roboto-Regular.ttf");

                new ClassicGlobalLayout().GlobalLayout(_Activity, viewWidth, ViewHeight);
                // Both converted arrays are read at indexes 0 to 3 as left, top, right and bottom,
                // the order SetMargins and SetPadding take. A shorter array throws, and the method
                // returns null.
                var iPadding = new ClassicGlobalLayout().GlobalDirectMarginPx(_Activity, ViewPadding);
                var _ViewMargins = new ClassicGlobalLayout().GlobalDirectMarginPx(_Activity, ViewMargins);

                var LayoutParams = new LinearLayout.LayoutParams(viewWidth, ViewHeight);
                LayoutParams.SetMargins(_ViewMargins[0], _ViewMargins[1], _ViewMargins[2], _ViewMargins[3]);
                LayoutParams.Width = viewWidth;
                LayoutParams.Height = ViewHeight;

                // Check if is a right align
                if (UIValidation.IsalignLayoutRight)
                {
                    // The flag is static, so one setting affects every view built through this
                    // method and its overloads until it changes. Right places the view inside its
                    // LinearLayout parent, while Gravity below places the text inside the view.
                    LayoutParams.Gravity = GravityFlags.Right;
                }
                _TextView.LayoutParameters = LayoutParams;
                _TextView.Text = Txt;
                _TextView.Gravity = Gravity;
                _TextView.TextAlignment = TxtAlignment;
                // The nullable size goes through its string form: 14 becomes "14" and then 14 px.
                // Null becomes an empty string that int.Parse rejects, so a missing size makes the
                // method return null.
                _TextView.SetTextSize(Android.Util.ComplexUnitType.Px, int.Parse(TxtSize.ToString()));
                // The style here is always Normal; the ResettingAccountActivity overload applies
                // its own style afterwards.
                _TextView.SetTypeface(customFont, TypefaceStyle.Normal);
                _TextView.SetTextColor(TxtColor);
                _TextView.Id = Id;
                // The colour is set first so that a nonzero BackgroundImage below can replace it.
                _TextView.SetBackgroundColor(TxtBKColor);
                _TextView.SetPadding(iPadding[0], iPadding[1], iPadding[2], iPadding[3]);
                // The flags are ORed into the current ones, so StrikeThruText adds a
                // strike-through without clearing flags already set. Nothing here removes flags,
                // so a view passed in again keeps those from earlier calls.
                _TextView.PaintFlags |= TxtStrickOut;
                // Null and 0 both mean no image. Any other value is taken as a drawable resource
                // id and replaces the colour background.
                if (BackgroundImage != null && BackgroundImage != 0)
                {
                    _TextView.SetBackgroundResource(int.Parse(BackgroundImage.ToString()));
                }

                return _TextView;
            }
            catch (Exception)
            {
                // Every failure ends here, from a wrong view type to a short array. Callers get
                // null, and the overloads test for it before touching the view.
                return null;
            }
        }
        /// <summary>
        /// BookingStatusActivity's names, with no background image.
        /// </summary>
        public TextView SetSubStandardTextView(object TextView, int Resource_Id, int Width, int Height, int[] Margins, int[] Padding, Color TextColor, int? Textsize,
            Color backcolor, string Text, TextAlignment TextAlignment, PaintFlags Paint, GravityFlags Gravity)
        {
            // A null BackgroundImage leaves the background as the plain backcolor.
            return SetSubStandardTextView(TextView, Resource_Id, Width, Height, Margins, Padding, TextColor, Textsize, backcolor, null, Text, TextAlignment, Paint, Gravity);
        }
        /// <summary>
        /// SummaryActivity's names. A StrokeWidth above 0 draws a border of that many pixels in
        /// the text colour around the BackColor background.
        /// </summary>
        public TextView SetSubStandardTextView(object TextView, int Id, int viewWidth, int ViewHeight, int[] ViewMargins, int[] ViewPadding, string Text,
            Color Textcolor, int? TextSize, Color BackColor, int StrokeWidth, TextAlignment Align, PaintFlags Flags, GravityFlags gravityFlags)
        {
            // The GradientDrawable replaces the plain colour background the core call set, filling
            // with BackColor again so that only the border is new.
            var _TextView = SetSubStandardTextView(TextView, Id, viewWidth, ViewHeight, ViewMargins, ViewPadding, Textcolor, TextSize, BackColor, null, Text, Align, Flags, gravityFlags);
            if (_TextView != null && StrokeWidth > 0)
            {
                var shape = new Android.Graphics.Drawables.GradientDrawable();
                shape.SetColor(BackColor);
                shape.SetStroke(StrokeWidth, Textcolor);
                _TextView.Background = shape;
            }
            return _TextView;
        }
        /// <summary>
        /// UpComingTripActivity's names. Weight, when given, is the view's share of its parent
        /// LinearLayout's spare room; it is float? so the plain positional calls keep binding to
        /// the method above.
        /// </summary>
        public TextView SetSubStandardTextView(object TextView, int Id, int viewWidth, int ViewHeight, int[] ViewMargins, int[] ViewPadding,
            Color Textcolor, int? TextSize, Color color, float? Weight, string Txt, TextAlignment TextAlignment,
            PaintFlags paint, GravityFlags gravity)
        {
            // The literal 0 binds to the core method's int? BackgroundImage, because int converts
            // better to int? than to float?, so this call does not resolve back to itself. The 0
            // also skips the image branch.
            var _TextView = SetSubStandardTextView(TextView, Id, viewWidth, ViewHeight, ViewMargins, ViewPadding, Textcolor, TextSize, color, 0, Txt, TextAlignment, paint, gravity);
            // The cast on the next line holds because the core method assigns
            // LinearLayout.LayoutParams. With Weight 1 and a sibling of weight 2, this view gets a
            // third of the spare room.
            if (_TextView != null && Weight != null)
            {
                ((LinearLayout.LayoutParams)_TextView.LayoutParameters).Weight = Weight.Value;
            }
            return _TextView;
        }
        /// <summary>
        /// ResettingAccountActivity's form: a full-width line of text with no padding or background
        /// of its own, in the FONT_STYLE (a TypefaceStyle value) of the usual font.
        /// </summary>
        public TextView SetSubStandardTextView(object TextView, int Id, string TEXT, int TEXT_SIZE, Color TEXT_COLOR, int FONT_STYLE, TextAlignment TEXT_ALIGMENT,
            PaintFlags PAINT_FLAGS, GravityFlags TEXT_GRAVITY, int[] TARGET_MARGIN)
        {
            // MatchParent and WrapContent make the view span the row and fit its text. new int[4]
            // gives zero padding, and Transparent lets the parent show through.
            var _TextView = SetSubStandardTextView(TextView, Id, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, TARGET_MARGIN, new int[4],
                TEXT_COLOR, TEXT_SIZE, Color.Transparent, null, TEXT, TEXT_ALIGMENT, PAINT_FLAGS, TEXT_GRAVITY);
            // The core method sets Normal, so the font is created again and set with FONT_STYLE;
            // 1, for instance, gives TypefaceStyle.Bold. The ?. skips this when the core call
            // returned null.
            _TextView?.SetTypeface(Typeface.CreateFromAsset(_Activity.Assets, "fonts/Roboto-Regular.ttf"), (TypefaceStyle)FONT_STYLE);
            return _TextView;
        }
        /// <summary>
        /// Works like the core method, with three differences: the width comes from element 0 of
        /// ClassicGlobalLayout.GlobalLayout's result, the height stays the raw ViewHeight, and the
        /// IsalignLayoutRight flag is not read.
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
        /// Identical in effect to SetSubStandardTextViewv2: the width comes from GlobalLayout, the
        /// height is raw, and there is no right-align check.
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
        /// Returns pixels, the unit every text size in this class is set in.
        /// </summary>
        public Android.Util.ComplexUnitType ComplexUnitType()
        {
            return Android.Util.ComplexUnitType.Px;
        }
    }
}
