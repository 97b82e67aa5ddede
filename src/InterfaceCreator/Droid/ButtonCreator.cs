/*
 * Turns existing Android views, passed in as object, into sized and styled buttons, text views or
 * image buttons for a LinearLayout, and returns the same view. Each working method converts
 * margins and padding with ClassicGlobalLayout and builds new LinearLayout.LayoutParams. It then
 * sets id, colours, background and, except for image buttons, text; a non-zero background image is
 * applied last. Every working method wraps this in a catch that returns null, so a view of the
 * wrong type or a layout failure shows up only as a null result. The extra CreateSubStandardButton
 * overloads adapt other screens' parameters and forward to the base form.
 */
using Android.App;
using Android.Graphics;
using Android.Text;
using Android.Text.Method;
using Android.Views;
using Android.Widget;
using System;
using Validation.Droid;

namespace InterfaceCreator.Droid
{
    public class ButtonCreator
    {
        /// <summary>
        /// Passed to every ClassicGlobalLayout call as the context for its size conversions.
        /// </summary>
        readonly Activity _Activity;
        readonly object _Object;
        /// <summary>
        /// Each call makes a new LayoutParams for its view, so views never share one; the field
        /// only keeps the latest.
        /// </summary>
        private LinearLayout.LayoutParams LayoutParams;

        public ButtonCreator(Activity Activity) {
            _Activity = Activity as Activity;
        }

       


       

        /// <summary>
        /// Base form: width and height go through GlobalLayout, and margins and padding through
        /// GlobalDirectMarginPx. Their results are read at indexes 0 to 3 in the left, top, right,
        /// bottom order that SetMargins and SetPadding take.
        /// </summary>
        public Button CreateSubStandardButton(object  button, int id, int width, int height, int[] Margins, int[] Padding, string Text, int TextSize,
            Color TextColor, Color BackGdColor, int? ImageResource)
        {
            try
            {
                // Index 0 of the result is the width and index 1 the height.
                int[] _LayoutDimension = new ClassicGlobalLayout().GlobalLayout(_Activity, width, height);
                int[] _LayoutPadding = new ClassicGlobalLayout().GlobalDirectMarginPx(_Activity, Padding);
                int[] _LayoutMargins = new ClassicGlobalLayout().GlobalDirectMarginPx(_Activity, Margins);

                // A view that isn't a Button makes this null, and the next use throws into the
                // catch.
                var m_button = button as Button;

                LayoutParams = new LinearLayout.LayoutParams(_LayoutDimension[0], _LayoutDimension[1]);
                LayoutParams.SetMargins(_LayoutMargins[0], _LayoutMargins[1], _LayoutMargins[2], _LayoutMargins[3]);
                LayoutParams.Width = _LayoutDimension[0];
                LayoutParams.Height = _LayoutDimension[1];

                m_button.LayoutParameters = LayoutParams;
                m_button.Text = Text;
                // ComplexUnitType.Sp makes TextSize scale-independent pixels, e.g. 16 means 16 sp
                // rather than 16 screen pixels.
                m_button.SetTextSize(Android.Util.ComplexUnitType.Sp, TextSize);
                // The id lets callers find the view later with FindViewById.
                m_button.Id = id;
                // Padding is set on the view itself, while the margins live in the layout params
                // the parent reads.
                m_button.SetPadding(_LayoutPadding[0], _LayoutPadding[1], _LayoutPadding[2], _LayoutPadding[3]);
                m_button.SetTextColor(TextColor);
                m_button.SetBackgroundColor(BackGdColor);

                // Null and 0 both mean no image; a non-zero id is set after the colour, so it
                // replaces the background colour.
                if (ImageResource != null && ImageResource != 0)
                {
                    // Parsing the nullable's text gives back the same integer id.
                    m_button.SetBackgroundResource(Int32.Parse(ImageResource.ToString()));
                }


                return m_button;
            }
            catch (Exception)
            { }
            // Reached only after an exception, which the empty catch discards.
            return null;
        }

        // The overloads below take other screens' parameter names. Where one would otherwise take
        // the types of the method above, its text size and stroke width are float, so the plain
        // positional calls keep binding to the method above.

