/*
 * Shows short messages as toasts with a custom pill-shaped view: an optional icon followed by
 * white text on a coloured, rounded background. Load builds the view through CreateTostView and
 * shows it, swallowing any error, and the int? overload maps its icon arguments onto the int one.
 * LoadRower, unrelated to toasts, attaches an ActionBarDrawerToggle to a drawer layout and reports
 * its own failures through Load.
 */
namespace Validating.Droid
{
    using System;
    using Android.App;
    using Android.Content;
    using Android.Graphics;
    using Android.Graphics.Drawables;
    using Android.Media;
    using Android.OS;
    using Android.Runtime;
    using Android.Support.V4.App;
    using Android.Support.V4.Widget;
    using Android.Util;
    using Android.Views;
    using Android.Widget;
    using Validation.Droid;
    using PELVETEC.OnlineBooking.Android;

    public class ToastAlert
    {
        //LOAD APP TITLE ICON
        public static void LoadRower(Activity _context, DrawerLayout drawerLayout, int HeaderDesigner, int open_drawer, int close_drawer)
        {
            try
            {
                // HeaderDesigner is passed as the toggle's drawer image resource, and open_drawer
                // and close_drawer as its open and close description resources.
                ActionBarDrawerToggle mDrawerToggle = new ActionBarDrawerToggle(_context, drawerLayout,
 HeaderDesigner, open_drawer, close_drawer);
                drawerLayout.SetDrawerListener(mDrawerToggle);
                // SyncState follows registration so the indicator matches whether the drawer is
                // currently open or closed.
                mDrawerToggle.SyncState();
            }
            catch(Exception E)
            {
                ToastAlert.Load(_context, E.Message, ToastLength.Long, true, Resource.Drawable.Additional_Seat_24);
            }
        }
        /// <summary>
        /// Set by the constructor; the static members below take their activity as a parameter
        /// instead.
        /// </summary>
        private readonly Activity _context;
        public ToastAlert(Activity _context)
        {
            this._context = _context;
        }

