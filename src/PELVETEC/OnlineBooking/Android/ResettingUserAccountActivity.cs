/*
 * Builds a portrait screen in code where a user types a new password twice and submits it to a
 * booking service. OnCreate reads a JSON ResettingModel and a phone number from the starting
 * Intent and lays out a root column with a scroll area and a back bar. It then passes the
 * scrollable column to Feild, which adds the title, the two password fields and the action
 * buttons. Two submit paths run the same checks on those fields and on PhoneNumber, but they call
 * different endpoints and read different response types. The StartActivity, Finish and
 * OnBackPressed overrides add slide animations to navigation.
 */
using System;
using Android.Views;
using Android.OS;
using Android.App;
using Android.Widget;
using Android.Content;
using Android.Runtime;
using ObjectEvents.Droid;
using Newtonsoft.Json;
using Model.Droid;
using System.Net.Http;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Content.PM;
using Android.Text;
using InterfaceCreator.Droid;
using Validation.Droid;
using Android.Text.Method;
using ApiServiceModel;
using ApiServiceModel.Shared;
using ApiServices.Droid;
using DialogBox.Droid;
using Validating.Droid;

namespace PELVETEC.OnlineBooking.Android
{
    /// <summary>
    /// Declaring these configuration changes makes the activity handle orientation, keyboard,
    /// navigation and locale changes itself rather than being recreated, so the views built once in
    /// OnCreate and the text typed into them survive those changes; the screen is also locked to
    /// portrait.
    /// </summary>
    [Activity(ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.KeyboardHidden | ConfigChanges.ScreenSize | ConfigChanges.Navigation | ConfigChanges.Keyboard | ConfigChanges.Locale, ScreenOrientation = ScreenOrientation.Portrait, Theme = "@style/Themes_ActionBarResize", Icon = "@drawable/Icon")]
    public class ResettingUserAccountActivity : Activity
    {
        /// <summary>
        /// Set from the "PhoneType" extra in OnCreate and sent with both password-update requests;
        /// when it stays null or empty, the submit handlers show an error and leave the screen
        /// instead of calling the service.
        /// </summary>
        string PhoneNumber;
        string PubliceRoute;
        /// <summary>
        /// Brand colour parsed once from a hex string and reused for the title, field text and
        /// hints, the unfocused text colour in OnFocusBackground and the Continue button's fill.
        /// </summary>
        Color Bodycolor = global::Android.Graphics.Color.ParseColor("#084698");

        public override void OnLowMemory()
        {
            base.OnLowMemory();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }

        /// <summary>
        /// Deserialized from the "ActivityType" extra; the submit handlers read data.CustomerID or
        /// data.ConfirmationCode from it, so they rely on that extra having been present.
        /// </summary>
        Model.Droid.ResettingModel ResettingModel { get; set; }

