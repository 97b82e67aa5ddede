/*
 * Configures an EditText passed as an object and returns it typed, or null when a step throws. The
 * main SetInputText converts margins and padding with ClassicGlobalLayout.GlobalDirectMarginPx,
 * sets text, colours and hint, and gives the box a stroked rectangle from ShapeEditing as its
 * background. The second overload only renames the arguments and forwards them. The
 * ResettingAccountActivity overload sets a smaller group of properties on its own. SetInputTextV1
 * repeats the main body but sizes the box from ClassicGlobalLayout.GlobalLayout's result.
 */
using System;
using Android.Widget;
using Android.Views;
using Android.Graphics;
using DeviceInterface.Droid;
using Validation.Droid;

namespace InterfaceCreator.Droid
{
    public class InputTextCreator
    {
        /// <summary>
        /// The context for ClassicGlobalLayout conversions and for the ShapeEditing background.
        /// </summary>
        private readonly Android.App.Activity _content;
        public InputTextCreator(Android.App.Activity content)
        {
            _content = content;
        }
        public EditText SetInputText(object edittxt, int id, int[] widthAndheight, int[] margin, string txt, TextAlignment _TextAlignment,
            Color txtcolor, int txtsize, int[] padding, int[] normalWidthAndHeight, bool Focusable, Color bkcolor, int normaltxtsize,
            string placeholder, Color placeholderColor, int SetMaxLines, int SetEms, Color ShadowLayer, TypefaceStyle _TypefaceStyle = TypefaceStyle.Normal,
            Color PaintColor = default, Color _Color_ShadowLayer = default)
        {
            // The cast sits outside the try. A non-EditText yields null, the first member access
            // inside the try then throws, and null is returned.
            var _EditTextBox = edittxt as EditText;
            try
            {
                new ClassicGlobalLayout().GlobalLayout(_content, widthAndheight[0], widthAndheight[1]);
                var _padding = new ClassicGlobalLayout().GlobalDirectMarginPx(_content, padding);
                var _margin = new ClassicGlobalLayout().GlobalDirectMarginPx(_content, margin);

                // Width and height come straight from widthAndheight[0] and [1], unconverted. Both
                // arrays must hold enough entries, or the method returns null.
                var LayoutParams = new LinearLayout.LayoutParams(widthAndheight[0], widthAndheight[1]);
                LayoutParams.SetMargins(_margin[0], _margin[1], _margin[2], _margin[3]);
                LayoutParams.Width = widthAndheight[0];
                LayoutParams.Height = widthAndheight[1];
                _EditTextBox.LayoutParameters = LayoutParams;
                _EditTextBox.Text = txt;
                _EditTextBox.TextAlignment = _TextAlignment;
                _EditTextBox.SetTextColor(txtcolor);
                _EditTextBox.Id = id;
                _EditTextBox.SetPadding(_padding[0], _padding[1], _padding[2], _padding[3]);
                _EditTextBox.Focusable = Focusable;
                _EditTextBox.SetBackgroundColor(bkcolor);
                // The pixel size is normaltxtsize; 16 gives 16 px text.
                _EditTextBox.SetTextSize(Android.Util.ComplexUnitType.Px, normaltxtsize);
                _EditTextBox.SetTypeface(Typeface.SansSerif, _TypefaceStyle);
                // This replaces the colour set just above. The box shows ShapeEditing's 5-pixel
                // outline in PaintColor with a shadow in _Color_ShadowLayer, not a bkcolor fill.
                _EditTextBox.Background = new ShapeEditing(_content).CreateShape(PaintColor, _Color_ShadowLayer);
                _EditTextBox.Hint = placeholder;
                _EditTextBox.SetHintTextColor(placeholderColor);
                _EditTextBox.SetMaxLines(SetMaxLines);
                // SetEms asks for a width of that many em units, which only takes effect when the
                // width is not fixed, such as WrapContent.
                _EditTextBox.SetEms(SetEms);
                // This is the text shadow: radius 1.5, offset 5 px right and 5 px down, in the
                // ShadowLayer colour.
                _EditTextBox.SetShadowLayer(1.5f, 5f, 5f, ShadowLayer);
                return _EditTextBox;
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// The same list under UpComingTripActivity's names, passed on in order (MinLines lands on
        /// SetEms, where the other screens pass the same 14). Fsize, like txtsize, is unused; it is
        /// float only to tell the two lists apart.
        /// </summary>
        public EditText SetInputText(object edittxt, int id, int[] widthAndheight, int[] margin, string txt, TextAlignment _TextAlignment,
            Color Textcolor, float Fsize, int[] padding, int[] normalWidthAndHeight, bool Focusable, Color color, int TextSize,
            string Hint, Color HintTextColor, int MaxLines, int MinLines, Color BackGroundColor, TypefaceStyle Style,
            Color SecondaryColor, Color BackIconColor)
        {
            // All 21 values bind by position, optional ones included. BackGroundColor becomes the
            // text shadow colour, SecondaryColor the outline colour and BackIconColor the
            // outline's shadow. (int)Fsize truncates, so 14.7 would become 14.
            return SetInputText(edittxt, id, widthAndheight, margin, txt, _TextAlignment, Textcolor, (int)Fsize, padding, normalWidthAndHeight, Focusable, color,
                TextSize, Hint, HintTextColor, MaxLines, MinLines, BackGroundColor, Style, SecondaryColor, BackIconColor);
        }
        /// <summary>
        /// ResettingAccountActivity's names; only what they name is set. TEXT_SIZE, like txtsize,
        /// is unused: FONT_SIZE sets the size in pixels. ENABLED turns input on or off.
        /// </summary>
        public EditText SetInputText(object edittxt, int id, int[] TARGET_DIMENSION, int[] TARGET_MARGIN, string HINT_TEXT, TextAlignment INPUT_GRAVITY,
            Color TEXT_COLOR, int TEXT_SIZE, int[] TARGET_PDDING, bool ENABLED, Color BACK_COLOR, Color HINT_COLOR_TEXT, int FONT_SIZE)
        {
            // Unlike the main form, this one does not call GlobalLayout and uses TARGET_DIMENSION
            // raw, so it takes pixels, MatchParent or WrapContent; only margins and padding are
            // converted. It sets no text, and the background stays the plain BACK_COLOR.
            var _EditTextBox = edittxt as EditText;
            try
            {
                var _padding = new ClassicGlobalLayout().GlobalDirectMarginPx(_content, TARGET_PDDING);
                var _margin = new ClassicGlobalLayout().GlobalDirectMarginPx(_content, TARGET_MARGIN);

                var LayoutParams = new LinearLayout.LayoutParams(TARGET_DIMENSION[0], TARGET_DIMENSION[1]);
                LayoutParams.SetMargins(_margin[0], _margin[1], _margin[2], _margin[3]);
                _EditTextBox.LayoutParameters = LayoutParams;
                _EditTextBox.Id = id;
                _EditTextBox.TextAlignment = INPUT_GRAVITY;
                _EditTextBox.SetTextColor(TEXT_COLOR);
                _EditTextBox.SetPadding(_padding[0], _padding[1], _padding[2], _padding[3]);
                _EditTextBox.Enabled = ENABLED;
                _EditTextBox.SetBackgroundColor(BACK_COLOR);
                _EditTextBox.SetTextSize(Android.Util.ComplexUnitType.Px, FONT_SIZE);
                _EditTextBox.Hint = HINT_TEXT;
                _EditTextBox.SetHintTextColor(HINT_COLOR_TEXT);
                return _EditTextBox;
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// Follows the main SetInputText, except that width and height both come from
        /// ClassicGlobalLayout.GlobalLayout's returned array, and every parameter must be passed.
        /// </summary>
        public EditText SetInputTextV1(object edittxt, int id, int[] widthAndheight, int[] margin, string txt, TextAlignment _TextAlignment,
            Color txtcolor, int txtsize, int[] padding, int[] normalWidthAndHeight, bool Focusable, Color bkcolor, int normaltxtsize,
            string placeholder, Color placeholderColor, int SetMaxLines, int SetEms, Color ShadowLayer, TypefaceStyle _TypefaceStyle,
            Color PaintColor, Color _Color_ShadowLayer)
        {
            var _EditTextBox = edittxt as EditText;
            try
            {
                var _WidthAndheight = new ClassicGlobalLayout().GlobalLayout(_content, widthAndheight[0], widthAndheight[1]);
                var _padding = new ClassicGlobalLayout().GlobalDirectMarginPx(_content, padding);
                var _margin = new ClassicGlobalLayout().GlobalDirectMarginPx(_content, margin);

                var LayoutParams = new LinearLayout.LayoutParams(_WidthAndheight[0], _WidthAndheight[1]);
                LayoutParams.SetMargins(_margin[0], _margin[1], _margin[2], _margin[3]);
                LayoutParams.Width = _WidthAndheight[0];
                LayoutParams.Height = _WidthAndheight[1];
                _EditTextBox.LayoutParameters = LayoutParams;
                _EditTextBox.Text = txt;
                _EditTextBox.TextAlignment = _TextAlignment;
                _EditTextBox.SetTextColor(txtcolor);
                _EditTextBox.Id = id;
                _EditTextBox.SetPadding(_padding[0], _padding[1], _padding[2], _padding[3]);
                _EditTextBox.Focusable = Focusable;
                _EditTextBox.SetBackgroundColor(bkcolor);
                _EditTextBox.SetTextSize(Android.Util.ComplexUnitType.Px, normaltxtsize);
                _EditTextBox.SetTypeface(Typeface.SansSerif, _TypefaceStyle);
                _EditTextBox.Background = new ShapeEditing(_content).CreateShape(PaintColor, _Color_ShadowLayer);
                _EditTextBox.Hint = placeholder;
                _EditTextBox.SetHintTextColor(placeholderColor);
                _EditTextBox.SetMaxLines(SetMaxLines);
                _EditTextBox.SetEms(SetEms);
                _EditTextBox.SetShadowLayer(1.5f, 5f, 5f, ShadowLayer);
                return _EditTextBox;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
