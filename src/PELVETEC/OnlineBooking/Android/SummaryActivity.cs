/*
 * Shows a terms-and-conditions screen as a step between booking and payment. OnCreate reads a
 * booking model (as JSON) and a child count from the launching Intent's extras and runs two
 * settings loaders. CreateInterface then builds a header, a scrolling body and a bottom bar with
 * two buttons, and CreateEditFeild fills the body with numbered terms. The terms come from
 * UIValidation.TermsAndConditions when it is set, and from five fixed lines otherwise. "Process
 * Transaction" hands the same booking JSON and child count to PaymentMethodActivit under the same
 * extra keys, so both screens must agree on "RootPostFull" and "TotalChild".
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;
using Android.Locations;
using System.Net.Http;
using Newtonsoft.Json;
using Android.Graphics.Drawables;
using ApiServiceModel.Shared;
using Android.Graphics;
using Validation.Droid;
using DeviceInterface.Droid;
using DialogBox.Droid;
using InterfaceCreator.Droid;
using Image = Android.Widget.ImageView;
using System.Net.Http.Headers;

namespace PELVETEC.OnlineBooking.Android
{
    /// <summary>
    /// Locked to portrait. Keyboard, navigation and orientation changes are declared as handled by
    /// the activity itself, so Android does not recreate it and OnCreate does not run again for
    /// them. AdjustNothing keeps the soft keyboard from resizing the layout.
    /// </summary>
    [Activity(WindowSoftInputMode = SoftInput.AdjustNothing, ConfigurationChanges = ConfigChanges.Keyboard | ConfigChanges.KeyboardHidden | ConfigChanges.Navigation | ConfigChanges.Orientation, ScreenOrientation = ScreenOrientation.Portrait, Theme = "@style/Themes_ActionBarResizexxxx", Icon = "@drawable/Icon")]

    public class SummaryActivity : Activity
    {
        #region 'Declearation'

        private SingleViewDialogBox _SingleViewDialogBox;
        private DeviceScreen _DeviceInterface;
        /// <summary>
        /// Despite its name, Textcolor is also passed as the colour for the root and header layouts
        /// built in CreateInterface.
        /// </summary>
        Color Linecolor = Color.ParseColor("#efefef");// Line / Border Colour
        Color Textcolor = Color.ParseColor("#084698");// Text

        public List<ClassisPostBookingModel> PostFullBooking = new List<ClassisPostBookingModel>();
        public String[] BookingDetails = new string[80];
        /// <summary>
        /// Holds the booking read from the "RootPostFull" extra, and ContinuePressed serializes it
        /// again unchanged. It stays null when the extra is absent, and in that case the JSON text
        /// "null" is forwarded.
        /// </summary>
        public ClassisPostBookingModel PostBookingModel;
        /// <summary>
        /// Parsed from the "TotalChild" extra and forwarded as a double. It stays 0 when the extra
        /// is missing.
        /// </summary>
        private double TotalChild;
        List<ClassicSeatPickerModelReplacement> SelectedSeatsLooping = new List<ClassicSeatPickerModelReplacement>();
        #endregion
        /// <summary>
        /// The lifecycle overrides here and at OnDestroy only defer to the base class; no state is
        /// saved or released.
        /// </summary>
        public override void OnLowMemory()
        {
            base.OnLowMemory();
        }
        protected override void OnDestroy()
        {
            base.OnDestroy();
        }
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            _DeviceInterface = new DeviceScreen(this);
            _SingleViewDialogBox = new DialogBox.Droid.SingleViewDialogBox(this, false);

            try
            {
                // Intent.Extras is null if the activity was started without extras. The resulting
                // NullReferenceException lands in the catch below, which closes the screen.
                if (Intent.Extras.ContainsKey("RootPostFull"))
                {
                    // The extra is read with Get(...).ToString(), so it must have been stored as a
                    // JSON string for deserialization to succeed.
                    ClassisPostBookingModel Model = JsonConvert.DeserializeObject<ClassisPostBookingModel>(Intent.Extras.Get("RootPostFull").ToString());
                    PostBookingModel = new ClassisPostBookingModel();
                    PostBookingModel = Model;
                }
                if (Intent.Extras.ContainsKey("TotalChild"))
                {
                    string TotalChildString = Intent.Extras.Get("TotalChild").ToString();
                    // Double.Parse uses the current culture. For example, "2" becomes 2.0, while a
                    // non-numeric value throws and sends the user back through the catch below.
                    TotalChild = Double.Parse(TotalChildString);
                }

                // Both loaders run before CreateInterface, and an exception from either one also
                // ends in the catch below.
                new BookingSettingReady(this).LoadBookingReady();
                new LoadSettings(this).LoadBookingTrips();
                _DeviceInterface = new DeviceScreen(this);
                CreateInterface();
            }
            catch (Exception ex)
            {
                // Calls base.OnBackPressed rather than this class's override, so the exit
                // transition in OnBackPressed is not played on this path.
                base.OnBackPressed();
            }


        }

        /// <summary>
        /// Builds a vertical root (MainBody) holding three children in order: a header strip, a
        /// fixed-height scroll area and a bottom button bar. Exceptions are swallowed inside this
        /// method, so a failure leaves a partial or empty screen instead of returning to OnCreate's
        /// catch.
        /// </summary>
        public void CreateInterface()
        {
            // Later assigned to the Continue button, replacing the layout parameters the button
            // creator gave it.
            LinearLayout.LayoutParams MatchwMatchh = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.MatchParent);

            try
            {

                //Classic Components
                LinearLayout TopBorderLayout = new LinearLayout(this);
                Button BottomLinkButton = new Button(this);
                LinearLayout MainBody = new LinearLayout(this);
                ViewCreator viewCreator = new ViewCreator(this);
                DisplayCreator displayCreator;
                // MainBody is passed into the creator here, which sets it up as the root column
                // that the following AddView calls append to.
                LinearLayout TextBody = viewCreator.CreateStandardLinearLayout(MainBody, Orientation.Vertical, 1, ViewGroup.LayoutParams.MatchParent, LinearLayout.LayoutParams.MatchParent,
                            new int[] { 0, 0, 0, 0 }, new int[] { 0, 22, 0, 0 }, Textcolor);
                MainBody.SetFitsSystemWindows(true);
                MainBody.AddView(viewCreator.CreateStandardLinearLayout(TopBorderLayout, Orientation.Horizontal, 1, ViewGroup.LayoutParams.MatchParent, LinearLayout.LayoutParams.WrapContent,
                   new int[] { 0, 0, 0, 0 }, new int[] { 0, 15, 0, 25 }, Textcolor));
                TopBorderLayout.SetBackgroundResource(Resource.Drawable.PelvetecBackColour);
                displayCreator = new DisplayCreator(this);
                TopBorderLayout.AddView(displayCreator.SetSubStandardTextView(new TextView(this), 3, ViewGroup.LayoutParams.MatchParent, LinearLayout.LayoutParams.WrapContent, new int[] { 0, 0, 0, 0 }, new int[] { 10, 8, 10, 8 },
                    Textcolor: Color.White, TextSize: 20, BackColor: Color.Transparent,
                    StrokeWidth: 0, Text: "Terms and Conditions", Align: TextAlignment.Gravity, Flags: PaintFlags.LinearText, gravityFlags: GravityFlags.Center));

             

                // White fill with a 1-pixel light-gray border. It is assigned to the scroll view
                // after SetBackgroundColor, so this drawable is the background that remains.
                GradientDrawable drawable = new GradientDrawable();
                drawable.SetColor((int)Color.White);
                drawable.SetStroke(1, Color.LightGray);
              
                // Only element 1 of the returned array is used, as the scroll area's height.
                int[] sizeArray = new ClassicGlobalLayout().GlobalLayout(this, 100, 350);
                ScrollView ProductsScroll = new ScrollView(this);
                LinearLayout.LayoutParams scrollParams1 = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.MatchParent);
                scrollParams1.Height = sizeArray[1];
                scrollParams1.Width = LinearLayout.LayoutParams.MatchParent;
                scrollParams1.SetMargins(0, 0, 0, 0);
                ProductsScroll.LayoutParameters = scrollParams1;
                ProductsScroll.Id = 4;
                ProductsScroll.SetBackgroundColor(Color.White);
                ProductsScroll.ScrollBy(0, 0);
                ProductsScroll.ScrollTo(0, 0);
                ProductsScroll.ScrollBarStyle = ScrollbarStyles.InsideOverlay;
                MainBody.AddView(ProductsScroll);
                ProductsScroll.Background = drawable;


                LinearLayout _BodyView = new LinearLayout(this);
                // A ScrollView takes a single direct child, so _BodyView is that child and every
                // term view goes into it through CreateEditFeild.
                ProductsScroll.AddView(viewCreator.CreateStandardLinearLayout(_BodyView, Orientation.Vertical, 4, ViewGroup.LayoutParams.MatchParent, LinearLayout.LayoutParams.WrapContent,
                     new int[] { 0, 0, 0, 0 }, new int[] { 0, 0, 0, 60 }, Color.White));
                LinearLayout BottomLayout = new LinearLayout(this);
                BottomLayout.BaselineAligned = false;
                BottomLayout.SetGravity(GravityFlags.Left);
                MainBody.AddView(viewCreator.CreateStandardLinearLayout(BottomLayout, Orientation.Horizontal, 105, ViewGroup.LayoutParams.MatchParent, LinearLayout.LayoutParams.MatchParent,
                      new int[] { 0, 0, 0, 0 }, new int[] { 0, 0, 0, 0 }, Color.White));

                #region 'Go Back'

                Button Backbutton = new Button(this);
                ButtonCreator buttonCreator = new ButtonCreator(this);

                // The "Go Back" button is the BottomLinkButton instance created at the top of the
                // method, sized to wrap its content.
                BottomLayout.AddView(buttonCreator.CreateSubStandardButton(BottomLinkButton, 9, LinearLayout.LayoutParams.WrapContent, LinearLayout.LayoutParams.MatchParent,
           new int[] { 0, 0, 0, 0 }, new int[] { 20, 10, 20, 10 },
           "Go Back", 15, BackColor: Color.ParseColor("#0c7dce"), StrokeColor: Color.Transparent, StrokeWidth: 0));
                BottomLinkButton.Gravity = GravityFlags.Left;

                BottomLinkButton.Click += BackPressed;

                Button ContinueButton = new Button(this);
                BottomLayout.AddView(buttonCreator.CreateSubStandardButton(ContinueButton, 9, LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.MatchParent,
                     new int[] { 0, 0, 0, 0 }, new int[] { 20, 10, 20, 10 },
                     "Process Transaction", 15, BackColor: Color.ParseColor("#0c7dce"), StrokeColor: Color.Transparent, StrokeWidth: 0));
                ContinueButton.Gravity = GravityFlags.Right;
                // With MatchParent width in a horizontal row, the Continue button takes up the
                // space left after the wrap-content Go Back button.
                ContinueButton.LayoutParameters = MatchwMatchh;
                ContinueButton.Click += ContinuePressed;
                #endregion

                // The content view is set before the body is filled. Views added to _BodyView
                // afterwards still appear because it is already part of the attached hierarchy.
                SetContentView(MainBody);
                CreateEditFeild(_BodyView);
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Appends one TextView per term to BodyView. Any exception stops the loop, so the terms
        /// already added stay on screen and the rest are skipped.
        /// </summary>
        public void CreateEditFeild(LinearLayout BodyView)
        {
            try
            {
                // A heading view with empty text is added and then set to Gone, so it takes no
                // space in the layout.
                TextView _Section = new TextView(this);
                BodyView.AddView(
                  new DisplayCreator(this).SetSubStandardTextView(_Section, 32, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent, new int[] { 0, 10, 0, 0 }, new int[] { 15, 15, 15, 15 },
                                   Textcolor: Color.ParseColor("#0c7dce"), TextSize: 23, BackColor: Color.Transparent,
                                   StrokeWidth: 0, Text: "", Align: TextAlignment.Gravity, Flags: PaintFlags.LinearText, gravityFlags: GravityFlags.Center)

                      );

                _Section.Visibility = ViewStates.Gone;

                // Only null selects the five built-in terms. A non-null but empty list adds no
                // terms at all.
                if (UIValidation.TermsAndConditions == null)
                {
                    _Section = new TextView(this);
                    BodyView.AddView(
                                  new DisplayCreator(this).SetSubStandardTextView(_Section, 32, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent, new int[] { 0, 10, 0, 0 }, new int[] { 15, 15, 15, 15 },
                                                   Textcolor: Color.Gray, TextSize: 15, BackColor: Color.Transparent,
                                                   StrokeWidth: 0, Text: "1. These general terms and conditions apply to services offered by PELVETEC Transport for a specified fee.", Align: TextAlignment.Gravity, Flags: PaintFlags.LinearText, gravityFlags: GravityFlags.Left)

                                      );
                    _Section = new TextView(this);
                    BodyView.AddView(
                                  new DisplayCreator(this).SetSubStandardTextView(_Section, 334, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent, new int[] { 0, 0, 0, 0 }, new int[] { 15, 15, 15, 15 },
                                                   Textcolor: Color.Gray, TextSize: 15, BackColor: Color.Transparent,
                                                   StrokeWidth: 0, Text: "2. All bus tickets are non-transferable.", Align: TextAlignment.Gravity, Flags: PaintFlags.LinearText, gravityFlags: GravityFlags.Left)

                                      );
                    _Section = new TextView(this);
                    BodyView.AddView(
                                  new DisplayCreator(this).SetSubStandardTextView(_Section, 543, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent, new int[] { 0, 0, 0, 0 }, new int[] { 15, 15, 15, 15 },
                                                   Textcolor: Color.Gray, TextSize: 15, BackColor: Color.Transparent,
                                                   StrokeWidth: 0, Text: "3. Passenger must be at selected terminal at least 30 minutes before bus departure", Align: TextAlignment.Gravity, Flags: PaintFlags.LinearText, gravityFlags: GravityFlags.Left)

                                      );
                    _Section = new TextView(this);
                    BodyView.AddView(
                                  new DisplayCreator(this).SetSubStandardTextView(_Section, 21113, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent, new int[] { 0, 0, 0, 0 }, new int[] { 15, 15, 15, 15 },
                                                   Textcolor: Color.Gray, TextSize: 15, BackColor: Color.Transparent,
                                                   StrokeWidth: 0, Text: "4. Buyer's right to use the service is not transferable and is subject to any limits established by buyer's debit or credit card company.", Align: TextAlignment.Gravity, Flags: PaintFlags.LinearText, gravityFlags: GravityFlags.Left)

                                      );
                    _Section = new TextView(this);
                    BodyView.AddView(
                                  new DisplayCreator(this).SetSubStandardTextView(_Section, 30903, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent, new int[] { 0, 0, 0, 0 }, new int[] { 15, 15, 15, 15 },
                                                   Textcolor: Color.Gray, TextSize: 15, BackColor: Color.Transparent,
                                                   StrokeWidth: 0, Text: "5. For reservation and seat allocation to be validated and confirmed, payment must be made latest a day before departure time", Align: TextAlignment.Gravity, Flags: PaintFlags.LinearText, gravityFlags: GravityFlags.Left)

                                      );
                }
                else
                {
                    // Numbering starts at 1 because blockid is incremented before use. For
                    // example, the first item shows as "1. " followed by its Terms text.
                    int blockid = 0;
                    // _color is declared outside the loop, so an item with an empty DisplayColor
                    // keeps the previous item's colour. For example, if item 1 has "#ff0000" and
                    // item 2 has none, both are drawn red.
                    Color _color = Color.Gray;
                    foreach (var CorporateProductSection in UIValidation.TermsAndConditions)
                    {
                        blockid++;
                        try
                        {
                            if (!string.IsNullOrEmpty(CorporateProductSection.DisplayColor) && !string.IsNullOrEmpty(CorporateProductSection.DisplayColor))
                            {
                                _color = Color.ParseColor(CorporateProductSection.DisplayColor);
                            }
                        }
                        catch (Exception ex)
                        {
                            // Color.ParseColor throws on text it cannot parse. That item falls
                            // back to gray, and later items without their own colour also stay
                            // gray.
                            _color = Color.Gray;
                        }

                        _Section = new TextView(this);
                        BodyView.AddView(
                                      new DisplayCreator(this).SetSubStandardTextView(_Section, 32, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent, new int[] { 0, 0, 0, 0 }, new int[] { 15, 15, 15, 15 },
                                                       Textcolor: _color, TextSize: 15, BackColor: Color.Transparent,
                                                       StrokeWidth: 0, Text: blockid.ToString() + ". " + CorporateProductSection.Terms, Align: TextAlignment.Gravity, Flags: PaintFlags.LinearText, gravityFlags: GravityFlags.Left)

                                          );
                    }

                }

            }
            catch (Exception ex)

            {
                // The message is only stored in a local variable; nothing is shown to the user or
                // logged.
                var _svfsv = ex.Message;

            }

        }
        #region Events

        /// <summary>
        /// Calls base.OnBackPressed directly, so the exit transition in this class's OnBackPressed
        /// override is not played for the on-screen Go Back button.
        /// </summary>
        public void BackPressed(object sender, EventArgs e)
        {
            try
            {

                base.OnBackPressed();

            }
            catch (Exception ex)
            {

            }
        }
        /// <summary>
        /// The keys match the ones OnCreate reads, so the payment screen receives the booking and
        /// child count in the same form this screen got them.
        /// </summary>
        public void ContinuePressed(object sender, EventArgs e)
        {
            Intent NewIntent = new Intent(this, typeof(PaymentMethodActivit));
            NewIntent.PutExtra("RootPostFull", JsonConvert.SerializeObject(PostBookingModel));
            // This overload stores a double extra rather than a string, so a receiver has to read
            // it by Get(...).ToString() as OnCreate does, or as a double.
            NewIntent.PutExtra("TotalChild", TotalChild);
            StartActivity(NewIntent);
        }
        public override void OnBackPressed()
        {
            base.OnBackPressed();
            // Runs after the base call so the transition applies to the closing of this activity.
            OverridePendingTransitionExit();
        }

        /// <summary>
        /// Every StartActivity(Intent) call made from this activity, including ContinuePressed,
        /// passes through here and gets the enter transition.
        /// </summary>
        public override void StartActivity(Intent intent)
        {
            base.StartActivity(intent);
            OverridePendingTransitionEnter();
        }

        public override void Finish()
        {
            base.Finish();
            OverridePendingTransitionExit();
        }

        protected void OverridePendingTransitionEnter()
        {
            // The enter and exit helpers pass the same two animation resource ids, so forward and
            // backward navigation animate the same way.
            OverridePendingTransition(2130837630, 2130837631);
        }

        protected void OverridePendingTransitionExit()
        {
            OverridePendingTransition(2130837630, 2130837631);
        }
        #endregion

        /// <summary>
        /// Nothing is rebuilt on resume, so the screen built in OnCreate is shown unchanged when
        /// the user returns from the payment screen.
        /// </summary>
        protected override void OnResume()
        {
            base.OnResume();
        }


        protected override void OnPause()
        {
            base.OnPause();
        }



    }
}