        /// <summary>
        /// The same button with no background image. OptionMenu.LocationStatus names the id, margins, padding
        /// and text SubChildLayoutID, Margin, Padding and TextMessage.
        /// </summary>
        public Button CreateSubStandardButton(object button, int SubChildLayoutID, int width, int height, int[] Margin, int[] Padding, string TextMessage, int TextSize,
            Color TextColor, Color BackGdColor)
        {
            // Naming ImageResource binds this call to the base form, the only overload with a
            // parameter of that name.
            return CreateSubStandardButton(button, SubChildLayoutID, width, height, Margin, Padding, TextMessage, TextSize, TextColor, BackGdColor, ImageResource: null);
        }

        /// <summary>
        /// BookingStatusActivity's names. Right is a drawable shown at the right of the text; null
        /// or 0 shows none.
        /// </summary>
        public Button CreateSubStandardButton(object button, int Resource_Id, int Width, int Height, int[] Margins, int[] Padding, string Text, float Textsize,
            Color TextColor, Color BackGroundColor, int? Right)
        {
            // Textsize is truncated, e.g. 14.7 becomes 14, and ImageResource is null so the
            // background colour stays.
            var m_button = CreateSubStandardButton(button, Resource_Id, Width, Height, Margins, Padding, Text, (int)Textsize, TextColor, BackGroundColor, ImageResource: null);
            // A null result from the base form is passed straight back; null or 0 in Right adds no
            // drawable.
            if (m_button != null && Right != null && Right != 0)
            {
                // Zeros leave the left, top and bottom sides without a drawable.
                m_button.SetCompoundDrawablesWithIntrinsicBounds(0, 0, Right.Value, 0);
            }
            return m_button;
        }

        /// <summary>
        /// SummaryActivity's form: the text keeps its colour, and the background is a BackColor
        /// shape with a StrokeWidth-pixel StrokeColor border.
        /// </summary>
        public Button CreateSubStandardButton(object button, int id, int width, int height, int[] Margins, int[] Padding, string Text, float TextSize,
            Color BackColor, Color StrokeColor, float StrokeWidth)
        {
            // This form needs a Button so it can read the button's text colour.
            var m_button = button as Button;
            // Checked up front because the view's current text colour is read before the base form
            // runs.
            if (m_button == null)
            {
                return null;
            }
            // Passing the view's own current text colour leaves its text colour as it was.
            m_button = CreateSubStandardButton(m_button, id, width, height, Margins, Padding, Text, (int)TextSize, new Color(m_button.CurrentTextColor), BackColor, ImageResource: null);
            if (m_button != null)
            {
                // The shape replaces the plain background colour set by the base form; StrokeWidth
                // is truncated, e.g. 2.5 draws a 2-pixel border.
                var shape = new Android.Graphics.Drawables.GradientDrawable();
                shape.SetColor(BackColor);
                shape.SetStroke((int)StrokeWidth, StrokeColor);
                m_button.Background = shape;
            }
            return m_button;
        }

        /// <summary>
        /// ResettingAccountActivity's names. FONT_ADJUSTVALUE is added to FONT_SIZE; no margins
        /// means none.
        /// </summary>
        public Button CreateSubStandardButton(object button, int id, int TARGET_WIDTH, int TARGET_HEIGHT, int[] TARGET_PADDING, string TEXT, int FONT_SIZE,
            Color TEXT_COLOR, Color BACK_COLOR, int FONT_ADJUSTVALUE, int[] TARGET_MARGIN = null)
        {
            // A null margin array becomes four zeros, and the sizes add, e.g. FONT_SIZE 14 with
            // FONT_ADJUSTVALUE 2 gives 16 sp.
            return CreateSubStandardButton(button, id, TARGET_WIDTH, TARGET_HEIGHT, TARGET_MARGIN ?? new int[4], TARGET_PADDING, TEXT, FONT_SIZE + FONT_ADJUSTVALUE,
                TEXT_COLOR, BACK_COLOR, ImageResource: null);
        }

