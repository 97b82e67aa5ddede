/*
 * Configures a LinearLayout passed as an object and returns it typed, or null when a step throws.
 * The main CreateStandardLinearLayout does the work. The overloads adapt each screen's argument
 * list to it, and the weighted ones then set the weight through SetWeight.
 * CreateStandardLinearLayoutV2 repeats the main body but takes the width from
 * ClassicGlobalLayout.GlobalLayout.
 */
using Android.Widget;
using Android.Views;
using System;
using Android.Content.Res;
using Android.Graphics;
using Validation.Droid;

namespace InterfaceCreator.Droid
{
    public class ViewCreator
    {
        readonly Android.App.Activity _Activity;
        private Android.Widget.LinearLayout.LayoutParams LayoutParams;
        public ViewCreator(Android.App.Activity Activity)
        {
            _Activity = Activity;
        }
        /// <summary>
        /// Returns pixels, the unit text sizes are set in across these creators.
        /// </summary>
        public static Android.Util.ComplexUnitType FontX()
        {
            return Android.Util.ComplexUnitType.Px;
        }
        /// <summary>
        /// Width and height are used as given. The converted margin and padding arrays are read at
        /// indexes 0 to 3 as left, top, right and bottom, so a shorter result makes the method
        /// return null.
        /// </summary>
        public LinearLayout CreateStandardLinearLayout(object LinearLayout, Orientation Orientation, int viewId, int viewWidth, int ViewHeight, int[] ViewMargins, int[] ViewPadding, Color ViewColor, int BackgroundImage = 0) 
        {
            try
            {
                var _LinearLayout = LinearLayout as LinearLayout;
                var iPadding = new ClassicGlobalLayout().GlobalDirectMarginPx(_Activity, ViewPadding);
                var _ViewMargins = new ClassicGlobalLayout().GlobalDirectMarginPx(_Activity, ViewMargins);
                var LayoutParams = new LinearLayout.LayoutParams(viewWidth, ViewHeight);
                LayoutParams.SetMargins(_ViewMargins[0], _ViewMargins[1], _ViewMargins[2], _ViewMargins[3]);
                LayoutParams.Width = viewWidth;
                LayoutParams.Height = ViewHeight;
                _LinearLayout.Orientation = Orientation;
                _LinearLayout.LayoutParameters = LayoutParams;
                _LinearLayout.Id = viewId;
                _LinearLayout.SetPadding(iPadding[0], iPadding[1], iPadding[2], iPadding[3]);
                _LinearLayout.SetBackgroundColor(ViewColor);
                // The default 0 keeps the colour. Any other value is a drawable resource id that
                // replaces it.
                if (BackgroundImage != 0)
                {
                    _LinearLayout.SetBackgroundResource(int.Parse(BackgroundImage.ToString()));
                }
                return _LinearLayout;
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// BookingStatusActivity's form: the layout keeps its own id, and weight is its share of
        /// the parent LinearLayout's spare room.
        /// </summary>
        public LinearLayout CreateStandardLinearLayout(object Layout, Orientation Orientation, float weight, int Width, int Height, int[] Margin, int[] Padding, Color Backgroundcolor,
            int Resourceid)
        {
            // The layout's current id is passed back in, or 0 if the object is not a LinearLayout.
            // In that case the main call returns null, and SetWeight passes the null on.
            return SetWeight(CreateStandardLinearLayout(Layout, Orientation, (Layout as LinearLayout)?.Id ?? 0, Width, Height, Margin, Padding, Backgroundcolor, Resourceid), weight);
        }
        /// <summary>
        /// UpComingTripActivity's names, with weight as the layout's share of its parent's spare
        /// room.
        /// </summary>
        public LinearLayout CreateStandardLinearLayout(object Layout, Orientation orientation, int id, int width, int height, int[] margin, int[] padding, Color color, float weight)
        {
            // The trailing 0 binds to the main form's int BackgroundImage rather than this
            // overload's float weight, since int needs no conversion; 0 means no image.
            return SetWeight(CreateStandardLinearLayout(Layout, orientation, id, width, height, margin, padding, color, 0), weight);
        }
        /// <summary>
        /// ResettingAccountActivity's form: a full-width layout, TARGET_ORIENTATION being
        /// LinearLayout.Vertical or Horizontal. Without TARGET_ID it keeps its own id; without
        /// margins or padding it has none.
        /// </summary>
        public LinearLayout CreateStandardLinearLayout(object Layout, int TARGET_ORIENTATION, int TARGET_HEIGHT, Color BACK_COLOR, int? TARGET_ID = null,
            int[] TARGET_MARGIN = null, int[] TARGET_PADDING = null)
        {
            // TARGET_ORIENTATION is cast to Orientation, so 0 gives Horizontal and 1 gives
            // Vertical. Missing margins or padding become four zeros, and BackgroundImage keeps
            // its default of 0.
            return CreateStandardLinearLayout(Layout, (Orientation)TARGET_ORIENTATION, TARGET_ID ?? (Layout as LinearLayout)?.Id ?? 0, ViewGroup.LayoutParams.MatchParent, TARGET_HEIGHT,
                TARGET_MARGIN ?? new int[4], TARGET_PADDING ?? new int[4], BACK_COLOR);
        }
        /// <summary>
        /// Writes the weight into the LinearLayout.LayoutParams the main method assigned. With
        /// weights 1 and 3 on two siblings, this one gets a quarter of the spare room. A null
        /// layout is returned untouched.
        /// </summary>
        static LinearLayout SetWeight(LinearLayout _LinearLayout, float weight)
        {
            if (_LinearLayout != null)
            {
                ((LinearLayout.LayoutParams)_LinearLayout.LayoutParameters).Weight = weight;
            }
            return _LinearLayout;
        }
        /// <summary>
        /// Matches the main form, except that the width is element 0 of
        /// ClassicGlobalLayout.GlobalLayout's result while the height stays ViewHeight, and
        /// BackgroundImage has no default.
        /// </summary>
        public LinearLayout CreateStandardLinearLayoutV2(object LinearLayout, Orientation Orientation, int viewId, int viewWidth, int ViewHeight, int[] ViewMargins, int[] ViewPadding, Color ViewColor, 
            int BackgroundImage) 
        {
            try
            {
                var _LinearLayout = LinearLayout as LinearLayout;
                var _ViewWidthAndHeight = new ClassicGlobalLayout().GlobalLayout(_Activity, viewWidth, ViewHeight);
                var iPadding = new ClassicGlobalLayout().GlobalDirectMarginPx(_Activity, ViewPadding);
                var _ViewMargins = new ClassicGlobalLayout().GlobalDirectMarginPx(_Activity, ViewMargins);
                var LayoutParams = new LinearLayout.LayoutParams(_ViewWidthAndHeight[0], ViewHeight);
                LayoutParams.SetMargins(_ViewMargins[0], _ViewMargins[1], _ViewMargins[2], _ViewMargins[3]);
                LayoutParams.Width = _ViewWidthAndHeight[0];
                LayoutParams.Height = ViewHeight;
                _LinearLayout.Orientation = Orientation;
                _LinearLayout.LayoutParameters = LayoutParams;
                _LinearLayout.Id = viewId;
                _LinearLayout.SetPadding(iPadding[0], iPadding[1], iPadding[2], iPadding[3]);
                _LinearLayout.SetBackgroundColor(ViewColor);
                if (BackgroundImage != 0)
                {
                    _LinearLayout.SetBackgroundResource(int.Parse(BackgroundImage.ToString()));
                }
                return _LinearLayout;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
