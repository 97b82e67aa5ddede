/*
 * Shows a three-button alert with a title and message. The static UIValidateAlert.IsAlertPresented
 * flag keeps it to one such alert on screen at a time. PresentClassicDoubleAlert shows the dialog
 * only when the flag is clear, and sets the flag when it does. Each button handler raises its
 * event, clears the flag and hides the dialog, and cancelling the dialog also clears the flag.
 * Propertices must be called before presenting to build the content.
 */
#region

using System;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using DeviceInterface.Droid;
using InterfaceCreator.Droid;
using Version = System.Version;

#endregion

namespace DialogPicker.Droid
{
    public class ClassicInternetConnections
    {
        private readonly Activity _Content;
        private DeviceScreen _DeviceInterface;
        private Dialog _dialog;
        private LinearLayout HeaderView;

        #region Constructors

        public ClassicInternetConnections(Activity Content)
        {
            _Content = Content;
            _dialog = new Dialog(_Content);
            // Cancelling by back or by an outside touch bypasses the button handlers, so the flag
            // is cleared here; otherwise no later alert guarded by it would show.
            _dialog.CancelEvent += (s, e) => Validation.Droid.UIValidateAlert.IsAlertPresented = false;
            _DeviceInterface = new DeviceScreen(_Content);
            IntanciateDialog();
        }

        #endregion

        #region Params

        public event EventHandler CancelRight;
        public event EventHandler CloseLeft;
        public event EventHandler CloseCenter;

        #endregion

        protected void IntanciateDialog()
        {
            try
            {
                // Must run before SetContentView in Propertices, which Android requires for window
                // features.
                _dialog.Window.RequestFeature(WindowFeatures.NoTitle);
            }
            catch (Exception ex)
            {
                var loga = ex.Message;
            }
        }

        public void Propertices(string Title, string Message, string LeftBtn, string CenterBtn, string RightBtn, Drawable Icon)
        {
            try
            {
                GradientDrawable background = new GradientDrawable();
                background.SetCornerRadius(15);
                background.SetColor(Color.White);
                background.SetSize(-1, -1);

                LinearLayout mainLayoutList = new LinearLayout(_Content);

                new ViewCreator(_Content).CreateStandardLinearLayout(mainLayoutList, Orientation.Vertical, 1, -1, -1, new[] { 0, 0, 0, 0 }, new[] { 0, 0, 0, 0 }, Color.Transparent);

                mainLayoutList.Background = background;

                HeaderView = new LinearLayout(_Content);
                HeaderView.SetBackgroundResource(Resource.Drawable.SimpleViewBorder2px);

                mainLayoutList.AddView(new ViewCreator(_Content).CreateStandardLinearLayout(HeaderView, Orientation.Vertical, 1, -1, -2, new[] { 5, 5, 5, 5 }, new[] { 0, 0, 0, 0 }, Color.White));

                HeaderView.AddView(new DisplayCreator(_Content).SetSubStandardTextView(new TextView(_Content), 3, -1, -2, new[] { 0, 0, 0, 0 }, new[] { 15, 15, 15, 15 }, Color.Black, 21, Color.Transparent, 0, Title, TextAlignment.Center, PaintFlags.LinearText, GravityFlags.Start));

                // The message sits under the title in the same vertical block.
                HeaderView.AddView(new DisplayCreator(_Content).SetSubStandardTextView(new TextView(_Content), 3, -1, -2, new[] { 0, 0, 0, 0 }, new[] { 15, 5, 15, 5 }, Color.Black, 15, Color.Transparent, 0, Message, TextAlignment.Center, PaintFlags.LinearText, GravityFlags.Start));

                // HeaderView now refers to a new horizontal row for the buttons; the title block
                // stays attached to the root.
                HeaderView = new LinearLayout(_Content);
                HeaderView.SetBackgroundResource(Resource.Drawable.ResulstViewBorder);


                mainLayoutList.AddView(new ViewCreator(_Content).CreateStandardLinearLayout(HeaderView, Orientation.Horizontal, 1, -1, -2, new[] { 5, 5, 5, 5 }, new[] { 0, 5, 0, 0 }, Color.White));

                HeaderView.BaselineAligned = false;
                HeaderView.SetGravity(GravityFlags.Center);


                Button add = new Button(_Content);
                // Each AddView appends, so the row runs RightBtn, LeftBtn, CenterBtn from left to
                // right; each label pairs with the event its handler raises.
                HeaderView.AddView(new ButtonCreator(_Content).CreateSubStandardButton(add, 9, -2, -2, new[] { 10, 10, 10, 10 }, new[] { 10, -5, 10, -5 }, RightBtn, 14, Color.White, Color.Blue, 0));
                // Set after the creator runs, so this resource replaces whatever background the
                // creator applied.
                add.SetBackgroundResource(Resource.Drawable.div);

                Button remove = new Button(_Content);
                HeaderView.AddView(new ButtonCreator(_Content).CreateSubStandardButton(remove, 9, -2, -2, new[] { 10, 10, 10, 10 }, new[] { 10, -5, 10, -5 }, LeftBtn, 14, Color.White, Color.Blue, 0));
                remove.SetBackgroundResource(Resource.Drawable.div);

                Button center = new Button(_Content);
                HeaderView.AddView(new ButtonCreator(_Content).CreateSubStandardButton(center, 1234, -2, -2, new[] { 10, 10, 10, 10 }, new[] { 10, -5, 10, -5 }, CenterBtn, 14, Color.White, Color.Blue, 0));
                center.SetBackgroundResource(Resource.Drawable.div);

                center.Focusable = false;
                center.Click += DissmissClassicDoubleAlertCenter;
                remove.Focusable = false;
                remove.Click += DissmissClassicDoubleAlertLeft;
                add.Focusable = false;
                add.Click += DissmissClassicDoubleAlertRight;
                _dialog.SetContentView(mainLayoutList);
            }
            catch (Exception ex)
            {
                var logx = ex.Message;
            }
        }