        /// <summary>
        /// ResettingAccountActivity's form without a size: the button spans the row's width and
        /// wraps its text's height.
        /// </summary>
        public Button CreateSubStandardButton(object button, int id, int[] TARGET_MARGIN, int[] TARGET_PADDING, string TEXT, int FONT_SIZE,
            Color TEXT_COLOR, Color BACK_COLOR, int FONT_ADJUSTVALUE)
        {
            // Forwards to the overload above, so MatchParent (-1) and WrapContent (-2) go through
            // GlobalLayout like any other width and height.
            return CreateSubStandardButton(button, id, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, TARGET_PADDING, TEXT, FONT_SIZE,
                TEXT_COLOR, BACK_COLOR, FONT_ADJUSTVALUE, TARGET_MARGIN);
        }

        #region Sub Classic Layout

        /// <summary>
        /// Sub Classic Layout Generator that uses the given width and height
        /// as onscreen pix and applies the layout gravity
        /// see page 9 https://developer.android.com/training/multiscreen/screendensities.html#TaskProvideAltBmp
        /// </summary>
        public Button CreateSubStandardButtonv1(object button, int id, int width, int height, int[] Margins, int[] Padding, string Text, int TextSize,
            Color TextColor, Color BackGdColor, int? ImageResource,GravityFlags Gravity)
        {
            try
            {
                // Only margins and padding are converted; width and height below go in as given.
                int[] _LayoutPadding = new ClassicGlobalLayout().GlobalDirectMarginPx(_Activity, Padding);
                int[] _LayoutMargins = new ClassicGlobalLayout().GlobalDirectMarginPx(_Activity, Margins);

                var m_button = button as Button;

                // Width and height here are pixels or the MatchParent and WrapContent constants.
                LayoutParams = new LinearLayout.LayoutParams(width,height);
                LayoutParams.SetMargins(_LayoutMargins[0], _LayoutMargins[1], _LayoutMargins[2], _LayoutMargins[3]);
                LayoutParams.Width = width;
                LayoutParams.Height = height;

                // Sets the layout gravity, the button's position within its LinearLayout parent.
                LayoutParams.Gravity = Gravity;

                m_button.LayoutParameters = LayoutParams;
                m_button.Text = Text;
                m_button.SetTextSize(Android.Util.ComplexUnitType.Sp, TextSize);
                m_button.Id = id;
                m_button.SetPadding(_LayoutPadding[0], _LayoutPadding[1], _LayoutPadding[2], _LayoutPadding[3]);
                m_button.SetTextColor(TextColor);
                m_button.SetBackgroundColor(BackGdColor);

                if (ImageResource != null && ImageResource != 0)
                {
                    m_button.SetBackgroundResource(Int32.Parse(ImageResource.ToString()));
                }


                return m_button;
            }
            catch (Exception)
            { }
            // Null when any step above threw.
            return null;
        }
        /// <summary>
        /// Sub Classic Layout Generator using this method will
        /// use direct onscreen pix
        /// </summary>
        public Button CreateSubStandardButtonV1(object button, int id, int width, int height, int[] Margins, int[] Padding, string Text, int TextSize,
            Color TextColor, Color BackGdColor, int? ImageResource)
        {
            // Same steps as the gravity form above, minus the gravity.
            try
            {
                int[] _LayoutPadding = new ClassicGlobalLayout().GlobalDirectMarginPx(_Activity, Padding);
                int[] _LayoutMargins = new ClassicGlobalLayout().GlobalDirectMarginPx(_Activity, Margins);

                var m_button = button as Button;

                LayoutParams = new LinearLayout.LayoutParams(width, height);
                LayoutParams.SetMargins(_LayoutMargins[0], _LayoutMargins[1], _LayoutMargins[2], _LayoutMargins[3]);
                LayoutParams.Width = width;
                LayoutParams.Height = height;
                m_button.LayoutParameters = LayoutParams;
                m_button.Text = Text;
                m_button.SetTextSize(Android.Util.ComplexUnitType.Sp, TextSize);
                m_button.Id = id;
                m_button.SetPadding(_LayoutPadding[0], _LayoutPadding[1], _LayoutPadding[2], _LayoutPadding[3]);
                m_button.SetTextColor(TextColor);
                m_button.SetBackgroundColor(BackGdColor);

                if (ImageResource != null && ImageResource != 0)
                {
                    m_button.SetBackgroundResource(Int32.Parse(ImageResource.ToString()));
                }


                return m_button;
            }
            catch (Exception)
            { }
            return null;
        }

