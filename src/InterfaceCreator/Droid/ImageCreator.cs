/*
 * Sets layout, id, padding and image on an existing ImageView. Margins and padding are used as raw
 * pixels, with no GlobalDirectMarginPx conversion, unlike the other creators.
 */
using Android.Widget;
using Android.Views;
using Android.Graphics;

namespace InterfaceCreator.Droid
{
    public class ImageCreator
    {
        readonly Android.App.Activity _Activity;
        public ImageCreator(Android.App.Activity Activity)
        {
            _Activity = Activity;
        }
        public ImageView CreateSubStandardImageView(object button, int id, int width, int height, int[] Margins, int[] Padding, Color BackGdColor, int? ImageResource, int ImageImageResource, GravityFlags _Gravity)
        {
            // A non-ImageView object yields null and the first member access throws. Nothing
            // catches the exception here, so it reaches the caller.
            var _ImageView = button as ImageView;
            var _Pars = new LinearLayout.LayoutParams
             (
                 width, height
             );

            _Pars.SetMargins(Margins[0], Margins[1], Margins[2], Margins[3]);
            _Pars.Width = width;
            _Pars.Height = height;
            _ImageView.LayoutParameters = _Pars;
            _ImageView.Id = id;
            _ImageView.SetPadding(Padding[0], Padding[1], Padding[2], Padding[3]);
            _ImageView.SetImageResource(ImageImageResource);
            return _ImageView;
        }
    }
}
