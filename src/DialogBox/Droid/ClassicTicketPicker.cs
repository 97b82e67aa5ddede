/*
 * Shows a counter dialog for picking a number of child tickets. Propertices builds four rows: a
 * title bar, an age-range caption from the settings model, a vertical stack of minus, count and
 * plus buttons, and a bottom button. The click lambdas and callers share SelectedTickets, which
 * starts at 0. Minus stops it at 0, and plus stops it at MaxNChildDiscount, which is parsed on
 * every plus click. The bottom button raises ExitingRegistraion and then hides the dialog.
 * Propertices must run before PresentClassicDoubleAlert, since it is the only place that sets the
 * content view.
 */
using System;
using ApiServiceModel.Shared;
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
    public class ClassicTicketPicker
    {
        private DeviceScreen _DeviceInterface;
        private Android.App.Dialog _dialog;
        private readonly Activity _Content;
        private ClassicGeneralSettingsModel PickerSettings { get; set; }
        LinearLayout HeaderView;

        public event EventHandler NewRegistraion;
        public event EventHandler ExitingRegistraion;
        /// <summary>
        /// Propertices does not reset this, so the count carries over if the picker is rebuilt. If
        /// a caller sets it to null, plus and minus leave it null and the display shows an empty
        /// string.
        /// </summary>
        public int? SelectedTickets = 0;

        public ClassicTicketPicker(Activity Content)
        {
            try
            {
                _Content = Content;
                _dialog = new Android.App.Dialog(_Content);
                _DeviceInterface = new DeviceScreen(_Content);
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
                _dialog.OnBackPressed();
            }
            catch (System.Exception ex)
            {
                string Message = ex.Message; ;
            }
        }


        /// <summary>
        /// PickerSettings.data must be non-null and supply ChildAgeStart, ChildAgeEnd and
        /// MaxNChildDiscount. If data is null, building the caption throws, and the catch leaves no
        /// content view set.
        /// </summary>
        public void Propertices(string Title, string Message, string ButtonName, ClassicGeneralSettingsModel PickerSettings)
        {
            try
            {
                // The plus handler reads the same settings object through the captured parameter,
                // so changes to it after this call are seen on later clicks.
                this.PickerSettings = PickerSettings;

                Android.Graphics.Drawables.GradientDrawable gradientDrawable = new Android.Graphics.Drawables.GradientDrawable();
                gradientDrawable.SetCornerRadius(15);
                gradientDrawable.SetColor((int)Android.Graphics.Color.White);
                gradientDrawable.SetSize(-2, -2);

                LinearLayout MainLayout = new LinearLayout(_Content);
                Button ViewResult = new Button(_Content);
                Button btnPlus = new Button(_Content);
                Button btnminus = new Button(_Content);
                Button exist = new Button(_Content);
                ViewCreator _ViewCreator = new ViewCreator(_Content);

                _ViewCreator.CreateStandardLinearLayout(MainLayout, Orientation.Vertical,
                    1, -2, -2, new int[] { 0, 0, 0, 0 }, new int[] { 0, 0, 0, 0 }, Color.Transparent, 0);


                MainLayout.Background = gradientDrawable;

                Color Colorxtheam = Color.ParseColor("#065b98");

                HeaderView = new LinearLayout(_Content);

                HeaderView.SetBackgroundResource(Resource.Drawable.TopedgesWhite);
                _ViewCreator = new ViewCreator(_Content);

                // This is the title bar. It gets the colour parsed just above, and the title is
                // drawn in white at size 15.
                MainLayout.AddView(_ViewCreator.CreateStandardLinearLayout(HeaderView, Orientation.Vertical,
                    1, -1, -2, new int[] { 0, 0, 0, 0 }, new int[] { 10, 10, 10, 10 }, Colorxtheam, 0));

                DisplayCreator _DisplayCreator = new DisplayCreator(_Content);

                HeaderView.AddView(_DisplayCreator.SetSubStandardTextView(new TextView(_Content), 3, -1, -2, new
              int[] { 0, 0, 0, 0 }, new int[] { 40, 5, 40, 5 }, Android.Graphics.Color.White,
                      (int?)15, Color.Transparent, (int?)0,
                    Title, TextAlignment.Center, PaintFlags.LinearText, GravityFlags.Start));

                // This lighter colour is used for the caption row and the bottom row.
                Colorxtheam = Color.ParseColor("#f1eeee");

                HeaderView = new LinearLayout(_Content);

                HeaderView.SetBackgroundResource(Resource.Drawable.TopedgesWhite);
                _ViewCreator = new ViewCreator(_Content);

                MainLayout.AddView(_ViewCreator.CreateStandardLinearLayout(HeaderView, Orientation.Vertical,
                    11222, -1, -2, new int[] { 0, 0, 0, 0 }, new int[] { 50, 3, 50, 3 }, Colorxtheam, 0));


                _DisplayCreator = new DisplayCreator(_Content);

                // The caption joins the two age values as stored. For example, "2" and "11" give
                // "2 to 11 years old".
                HeaderView.AddView(_DisplayCreator.SetSubStandardTextView(new TextView(_Content), 3332, -1, -2, new
              int[] { 0, 0, 0, 0 }, new int[] { 2, 6, 2, 6 }, Android.Graphics.Color.DarkGray,
                      (int?)13, Color.Transparent, (int?)0,
                     PickerSettings.data.ChildAgeStart + " to " + PickerSettings.data.ChildAgeEnd + " years old", TextAlignment.Center, PaintFlags.LinearText, GravityFlags.Center));


                // The counter row is requested with vertical orientation, so minus, count and plus
                // stack from top to bottom in that order of AddView.
                HeaderView = new LinearLayout(_Content);

                HeaderView.BaselineAligned = false;
                HeaderView.SetGravity(GravityFlags.Left);
                HeaderView.SetBackgroundResource(Resource.Drawable.TopedgesWhite);
                _ViewCreator = new ViewCreator(_Content);

                MainLayout.AddView(_ViewCreator.CreateStandardLinearLayout(HeaderView, Orientation.Vertical,
                    190, -1, -2, new int[] { 0, 0, 0, 0 }, new int[] { 50, 0, 50, 0 }, Color.Transparent, 0));

                // The count display gets a transparent fill framed by a 1-pixel stroke, replacing
                // its creator-set background.
                GradientDrawable gradientDrawable2 = new GradientDrawable();
                gradientDrawable2.SetColor(Color.Transparent);
                gradientDrawable2.SetStroke(1, Color.ParseColor("#f2f1f1"));
                gradientDrawable2.SetCornerRadius(0);

                ButtonCreator _ButtonCreator = new ButtonCreator(_Content);

                HeaderView.AddView(_ButtonCreator.CreateSubStandardButtonv1(btnminus, 511, -1, -2
                     , new int[] { 0, 0, 0, 0 }, new int[] { 50, 0, 50, 0 }, "-",
                     45, Color.Gray, Color.Transparent, (int?)0, GravityFlags.Center));

                btnminus.Gravity = GravityFlags.Center;
                _ButtonCreator = new ButtonCreator(_Content);
                // ViewResult is a Button used only as the count display. Its initial "0" matches
                // the starting SelectedTickets.
                HeaderView.AddView(_ButtonCreator.CreateSubStandardButtonv1(ViewResult, 512, -1, -2, new int[]
                   { 0, 0, 0, 0 }, new int[] { 10, 0, 10, 0 }, "0",
                    60, Android.Graphics.Color.Black, Android.Graphics.Color.Transparent
                    , (int?)0, GravityFlags.Center));


                ViewResult.Gravity = GravityFlags.Center;
                ViewResult.Background = gradientDrawable2;

                _ButtonCreator = new ButtonCreator(_Content);
                HeaderView.AddView(_ButtonCreator.CreateSubStandardButtonv1(btnPlus, 513, -1, -2, new int[] { 0, 0, 0, 0 }, new int[] { 50, 0, 50, 0 }, "+",
                 45, Color.Gray, Color.Transparent, (int?)0, GravityFlags.Center));

                btnPlus.Gravity = GravityFlags.Center;

                // The limit is checked by equality. With MaxNChildDiscount "3", clicks raise the
                // count to 1, 2 and 3, and a fourth click shows the toast and leaves it at 3.
                btnPlus.Click += (s, e) =>
                {
                    if (this.SelectedTickets == int.Parse(PickerSettings.data.MaxNChildDiscount))
                    {
                        Toast.MakeText(_Content, "Maximum number of child seats exceeded", ToastLength.Short).Show();
                    }
                    else
                    {
                        this.SelectedTickets++;
                    }
                   
                    // The text is refreshed on both branches, so the display always matches
                    // SelectedTickets.
                    ViewResult.Text = SelectedTickets.ToString();
                };

                // The count never goes below 0. From 1, one click gives 0, and further clicks keep
                // it at 0 and rewrite "0".
                btnminus.Click += (s, e) =>
                {

                    if (SelectedTickets != 0)
                    {
                        this.SelectedTickets--;
                    }
                    ViewResult.Text = SelectedTickets.ToString();
                };

               

                Colorxtheam = Color.ParseColor("#f1eeee");

                HeaderView = new LinearLayout(_Content);
                HeaderView.BaselineAligned = false;
                HeaderView.SetGravity(GravityFlags.Left);
                HeaderView.SetBackgroundResource(Resource.Drawable.LastRowWhiteroundegde);
                _ViewCreator = new ViewCreator(_Content);

                MainLayout.AddView(_ViewCreator.CreateStandardLinearLayout(HeaderView, Orientation.Vertical,
                    1, -1, -2, new int[] { 0, 0, 0, 0 }, new int[] { 50, 0, 50, 0 }, Colorxtheam, 0));

                
                
                GradientDrawable gradientDrawable1 = new GradientDrawable();
                gradientDrawable1.SetColor(Color.Navy);
                gradientDrawable1.SetStroke(0, Color.Transparent);
                gradientDrawable1.SetCornerRadius(15);
                  ButtonCreator _ButtonCreator1 = new ButtonCreator(_Content);

                // The bottom button shows ButtonName and is the only control wired to close the
                // dialog.
                HeaderView.AddView(_ButtonCreator1.CreateSubStandardButtonv1(exist, 9, -1, -2, new int[] { 0, 0, 0, 0 }, new int[] { 10, 5, 10, 5 }, ButtonName,
                          13, Color.Navy, Color.Transparent, (int?)0, GravityFlags.Center));

                exist.Gravity = GravityFlags.Center;
                exist.Focusable = false;


                // Each Propertices call creates a new exist button, so this handler is attached
                // once per button.
                exist.Click += DissmissExitingRegistraion;
               

                // SetContentView runs last, so a failure anywhere above leaves the content from an
                // earlier call, or none.
                _dialog.SetContentView(MainLayout);

            }
            catch (System.Exception ex)
            {
                string a = ex.Message;
            }

        }


        /// <summary>
        /// No presented flag is checked here, so every call calls Show, even when content was never
        /// set.
        /// </summary>
        public void PresentClassicDoubleAlert()
        {
            try
            {
                _dialog.Show();
            }
            catch (System.Exception ex)
            {

            }

        }


        /// <summary>
        /// Subscribers are told before the dialog hides and get null sender and args, so they
        /// should read SelectedTickets from this instance.
        /// </summary>
        private void DissmissExitingRegistraion(object sender, EventArgs e)
        {
            try
            {
                if (ExitingRegistraion != null)
                {
                    ExitingRegistraion(null, null);
                }
                // Hide keeps the dialog and its counter state, so presenting it again shows the
                // same count.
                _dialog.Hide();

            }
            catch (System.Exception ex)
            {

            }

        }

        private void DissmissNewRegistraion(object sender, EventArgs e)
        {
            try
            {
                if (NewRegistraion != null)
                {
                    NewRegistraion(null, null);
                }
                _dialog.Hide();

            }
            catch (System.Exception ex)
            {

            }

        }
    }
}