        /// <summary>
        /// Configures a TextView rather than a Button, with the same size, margin and padding
        /// handling as the V1 form.
        /// </summary>
        public TextView CreateSubStandardButtonV2(object button, int id, int width, int height, int[] Margins, int[] Padding, string Text, int TextSize,
            Color TextColor, Color BackGdColor, int? ImageResource)
        {
            try
            {
                int[] _LayoutPadding = new ClassicGlobalLayout().GlobalDirectMarginPx(_Activity, Padding);
                int[] _LayoutMargins = new ClassicGlobalLayout().GlobalDirectMarginPx(_Activity, Margins);

                // A Button is also a TextView, so this form accepts either.
                var m_button = button as TextView;

                LayoutParams = new LinearLayout.LayoutParams(width, height);
                LayoutParams.SetMargins(_LayoutMargins[0], _LayoutMargins[1], _LayoutMargins[2], _LayoutMargins[3]);
                LayoutParams.Width = width;
                LayoutParams.Height = height;
                m_button.LayoutParameters = LayoutParams;

                m_button.Text = Text;
                m_button.SetTextSize(Android.Util.ComplexUnitType.Sp, TextSize);
                m_button.Id = id;

                // FromHtml parses the markup and ToString keeps only its plain text, replacing the
                // raw text set above; e.g. <b>Hi</b> shows as Hi.
                var message = Html.FromHtml(Text);
                m_button.Text = message.ToString();
               
                
                // Lets the view handle taps on link spans and scroll its text.
                m_button.MovementMethod = LinkMovementMethod.Instance;

                m_button.SetPadding(_LayoutPadding[0], _LayoutPadding[1], _LayoutPadding[2], _LayoutPadding[3]);
                m_button.SetTextColor(TextColor);
                m_button.SetBackgroundColor(BackGdColor);

                if (ImageResource != null && ImageResource != 0)
                {
                    m_button.SetBackgroundResource(Int32.Parse(ImageResource.ToString()));
                }
               
                return m_button;
            }
            catch (Exception)
            { }
            // Null when the cast or any setter above threw.
            return null;
        }


        /// <summary>
        /// Scales size through GlobalLayout like the base form, and sets the foreground image only
        /// for a non-zero InnerImageId.
        /// </summary>
        public ImageButton CreateSubStandardImageButton(object button, int id, int width, int height, int[] Margins, int[] Padding, string Text, int TextSize,
               Color TextColor, Color BackGdColor, int? ImageResource,int InnerImageId)
        {
            try
            {
                int[] _LayoutDimension = new ClassicGlobalLayout().GlobalLayout(_Activity, width, height);
                int[] _LayoutPadding = new ClassicGlobalLayout().GlobalDirectMarginPx(_Activity, Padding);
                int[] _LayoutMargins = new ClassicGlobalLayout().GlobalDirectMarginPx(_Activity, Margins);

                // A view that isn't an ImageButton makes this null and ends in the catch.
                var m_button = button as ImageButton;

                LayoutParams = new LinearLayout.LayoutParams(_LayoutDimension[0], _LayoutDimension[1]);
                LayoutParams.SetMargins(_LayoutMargins[0], _LayoutMargins[1], _LayoutMargins[2], _LayoutMargins[3]);
                LayoutParams.Width = _LayoutDimension[0];
                LayoutParams.Height = _LayoutDimension[1];

                m_button.LayoutParameters = LayoutParams;
                m_button.Id = id;
                m_button.SetPadding(_LayoutPadding[0], _LayoutPadding[1], _LayoutPadding[2], _LayoutPadding[3]);

                if (InnerImageId != 0)
                    m_button.SetImageResource(InnerImageId);


                // The colour goes first so that a non-zero ImageResource set after it takes over
                // the background.
                m_button.SetBackgroundColor(BackGdColor);

                if (ImageResource != null && ImageResource != 0)
                {
                    m_button.SetBackgroundResource(Int32.Parse(ImageResource.ToString()));
                }


                return m_button;
            }
            catch (Exception)
            { }
            return null;
        }

