/*
 * Builds a modal progress dialog at construction time and lets callers show or hide it. The dialog
 * is a rounded white panel holding one horizontal row, with a spinning ProgressBar followed by the
 * title text. The constructor creates the Dialog, asks for a title-less window, and then builds
 * the content, in that order, because Android requires RequestFeature to run before
 * SetContentView. CanPresented records whether the build finished, and IsPresented records the
 * last show or hide request. Hide is used instead of Dismiss, so one instance can be shown again
 * and again.
 */
using System;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using ApiServiceModel.Shared;
using DeviceInterface.Droid;
using InterfaceCreator.Droid;
using Java.Lang;
using Validation.Droid;

namespace DialogBox.Droid
{
    public class ClassicProgressDialog
    {
        /// <summary>
        /// Becomes true only once SetDialogInterface reaches SetContentView without throwing. It is
        /// false if any build step throws, including the RequestFeature call that runs before the
        /// build.
        /// </summary>
        public bool CanPresented;
        /// <summary>
        /// Follows the last Present or Dismiss call, not the dialog's own IsShowing, and is set
        /// even when _dialog is null.
        /// </summary>
        public bool IsPresented;
        private Dialog _dialog;
        protected readonly Activity _content;
        private DeviceScreen _DeviceInterface;
        private  string Title;
        private Color Bodycolor = Color.ParseColor("#084698");
        private ProgressBar _ring;
        LinearLayout HeaderView;
    
        public ClassicProgressDialog(Activity content, string _Title)
        {
            _content = content;
            _dialog = new Dialog(_content);
            _DeviceInterface = new DeviceScreen(_content);
            Title = _Title;
            // Must run after _dialog and Title are assigned, because the build reads both.
            IntanciateDialog();
        }

        protected void IntanciateDialog()
        {
            try
            {
                // This shares one try with the build below, so if RequestFeature throws, the
                // content is never built and CanPresented keeps its default false.
                _dialog.Window.RequestFeature(WindowFeatures.NoTitle);
                SetDialogInterface();
            }
            catch (System.Exception ex)
            {
                string Message = ex.Message;
            }
        }

        protected void SetDialogInterface()
        {
            try
            {
                // One drawable instance becomes the background of both MainView and HeaderView, so
                // any change to it shows in both.
                Android.Graphics.Drawables.GradientDrawable gradientDrawable = new Android.Graphics.Drawables.GradientDrawable();
                gradientDrawable.SetCornerRadius(15);
                gradientDrawable.SetColor((int)Android.Graphics.Color.White);
                gradientDrawable.SetSize(-1, -2);
                
                HeaderView = new LinearLayout(_content);
                _ring = new ProgressBar(_content);

                LinearLayout MainView = new LinearLayout(_content);
                ViewCreator _ViewCreator = new ViewCreator(_content);
                _ViewCreator.CreateStandardLinearLayout(MainView, Orientation.Vertical, 1, -1, -2, new int[] { 0, 0, 0, 0 }, new int[] { 0, 0, 0, 0 }, Color.Transparent, 0);

                MainView.Background = gradientDrawable;

                _ViewCreator = new ViewCreator(_content);
                View VT = _ViewCreator.CreateStandardLinearLayout(HeaderView, Orientation.Horizontal, 1, -1, -2, new int[] { 0, 0, 0, 0 }, new int[] { 0, 0, 0, 0 }, Color.SkyBlue, 0);

                MainView.AddView(VT);
                ClassicGlobalLayout _ValidationLayout = new ClassicGlobalLayout();

                // Element 0 becomes the ring's width and element 1 its height, replacing the -1,
                // -1 (match parent) given to the LayoutParams constructor.
                int[] GlobalLayoutvalue = _ValidationLayout.GlobalLayout(_content, 50, 50);

                _ValidationLayout = new ClassicGlobalLayout();

                // The array is read in SetMargins order (left, top, right, bottom), so the
                // requested margins are 15 left, 17 top, 0 right and 17 bottom.
                int[] GlobalMargin = _ValidationLayout.GlobalDirectMarginPx(_content, new int[] { 15, 17, 0, 17 });

                HeaderView.Background = gradientDrawable;
                LinearLayout.LayoutParams ParentLayout = new LinearLayout.LayoutParams(-1, -1);
                ParentLayout.SetMargins(GlobalMargin[0], GlobalMargin[1], GlobalMargin[2], GlobalMargin[3]);
                ParentLayout.Width = GlobalLayoutvalue[0];
                ParentLayout.Height = GlobalLayoutvalue[1];
                _ring.LayoutParameters = ParentLayout;
                _ring.SetBackgroundResource(Resource.Drawable.WhiteprogressSpriner);
                // The ring is added before the text view, so in this horizontal row it sits to the
                // left of the title.
                HeaderView.AddView(_ring);

                DisplayCreator _DisplayCreator = new DisplayCreator(_content);

                HeaderView.AddView(_DisplayCreator.SetSubStandardTextView(new TextView(_content), 3
                      , -1, -2, new int[] { 0, 0, 17, 0 }, new int[] { 15, 30, 15, 30 }, Bodycolor,(int?)16
                      , Color.Transparent, (int?)0, Title, TextAlignment.Center, PaintFlags.LinearText, GravityFlags.Start));

                _ring.Animate();
                _dialog.SetContentView(MainView);
                // Reached only when every step above has succeeded.
                CanPresented = true;
            }
            catch (System.Exception ex)
            {
                CanPresented = false;
            }
        }

        /// <summary>
        /// Hide keeps the dialog and its content alive, so PresentClassicProgressSpriner can show
        /// the same view again without rebuilding it.
        /// </summary>
        public void DissmissClassicProgressSpriner()
        {
            IsPresented = false;
            if (_dialog != null)
            {
                _dialog.Hide();
            }
        }

        /// <summary>
        /// CanPresented is not checked here, so a dialog whose build failed is still shown, with
        /// whatever content it has.
        /// </summary>
        public void PresentClassicProgressSpriner()
        {
            IsPresented = true;
            if (_dialog != null)
            {
                _dialog.Show();
            }
        }
    }
}