        public void PresentClassicDoubleAlert()
        {
            try
            {
                // A call made while any alert using this flag is shown does nothing, so callers
                // cannot rely on Show having run.
                if (!Validation.Droid.UIValidateAlert.IsAlertPresented)
                {
                    Validation.Droid.UIValidateAlert.IsAlertPresented = true;
                    _dialog.Show();

                }
            }
            catch (Exception ex)
            {
            }
        }

        #region Dismiss Klasik Alerts
        private void DissmissClassicDoubleAlertCenter(object sender, EventArgs e)
        {
            try
            {
                // The event runs before the flag is cleared, so an alert presented from inside a
                // subscriber finds the flag still set and is not shown.
                if (CloseCenter != null)
                {
                    CloseCenter(null, null);
                }
                // Hide does not raise CancelEvent, so each button handler clears the flag itself.
                Validation.Droid.UIValidateAlert.IsAlertPresented = false;
                _dialog.Hide();
            }
            catch (Exception ex)
            {
            }
        }
        //Cancel
        private void DissmissClassicDoubleAlertLeft(object sender, EventArgs e)
        {
            try
            {
                if (CloseLeft != null)
                {
                    CloseLeft(null, null);
                }
                Validation.Droid.UIValidateAlert.IsAlertPresented = false;
                _dialog.Hide();
            }
            catch (Exception ex)
            {
            }
        }

        //Close
        private void DissmissClassicDoubleAlertRight(object sender, EventArgs e)
        {
            try
            {
                // The right-side handler raises CancelRight rather than a Close event.
                if (CancelRight != null)
                {
                    CancelRight(null, null);
                }
                Validation.Droid.UIValidateAlert.IsAlertPresented = false;
                _dialog.Hide();
            }
            catch (Exception ex)
            {
            }
        }

        #endregion

    }
}