        /// <summary>
        /// BookingStatusActivity's names: no background image, and resourceID is the image shown.
        /// </summary>
        public ImageButton CreateSubStandardImageButton(object button, int Resource_Id, int Width, int Height, int[] Margins, int[] Padding, string Text, int Textsize,
               Color TextColor, Color BackGroundColor, int resourceID)
        {
            // Passes null for ImageResource so the background colour stays, and resourceID becomes
            // the foreground image.
            return CreateSubStandardImageButton(button, Resource_Id, Width, Height, Margins, Padding, Text, Textsize, TextColor, BackGroundColor, null, resourceID);
        }

        /// <summary>
        /// Size comes from GlobalDirectWidthAndHeightV1 instead of GlobalLayout, and InnerImageId
        /// is applied even when it is 0.
        /// </summary>
        public ImageButton CreateSubStandardImageButtonV1(object button, int id, int width, int height, int[] Margins, int[] Padding, string Text, int TextSize,
             Color TextColor, Color BackGdColor, int? ImageResource, int InnerImageId)
        {
            try
            {
                // Index 0 is the width and 1 the height, as in the other forms.
                int[] _LayoutDimension = new ClassicGlobalLayout().GlobalDirectWidthAndHeightV1(_Activity, width, height);
                int[] _LayoutPadding = new ClassicGlobalLayout().GlobalDirectMarginPx(_Activity, Padding);
                int[] _LayoutMargins = new ClassicGlobalLayout().GlobalDirectMarginPx(_Activity, Margins);

                var m_button = button as ImageButton;

                LayoutParams = new LinearLayout.LayoutParams(_LayoutDimension[0], _LayoutDimension[1]);
                LayoutParams.SetMargins(_LayoutMargins[0], _LayoutMargins[1], _LayoutMargins[2], _LayoutMargins[3]);
                LayoutParams.Width = _LayoutDimension[0];
                LayoutParams.Height = _LayoutDimension[1];


                m_button.LayoutParameters = LayoutParams;
                m_button.Id = id;
                m_button.SetPadding(_LayoutPadding[0], _LayoutPadding[1], _LayoutPadding[2], _LayoutPadding[3]);
                m_button.SetImageResource(InnerImageId);
                m_button.SetBackgroundColor(BackGdColor);

                if (ImageResource != null && ImageResource != 0)
                {
                    m_button.SetBackgroundResource(Int32.Parse(ImageResource.ToString()));
                }


                return m_button;
            }
            catch (Exception)
            { }
            return null;
        }



        #endregion Sub Classic Layout

        #region Standard Button Control
        /// <summary>
        /// Width and height reach the layout params as given, as in the V1 form.
        /// </summary>
        public Button CreateStandardButton(object button, int id, int width, int height, int[] Margins, int[] Padding, string Text, int TextSize,
                        Color TextColor, Color BackGdColor, int? ImageResource)
        {

            try
            {
                //The settimg for layout
                var _LayoutDimension = new ClassicGlobalLayout().GlobalLayout(_Activity, width, height);
                int[] _LayoutPadding = new ClassicGlobalLayout().GlobalDirectMarginPx(_Activity, Padding);
                int[] _LayoutMargins = new ClassicGlobalLayout().GlobalDirectMarginPx(_Activity, Margins);
                // A view that isn't a Button makes this null and ends in the catch, returning
                // null.
                var m_button = button as Button;

                LayoutParams = new LinearLayout.LayoutParams(width, height);
                LayoutParams.SetMargins(_LayoutMargins[0], _LayoutMargins[1], _LayoutMargins[2], _LayoutMargins[3]);

                LayoutParams.Width = width;
                LayoutParams.Height = height;

                m_button.LayoutParameters = LayoutParams;
                m_button.Text = Text;
                m_button.SetTextSize(Android.Util.ComplexUnitType.Sp, TextSize);
                m_button.Id = id;
                m_button.SetPadding(_LayoutPadding[0], _LayoutPadding[1], _LayoutPadding[2], _LayoutPadding[3]);
                m_button.SetTextColor(TextColor);
                m_button.SetBackgroundColor(BackGdColor);

                // As in the other forms, a non-zero ImageResource replaces the background colour.
                if (ImageResource != null && ImageResource != 0)
                {
                    m_button.SetBackgroundResource(Int32.Parse(ImageResource.ToString()));
                }


                return m_button;
            }
            catch (Exception) { }

            // Null here means an exception was caught above.
            return null;
        }



        #endregion Standard Button Control
    }
}