        /// <summary>
        /// Returns true whether or not the toast was shown, since any exception while building or
        /// showing it is swallowed. ImageType defaults to 0 and is only drawn when HasImage is
        /// true.
        /// </summary>
        public static bool Load(Activity _context, string Message, ToastLength Type, Boolean HasImage, int ImageType = 0)
        {
            try
            {
                Toast AlertNotaccurateToast = new Toast(_context) { Duration = Type, View = CreateTostView(_context, Message, HasImage, ImageType)
                };
                AlertNotaccurateToast.Show();
            }
            catch(Exception)
            {

            }
            return true;
        }
        /// <summary>
        /// ResettingAccountActivity's names: isSucces shows the Icon drawable beside the message,
        /// as HasImage does; a null Icon shows none.
        /// </summary>
        public static bool Load(Activity _context, string Message, ToastLength Type, Boolean isSucces, int? Icon)
        {
            // For example isSucces true with Icon Resource.Drawable.Additional_Seat_24 gives
            // HasImage true and that ImageType, while a null Icon gives HasImage false and
            // ImageType 0. A call whose fifth argument is a plain int binds to the int overload,
            // as the exact match.
            return Load(_context, Message, Type, isSucces && Icon != null, Icon ?? 0);
        }
        /// <summary>
        /// Builds the toast view in code; on any failure it returns null, which Load hands straight
        /// to the Toast.
        /// </summary>
        private static View CreateTostView(Activity _context, string Text, Boolean HasImage, int ImageType)
        {
            try
            {
                ImageView ImageToShow = new ImageView(_context);
                TextView TextToShow = new TextView(_context);
                LinearLayout linearView = new LinearLayout(_context);
                // Each four-value array goes through GlobalDirectMarginPx and is later read as
                // left, top, right, bottom, the order SetMargins and SetPadding take.
                int[] LayoutPadding = new ClassicGlobalLayout().GlobalDirectMarginPx(_context, new int[4] { 0, 0, 0, 0 });
                int[] LayoutTextPadding = new ClassicGlobalLayout().GlobalDirectMarginPx(_context, new int[] { 10, 5, 10, 5 });
                int[] LayoutTextMargin = new ClassicGlobalLayout().GlobalDirectMarginPx(_context, new int[] { 0, 0, 0, 0 });
                int[] LayoutImageMargin = new ClassicGlobalLayout().GlobalDirectMarginPx(_context, new int[] { 10, 5, 0, 0 });
                int[] LayoutImagePadding = new ClassicGlobalLayout().GlobalDirectMarginPx(_context, new int[] { 10, 5, 10, 5 });
                GradientDrawable shape = new GradientDrawable();
                shape.SetColor(Color.ParseColor("#84320b"));
                shape.SetStroke(1, Color.ParseColor("#84320b"));
                // A radius larger than half the view's height rounds the short ends fully, giving
                // the pill shape.
                shape.SetCornerRadius(200);

                // -2 is LayoutParams.WrapContent, so text, icon and container each size to their
                // content; the Width and Height assignments below repeat that value.
                LinearLayout.LayoutParams LinearLayoutParam = new LinearLayout.LayoutParams(-2, -2);
                // Content 

                LinearLayoutParam.Width = -2;
                LinearLayoutParam.Height = -2;
                LinearLayoutParam.SetMargins(LayoutTextMargin[0], LayoutTextMargin[1], LayoutTextMargin[2], LayoutTextMargin[3]);
                TextToShow.Id = 443;
                TextToShow.LayoutParameters = LinearLayoutParam;
                TextToShow.SetText(Text, TextView.BufferType.Normal);
                TextToShow.SetTextColor(Color.White);
                TextToShow.SetForegroundGravity(GravityFlags.Left);
                TextToShow.Gravity = GravityFlags.Left;
                TextToShow.SetTextSize(Android.Util.ComplexUnitType.Dip, 14);
                TextToShow.SetPadding(LayoutTextPadding[0], LayoutTextPadding[1], LayoutTextPadding[2], LayoutTextPadding[3]);
                // Image
                LinearLayout.LayoutParams LinearLayoutParam1 = new LinearLayout.LayoutParams(-2, -2);
                LinearLayoutParam1.SetMargins(LayoutImageMargin[0], LayoutImageMargin[1], LayoutImageMargin[2], LayoutImageMargin[3]);
                LinearLayoutParam1.Width = -2;
                LinearLayoutParam1.Height = -2;
                ImageToShow.LayoutParameters = LinearLayoutParam1;
                ImageToShow.Id = 221;
                ImageToShow.SetPadding(LayoutImagePadding[0], LayoutImagePadding[1], LayoutImagePadding[2], LayoutImagePadding[3]);
                // The resource is set even when HasImage is false; the image view is then simply
                // never added.
                ImageToShow.SetImageResource(ImageType);
                // Container
                LinearLayout.LayoutParams LinearLayoutMainParam = new LinearLayout.LayoutParams(-2, -2);
                LinearLayoutMainParam.SetMargins(LayoutTextMargin[0], LayoutTextMargin[1], LayoutTextMargin[2], LayoutTextMargin[3]);

                LinearLayoutMainParam.Width = -2;
                LinearLayoutMainParam.Height = -2;
                linearView.LayoutParameters = LinearLayoutMainParam;
                linearView.Orientation = Orientation.Horizontal;
                linearView.Background = shape;
                linearView.SetPadding(LayoutPadding[0], LayoutPadding[1], LayoutPadding[2], LayoutPadding[3]);
                linearView.Id = 564; 
                // Adding the image first puts the icon to the left of the text in the horizontal
                // layout.
                if(HasImage) linearView.AddView(ImageToShow);
                linearView.AddView(TextToShow);
                return linearView;
            }
            catch(Exception)
            {
                return null;
            }
        }
    }
}
