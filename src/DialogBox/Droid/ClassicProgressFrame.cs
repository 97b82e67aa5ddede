/*
 * Shows a progress dialog whose content is built on demand from the DialogProgressFrame layout
 * resource. The constructor only creates the Dialog and requests a title-less window. Propertices
 * must then run before PresentClassicProgress, because it is the only place that sets the content
 * view. That content is a vertical row with a ProgressBar, then a horizontal row with the message
 * text. A WebView is also configured and loaded with the page from htmlProgress. IsPresented keeps
 * repeated present or dismiss calls from showing or hiding twice. CancelRight is raised on every
 * dismiss call, whether or not the dialog is showing.
 */
using System;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using DeviceInterface.Droid;
using InterfaceCreator.Droid;
using Java.Lang;
using Validation.Droid;

namespace DialogBox.Droid
{
    public class ClassicProgressFrame
    {
        private DeviceScreen _DeviceInterface;
        private Android.App.Dialog _dialog;
        private ProgressBar pg;
        private readonly Activity _Content;
        LinearLayout HeaderView;
        /// <summary>
        /// Changed only by PresentClassicProgress and DissmissClassicProgress. It is not synced
        /// with the dialog's IsShowing, so closing the dialog another way leaves it true.
        /// </summary>
        public bool IsPresented;
        WebView localWebView;

        public ClassicProgressFrame(Activity Content)
        {
            _Content = Content;
            _dialog = new Android.App.Dialog(_Content);
            _DeviceInterface = new DeviceScreen(_Content);
            IntanciateDialog();
        }

        protected void IntanciateDialog()
        {
            try
            {
                _dialog.Window.RequestFeature(WindowFeatures.NoTitle);
            }
            catch (System.Exception ex)
            {
                string Message = ex.Message; ;
            }
        }

        /// <summary>
        /// Raised by DissmissClassicProgress with a null sender and null args, and before the
        /// IsPresented check.
        /// </summary>
        public event EventHandler CancelRight;

        /// <summary>
        /// Each call inflates a fresh layout and replaces the content view and the pg field, so
        /// calling it again rebuilds the dialog with the new message.
        /// </summary>
        public void Propertices(string Message)
        {
            try
            {
                Android.Graphics.Drawables.GradientDrawable gradientDrawable = new Android.Graphics.Drawables.GradientDrawable();
                gradientDrawable.SetCornerRadius(15);
                gradientDrawable.SetColor((int)Android.Graphics.Color.White);
                gradientDrawable.SetSize(-1, -1);

                // With a null root, Android ignores the layout_ attributes on the inflated root
                // view. v1 becomes the dialog's content at the end of this method.
                View v1 = _dialog.LayoutInflater.Inflate(Resource.Layout.DialogProgressFrame, null, false);

                // The layout must contain a LinearLayout with id Mlayout. If it does not, this
                // returns null, the next line throws, and the catch below leaves the content view
                // unset.
                LinearLayout MainLayout = (LinearLayout)v1.FindViewById<LinearLayout>(Resource.Id.Mlayout);

                MainLayout.SetBackgroundColor(Android.Graphics.Color.White);
                MainLayout.Orientation = Orientation.Vertical;
                MainLayout.Background = gradientDrawable;

                HeaderView = new LinearLayout(_Content);

                // This first row holds the progress bar.
                HeaderView.SetBackgroundResource(Resource.Drawable.TopedgesWhite);
                ViewCreator _ViewCreator = new ViewCreator(_Content);
                MainLayout.AddView(_ViewCreator.CreateStandardLinearLayout(HeaderView, Orientation.Vertical, 1, -1, -2, new int[] { 0, 0, 0, 0 }, new int[] { 5, 10, 5, 0 }, Color.Transparent, 0));


                ClassicGlobalLayout _ValidationLayout = new ClassicGlobalLayout();

                // Only element 1 (the height) of this result is used. The width is forced to -1
                // below.
                int[] GlobalLayoutvalue = _ValidationLayout.GlobalLayout(_Content, 200, 150);

                _ValidationLayout = new ClassicGlobalLayout();

                int[] GlobalMargin = _ValidationLayout.GlobalDirectMarginPx(_Content, new int[] { 15, 15, 15, 15 });

                // The 500 height is a placeholder: Height is replaced by the GlobalLayout height
                // two lines down, and Width is set to the same -1.
                LinearLayout.LayoutParams parentLayout = new LinearLayout.LayoutParams(-1, 500);

                parentLayout.Width = -1;
                parentLayout.Height = GlobalLayoutvalue[1];

                parentLayout.SetMargins(GlobalMargin[0], GlobalMargin[1], GlobalMargin[2], GlobalMargin[3]);
                pg = new ProgressBar(_Content);

                // The same LayoutParams object is also given to localWebView below, so a change
                // made through either view changes both.
                pg.LayoutParameters = parentLayout;

                pg.SetBackgroundResource(Resource.Drawable.WhiteprogressSpriner);

                localWebView = new WebView(_Content);
                localWebView.LayoutParameters = parentLayout;
                // JavaScript and DOM storage are turned on for the generated page loaded below.
                localWebView.Settings.JavaScriptEnabled = true;
                localWebView.SetBackgroundColor(Android.Graphics.Color.Transparent);


                //Disable zooming
                localWebView.Settings.BuiltInZoomControls = false;
                localWebView.Settings.SetSupportZoom(false);
                localWebView.Settings.DomStorageEnabled = true;
                localWebView.SetScrollContainer(false);

                HeaderView.AddView(pg);
                // If htmlProgress throws internally, it returns an empty string, so an empty page
                // is loaded.
                localWebView.LoadData(htmlProgress(), "text/html", "UTF-8");

                // HeaderView now points to a new row for the message. The progress row stays in
                // MainLayout through the earlier AddView.
                HeaderView = new LinearLayout(_Content);

                _ViewCreator = new ViewCreator(_Content);

                MainLayout.AddView(_ViewCreator.CreateStandardLinearLayout(HeaderView, Orientation.Horizontal, 1, -1, -2, new int[] { 0, 0, 0, 0 }, new int[] { 5, 5, 5, 0 }, Color.Transparent, 0));


                DisplayCreator _DisplayCreator = new DisplayCreator(_Content);
                HeaderView.AddView(_DisplayCreator.SetSubStandardTextView(new TextView(_Content), 3, -1, -2, new int[] { 0, 0, 10, 0 }, new int[] { 15, 25, 15, 25 }, Android.Graphics.Color.Black,
                     (int?)16, Color.Transparent, (int?)0,
                   Message, TextAlignment.Center, PaintFlags.LinearText, GravityFlags.Center));

                pg.Animate();
                // This is the last step, so any exception above leaves the dialog with the content
                // from a previous call, or with none.
                _dialog.SetContentView(v1);
            }
            catch (System.Exception ex)
            {
                string a = ex.Message;
            }
        }

