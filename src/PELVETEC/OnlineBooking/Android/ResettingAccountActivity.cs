/*
 * Shows a code-entry screen for resetting an account. It takes a JSON-serialized ResettingModel
 * and a phone number from the launching intent, builds its views in code, and checks the typed
 * code against the model's ConfirmationCode until the time in the model's Status passes. A match
 * forwards the same phone number and the re-serialized model to ResettingUserAccountActivity and
 * sets IsBack, which makes OnResume leave this screen when the user comes back to it. The
 * navigation overrides add slide animations to every launch, finish and back press that goes
 * through them.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;
using Android.Widget;
using InterfaceCreator.Droid;
using Model.Droid;
using Newtonsoft.Json;
using ObjectEvents.Droid;
using System;
using System.Globalization;
using Validating.Droid;
using Validation.Droid;

namespace PELVETEC.OnlineBooking.Android
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, ConfigurationChanges = ConfigChanges.Locale | ConfigChanges.KeyboardHidden | ConfigChanges.Keyboard | ConfigChanges.Navigation | ConfigChanges.Orientation | ConfigChanges.ScreenSize, Theme = "@style/Themes_ActionBarResize", Icon = "@drawable/Icon")]
    public class ResettingAccountActivity : Activity
    {
        /// <summary>
        /// Raw value of the PhoneType extra, kept only to be passed on unchanged to
        /// ResettingUserAccountActivity; it stays null when that extra is absent.
        /// </summary>
        string PhoneNumber;

        /// <summary>
        /// Shared color for the instruction text, the input text and hint, and the Continue
        /// button's fill.
        /// </summary>
        Color Bodycolor = Color.ParseColor("#084698");

        /// <summary>
        /// Filled from the ActivityType extra. Its data.Status is read as the code's expiry time
        /// and data.ConfirmationCode as the expected code.
        /// </summary>
        ResettingModel ResettingModel { get; set; }

        #region Event Handlers

        /// <summary>
        /// Set just before a successful hand-off to ResettingUserAccountActivity; once true,
        /// OnResume sends the user straight back past this screen.
        /// </summary>
        private bool IsBack;

        public override void OnLowMemory()
        {
            base.OnLowMemory();
        }
        protected override void OnDestroy()
        {
            base.OnDestroy();
        }

        /// <summary>
        /// Handles SecondRoot's click, focus-change and touch events, so tapping the empty area
        /// closes the soft keyboard; any failure while hiding it is ignored.
        /// </summary>
        private void OnHideKeyBoard(object sender, EventArgs e)
        {
            try
            {
                new HiddenKeyboard(this).HideKeybyActivity();
            }
            catch (Exception ex) { }
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            try
            {
                // Both keys are optional. A missing ActivityType leaves ResettingModel null, and a
                // missing PhoneType leaves PhoneNumber null.
                if (Intent.Extras.ContainsKey("ActivityType"))
                {
                    string lastActivity = Intent.Extras.Get("ActivityType").ToString();
                    // The extra holds the model as a JSON string, the same form this activity
                    // produces when it forwards the model.
                    ResettingModel = Newtonsoft.Json.JsonConvert.DeserializeObject<ResettingModel>(lastActivity);
                }

                if (Intent.Extras.ContainsKey("PhoneType"))
                {
                    string lastActivity = Intent.Extras.Get("PhoneType").ToString();
                    PhoneNumber = lastActivity;
                }

                // Applies the slide animation pair to the transition that opened this activity.
                OverridePendingTransitionEnter();

                //New Layout
                LinearLayout Root = new LinearLayout(this);
                // Root becomes the content view, with its children stacked vertically: first the
                // scroll view holding the form, then Frame with the Back button.
                new ViewCreator(this).CreateStandardLinearLayout(Root, TARGET_ORIENTATION: LinearLayout.Vertical, TARGET_HEIGHT: LinearLayout.LayoutParams.MatchParent, BACK_COLOR: Color.White);

                new ClassicGlobalLayout().GlobalLayout(this, 100, 430);

                //ScrollView
                ScrollView rootscrollview = new ScrollView(this);
                LinearLayout.LayoutParams lsllayoutscrollview = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.MatchParent);
                lsllayoutscrollview.Height = LinearLayout.LayoutParams.MatchParent;
                lsllayoutscrollview.Width = LinearLayout.LayoutParams.MatchParent;
                lsllayoutscrollview.SetMargins(0, 0, 0, 0);
                rootscrollview.LayoutParameters = lsllayoutscrollview;
                rootscrollview.Id = 4;
                rootscrollview.SetBackgroundColor(Color.Transparent);
                // Scrolling by and to zero offsets leaves the view at its top.
                rootscrollview.ScrollBy(0, 0);
                rootscrollview.ScrollTo(0, 0);
                rootscrollview.ScrollBarStyle = ScrollbarStyles.InsideOverlay;
                Root.AddView(rootscrollview);

                LinearLayout SecondRoot = new LinearLayout(this);
                // SecondRoot is the scroll view's only child and receives every form field from
                // Feild; its wrap-content height lets the form scroll once it is taller than the
                // viewport.
                rootscrollview.AddView(new ViewCreator(this).CreateStandardLinearLayout(SecondRoot, TARGET_ORIENTATION: LinearLayout.Vertical, TARGET_ID: 4, TARGET_HEIGHT: LinearLayout.LayoutParams.WrapContent, BACK_COLOR: Color.Transparent));

                SecondRoot.Click += OnHideKeyBoard;
                SecondRoot.FocusChange += OnHideKeyBoard;
                SecondRoot.Touch += OnHideKeyBoard;

                GradientDrawable FrameBg = new GradientDrawable();
                FrameBg.SetColor((int)Color.White);
                FrameBg.SetStroke(1, Color.LightGray);

                LinearLayout Frame = new LinearLayout(this);
                Frame.BaselineAligned = false;
                Frame.SetGravity(GravityFlags.Center);
                Root.AddView(new ViewCreator(this).CreateStandardLinearLayout(Frame, TARGET_ORIENTATION: LinearLayout.Vertical, TARGET_ID: 105, TARGET_HEIGHT: LinearLayout.LayoutParams.MatchParent, TARGET_PADDING: new int[] { 0, 10, 0, 10 }, BACK_COLOR: Color.White));
                // The background is set after CreateStandardLinearLayout, so the white fill with a
                // one-pixel light gray border replaces any background the creator applied.
                Frame.Background = FrameBg;

                FrameBg = new GradientDrawable();
                FrameBg.SetColor((int)Color.Transparent);
                FrameBg.SetStroke(1, Color.Transparent);
                FrameBg.SetCornerRadius(6);

                Button backBtn = new Button(this);
                Frame.AddView(new ButtonCreator(this).CreateSubStandardButton(backBtn, 9, ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.MatchParent, TARGET_PADDING: new int[] { 40, 9, 40, 9 }, TEXT: "Back", FONT_SIZE: 15, TEXT_COLOR: Color.DeepSkyBlue, BACK_COLOR: Color.Transparent, FONT_ADJUSTVALUE: 0));
                backBtn.Visibility = ViewStates.Visible;
                // Calls the base back handler directly, so this class's OnBackPressed override and
                // its exit animation are not used here.
                backBtn.Click += (d, v) => { base.OnBackPressed(); };
                
                SetContentView(Root);

                // The content view is already set, so Feild adds its fields to a hierarchy that is
                // attached to the window.
                Feild(SecondRoot);
            }
            catch (Exception ex) { }
        }

        /// <summary>
        /// Builds the form inside the scroll container in three stacked blocks: the instruction
        /// text, the numeric code input, and the Continue and GO BACK buttons. If building any of
        /// it throws, the activity goes back.
        /// </summary>
        private void Feild(LinearLayout Frame)
        {
            try
            {
                LinearLayout Logo = new LinearLayout(this);
                Logo.BaselineAligned = false;
                Logo.SetGravity(GravityFlags.Center);
                Frame.AddView(new ViewCreator(this).CreateStandardLinearLayout(Logo, TARGET_ORIENTATION: LinearLayout.Vertical, TARGET_ID: 105, TARGET_HEIGHT: LinearLayout.LayoutParams.WrapContent, TARGET_MARGIN: new int[] { 0, 110, 0, 0 }, BACK_COLOR: Color.Transparent));

                TextView instruction = new TextView(this);
                Logo.AddView(new DisplayCreator(this).SetSubStandardTextView(instruction, 3, TEXT: "Enter code sent to your phone number or email address.", TEXT_SIZE: 21, TEXT_COLOR: Bodycolor, FONT_STYLE: (int)TypefaceStyle.Normal, TEXT_ALIGMENT: TextAlignment.Gravity, PAINT_FLAGS: PaintFlags.LinearText, TEXT_GRAVITY: GravityFlags.Center, TARGET_MARGIN: new int[] { 15, 1, 15, 5 }));
                // SetTextAppearance runs after the creator's styling, so wherever the
                // AlertResourceConfirmation style defines size, color or font, it overrides them.
                instruction.SetTextAppearance(this, Resource.Style.AlertResourceConfirmation);

                Logo = new LinearLayout(this);
                Logo.BaselineAligned = false;
                Logo.SetGravity(GravityFlags.Center);
                Frame.AddView(new ViewCreator(this).CreateStandardLinearLayout(Logo, TARGET_ORIENTATION: LinearLayout.Vertical, TARGET_ID: 105, TARGET_HEIGHT: LinearLayout.LayoutParams.WrapContent, TARGET_MARGIN: new int[] { 15, 65, 15, 10 }, BACK_COLOR: Color.Transparent));

                EditText Username = new EditText(this);
                Logo.AddView(new InputTextCreator(this).SetInputText(Username, 7654, TARGET_MARGIN: new int[] { 0, 3, 0, 0 }, HINT_TEXT: "", INPUT_GRAVITY: TextAlignment.TextStart, TEXT_COLOR: Bodycolor, TEXT_SIZE: 16, TARGET_PDDING: new int[] { 10, 13, 10, 13 }, TARGET_DIMENSION: new int[2] { LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.WrapContent }, ENABLED: true, BACK_COLOR: Color.White, HINT_COLOR_TEXT: Bodycolor, FONT_SIZE: 14));
                // ClassNumber brings up the numeric keypad for entering the code.
                Username.InputType = global::Android.Text.InputTypes.ClassNumber;
                Username.SetBackgroundResource(Resource.Drawable.inputfocus);
                // Swaps the input's background and text color as focus enters and leaves it.
                Username.FocusChange += (c, b) => { OnFocusBackground(c, b); };
                // Pressing the keyboard's action key runs the same checks as the Continue button
                // below; keep the two handlers matching when changing either.
                Username.EditorAction += (o, actionId) =>
                {
                    // Status must be in exactly this layout under invariant culture, or ParseExact
                    // throws FormatException. The parsed time carries no zone and is compared with
                    // the device's local clock, which is why the expiry message asks the user to
                    // check the phone's date and time.
                    DateTime showAlert = DateTime.ParseExact(ResettingModel.data.Status, "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
                    // Empty or whitespace-only input is rejected before any expiry or code
                    // comparison.
                    if (string.IsNullOrEmpty(Username.Text) || string.IsNullOrWhiteSpace(Username.Text))
                    {
                        ToastAlert.Load(this, "Enter your code and try again.", ToastLength.Long, isSucces: true, Icon: Resource.Drawable.Error);
                        return;
                    }
                    else if (DateTime.Now > showAlert)
                    {
                        ToastAlert.Load(this, "The OTP has expired or check if your phone date/time is correct and try again.", ToastLength.Long, isSucces: true, Icon: Resource.Drawable.Error);
                        // An expired code leaves the screen through RestClass's back navigation.
                        RestClass();
                        return;
                    }

                    if (ResettingModel == null)
                    {
                        RestClass();
                        return;
                    }

                    string checkCode = Username.Text;
                    string APICode = ResettingModel.data.ConfirmationCode.ToString();

                    // Only the expected code is trimmed. If ConfirmationCode renders as 4821 with
                    // trailing spaces, typed 4821 matches it, while typed text with a leading
                    // space fails and shows the invalid-code toast.
                    if (checkCode != APICode.Trim())
                    {
                        ToastAlert.Load(this, "You have enter invalid code and try again.", ToastLength.Long, isSucces: true, Icon: Resource.Drawable.Error);
                        return;
                    }
                    // IsBack is set before StartActivity so OnResume sees it when this activity
                    // returns to the foreground.
                    IsBack = true;
                    var myintent = new Intent(this, typeof(ResettingUserAccountActivity));
                    myintent.PutExtra("PhoneType", PhoneNumber);
                    // The model is passed on as JSON under the same ActivityType key this activity
                    // reads in OnCreate.
                    myintent.PutExtra("ActivityType", JsonConvert.SerializeObject(ResettingModel));
                    StartActivity(myintent);
                };

                Logo = new LinearLayout(this);
                Logo.BaselineAligned = false;
                Logo.SetGravity(GravityFlags.Left);
                Frame.AddView(new ViewCreator(this).CreateStandardLinearLayout(Logo, TARGET_ORIENTATION: LinearLayout.Vertical, TARGET_ID: 6751, TARGET_HEIGHT: LinearLayout.LayoutParams.WrapContent, TARGET_MARGIN: new int[] { 0, 40, 0, 10 }, BACK_COLOR: Color.Transparent));

                GradientDrawable FrameBg = new GradientDrawable();
                FrameBg.SetColor((int)Bodycolor);
                FrameBg.SetStroke(0, Bodycolor);
                FrameBg.SetCornerRadius(60);
                // buttonMargin comes back in left, top, right, bottom order to match the
                // SetMargins arguments below; lslayout is then shared by both buttons.
                var buttonMargin = new ClassicGlobalLayout().GlobalDirectMarginPx(this, new int[] { 15, 5, 15, 5 });
                LinearLayout.LayoutParams lslayout = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.WrapContent);
                lslayout.Height = ViewGroup.LayoutParams.WrapContent;
                lslayout.Width = ViewGroup.LayoutParams.MatchParent;
                lslayout.SetMargins(buttonMargin[0], buttonMargin[1], buttonMargin[2], buttonMargin[3]);

                Button continueBtn = new Button(this);
                // Continue gets a filled Bodycolor background with a corner radius of 60, assigned
                // next.
                Logo.AddView(new ButtonCreator(this).CreateSubStandardButton(continueBtn, 9, TARGET_MARGIN: new int[] { 30, 0, 30, 0 }, TARGET_PADDING: new int[] { 10, 10, 10, 10 }, TEXT: "Continue", FONT_SIZE: 16, TEXT_COLOR: Color.White, BACK_COLOR: Color.Transparent, FONT_ADJUSTVALUE: 0));
                continueBtn.Background = FrameBg;
                continueBtn.Visibility = ViewStates.Visible;
                continueBtn.Click += (d, v) =>
                {
                    DateTime showAlert = DateTime.ParseExact(ResettingModel.data.Status, "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
                    if (string.IsNullOrEmpty(Username.Text) || string.IsNullOrWhiteSpace(Username.Text))
                    {
                        ToastAlert.Load(this, "Enter your code and try again.", ToastLength.Long, isSucces: true, Icon: Resource.Drawable.Error);
                        return;
                    }
                    else if (DateTime.Now > showAlert)
                    {
                        ToastAlert.Load(this, "The OTP has expired or check if your phone date/time is correct and try again.", ToastLength.Long, isSucces: true, Icon: Resource.Drawable.Error);
                        RestClass();
                        return;
                    }

                    if (ResettingModel == null)
                    {
                        RestClass();
                        return;
                    }

                    string checkCode = Username.Text;
                    string APICode = ResettingModel.data.ConfirmationCode.ToString();

                    if (checkCode != APICode.Trim())
                    {
                        ToastAlert.Load(this, "You have enter invalid code and try again.", ToastLength.Long, isSucces: true, Icon: Resource.Drawable.Error);
                        return;
                    }

                    IsBack = true;
                    var myintent = new Intent(this, typeof(ResettingUserAccountActivity));
                    myintent.PutExtra("PhoneType", PhoneNumber);
                    myintent.PutExtra("ActivityType", JsonConvert.SerializeObject(ResettingModel));
                    StartActivity(myintent);
                };
                // Assigning lslayout after AddView replaces the layout parameters the button was
                // added with, so its final width and margins come from lslayout.
                continueBtn.LayoutParameters = lslayout;

                FrameBg = new GradientDrawable();
                FrameBg.SetColor((int)Color.DarkOrange);
                FrameBg.SetStroke(0, Color.DarkOrange);
                FrameBg.SetCornerRadius(60);

                Button signinBtn = new Button(this);
                Logo.AddView(new ButtonCreator(this).CreateSubStandardButton(signinBtn, 9, TARGET_MARGIN: new int[] { 30, 10, 30, 0 }, TARGET_PADDING: new int[] { 10, 10, 10, 10 }, TEXT: "GO BACK", FONT_SIZE: 16, TEXT_COLOR: Color.White, BACK_COLOR: Color.Transparent, FONT_ADJUSTVALUE: 0));
                signinBtn.Background = FrameBg;
                signinBtn.Visibility = ViewStates.Visible;
                // GO BACK acts like the Back button: base back navigation without this class's
                // exit animation.
                signinBtn.Click += (d, v) =>
                {
                    base.OnBackPressed();
                };
                signinBtn.LayoutParameters = lslayout;
            }
            catch (Exception ex)
            {
                base.OnBackPressed();
            }
        }

        /// <summary>
        /// Returns true for an EditText whose text is not exactly 11 characters long, and only at
        /// 11 characters asks UIValidation.IsValidPhoneNumber. For example, 10 characters gives
        /// true without validation. A null or non-EditText sender gives false.
        /// </summary>
        private bool ValidationPhoneNumber(Object sender)
        {
            if (sender != null && sender is EditText)
            {
                return ((sender as EditText).Text.Length != 11) ? true : (new UIValidation().IsValidPhoneNumber((sender as EditText).Text));
            }

            return false;
        }

        /// <summary>
        /// Trims a phone input longer than 11 characters by removing only its last character, then
        /// hides the keyboard. One character goes per call, so 14 characters become 13. Errors are
        /// ignored.
        /// </summary>
        public void PhoneNumber_change(Object sender, EventArgs e)
        {
            try
            {
                EditText pharmacy = sender as EditText;

                if (pharmacy.Text.Length > 11)
                {
                    string somevariablex = pharmacy.Text;
                    string newPhone = somevariablex.Substring(0, somevariablex.Length - 1);
                    pharmacy.Text = newPhone;
                    new HiddenKeyboard(this).HideKeybyActivity();
                }
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Leaves the screen through the base back handler, skipping this class's exit animation.
        /// </summary>
        private void RestClass()
        {
            base.OnBackPressed();
        }

        /// <summary>
        /// Every launch from this activity, including the hand-off to ResettingUserAccountActivity,
        /// is followed by the enter animation.
        /// </summary>
        public override void StartActivity(Intent intent)
        {
            base.StartActivity(intent);
            OverridePendingTransitionEnter();
        }

        /// <summary>
        /// Finish and OnBackPressed both apply the exit animation after the base call; code that
        /// calls base.OnBackPressed directly bypasses it.
        /// </summary>
        public override void Finish()
        {
            base.Finish();
            OverridePendingTransitionExit();
        }

        public override void OnBackPressed()
        {
            base.OnBackPressed();
            OverridePendingTransitionExit();
        }

        /// <summary>
        /// Enter and exit both use slide_in_left with slide_out_left, so both directions show the
        /// same motion.
        /// </summary>
        protected void OverridePendingTransitionEnter()
        {
            OverridePendingTransition(Resource.Animation.slide_in_left, Resource.Animation.slide_out_left);
        }

        protected void OverridePendingTransitionExit()
        {
            OverridePendingTransition(Resource.Animation.slide_in_left, Resource.Animation.slide_out_left);
        }

        /// <summary>
        /// An unfocused input gets the inputfocus background with Bodycolor text, and a focused one
        /// gets inputgood with white text. Senders that are not EditText are left alone.
        /// </summary>
        public void OnFocusBackground(Object sender, View.FocusChangeEventArgs s)
        {
            if (sender is EditText && !s.HasFocus)
            {
                (sender as EditText).SetBackgroundResource(Resource.Drawable.inputfocus);
                (sender as EditText).SetTextColor(Bodycolor);
            }

            if (sender is EditText && s.HasFocus == true)
            {
                (sender as EditText).SetBackgroundResource(Resource.Drawable.inputgood);
                (sender as EditText).SetTextColor(Color.White);
            }
        }

        /// <summary>
        /// Once IsBack is true, coming back to this screen immediately navigates back again, so the
        /// code screen is not shown a second time. IsBack is never cleared, so this happens on
        /// every later resume.
        /// </summary>
        protected override void OnResume()
        {
            base.OnResume();
            if (IsBack)
            {
                base.OnBackPressed();
            }
        }
        #endregion
    }
}
