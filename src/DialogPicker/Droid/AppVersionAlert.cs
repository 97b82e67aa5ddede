/*
 * Builds and shows a single-button update dialog, and defines a plain bus picker model. The
 * constructor creates the Dialog and drops its title bar. Propertices then builds the view tree: a
 * white rounded card, a title header, one numbered line per description entry and a row with one
 * button. The content view is set last. PresentClassicDoubleAlert shows the dialog. The button, or
 * a direct call to the public dismiss method, raises CancelRight and hides the dialog. Each step
 * catches its own exceptions, so a failure leaves the dialog partly built or unshown, with no
 * error reaching the caller.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;
using InterfaceCreator.Droid;
using Validation.Droid;
using static Android.Views.ViewGroup;

namespace DialogPicker.Droid
{
    public class AppVersionAlert
    {
        /// <summary>
        /// Created once in the constructor and reused. Dismissal hides it rather than disposing of
        /// it, so PresentClassicDoubleAlert can show it again.
        /// </summary>
        Dialog _dialog;
        readonly Activity _Content;
        /// <summary>
        /// First holds the title header and is later reassigned to the button row, so after
        /// Propertices it refers to the row.
        /// </summary>
        LinearLayout HeaderView;

        public AppVersionAlert(Activity Content)
        {
            try
            {
                _Content = Content;
                _dialog = new Dialog(_Content);
                // Runs before any content is set, because Android accepts RequestFeature only
                // before a window's content is added.
                IntanciateDialog();

            }
            catch (Exception e)
            {

            }
        }

        protected void IntanciateDialog()
        {
            try
            {
                _dialog.Window.RequestFeature(WindowFeatures.NoTitle);
            }
            catch (Exception e)
            {
                var m = e.Message;
            }


        }

        /// <summary>
        /// Raised when the button is tapped or the public dismiss method is called, always before
        /// the dialog hides.
        /// </summary>
        public event EventHandler CancelRight;
        public void Propertices(string Title = "Update Available", string Message = "", string Line = "", Drawable Icon = null, List<string> DescriptionList = null)
        {
            try
            {

                var runninglineargradientBackground = new GradientDrawable();
                runninglineargradientBackground.SetCornerRadius(5);
                runninglineargradientBackground.SetColor(Color.White);
                runninglineargradientBackground.SetSize(LayoutParams.MatchParent, LayoutParams.WrapContent);

                // The root card: every later view is added into it, in order from top to bottom.
                var lstandardLinearLayoutX = new LinearLayout(_Content);
                new ViewCreator(_Content).CreateStandardLinearLayout(lstandardLinearLayoutX, Orientation.Vertical, 1, LayoutParams.MatchParent, LayoutParams.WrapContent, new[] { 0, 0, 0, 0 },
                    new[] { 0, 0, 0, 0 }, Color.Transparent, 0);
                lstandardLinearLayoutX.Background = runninglineargradientBackground;

                HeaderView = new LinearLayout(_Content);
                HeaderView.SetBackgroundResource(Resource.Drawable.mainccc);
                lstandardLinearLayoutX.AddView(new ViewCreator(_Content).CreateStandardLinearLayout(HeaderView, Orientation.Vertical, 1, LayoutParams.MatchParent, LayoutParams.WrapContent, new[] { 5, 5, 5, 5 },
                    new[] { 0, 0, 0, 0 }, Color.White, 0));

                HeaderView.AddView(new DisplayCreator(_Content).SetSubStandardTextView(new TextView(_Content), 3, LayoutParams.MatchParent, LayoutParams.WrapContent, new[] { 0, 0, 0, 0 },
                    new[] { 15, 15, 15, 8 }, Color.Black, 18, Color.Transparent, 0, Title, Android.Views.TextAlignment.Center, PaintFlags.LinearText, GravityFlags.Start));

                var detailswindow = new LinearLayout(_Content);
                detailswindow.BaselineAligned = false;
                detailswindow.SetGravity(GravityFlags.Left);
                new ViewCreator(_Content).CreateStandardLinearLayout(detailswindow, Orientation.Vertical, 9084, LayoutParams.MatchParent, LayoutParams.WrapContent, new[] { 5, 5, 5, 10 },
                    new[] { 0, 0, 0, 0 }, Color.Transparent, 0);

                // A 1-based counter. With entries "A" and "B", the texts become "1 A" and "2 B",
                // and the number passed with each is 907 and then 908.
                var namebuttonendcodeindee = 0;
                // With a null list, the details area is still added but stays empty.
                if (DescriptionList != null)
                {
                    foreach (var name in DescriptionList)
                    {
                        namebuttonendcodeindee = namebuttonendcodeindee + 1;
                        detailswindow.AddView(new DisplayCreator(_Content).SetSubStandardTextView(new TextView(_Content), 906 + namebuttonendcodeindee, LayoutParams.MatchParent, LayoutParams.WrapContent, new[] { 0, 0, 0, 0 },
                            new[] { 15, 5, 15, 5 }, Color.ParseColor("#000000"), 15, Color.Transparent, 0, namebuttonendcodeindee + " " + name.ToString(), Android.Views.TextAlignment.Gravity, PaintFlags.LinearText, GravityFlags.Left));
                    }
                }
                lstandardLinearLayoutX.AddView(detailswindow);

                // A new layout replaces the header reference here; the title view built above
                // stays in the card.
                HeaderView = new LinearLayout(_Content);
                HeaderView.BaselineAligned = false;
                HeaderView.SetGravity(GravityFlags.Center);
                HeaderView.SetBackgroundResource(Resource.Drawable.mainblackl);
                lstandardLinearLayoutX.AddView(new ViewCreator(_Content).CreateStandardLinearLayout(HeaderView, Orientation.Horizontal, 1, LayoutParams.MatchParent, LayoutParams.WrapContent, new[] { 70, 15, 70, 5 },
                    new[] { 0, 0, 0, 0 }, Color.White, 0));

                var transparentgradientBackgroundx = new GradientDrawable();
                transparentgradientBackgroundx.SetColor(Color.Transparent);
                transparentgradientBackgroundx.SetStroke(0, Color.Transparent);
                transparentgradientBackgroundx.SetCornerRadius(0);
                transparentgradientBackgroundx.SetShape(ShapeType.Rectangle);

                var yesbackBtn = new Button(_Content);
                HeaderView.AddView(new ButtonCreator(_Content).CreateSubStandardButton(yesbackBtn, 9, LayoutParams.WrapContent, LayoutParams.WrapContent,
                    new[] { 0, 10, 0, 10 }, new[] { 18, -5, 18, -5 }, Line, 15, Color.OrangeRed, Color.Blue, 0));
                yesbackBtn.Gravity = GravityFlags.Center;
                yesbackBtn.Background = transparentgradientBackgroundx;
                yesbackBtn.Focusable = false;
                // Wires the tap to the private overload, which passes the button as sender. Each
                // Propertices call builds a new button, so handlers do not pile up on one button.
                yesbackBtn.Click += DissmissClassicDoubleAlertRight;

                // Setting the content last means a failure part-way through leaves the previous
                // content, if any, in place.
                _dialog.SetContentView(lstandardLinearLayoutX);
            }
            catch (Exception e)
            {
                var m = e.Message;
            }

        }

        /// <summary>
        /// SmartAppVersion's names. The dialog has one button, the right one, so CancelLeftText
        /// takes Message's place and is not shown; AppImageResource, a drawable id, stands for
        /// the unused Icon.
        /// </summary>
        public void Propertices(string AlertDialogTitle, string CancelLeftText, string CancelRightText, int? AppImageResource, List<string> DescriptionList)
        {
            Propertices(Title: AlertDialogTitle, Message: CancelLeftText, Line: CancelRightText, Icon: null, DescriptionList: DescriptionList);
        }

        public void PresentClassicDoubleAlert()
        {
            try
            {
                _dialog.Show();
            }
            catch (Exception e)
            {

            }

        }

        /// <summary>
        /// Raises CancelRight with a null sender and null args, then hides the dialog. If a
        /// subscriber throws, the catch skips Hide. Only this path resets
        /// UIValidateAlert.IsAlertPresented.
        /// </summary>
        public void DissmissClassicDoubleAlertRight()
        {
            try
            {

                if(CancelRight!=null)
                CancelRight(null, null);

                _dialog.Hide();
                UIValidateAlert.IsAlertPresented = false;
            }
            catch (Exception e)
            {

            }
        }

        /// <summary>
        /// The tap path: it passes the real sender and args on, hides the dialog and leaves
        /// IsAlertPresented unchanged.
        /// </summary>
        void DissmissClassicDoubleAlertRight(object sender, EventArgs e)
        {
            try
            {

                if (CancelRight != null)
                    CancelRight(sender, e);

                _dialog.Hide();
            }
            catch (Exception ee)
            {

            }
        }
    }

    /// <summary>
    /// Bus choice data for a picker; the id and seat count are doubles, and the rest are display
    /// strings.
    /// </summary>
    public class ClassicBusPickerModel
    {
        public double BusId { get; set; }
        public string BusDisplayName { get; set; }
        public string BusDisplayImage { get; set; }
        public string BusTravelling { get; set; }
        public string BusFacilities { get; set; }
        public double BusAvailableSeats { get; set; }
        public string BusSeatImage { get; set; }
        public string BusDepating { get; set; }
        public string BusDepatingImage { get; set; }
        public string BusFee { get; set; }
    }
}