        /// <summary>
        /// The IsPresented guard makes a second call a no-op while the dialog is flagged as shown.
        /// </summary>
        public void PresentClassicProgress()
        {
            if (!IsPresented)
            {
                IsPresented = true;
                _dialog.Show();
            }
        }

        /// <summary>
        /// Subscribers are notified first on every call, even when nothing is showing. Hide runs
        /// only if a present call was recorded.
        /// </summary>
        public void DissmissClassicProgress()
        {
            if (CancelRight != null)
            {
                CancelRight(null, null);
            }
            if (IsPresented)
            {
                IsPresented = false;
                _dialog.Hide();
            }
        }

        /// <summary>
        /// Joins the fragments in the order html open, head, head close, body open, image, body
        /// close, html close. The fragment numbers in the names do not match this order, so reorder
        /// by position in the concatenation.
        /// </summary>
        private string htmlProgress()
        {
            try
            {
                string HtmlPart1 = "<html xmlns='http://www.w3.org/1999/xhtml'>";

                string HtmlPart2 = "<head><meta name='viewport' content='width=device-width, initial-scale=1'>";

                string HtmlPart4 = "</head>";

                string HtmlHtmlPart5B = "<body style='background-color:white; width:100%; height:100%; box-shadow: 2px 3px 2px #000000 rgba(0, 0, 0, 0.49); border-radius:0px;'>";

                string HtmlHtmlPart5LOG = "<img src='Assets/Iconanimatedbuss.gif'  width='100%' height='100%'/>";

                string HtmlHtmlPart5E = "</body>";
                string HtmlPart3 = "</html>";
                string strhtmlstring = ""
                    + HtmlPart1
                    + HtmlPart2
                    + HtmlPart4
                    + HtmlHtmlPart5B
                    + HtmlHtmlPart5LOG
                    + HtmlHtmlPart5E
                    + HtmlPart3;


                return strhtmlstring;
            }
            catch (System.Exception ex)
            {
                string a = ex.Message;
                return "";
            }
        }
    }
}
