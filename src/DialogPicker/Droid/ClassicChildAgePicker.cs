/*
 * Shows a modal dialog where the user steps a child's age up or down between two bounds from the
 * settings model, then confirms it. The constructor creates the dialog and removes its title bar.
 * Propertices must be called next: it parses the bounds, builds the layout and wires the buttons,
 * and PresentClassicDoubleAlert then shows the dialog. The minus and plus handlers change the
 * public SelectedAge and rewrite the centre button's text. The confirm button raises
 * ExitingRegistraion and hides the dialog, so a subscriber can read SelectedAge from inside that
 * handler. Exceptions in each stage are caught and dropped.
 */
#region

using System;
using ApiServiceModel.Shared;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Media;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using DeviceInterface.Droid;
using InterfaceCreator.Droid;
using ObjectEvents.Droid;
using Button = Android.Widget.Button;
using Font = Android.Graphics.Typeface;
using Version = System.Version;

#endregion

namespace DialogPicker.Droid
{
    public class ClassicChildAgePicker
    {
        /// <summary>
        /// Activity that owns the dialog; it is the context for every view built in Propertices.
        /// </summary>
        private readonly Activity _Content;
        private DeviceScreen _DeviceInterface;
        private Dialog _dialog;
        private LinearLayout HeaderView;

        /// <summary>
        /// Kept so the click handlers can re-read ChildAgeStart and ChildAgeEnd on each tap; each
        /// call to Propertices replaces it.
        /// </summary>
        private ClassicGeneralSettingsModel PickerSettings { get; set; }

        public event EventHandler NewRegistraion;

        public event EventHandler ExitingRegistraion;
        /// <summary>
        /// Holds 0 until Propertices runs, then the parsed ChildAgeStart; after that only the minus
        /// and plus handlers change it.
        /// </summary>
        public double? SelectedAge = 0;

        /// <summary>
        /// Any exception from creating the dialog or DeviceScreen is swallowed, so later calls work
        /// on whatever fields were set before it.
        /// </summary>
        public ClassicChildAgePicker(Activity Content)
        {
            try
            {
                _Content = Content;
                _dialog = new Dialog(_Content);
                _DeviceInterface = new DeviceScreen(_Content);
                IntanciateDialog();
            }
            catch (Exception ex)
            {
            }
        }

        protected void IntanciateDialog()
        {
            try
            {
                // Android requires window features to be requested before SetContentView, so this
                // runs during construction rather than in Propertices.
                _dialog.Window.RequestFeature(WindowFeatures.NoTitle);
                _dialog.OnBackPressed();
            }
            catch (Exception ex)
            {
                var loga = ex.Message;
            }
        }

