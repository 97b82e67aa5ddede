/*
 * Builds a one-button alert whose content Propertices sets: a rounded panel with a title, a
 * message, and a right-aligned button labelled with Line. Propertices must run before
 * PresentClassicDoubleAlert. A static flag on UIValidateAlert coordinates alerts. Present shows
 * this alert only when no alert is flagged as presented, then passes this instance to Addlert and
 * sets the flag. Both dismiss paths hide the dialog, clear that flag, and raise CancelRight when
 * the dialog was showing. The parameterless dismiss passes null arguments, while the button's
 * click path forwards its own sender and args.
 */
using System;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;
using Android.Widget;
using DeviceInterface.Droid;
using InterfaceCreator.Droid;
using Java.Lang;
using Validation.Droid;

namespace DialogBox.Droid
{
    public class ClassicSingleAlert
    {
        private Android.App.Dialog _dialog;
        private readonly Activity _Content;
        LinearLayout HeaderView;
        public event EventHandler CancelRight;

        /// <summary>
        /// Exceptions are swallowed here. If creating the Dialog fails, _dialog stays null, and
        /// later calls hit a null reference inside their own try blocks and do nothing visible.
        /// </summary>
        public ClassicSingleAlert(Activity Content)
        {
            try
            {
                _Content = Content;
                _dialog = new Android.App.Dialog(_Content);
                IntanciateDialog();
            }
            catch (System.Exception ex)
            {
            }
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
        /// The title is drawn at size 21 and the message at size 15, both in the first row. Line is
        /// used only as the button text.
        /// </summary>
        public void Propertices(string Title, string Message, string Line, Android.Graphics.Drawables.Drawable Icon = null)
        {
            try
            {

                Android.Graphics.Drawables.GradientDrawable gradientDrawable = new Android.Graphics.Drawables.GradientDrawable();
                gradientDrawable.SetCornerRadius(15);
                gradientDrawable.SetColor((int)Android.Graphics.Color.White);
                gradientDrawable.SetSize(-1, -1);

                LinearLayout MainLayout = new LinearLayout(_Content);
                ViewCreator _ViewCreator = new ViewCreator(_Content);

                _ViewCreator.CreateStandardLinearLayout(MainLayout, Orientation.Vertical,
                    1, -1, -1, new int[] { 0, 0, 0, 0 }, new int[] { 0, 0, 0, 0 }, Color.Transparent, 0);

                MainLayout.Background = gradientDrawable;
                HeaderView = new LinearLayout(_Content);

                // The first row uses the TopedgesWhite background, and the button row below uses
                // LastRowWhiteroundegde, for the panel's top and bottom edges.
                HeaderView.SetBackgroundResource(Resource.Drawable.TopedgesWhite);
                _ViewCreator = new ViewCreator(_Content);

                MainLayout.AddView(_ViewCreator.CreateStandardLinearLayout(HeaderView, Orientation.Vertical,
                    1, -1, -2, new int[] { 5, 5, 5, 5 }, new int[] { 0, 0, 0, 0 }, Color.White, 0));

                DisplayCreator _DisplayCreator = new DisplayCreator(_Content);
                HeaderView.AddView(_DisplayCreator.SetSubStandardTextView(new TextView(_Content), 3, -1, -2, new int[]
              { 0, 0, 0, 0 }, new int[] { 15, 15, 15, 15 }, Android.Graphics.Color.Black,
                      (int?)21, Color.Transparent, (int?)0,
                    Title, TextAlignment.Center, PaintFlags.LinearText, GravityFlags.Start));

                _DisplayCreator = new DisplayCreator(_Content);
                HeaderView.AddView(_DisplayCreator.SetSubStandardTextView(new TextView(_Content), 3, -1, -2, new int[]
                  { 0, 0, 0, 0 }, new int[] { 15, 5, 15, 5 }, Android.Graphics.Color.Black,
                   (int?)15, Color.Transparent, (int?)0,
                 Message, TextAlignment.Center, PaintFlags.LinearText, GravityFlags.Start));



                // HeaderView is reused for the button row. The title and message row stays
                // attached to MainLayout.
                HeaderView = new LinearLayout(_Content);

                HeaderView.BaselineAligned = false;
                // With right gravity, the single button is pushed to the end of the horizontal
                // row.
                HeaderView.SetGravity(GravityFlags.Right);
                HeaderView.SetBackgroundResource(Resource.Drawable.LastRowWhiteroundegde);
                _ViewCreator = new ViewCreator(_Content);
                MainLayout.AddView(_ViewCreator.CreateStandardLinearLayout(HeaderView, Orientation.Horizontal,
                    1, -1, -2, new int[] { 5, 5, 5, 5 }, new int[] { 0, 5, 0, 0 }, Color.White, 0));

                Button Yes = new Button(_Content);


                ButtonCreator _ButtonCreator = new ButtonCreator(_Content);

                HeaderView.AddView(_ButtonCreator.CreateSubStandardButton(Yes, 9, -2, -2, new int[] { 5, 10, 15, 10 }, new int[] { 20, -5, 20, -5 }, Line,
                     16, Color.White, Color.Blue, (int?)0));

                Yes.Gravity = GravityFlags.Center;

                // SetBackgroundResource replaces any background the button already had.
                Yes.SetBackgroundResource(Resource.Drawable.ProgresSpriner);
                Yes.Focusable = false;



                // Each call creates a new button, so this handler is attached once per button and
                // does not pile up.
                Yes.Click += DissmissClassicDoubleAlertRight;

                // SetContentView runs last, so an exception anywhere above leaves the content from
                // an earlier call, or none.
                _dialog.SetContentView(MainLayout);
            }
            catch (System.Exception ex)
            {
                string a = ex.Message;
            }
        }

        public void PresentClassicDoubleAlert()
        {
            try
            {
                // If another alert already holds the flag, this call does nothing and nothing is
                // queued.
                if (!UIValidateAlert.IsAlertPresented)
                {
                    _dialog.Show();
                    UIValidateAlert.Addlert(this);
                    UIValidateAlert.IsAlertPresented = true;
                }
            }
            catch (System.Exception ex)
            {

            }

        }

        /// <summary>
        /// Public dismiss for callers. It raises CancelRight with nulls while the alert still shows
        /// and then clears the shared flag so the next alert can show.
        /// </summary>
        public void DissmissClassicDoubleAlertRight()
        {
            try{
                // Checking IsShowing before Hide means subscribers hear about it only when the
                // alert was on screen, so a second dismiss does not raise the event again.
                if (CancelRight != null && _dialog.IsShowing)
                {
                    CancelRight(null, null);
                }
                _dialog.Hide();
                // The shared flag is cleared on every call, even when this dialog was not showing.
                UIValidateAlert.IsAlertPresented = false;
            }
            catch (System.Exception ex)
            {

            }
           
        }

        /// <summary>
        /// This is the button's click handler. Unlike the public overload, it forwards the button's
        /// sender and args to CancelRight subscribers.
        /// </summary>
        private void DissmissClassicDoubleAlertRight(object sender, EventArgs e)
        {
            try
            {
                if (CancelRight != null && _dialog.IsShowing)
                {
                    CancelRight(sender, e);
                }
                _dialog.Hide();
                UIValidateAlert.IsAlertPresented = false;
            }
            catch (System.Exception ex)
            {

            }
           
        }

    }
}