        /// <summary>
        /// Shared handler for click, focus and touch on the form column, so tapping outside a field
        /// closes the soft keyboard; any exception from hiding it is ignored.
        /// </summary>
        void OnHideKeyBoard(object sender, EventArgs e)
        {
            try
            {
                new HiddenKeyboard(this).HideKeybyActivity();
            }
            catch (Exception)
            {
            }
        }


        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            try
            {
                // Intent.Extras is read directly; any exception raised while reading extras or
                // building the views is swallowed by the catch at the end of this method.
                if (Intent.Extras.ContainsKey("ActivityType"))
                {
                    var IsMyActivty = Intent.Extras.Get("ActivityType").ToString();
                    // The extra holds a JSON string, so ToString() yields the text that
                    // JsonConvert turns into a ResettingModel.
                    ResettingModel = JsonConvert.DeserializeObject<ResettingModel>(IsMyActivty);
                }

                if (Intent.Extras.ContainsKey("PhoneType"))
                {
                    var IsMyActivty = Intent.Extras.Get("PhoneType").ToString();
                    PhoneNumber = IsMyActivty;
                }

                // Applied after OnCreate starts so this screen slides in from the right.
                OverridePendingTransitionEnter();

                var Frame = new LinearLayout(this);
                new ViewCreator(this).CreateStandardLinearLayout(Frame, global::Android.Widget.Orientation.Vertical, 1, -1, -1, new int[4] { 0, 0, 0, 0 }, new int[4] { 0, 0, 0, 0 }, global::Android.Graphics.Color.White, 0);

                new ClassicGlobalLayout().GlobalLayout(this, 100f, 430f);


                // The scroll view wraps the form column so the fields and buttons can still be
                // reached when the keyboard or a short screen leaves too little height.
                var frame__scroll = new ScrollView(this);
                var frame_scroll = new LinearLayout.LayoutParams(-1, -1);
                frame_scroll.Height = LinearLayout.LayoutParams.MatchParent;
                frame_scroll.Width = LinearLayout.LayoutParams.MatchParent;
                frame_scroll.SetMargins(0, 0, 0, 0);
                frame__scroll.LayoutParameters = frame_scroll;
                frame__scroll.Id = 4;
                frame__scroll.SetBackgroundColor(global::Android.Graphics.Color.Transparent);
                frame__scroll.ScrollBy(0, 0);
                frame__scroll.ScrollTo(0, 0);
                frame__scroll.ScrollBarStyle = ScrollbarStyles.InsideOverlay;
                ((ViewGroup)Frame).AddView(frame__scroll);


                var Frame_LayOut = new LinearLayout(this);
                ((ViewGroup)frame__scroll).AddView(new ViewCreator(this).CreateStandardLinearLayout(Frame_LayOut, global::Android.Widget.Orientation.Vertical, 4, -1,
                    -2, new int[4] { 0, 0, 0, 0 }, new int[4] { 0, 0, 0, 0 }, global::Android.Graphics.Color.Transparent, 0));

                // All three events share one handler, so a click, a focus change or a touch on the
                // empty area of the form hides the keyboard.
                Frame_LayOut.Click += OnHideKeyBoard;
                Frame_LayOut.FocusChange += OnHideKeyBoard;
                Frame_LayOut.Touch += OnHideKeyBoard;

                GradientDrawable imagedraw = new GradientDrawable();
                imagedraw.SetColor(global::Android.Graphics.Color.White);
                imagedraw.SetStroke(1, global::Android.Graphics.Color.LightGray);

                // This bar is added to Frame after the scroll view, so it comes after it in the
                // vertical order; it has a white fill with a light grey one-pixel border from
                // imagedraw.
                var Top_LayOut = new LinearLayout(this);
                Top_LayOut.BaselineAligned = false;
                Top_LayOut.SetGravity(GravityFlags.Center);
                ((ViewGroup)Frame).AddView(new ViewCreator(this).CreateStandardLinearLayout(Top_LayOut, global::Android.Widget.Orientation.Vertical, 105, -1,
                    -1, new int[4] { 0, 0, 0, 0 }, new int[4] { 0, 10, 0, 10 }, global::Android.Graphics.Color.White, 0));

                Top_LayOut.Background = imagedraw;

                GradientDrawable imagedraw_Back = new GradientDrawable();
                imagedraw_Back.SetColor(global::Android.Graphics.Color.Transparent);
                imagedraw_Back.SetStroke(1, global::Android.Graphics.Color.Transparent);
                imagedraw_Back.SetCornerRadius(6);

                var back = new Button(this);
                ((ViewGroup)Top_LayOut).AddView(new ButtonCreator(this).CreateSubStandardButton(back, 9, -2,
                    -1, new int[4] { 0, 0, 0, 0 }, new int[] { 40, 9, 40, 9 }, "Back", 15, global::Android.Graphics.Color.DeepSkyBlue, global::Android.Graphics.Color.Transparent));
                back.Visibility = ViewStates.Visible;
                // base.OnBackPressed calls Activity's implementation directly rather than the
                // override below, so the override's OverridePendingTransitionExit is not applied
                // on this path.
                back.Click += delegate
                {
                    base.OnBackPressed();
                };
                // The content view is set only after the root and the back bar exist; Feild then
                // fills the scrollable column, which is already attached to the root.
                SetContentView(Frame);
                Feild(Frame_LayOut);

            }
            catch (Exception)
            {

            }
        }
        /// <summary>
        /// Adds every form control to the given column in a fixed order: title, new-password field,
        /// confirm field, then the button column. If anything throws while building, the catch
        /// leaves the screen through base.OnBackPressed.
        /// </summary>
        private void Feild(LinearLayout Frame)
        {
            try
            {


                var EditFrame_1 = new LinearLayout(this);
                EditFrame_1.BaselineAligned = false;
                EditFrame_1.SetGravity(GravityFlags.Center);
                ((ViewGroup)Frame).AddView(new ViewCreator(this).CreateStandardLinearLayout(EditFrame_1, global::Android.Widget.Orientation.Vertical, 105, -1,
                    -2, new int[4] { 0, 110, 0, 0 }, new int[4] { 0, 0, 0, 0 }, global::Android.Graphics.Color.Transparent, 0));

                var Login_Intro = new TextView(this);
                ((ViewGroup)EditFrame_1).AddView(new DisplayCreator(this).SetSubStandardTextView(Login_Intro, 3, -1,
                    -2, new int[4] { 0, 0, 0, 0 }, new int[4] { 15, 1, 15, 5 }, Bodycolor, 28, global::Android.Graphics.Color.Transparent, 0, "Change your password",
                    TextAlignment.Gravity, PaintFlags.LinearText, GravityFlags.Center));
                Login_Intro.SetTextAppearance(this, Resource.Style.TextAppearance_AppCompat_Title);

                var EditFrame_2 = new LinearLayout(this);
                EditFrame_2.BaselineAligned = false;
                EditFrame_2.SetGravity(GravityFlags.Center);
                ((ViewGroup)Frame).AddView(new ViewCreator(this).CreateStandardLinearLayout(EditFrame_2, global::Android.Widget.Orientation.Vertical, 105, -1,
                    -2, new int[4] { 15, 45, 15, 10 }, new int[4] { 0, 0, 0, 0 }, global::Android.Graphics.Color.Transparent, 0));



                var Username = new EditText(this);
                ((ViewGroup)EditFrame_2).AddView(new InputTextCreator(this).SetInputText(Username, 4845, new int[2] { -1, -2 }, new int[4] { 10, 5, 0, 0 }, "", TextAlignment.TextStart,
                    Bodycolor, 16, new int[4] { 10, 13, 10, 13 }, new int[2] { -1, -2 }, true, global::Android.Graphics.Color.White, 14, "New Password",
                    Bodycolor, 1, 16, global::Android.Graphics.Color.Transparent, TypefaceStyle.Normal, global::Android.Graphics.Color.Transparent, global::Android.Graphics.Color.Transparent));
                // PhoneNumber_change reads InputType each time the text changes, not when it is
                // attached, so the value set a few lines below governs its behaviour.
                Username.InputType = InputTypes.ClassNumber;
                // PhoneNumber_change leaves fields with the visible-password variation untouched,
                // so this field keeps its full length.
                Username.TextChanged += PhoneNumber_change;
                Username.InputType = InputTypes.ClassText | InputTypes.TextVariationVisiblePassword;
                // With the visible-password variation set, the transformation method is what masks
                // the characters as dots.
                Username.TransformationMethod = PasswordTransformationMethod.Instance;
                Username.SetImeActionLabel("Next", global::Android.Views.InputMethods.ImeAction.Next);
                // The Next action moves focus from the new-password field to the confirm field.
                Username.ImeOptions = global::Android.Views.InputMethods.ImeAction.Next;
                Username.SetBackgroundResource(Resource.Drawable.edittext_style_leaveApp);
                // Swaps the field's background and text colour as it gains or loses focus; see
                // OnFocusBackground.
                Username.FocusChange += (c, b) => { OnFocusBackground(c, b); };


                var EditFrame_2_2 = new LinearLayout(this);
                EditFrame_2_2.BaselineAligned = false;
                EditFrame_2_2.SetGravity(GravityFlags.Center);
                ((ViewGroup)Frame).AddView(new ViewCreator(this).CreateStandardLinearLayout(EditFrame_2_2, global::Android.Widget.Orientation.Vertical, 105, -1,
                    -2, new int[4] { 15, 10, 15, 10 }, new int[4] { 0, 0, 0, 0 }, global::Android.Graphics.Color.Transparent, 0));



                var password = new EditText(this);
                ((ViewGroup)EditFrame_2_2).AddView(new InputTextCreator(this).SetInputText(password, 4445, new int[2] { -1, -2 }, new int[4] { 10, 5, 0, 0 }, "", TextAlignment.TextStart,
                    Bodycolor, 16, new int[4] { 10, 13, 10, 13 }, new int[2] { -1, -2 }, true, global::Android.Graphics.Color.White, 14, "Confirm Password",
                    Bodycolor, 1, 16, global::Android.Graphics.Color.Transparent, TypefaceStyle.Normal, global::Android.Graphics.Color.Transparent, global::Android.Graphics.Color.Transparent));
                // This field also uses the visible-password variation, so PhoneNumber_change
                // leaves its length alone too.
                password.TextChanged += PhoneNumber_change;
                password.InputType = InputTypes.ClassText | InputTypes.TextVariationVisiblePassword;
                password.TransformationMethod = PasswordTransformationMethod.Instance;
                password.SetImeActionLabel("Submit", global::Android.Views.InputMethods.ImeAction.Done);
                password.ImeOptions = global::Android.Views.InputMethods.ImeAction.Done;
                password.SetBackgroundResource(Resource.Drawable.edittext_style_leaveApp);
                password.FocusChange += (c, b) => { OnFocusBackground(c, b); };


                // The handler does not check which editor action fired, so any IME action from the
                // confirm field submits. This path sends ResettingModel.data.CustomerID and treats
                // any SaveProfileRespones as success.
                password.EditorAction += async (xx, dd) =>
                {
                    // Whitespace-only input is rejected as well as empty input; for example, "   "
                    // in either field shows the required-fields toast and sends nothing.
                    if (string.IsNullOrEmpty(Username.Text) || string.IsNullOrEmpty(password.Text) || string.IsNullOrWhiteSpace(Username.Text) ||
                    string.IsNullOrWhiteSpace(password.Text))
                    {
                        ToastAlert.Load(this, "Confirm password and Password is required.", global::Android.Widget.ToastLength.Long, true, Resource.Drawable.warning);
                    }
                    else if (string.IsNullOrEmpty(PhoneNumber) && string.IsNullOrWhiteSpace(PhoneNumber))
                    {
                        ToastAlert.Load(this, "Error has occur. try again.", global::Android.Widget.ToastLength.Long, true, Resource.Drawable.warning);
                        base.OnBackPressed();
                    }
                    else if (Username.Text != password.Text)
                    {
                        ToastAlert.Load(this, "Confirm password mismatch Password try again.", global::Android.Widget.ToastLength.Long, true, Resource.Drawable.warning);
                    }
                    else
                    {

                        ClassicProgressDialog _Ring = new ClassicProgressDialog(this, "Please wait....");
                        // The spinner is shown before the await and dismissed right after it, so
                        // it covers the whole request.
                        _Ring.PresentClassicProgressSpriner();


                        var resp = await new ProvideMainBookingDetails(this).UpdatePassword(new ApiClientDevelopmentSettingsUrl().UpdateProfileUrl,
                            Username.Text, PhoneNumber, ResettingModel.data.CustomerID, HttpMethod.Post);

                        _Ring.DissmissClassicProgressSpriner();

                        // Success here depends only on the response type; any other result,
                        // including null, shows the failure toast and keeps the user on the form
                        // to retry.
                        if (resp != null && resp is SaveProfileRespones)
                        {

                            ToastAlert.Load(this, "Your new password has been updated successfully.", global::Android.Widget.ToastLength.Long, true, Resource.Drawable.warning);
                            // Leaves the screen after a successful update; ToastAlert is given
                            // this activity as its context just before.
                            base.OnBackPressed();
                        }
                        else
                        {
                            ToastAlert.Load(this, "Your new password has not been updated. try again", global::Android.Widget.ToastLength.Long, true, Resource.Drawable.warning);
                        }
                    }
                };

                // Column holding Continue, GO BACK and Forget Password in that order; its content
                // is left-aligned.
                var TwoEditFrame_2 = new LinearLayout(this);
                TwoEditFrame_2.BaselineAligned = false;
                TwoEditFrame_2.SetGravity(GravityFlags.Left);
                ((ViewGroup)Frame).AddView(new ViewCreator(this).CreateStandardLinearLayout(TwoEditFrame_2, global::Android.Widget.Orientation.Vertical, 6751,
                    -1, -2, new int[4] { 0, 40, 0, 10 }, new int[4] { 0, 0, 0, 0 }, global::Android.Graphics.Color.Transparent, 0));

                
                GradientDrawable drawable_2_ok = new GradientDrawable();
                drawable_2_ok.SetColor(Bodycolor);
                drawable_2_ok.SetStroke(0, Bodycolor);
                drawable_2_ok.SetCornerRadius(60);

                // The four margin values go through GlobalDirectMarginPx, and the array it returns
                // is used in left, top, right, bottom order below.
                int[] l_2_ok = new ClassicGlobalLayout().GlobalDirectMarginPx(this, new int[4] { 15, 5, 15, 5 });
                LinearLayout.LayoutParams LinearLayout_wd_pm_2_ok = new LinearLayout.LayoutParams(-1, -2);
                LinearLayout_wd_pm_2_ok.Height = -2;
                LinearLayout_wd_pm_2_ok.Width = -1;
                LinearLayout_wd_pm_2_ok.SetMargins(l_2_ok[0], l_2_ok[1], l_2_ok[2], l_2_ok[3]);

                var PasswordReset_Button_ok = new Button(this);
                ((ViewGroup)TwoEditFrame_2).AddView(new ButtonCreator(this).CreateSubStandardButton(PasswordReset_Button_ok, 9, -1,
               -2, new int[4] { 30, 0, 30, 0 }, new int[4] { 10, 10, 10, 10 }, "Continue", 16, global::Android.Graphics.Color.White, global::Android.Graphics.Color.Transparent));
                PasswordReset_Button_ok.Background = drawable_2_ok;
                PasswordReset_Button_ok.Visibility = ViewStates.Visible;
                // Continue uses the same checks as the keyboard action but calls UpdatePassword1
                // with the confirmation code from ResettingModel. It then branches on the
                // response's data.Status.
                PasswordReset_Button_ok.Click += async delegate
                {

                    if(string.IsNullOrEmpty(Username.Text) || string.IsNullOrEmpty(password.Text) || string.IsNullOrWhiteSpace(Username.Text) ||
                    string.IsNullOrWhiteSpace(password.Text))
                    {
                        ToastAlert.Load(this, "Confirm password and password is required.", global::Android.Widget.ToastLength.Long, true, Resource.Drawable.warning);
                    }
                    else if (string.IsNullOrEmpty(PhoneNumber) && string.IsNullOrWhiteSpace(PhoneNumber))
                    {
                        // On this path the screen is left first and the error toast is shown
                        // afterwards.
                        base.OnBackPressed();
                        ToastAlert.Load(this, "Error has occur. try again.", global::Android.Widget.ToastLength.Long, true, Resource.Drawable.warning);
                    }
                    else if(Username.Text != password.Text)
                    {
                      ToastAlert.Load(this, "Confirm password mismatch Password try again.", global::Android.Widget.ToastLength.Long, true, Resource.Drawable.warning);
                    }
                    else
                    {
                        ClassicProgressDialog _Ring = new ClassicProgressDialog(this, "Please wait....");
                        _Ring.PresentClassicProgressSpriner();

                        var resp = await new ProvideMainBookingDetails(this).UpdatePassword1(new ApiClientDevelopmentSettingsUrl().UpdateProfileUrlPassword,
                     Username.Text,PhoneNumber,ResettingModel.data.ConfirmationCode.ToString(), HttpMethod.Post);

                        _Ring.DissmissClassicProgressSpriner();

                        // Status is matched with Equals, so only the exact, case-sensitive
                        // "successful" opens AlreadyMemberActivity.
                        if(resp != null && resp is AppUpdate && (resp as AppUpdate).data.Status.Equals("successful") )
                        {

                            // StartActivity goes through the override below, so the enter slide
                            // animation plays; this activity is not finished and stays on the back
                            // stack.
                            var Registered = new Intent(this, typeof(AlreadyMemberActivity));
                            StartActivity(Registered);

                            ToastAlert.Load(this, "Your new password has been updated successfully.", global::Android.Widget.ToastLength.Long,
                                                                          true, Resource.Drawable.warning);
                        }
                        else if(resp != null && resp is AppUpdate && (resp as AppUpdate).data.Status.Equals("Error Occurred"))
                        {
                            ToastAlert.Load(this, "Your new password has not been updated. Reason : " + (resp as AppUpdate).data.Reason, global::Android.Widget.ToastLength.Long,
                                                                        true, Resource.Drawable.warning);
                        }
                        else
                        {
                            ToastAlert.Load(this, "Your new password has not been updated.", global::Android.Widget.ToastLength.Long,
                                                          true, Resource.Drawable.warning);
                        }
                    }
                };
                // Setting LayoutParameters after the button is added replaces the parameters it
                // was added with, giving it the full width and margins computed above.
                PasswordReset_Button_ok.LayoutParameters = LinearLayout_wd_pm_2_ok;

                GradientDrawable drawable_2_2 = new GradientDrawable();
                drawable_2_2.SetColor((int)global::Android.Graphics.Color.DarkOrange);
                drawable_2_2.SetStroke(0, global::Android.Graphics.Color.DarkOrange);
                drawable_2_2.SetCornerRadius(60);

                var PasswordReset_Button_2 = new Button(this);
                ((ViewGroup)TwoEditFrame_2).AddView(new ButtonCreator(this).CreateSubStandardButton(PasswordReset_Button_2, 9, -1,
               -2, new int[4] { 30, 10, 30, 0 }, new int[4] { 10, 10, 10, 10 }, "GO BACK", 16, global::Android.Graphics.Color.White, global::Android.Graphics.Color.Transparent));
                PasswordReset_Button_2.Background = drawable_2_2;
                PasswordReset_Button_2.Visibility = ViewStates.Visible;
                PasswordReset_Button_2.Click += delegate
                {
                    base.OnBackPressed();
                };
                // GO BACK receives the same LayoutParams instance as Continue, so any change to
                // LinearLayout_wd_pm_2_ok affects both buttons.
                PasswordReset_Button_2.LayoutParameters = LinearLayout_wd_pm_2_ok;


                int[] l_2 = new ClassicGlobalLayout().GlobalDirectMarginPx(this, new int[4] { 15, 15, 15, 5 });
                LinearLayout.LayoutParams LinearLayout_wd_pm_2 = new LinearLayout.LayoutParams(-1, -2);
                LinearLayout_wd_pm_2.Height = -2;
                LinearLayout_wd_pm_2.Width = -1;
                LinearLayout_wd_pm_2.SetMargins(l_2[0], l_2[1], l_2[2], l_2[3]);
                GradientDrawable drawable_2 = new GradientDrawable();
                // A transparent fill and a zero-width stroke make this button look like a plain
                // text link.
                drawable_2.SetColor((int)Color.Transparent);
                drawable_2.SetStroke(0, global::Android.Graphics.Color.Transparent);
                drawable_2.SetCornerRadius(60);

                var PasswordReset_Button_ = new Button(this);
                ((ViewGroup)TwoEditFrame_2).AddView(new ButtonCreator(this).CreateSubStandardButton(PasswordReset_Button_, 9, -1,
               -2, new int[4] { 30, 40, 30, 0 }, new int[4] { 10, 10, 10, 10 }, "Forget Password", 13, Color.ParseColor("#8b89f9"), global::Android.Graphics.Color.Transparent));

                PasswordReset_Button_.Background = drawable_2;
                PasswordReset_Button_.Visibility = ViewStates.Visible;
                PasswordReset_Button_.Click += delegate
                {
                    // Opens SettingAccountActivity through the StartActivity override, so the
                    // enter animation plays.
                    var Registered = new Intent(this, typeof(SettingAccountActivity));
                    StartActivity(Registered);

                };
                PasswordReset_Button_.LayoutParameters = LinearLayout_wd_pm_2;

                // Invisible, unlike Gone, keeps the button's space in the column, so the gap below
                // GO BACK stays while the button cannot be seen or tapped.
                PasswordReset_Button_.Visibility = ViewStates.Invisible;

            }
            catch (Exception)
            {
                base.OnBackPressed();
            }
        }