        public void Propertices(string Title, string Message, string ButtonName, ClassicGeneralSettingsModel PickerSettings)
        {
            try
            {
                this.PickerSettings = PickerSettings;
                // Parsed before any view is built: if ChildAgeStart is not a number, double.Parse
                // throws, the catch below discards it and the dialog gets no content view.
                SelectedAge = double.Parse(this.PickerSettings.data.ChildAgeStart);
                var background = new GradientDrawable();
                background.SetCornerRadius(15);
                background.SetColor(Color.White);
                background.SetSize(-2, -2);

                var mainLayoutList = new LinearLayout(_Content);

                Button ViewResult = new Button(_Content);
                Button add = new Button(_Content);
                Button remove = new Button(_Content);
                Button confirm = new Button(_Content);

                // The return value is ignored because the root is not added to another view; it
                // becomes the dialog's content at the end.
                new ViewCreator(_Content).CreateStandardLinearLayout(mainLayoutList, Orientation.Vertical, 1, -2, -2, new[] { 0, 0, 0, 0 }, new[] { 0, 0, 0, 0 }, Color.Transparent);

                mainLayoutList.Background = background;

                var bbag = Color.ParseColor("#065b98");

                var PopUp1stLayout = new LinearLayout(_Content);
                PopUp1stLayout.SetBackgroundResource(Resource.Drawable.SimpleViewBorder2px);

                mainLayoutList.AddView(new ViewCreator(_Content).CreateStandardLinearLayout(PopUp1stLayout, Orientation.Vertical, 1, -1, -2, new[] { 0, 0, 0, 0 }, new[] { 10, 10, 10, 10 }, bbag));

                // Title band shows the caller's Title in white on the header colour set just
                // above.
                PopUp1stLayout.AddView(new DisplayCreator(_Content).SetSubStandardTextView(new TextView(_Content), 3, -1, -2, new[] { 0, 0, 0, 0 }, new[] { 40, 5, 40, 5}, Color.White, 15, Color.Transparent, 0, Title, TextAlignment.Center, PaintFlags.LinearText, GravityFlags.Start));

                bbag = Color.ParseColor("#f1eeee");
                var PopUp2ndLayout = new LinearLayout(_Content);
                PopUp2ndLayout.SetBackgroundResource(Resource.Drawable.SimpleViewBorder2px);

                mainLayoutList.AddView(new ViewCreator(_Content).CreateStandardLinearLayout(PopUp2ndLayout, Orientation.Vertical, 11222, -1, -2, new[] { 0, 0, 0, 0 }, new int[] { 50, 3, 50, 3 }, bbag));
                // Range line is plain concatenation, e.g. start "3" and end "10" gives "3 to 10
                // years old".
                PopUp2ndLayout.AddView(new DisplayCreator(_Content).SetSubStandardTextView(new TextView(_Content), 3332, -1, -2, new[] { 0, 0, 0, 0 }, new[] { 2, 6, 2, 6 }, Color.DarkGray, 13, Color.Transparent, 0, this.PickerSettings.data.ChildAgeStart+" to "+this.PickerSettings.data.ChildAgeEnd + " years old", TextAlignment.Center, PaintFlags.LinearText, GravityFlags.Center));


                LinearLayout OptionLayout = new LinearLayout(_Content);
                OptionLayout.BaselineAligned = false;
                OptionLayout.SetGravity(GravityFlags.Left);
                OptionLayout.SetBackgroundResource(Resource.Drawable.SimpleViewBorder2px);

                mainLayoutList.AddView(new ViewCreator(_Content).CreateStandardLinearLayout(OptionLayout, Orientation.Vertical, 190, -1, -2, new[] { 0, 0, 0, 0 }, new[] { 50, 0, 50, 0 }, Color.Transparent));

                GradientDrawable btnDrawa = new GradientDrawable();
                btnDrawa.SetColor((int)Color.Transparent);
                btnDrawa.SetStroke(1, Color.ParseColor("#f2f1f1"));
                btnDrawa.SetCornerRadius(0);

                // Stepper row in order minus, value, plus; the value is a button made by the same
                // creator, and a thin bordered drawable replaces its background afterwards.
                OptionLayout.AddView(new ButtonCreator(_Content).CreateSubStandardButtonv1(remove, 511, -1, -2, new[] { 0, 0, 0, 0 }, new[] { 50, 0, 50, 0 }, "-", 45, Color.Gray, Color.Transparent, 0, GravityFlags.Center));
                remove.Gravity = GravityFlags.Center;
                OptionLayout.AddView(new ButtonCreator(_Content).CreateSubStandardButtonv1(ViewResult, 512, -1, -2, new[] { 0, 0, 0, 0 }, new[] { 10, 0, 10, 0 }, this.PickerSettings.data.ChildAgeStart, 60, Color.Black, Color.Transparent, 0, GravityFlags.Center));
                ViewResult.Gravity = GravityFlags.Center;
                ViewResult.Background = btnDrawa;
                // Replaces the raw ChildAgeStart string given to the creator with the parsed
                // number, so "04" shows as "4".
                ViewResult.Text = SelectedAge.ToString();
                OptionLayout.AddView(new ButtonCreator(_Content).CreateSubStandardButtonv1(add, 513, -1, -2, new[] { 0, 0, 0, 0 }, new[] { 50, 0, 50, 0 }, "+", 45, Color.Gray, Color.Transparent, 0, GravityFlags.Center));
                add.Gravity = GravityFlags.Center;

                // Plus stops when another step would pass ChildAgeEnd; with start 2 and end 12
                // the values run 2, 3, ... 12 and a further tap shows the toast.
                add.Click += (s, e) =>
                {
                    // ChildAgeEnd is parsed with double.Parse on every tap, matching how
                    // ChildAgeStart is parsed.
                    if (SelectedAge + 1 <= double.Parse(this.PickerSettings.data.ChildAgeEnd))
                    { 
                        // The arithmetic is on double?, so each tap moves by exactly one from
                        // whatever start was parsed: start 2.5 and end 5 gives 2.5, 3.5, 4.5, and
                        // then 5.5 <= 5 fails.
                        SelectedAge = SelectedAge + 1;
                    }
                    else
                    {
                        Toast.MakeText(_Content, "Maximum child age exceeded", ToastLength.Short).Show();
                    }
                    // Text is rewritten even when the value did not change.
                    ViewResult.Text = SelectedAge.ToString();

                };
                remove.Click += (s, e) =>
                {
                    // Lower bound is re-parsed on each tap; at the start value, e.g. 3 with start
                    // 3, the check 2 >= 3 fails and the value stays as it is with no message,
                    // unlike the plus side.
                    if (SelectedAge - 1 >= double.Parse(this.PickerSettings.data.ChildAgeStart))
                    {
                        SelectedAge = SelectedAge - 1;
                    }

                    ViewResult.Text = SelectedAge.ToString();
                };
                bbag = Color.ParseColor("#f1eeee");
                PopUp1stLayout = new LinearLayout(_Content);
                PopUp1stLayout.BaselineAligned = false;
                PopUp1stLayout.SetGravity(GravityFlags.Left);
                PopUp1stLayout.SetBackgroundResource(Resource.Drawable.ResulstViewBorder);

                mainLayoutList.AddView(new ViewCreator(_Content).CreateStandardLinearLayout(PopUp1stLayout, Orientation.Vertical, 1, -1, -2, new[] { 0, 0, 0, 0 }, new int[] { 50, 0, 50, 0 }, bbag));

                btnDrawa = new GradientDrawable();
                btnDrawa.SetColor((int)Color.Navy);
                btnDrawa.SetStroke(0, Color.Transparent);
                btnDrawa.SetCornerRadius(15);

                PopUp1stLayout.AddView(new ButtonCreator(_Content).CreateSubStandardButtonv1(confirm, 9, -1, -2, new[] { 0, 0, 0, 0 }, new[] { 10, 5, 10, 5 }, ButtonName, 13, Color.Navy, Color.Transparent, 0, GravityFlags.Center));
                confirm.Gravity = GravityFlags.Center;
                confirm.Focusable = false;
                // Confirm is the only button in the layout that closes the dialog, and it goes
                // through the ExitingRegistraion path.
                confirm.Click += DissmissExitingRegistraion;
                // Set last so the content view includes every row added above.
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
                // Shows whatever content Propertices set; failures from Show are caught and
                // dropped.
                _dialog.Show();
            }
            catch (Exception ex)
            {
            }
        }

        #region dismiss message

        private void DissmissExitingRegistraion(object sender, EventArgs e)
        {
            try
            {
                if (ExitingRegistraion != null)
                {
                    // Raised with null sender and null args before hiding, so handlers run while
                    // the dialog is still visible and SelectedAge holds the confirmed value.
                    ExitingRegistraion(null, null);
                }
                _dialog.Hide();
            }
            catch (Exception ex)
            {
            }
        }

        private void DissmissNewRegistraion(object sender, EventArgs e)
        {
            try
            {
                if (NewRegistraion != null)
                {
                    // Same sequence as DissmissExitingRegistraion, but raises NewRegistraion.
                    NewRegistraion(null, null);
                }
                _dialog.Hide();
            }
            catch (Exception ex)
            {
            }
        }

        #endregion
    }
}
