/*
 * Builds two modal Android dialogs, each with a title, a message and two buttons. Each button
 * raises its own event and then hides the dialog. Both classes need the same call order: the
 * constructor creates the Dialog and requests no title bar, Propertices builds the view tree and
 * sets it as content, and PresentClassicDoubleAlert shows it. ClassicDoubleAlert also shares the
 * static UIValidateAlert.IsAlertPresented flag, setting it when shown and clearing it on either
 * button, dismiss or cancel, so that only one such alert appears at a time. ClassicChooseDialog
 * never reads or writes that flag.
 */
using System;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using DeviceInterface.Droid;
using InterfaceCreator.Cross;
using InterfaceCreator.Droid;
using Validation.Droid;

namespace DialogBox.Droid
{
    /// <summary>
    /// Stacks two buttons vertically. Clicking one raises NewRegistraion or ExitingRegistraion and
    /// then hides the dialog.
    /// </summary>
    public class ClassicChooseDialog
    {

        DeviceScreen _DeviceInterface;
        Dialog _dialog;
        readonly Activity _Content;
        LinearLayout HeaderView;

        /// <summary>
        /// The dialog is created here, and IntanciateDialog runs before any content exists. Any
        /// exception in this block is caught and discarded, so fields assigned after the failing
        /// step stay null.
        /// </summary>
        public ClassicChooseDialog(Activity Content)
        {
            try
            {
                _Content = Content;
                _dialog = new Dialog(_Content);
                _DeviceInterface = new DeviceScreen(_Content);
                IntanciateDialog();
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Android accepts RequestFeature only before content is added to the window. This must
        /// therefore run before Propertices calls SetContentView; otherwise it throws, and the
        /// catch discards the exception.
        /// </summary>
        protected void IntanciateDialog()
        {
            try
            {
                _dialog.Window.RequestFeature(WindowFeatures.NoTitle);
            }
            catch (Exception es) { es.Message.ToString(); }
        }
        public event EventHandler NewRegistraion;
        public event EventHandler ExitingRegistraion;

        /// <summary>
        /// Builds the view tree and installs it with SetContentView; call it before
        /// PresentClassicDoubleAlert. The string parameters NewRegistraion and ExitingRegistraion
        /// hide the events of the same names inside this method, so here they are button captions.
        /// Calling this again replaces the content with new buttons wired to the same handlers.
        /// </summary>
        public void Propertices(string Title, string Message, string NewRegistraion, string ExitingRegistraion, Drawable Icon)
        {
            try
            {

                // Rounded white background for the outer layout; GradientDrawable corner radii are
                // in pixels.
                GradientDrawable st1 = new GradientDrawable();
                st1.SetCornerRadius(15);
                st1.SetColor(Android.Graphics.Color.White);
                st1.SetSize(-1, -1);

                var LL = new LinearLayout(_Content);
                var ViewController = new ViewCreator(_Content);
                var ButtonController = new ButtonCreator(_Content);
                var LabelController = new DisplayCreator(_Content);
                ViewController.CreateStandardLinearLayout(LL, Orientation.Vertical, 1, -1, -1, new int[] { 0, 0, 0, 0 }, new int[] { 0, 0, 0, 0 }, Android.Graphics.Color.Transparent, 0);
                LL.Background = st1;
                // HeaderView first holds the title and message. It is attached to LL before the
                // field is reassigned below, so the reassignment does not detach it.
                HeaderView = new LinearLayout(_Content);


                HeaderView.SetBackgroundResource(Resource.Drawable.Alert_Header_shape_two);
                LL.AddView(ViewController.CreateStandardLinearLayout(HeaderView, Orientation.Vertical, 1, -1, -2, new int[] { 5, 5, 5, 5 }, new int[] { 0, 0, 0, 0 }, Android.Graphics.Color.White, 0));
                HeaderView.AddView(LabelController.SetSubStandardTextView(new TextView(_Content), TextTypes.Bold, -1, -2, new int[] { 0, 0, 0, 0 }, new int[] { 15, 15, 15, 15 }, Android.Graphics.Color.Black, 21, Android.Graphics.Color.Transparent, 0, Title, TextAlignment.Center, PaintFlags.LinearText, GravityFlags.Start));
                HeaderView.AddView(LabelController.SetSubStandardTextView(new TextView(_Content), TextTypes.Bold, -1, -2, new int[] { 0, 5, 0, 0 }, new int[] { 15, 10, 15, 10 }, Android.Graphics.Color.Black, 16, Android.Graphics.Color.Transparent, 0, Message, TextAlignment.Center, PaintFlags.LinearText, GravityFlags.Start));



                // The field is reused for the button row. The row is added to LL after the header,
                // so the buttons appear below the text.
                HeaderView = new LinearLayout(_Content);
                HeaderView.BaselineAligned = false;
                HeaderView.SetGravity(GravityFlags.Center);

                HeaderView.SetBackgroundResource(Resource.Drawable.Lower_alert_shape);

                LL.AddView(ViewController.CreateStandardLinearLayout(HeaderView, Orientation.Vertical, 1, -1, -2, new int[] { 5, 5, 5, 10 }, new int[] { 0, 5, 0, 0 }, Android.Graphics.Color.White, 0));

                GradientDrawable st2 = new GradientDrawable();
                st2.SetColor(Android.Graphics.Color.Red);
                st2.SetStroke(0, Android.Graphics.Color.DarkRed);
                st2.SetCornerRadius(15);


                // The background is assigned after CreateSubStandardButton, so the red rounded
                // shape replaces any background that helper set.
                Button btnRegNew = new Button(_Content);
                HeaderView.AddView(ButtonController.CreateSubStandardButton(btnRegNew, ButtonTypes.Bold, -2, -2, new int[] { 14, 10, 14, 5 }, new int[] { 93, -10, 93, -10 }, NewRegistraion, 16, Android.Graphics.Color.White, Android.Graphics.Color.Blue, 0));

                btnRegNew.Gravity = GravityFlags.Center;
                btnRegNew.Focusable = false;
                btnRegNew.Background = st2;
                btnRegNew.Click += DissmissNewRegistraion;


                GradientDrawable st3 = new GradientDrawable();
                st3.SetColor(Android.Graphics.Color.Blue);
                st3.SetStroke(0, Android.Graphics.Color.DarkBlue);
                st3.SetCornerRadius(15);


                // Added after btnRegNew in a vertical row, so it sits below it. Its blue shape
                // likewise overrides the helper's background.
                Button btnExRegister = new Button(_Content);
                HeaderView.AddView(ButtonController.CreateSubStandardButton(btnExRegister, ButtonTypes.Bold, -2, -2, new int[] { 14, 5, 14, 10 }, new int[] { 76, -10, 76, -10 }, ExitingRegistraion, 16, Android.Graphics.Color.White, Android.Graphics.Color.Blue, 0));

                btnExRegister.Gravity = GravityFlags.Center;
                btnExRegister.Background = st3;
                btnExRegister.Focusable = false;
                btnExRegister.Click += DissmissExitingRegistraion;



                // Content is set last, once all children are in place. If any step above throws,
                // the catch skips this call.
                _dialog.SetContentView(LL);
            }
            catch (Exception ert)
            {
                var ErrorMessage = ert.Message;
            }
        }

        /// <summary>
        /// Shows the dialog without checking the shared alert flag, so it can appear while a
        /// ClassicDoubleAlert is up.
        /// </summary>
        public void PresentClassicDoubleAlert()
        {
            try
            {
                _dialog.Show();
            }
            catch (Exception ) { }
        }

        /// <summary>
        /// Raises the event with a null sender and null arguments, so subscribers cannot rely on
        /// either parameter. It then hides the dialog. Hide keeps the dialog and its content, so a
        /// later PresentClassicDoubleAlert shows the same buttons again.
        /// </summary>
        void DissmissExitingRegistraion(object sender, EventArgs e)
        {
            try
            {
                if (ExitingRegistraion != null)
                {
                    ExitingRegistraion.Invoke(null, null);
                }
                _dialog.Hide();
            }
            catch (Exception err) { }
        }
        void DissmissNewRegistraion(object sender, EventArgs e)
        {
            try
            {
                if (NewRegistraion != null)
                {
                    NewRegistraion.Invoke(null, null);
                }
                _dialog.Hide();
            }
            catch (Exception err) { }
        }

    }

    /// <summary>
    /// Places two buttons side by side and coordinates with the static
    /// UIValidateAlert.IsAlertPresented flag.
    /// </summary>
    public class ClassicDoubleAlert
    {
        DeviceScreen _DeviceInterface;
        Dialog _dialog;
        readonly Activity _Content;
        LinearLayout HeaderView;

        public ClassicDoubleAlert(Activity Content)
        {
            _Content = Content;
            _dialog = new Dialog(_Content);
            _DeviceInterface = new DeviceScreen(_Content);
            IntanciateDialog();

        }

        /// <summary>
        /// Besides removing the title, subscribes to DismissEvent and CancelEvent so the shared
        /// flag is also cleared when the dialog closes other than by its buttons, such as being
        /// cancelled with back. Without this, the flag would stay set and every later
        /// PresentClassicDoubleAlert would be refused.
        /// </summary>
        protected void IntanciateDialog()
        {
            try
            {
                _dialog.Window.RequestFeature(WindowFeatures.NoTitle);
                _dialog.DismissEvent += (object e, EventArgs c) =>
                {
                    UIValidateAlert.IsAlertPresented = false;
                };
                _dialog.CancelEvent += (object e, EventArgs c) =>
                {
                    UIValidateAlert.IsAlertPresented = false;
                };
            }
            catch (Exception es) { es.Message.ToString(); }
        }

        /// <summary>
        /// CancelRight is raised by btnRight, and CloseLeft by btnLeft.
        /// </summary>
        public event EventHandler CancelRight;
        public event EventHandler CloseLeft;

        /// <summary>
        /// Same layout as ClassicChooseDialog, except the button row is horizontal and
        /// right-aligned. LeftBtn and RightBtn are only captions.
        /// </summary>
        public void Propertices(string Title, string Message, string LeftBtn, string RightBtn, Drawable Icon = null)
        {
            try
            {

                GradientDrawable st1 = new GradientDrawable();
                st1.SetCornerRadius(15);
                st1.SetColor(Android.Graphics.Color.White);
                st1.SetSize(-1, -1);

                var LL = new LinearLayout(_Content);
                var ViewController = new ViewCreator(_Content);
                var ButtonController = new ButtonCreator(_Content);
                var LabelController = new DisplayCreator(_Content);
                ViewController.CreateStandardLinearLayout(LL, Orientation.Vertical, 1, -1, -1, new int[] { 0, 0, 0, 0 }, new int[] { 0, 0, 0, 0 }, Android.Graphics.Color.Transparent, 0);
                LL.Background = st1;
                HeaderView = new LinearLayout(_Content);


                HeaderView.SetBackgroundResource(Resource.Drawable.Alert_Header_shape_two);
                LL.AddView(ViewController.CreateStandardLinearLayout(HeaderView, Orientation.Vertical, 1, -1, -2, new int[] { 5, 5, 5, 5 }, new int[] { 0, 0, 0, 0 }, Android.Graphics.Color.White, 0));
                HeaderView.AddView(LabelController.SetSubStandardTextView(new TextView(_Content), TextTypes.Bold, -1, -2, new int[] { 0, 0, 0, 0 }, new int[] { 15, 15, 15, 15 }, Android.Graphics.Color.Black, 21, Android.Graphics.Color.Transparent, 0, Title, TextAlignment.Center, PaintFlags.LinearText, GravityFlags.Start));
                HeaderView.AddView(LabelController.SetSubStandardTextView(new TextView(_Content), TextTypes.Bold, -1, -2, new int[] { 0, 0, 0, 0 }, new int[] { 15, 5, 15, 5 }, Android.Graphics.Color.Black, 15, Android.Graphics.Color.Transparent, 0, Message, TextAlignment.Center, PaintFlags.LinearText, GravityFlags.Start));



                // Reused for the button row; the title panel stays attached to LL.
                HeaderView = new LinearLayout(_Content);


                HeaderView.SetBackgroundResource(Resource.Drawable.Lower_alert_shape);

                LL.AddView(ViewController.CreateStandardLinearLayout(HeaderView, Orientation.Horizontal, 1, -1, -2, new int[] { 5, 5, 5, 5 }, new int[] { 0, 5, 0, 0 }, Android.Graphics.Color.White, 0));

                HeaderView.BaselineAligned = false;
                HeaderView.SetGravity(GravityFlags.Right);


                // btnRight is added before btnLeft, and a LinearLayout places children in the
                // order added, so the button captioned RightBtn comes first in the row.
                Button btnRight = new Button(_Content);
                HeaderView.AddView(ButtonController.CreateSubStandardButton(btnRight, ButtonTypes.Bold, -2, -2, new int[] { 5, 10, 15, 10 }, new int[] { 20, -5, 20, -5 }, RightBtn, 16, Android.Graphics.Color.White, Android.Graphics.Color.Blue, 0));
                // Set after the helper call, so this shape replaces any background the helper
                // applied.
                btnRight.SetBackgroundResource(Resource.Drawable.Button_shape_alert_registration);

                Button btnLeft = new Button(_Content);
                HeaderView.AddView(ButtonController.CreateSubStandardButton(btnLeft, ButtonTypes.Bold, -2, -2, new int[] { 5, 10, 15, 10 }, new int[] { 20, -5, 20, -5 }, LeftBtn, 16, Android.Graphics.Color.White, Android.Graphics.Color.Blue, 0));

                btnLeft.SetBackgroundResource(Resource.Drawable.Button_shape_alert_registration);
                btnLeft.Focusable = false;
                btnLeft.Click += DissmissClassicDoubleAlertLeft;
                btnRight.Focusable = false;
                btnRight.Click += DissmissClassicDoubleAlertRight;
                _dialog.SetContentView(LL);
            }
            catch (Exception ert)
            {
                var ErrorMessage = ert.Message;
            }
        }

        /// <summary>
        /// If the shared flag is already set, by this alert or any other that uses it, the call
        /// does nothing and the request is not queued. The flag is set before Show, so a second
        /// call during showing is also turned away.
        /// </summary>
        public void PresentClassicDoubleAlert()
        {
            try
            {
				if(!UIValidateAlert.IsAlertPresented)
				{
                    UIValidateAlert.IsAlertPresented = true;
					_dialog.Show();
				}
            }
            catch (Exception ert) { }
        }

        /// <summary>
        /// Hide does not raise DismissEvent, so the flag has to be cleared here directly. The event
        /// runs first, with null sender and arguments, while the flag is still set. A handler that
        /// tries to present another alert is therefore refused.
        /// </summary>
        void DissmissClassicDoubleAlertLeft(object sender, EventArgs e)
        {
            try
            {
                if (CloseLeft != null)
                {
                    CloseLeft.Invoke(null, null);
                }
                UIValidateAlert.IsAlertPresented = false;
                _dialog.Hide();
            }
            catch (Exception ert) { }
        }
        /// <summary>
        /// Mirrors the left handler for CancelRight, in the same order: event, flag reset, then
        /// Hide.
        /// </summary>
        void DissmissClassicDoubleAlertRight(object sender, EventArgs e)
        {
            try
            {
                if (CancelRight != null)

                {
                    CancelRight.Invoke(null, null);
                }
                UIValidateAlert.IsAlertPresented = false;
                _dialog.Hide();
            }
            catch (Exception ert) { }
        }

    }
}