        /// <summary>
        /// Returns true for any text whose length is not 11, for example "0123". Only an
        /// 11-character value is passed to UIValidation.IsValidPhoneNumber, and a null or
        /// non-EditText sender gives false.
        /// </summary>
        private bool ValidationPhoneNumber(object sender)
        {    
            if (sender != null && sender is EditText)
            {
                if ((sender as EditText).Text.Length != 11)
                {
                    return true;
                }
                return new UIValidation().IsValidPhoneNumber((sender as EditText).Text);
            }
            return false;
        }

        /// <summary>
        /// Caps non-password fields at 11 characters by removing the last character whenever the
        /// length goes past 11. Setting Text raises TextChanged again, and that nested call sees 11
        /// characters and stops.
        /// </summary>
        public void PhoneNumber_change(object sender, EventArgs e)
        {
            try
            {

                // A sender that is not an EditText makes txtPhone null; the exception raised on
                // the next line is caught and ignored.
                EditText txtPhone = sender as EditText;

                // Masking with MaskVariation isolates the variation bits, so fields typed as
                // visible-password are skipped whatever their length.
                if (txtPhone.Text.Length > 11 && (txtPhone.InputType & InputTypes.MaskVariation) != InputTypes.TextVariationVisiblePassword)
                {
                    string text = txtPhone.Text;
                    // Only the final character is dropped, so a 12-character value becomes its
                    // first 11; the keyboard is then hidden to signal the limit.
                    string result = text.Substring(0, text.Length - 1);
                    txtPhone.Text = result;
                    new HiddenKeyboard(this).HideKeybyActivity();
                }
            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// Every activity started from this screen, including the ones opened by Continue and
        /// Forget Password, gets the enter slide animation through this override.
        /// </summary>
        public override void StartActivity(global::Android.Content.Intent intent)
        {
            base.StartActivity(intent);
            this.OverridePendingTransitionEnter();
        }
        /// <summary>
        /// Finish and OnBackPressed call the base first, then set the animation for the transition
        /// that follows.
        /// </summary>
        public override void Finish()
        {
            base.Finish();
            this.OverridePendingTransitionExit();
        }

        public override void OnBackPressed()
        {
            base.OnBackPressed();
            this.OverridePendingTransitionExit();
        }

        protected void OverridePendingTransitionEnter()
        {
            OverridePendingTransition(Resource.Animation.SlideFromRight, Resource.Animation.SlideOutLeft);

        }

        /// <summary>
        /// Uses the same animation pair as OverridePendingTransitionEnter, so leaving the screen
        /// slides the same way as entering it.
        /// </summary>
        protected void OverridePendingTransitionExit()
        {
            OverridePendingTransition(Resource.Animation.SlideFromRight, Resource.Animation.SlideOutLeft);
        }

        /// <summary>
        /// Gives a field the focused drawable and white text on gaining focus and the normal
        /// drawable with Bodycolor text on losing it. The two checks are exclusive, so each event
        /// applies exactly one style, and non-EditText senders are ignored.
        /// </summary>
        public void OnFocusBackground(object sender, View.FocusChangeEventArgs s)
        {
            if (sender is EditText && s.HasFocus == false)
            {
                (sender as EditText).SetBackgroundResource(Resource.Drawable.edittext_style_leaveApp);
                (sender as EditText).SetTextColor(Bodycolor);
            }

            if (sender is EditText && s.HasFocus == true)
            {

                (sender as EditText).SetBackgroundResource(Resource.Drawable.edittext_style_leaveApp_Focust);
                (sender as EditText).SetTextColor(global::Android.Graphics.Color.White);
            }
        }
    }
}
