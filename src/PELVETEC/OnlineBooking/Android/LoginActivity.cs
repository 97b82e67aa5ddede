/*
 * Builds the login screen in code, checks the typed credentials against a profile fetched for the
 * username, saves that profile locally and opens the next screen. OnCreate reads the optional
 * RootTrip extra into PubliceRoute, builds the scroll container and header, sets the content view
 * and then calls Feild to add the title, inputs and buttons. Both the Login button and the
 * Password keyboard action run the same sequence: fetch the profile, compare its stored password
 * with the hash of the typed one, flatten the profile into a string array for
 * UIValidation.SaveProfile, then start EditProfileActivity or AppSettingsActivity depending on
 * PubliceRoute. StartActivity, Finish and OnBackPressed are overridden so each screen change plays
 * the popup transition.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Net.Http;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Runtime;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using Android.OS;
using Android.Graphics;
using ObjectEvents.Droid;
using ApiServices.Droid;
using Validation.Droid;
using DialogBox.Droid;

using ApiServiceModel.Shared;
using Newtonsoft.Json;
using Android.Text;
using Android.Text.Method;
using InterfaceCreator.Droid;
using DialogPicker.Droid;
using Validating.Droid;

namespace PELVETEC.OnlineBooking.Android
{
    /// <summary>
    /// The listed configuration changes are handled by the activity itself rather than by
    /// recreating it, so the views built in code and PubliceRoute survive keyboard, size and locale
    /// changes; orientation is also fixed to portrait.
    /// </summary>
    [Activity(ConfigurationChanges = ConfigChanges.Keyboard | ConfigChanges.KeyboardHidden | ConfigChanges.ScreenSize | ConfigChanges.Orientation | ConfigChanges.Locale | ConfigChanges.Navigation, Theme = "@style/Themes_ActionBarResize", Icon = "@drawable/Icon", ScreenOrientation = ScreenOrientation.Portrait)]
    public class LoginActivity : Activity
    {
        /// <summary>
        /// Shared accent colour used for the title, the input text when unfocused, and the Login
        /// button fill, and restored by OnFocusBackground when a field loses focus.
        /// </summary>
        private Color Bodycolor = Color.ParseColor("#084698");
        /// <summary>
        /// Holds the RootTrip extra passed by the caller; after a successful login the value
        /// "EditProfile" sends the user to EditProfileActivity, and any other value, including null
        /// when no extra was given, sends them to AppSettingsActivity.
        /// </summary>
        private string PubliceRoute;

        public override void OnLowMemory()
        {
            base.OnLowMemory();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }

        /// <summary>
        /// Shared handler for click, focus-change and touch on the form container, so tapping empty
        /// space dismisses the soft keyboard; any failure from HiddenKeyboard is ignored.
        /// </summary>
        private void OnHideKeyBoard(object sender, EventArgs e)
        {
            try
            {
                // NotAlways hides the keyboard unless it was shown with the forced flag.
                new HiddenKeyboard(this).HideKeybyActivity(HideSoftInputFlags.NotAlways);
            }
            catch (Exception v)
            {
            }
        }

        /// <summary>
        /// Builds the whole screen: a vertical root layout holding a scroll view with the form
        /// container, and a header with a Back button. The form itself is added afterwards by
        /// Feild.
        /// </summary>
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            try
            {
                this.OverridePendingTransitionEnter();

                // If the intent has no extras, Extras is null and this line throws; the catch
                // below then leaves PubliceRoute null, which routes a later login to
                // AppSettingsActivity.
                if (this.Intent.Extras.ContainsKey("RootTrip"))
                {
                    object pull_data = this.Intent.Extras.Get("RootTrip");

                    // The extra is stored as its string form, so only a value whose ToString gives
                    // exactly "EditProfile" selects the edit-profile route.
                    PubliceRoute = (pull_data.ToString());
                }
            }
            catch (Exception e)
            {
            }

            try
            {
                this.OverridePendingTransitionEnter();

                //-----------------------Linear Layout-------
                LinearLayout Modal = new LinearLayout(this);
                // Modal becomes the content view at the end of this method; every other view is
                // attached under it.
                new ViewCreator(this).CreateStandardLinearLayout(Modal, Orientation.Vertical, 1, -1, -1, new int[] { 0, 0, 0, 0 }, new int[] { 0, 0, 0, 0 }, Color.White);

                new ClassicGlobalLayout().GlobalLayout(this, 100f, 430f);

                //-----------------------Scroll View Layout-------
                ScrollView glob_scoll = new ScrollView(this);
                // -1 for width and height is MATCH_PARENT, so the scroll view fills the root
                // layout.
                LinearLayout.LayoutParams para = new LinearLayout.LayoutParams(-1, -1);
                ((ViewGroup.LayoutParams)para).Height = -1;
                ((ViewGroup.LayoutParams)para).Width = -1;
                para.SetMargins(0, 0, 0, 0);
                glob_scoll.LayoutParameters = ((ViewGroup.LayoutParams)para);
                glob_scoll.SetBackgroundColor(Color.Transparent);
                glob_scoll.Id = 4;
                glob_scoll.ScrollBy(0, 0);
                glob_scoll.ScrollTo(0, 0);
                glob_scoll.ScrollBarStyle = ScrollbarStyles.InsideOverlay;
                Modal.AddView(glob_scoll);

                // AbsLayout is the scrolling form container that Feild fills with the title,
                // inputs and buttons.
                LinearLayout AbsLayout = new LinearLayout(this);
                glob_scoll.AddView(new ViewCreator(this).CreateStandardLinearLayout(AbsLayout, Orientation.Vertical, 4, -1, -2, new int[] { 0, 0, 0, 0 }, new int[] { 0, 0, 0, 0 }, Color.Transparent));
                // Wiring all three events means a tap, a focus change or a touch on blank form
                // space hides the keyboard.
                AbsLayout.Click += OnHideKeyBoard;
                AbsLayout.FocusChange += OnHideKeyBoard;
                AbsLayout.Touch += OnHideKeyBoard;

                //------Header----
                global::Android.Graphics.Drawables.GradientDrawable shape = new global::Android.Graphics.Drawables.GradientDrawable();
                shape.SetColor(((int)Color.White));
                shape.SetStroke(1, Color.LightGray);

                LinearLayout Header = new LinearLayout(this);
                Header.BaselineAligned = false;
                Header.SetGravity(GravityFlags.Center);
                // The header is added to Modal after the scroll view, so it sits below it in the
                // vertical root layout.
                Modal.AddView(new ViewCreator(this).CreateStandardLinearLayout(Header, Orientation.Vertical, 105, -1, -1, new int[] { 0, 0, 0, 0 }, new int[] { 0, 10, 0, 10 }, Color.White));
                Header.Background = (shape);

                //----Single Header
                shape = new global::Android.Graphics.Drawables.GradientDrawable();
                shape.SetColor(((int)Color.Transparent));
                shape.SetStroke(1, Color.Transparent);
                shape.SetCornerRadius(6f);

                Button SingleBtn = new Button(this);
                Header.AddView(new ButtonCreator(this).CreateSubStandardButton(SingleBtn, 9, -2, -1, new int[] { 0, 0, 0, 0 }, new int[] { 40, 9, 40, 9 }, "Back", 15, Color.DeepSkyBlue, Color.Transparent));
                SingleBtn.Visibility = ViewStates.Visible;
                SingleBtn.Click += delegate
                {
                    // Calling base inside the lambda invokes Activity.OnBackPressed directly,
                    // bypassing this class's override, so OverridePendingTransitionExit is not run
                    // for this button.
                    base.OnBackPressed();
                };

                //----Form
                SetContentView(Modal);

                // Called after SetContentView so the form views join a layout that is already the
                // activity's content.
                Feild(AbsLayout);
            }
            catch (Exception e)
            {
            }

        }

        /// <summary>
        /// Adds the form to Frame in order: title, username field, password field, then a block
        /// holding Login, GO BACK and Forget Password. Any exception while building leaves the
        /// screen through OnBackPressed.
        /// </summary>
        private void Feild(LinearLayout Frame)
        {
            new UIValidation().RetriveUserProfile();

            try
            {

                //------Form Banner----
                LinearLayout globl_inner_modal = new LinearLayout(this);
                globl_inner_modal.BaselineAligned = false;
                globl_inner_modal.SetGravity(GravityFlags.Center);
                Frame.AddView(new ViewCreator(this).CreateStandardLinearLayout(globl_inner_modal, Orientation.Vertical, 105, -1, -2, new int[] { 0, 110, 0, 0 }, new int[] { 0, 0, 0, 0 }, Color.Transparent));

                //----Single Modal Title
                TextView SingleModalTitle = new TextView(this);
                globl_inner_modal.AddView(new DisplayCreator(this).SetSubStandardTextView(SingleModalTitle, 3, -1, -2, new int[] { 0, 0, 0, 0 }, new int[] { 15, 1, 15, 5 }, Bodycolor, 28, Color.Transparent, 0, "Login", TextAlignment.Gravity, PaintFlags.LinearText, GravityFlags.Center));
                SingleModalTitle.SetTextAppearance(this, Resource.Style.DashBoard_Title);

                //------Form Banner----
                globl_inner_modal = new LinearLayout(this);
                globl_inner_modal.BaselineAligned = false;
                globl_inner_modal.SetGravity(GravityFlags.Center);
                Frame.AddView(new ViewCreator(this).CreateStandardLinearLayout(globl_inner_modal, Orientation.Vertical, 105, -1, -2, new int[] { 15, 25, 15, 10 }, new int[] { 0, 0, 0, 0 }, Color.Transparent));

                //----Username
                EditText Username = new EditText(this);
                globl_inner_modal.AddView(new InputTextCreator(this).SetInputText(Username, 7654, new int[] { -1, -2 }, new int[] { 0, 3, 0, 0 }, "", TextAlignment.TextStart, Bodycolor, 16, new int[] { 10, 13, 10, 13 }, new int[] { -1, -2 }, true, Color.White, 16, "Username", Bodycolor, 1, 14, Color.Transparent, TypefaceStyle.Normal, Color.Transparent, Color.Blue));

                // ClassPhone gives the username field a phone-style keypad.
                Username.InputType = (InputTypes.ClassPhone);
                Username.SetBackgroundResource(Resource.Drawable.BackgroundUnline);

                // Switches the field between focused and unfocused styling through
                // OnFocusBackground.
                Username.FocusChange += delegate (object sender, View.FocusChangeEventArgs s) { OnFocusBackground(sender, s); };


                //------Form Banner----
                globl_inner_modal = new LinearLayout(this);
                globl_inner_modal.BaselineAligned = false;
                globl_inner_modal.SetGravity(GravityFlags.Center);
                Frame.AddView(new ViewCreator(this).CreateStandardLinearLayout(globl_inner_modal, Orientation.Vertical, 105, -1, -2, new int[] { 15, 10, 15, 10 }, new int[] { 0, 0, 0, 0 }, Color.Transparent));

                //----Password
                EditText Password = new EditText(this);
                globl_inner_modal.AddView(new InputTextCreator(this).SetInputText(Password, 5, new int[] { -1, -2 }, new int[] { 0, 0, 0, 0 }, "", TextAlignment.TextStart, Bodycolor, 16, new int[] { 10, 13, 10, 13 }, new int[] { -1, -2 }, true, Color.White, 16, "Password", Bodycolor, 1, 17, Color.Transparent, TypefaceStyle.Normal, Color.Transparent, Color.Transparent));

                Password.SetBackgroundResource(Resource.Drawable.BackgroundUnline);

                // The visible-password variation is combined with PasswordTransformationMethod,
                // and the transformation method is what masks the typed characters.
                Password.InputType = (InputTypes.ClassText | InputTypes.TextVariationVisiblePassword);
                Password.TransformationMethod = (PasswordTransformationMethod.Instance);

                // Fires on any editor action from the keyboard, since actionId is not inspected,
                // and runs the same login sequence as the Login button; both handlers must be
                // changed together to keep keyboard and button behaviour alike.
                Password.EditorAction += async delegate (object v, TextView.EditorActionEventArgs actionId)
                {
                    // With an empty field no request is made and no progress dialog is shown, so
                    // only the alert is needed on that path.
                    if (!String.IsNullOrEmpty(Username.Text) && !string.IsNullOrEmpty(Password.Text))
                    {
                        ClassicProgressDialog _Ring = new ClassicProgressDialog(this, "Please wait....");
                        _Ring.PresentClassicProgressSpriner();

                        // Looks up the profile by the typed username only; the password is checked
                        // locally on the next line.
                        object retrive_call = await new ProvideMainBookingDetails(this).AdvanceRetriveUserProfile(new ApiClientDevelopmentSettingsUrl().GetUseProfileUrl, Username.Text, HttpMethod.Post, 0);

                        // Login succeeds only when the result is a Profile with at least one
                        // details entry whose stored Password equals ClassicHasher.HashString of
                        // the typed password; only the first entry is used.
                        if (retrive_call != null && retrive_call is Profile && ((retrive_call as Profile).ProfileDetails.Count > 0) && ((retrive_call as Profile).ProfileDetails[0].Password.Equals(ClassicHasher.HashString(Password.Text))))
                        {

                            // Split on a trimmed string always yields at least one element, so
                            // First has a value. Example: "Ada Mary Lovelace" gives firstWord
                            // "Ada" and leaves ["Mary", "Lovelace"], joined below as "Mary
                            // Lovelace"; a single word "Ada" leaves an empty list, joined as "".
                            List<string> myList = (Enumerable.ToList<string>((retrive_call as Profile).ProfileDetails[0].Profile_Name.Trim().Split(' ')));
                            string firstWord = myList.First();
                            if (myList.Count > 0)
                            {
                                myList.RemoveAt(0);
                            }

                            // Next-of-kin name is split the same way into first word and
                            // remainder.
                            List<string> onKinlist = (Enumerable.ToList((retrive_call as Profile).ProfileDetails[0].Profile_Next_Of_Kin_Name.Trim().Split(' ')));
                            string kinfirstWord = onKinlist.First();
                            if (onKinlist.Count > 0)
                            {
                                onKinlist.RemoveAt(0);
                            }

                            // SaveProfile gets this array by position: blank, first name, rest of
                            // name, sex, phone, email, kin first name, kin rest of name, kin
                            // address, current time, stored password value, dob, blank, customer
                            // id. Reordering it changes what each position carries.
                            var val_serial = new String[] {
                                            "", firstWord, string.Join(" ", myList),
                                             (retrive_call as Profile).ProfileDetails[0].Profile_Sex, (retrive_call as Profile).ProfileDetails[0].Profile_Phone, (retrive_call as Profile).ProfileDetails[0].Profile_Email,
                                             kinfirstWord, string.Join(" ", onKinlist), (retrive_call as Profile).ProfileDetails[0].Profile_Next_Of_Kin_Addy, DateTime.Now.ToString(), (retrive_call as Profile).ProfileDetails[0].Password,
                                             (retrive_call as Profile).ProfileDetails[0].dob, "",(retrive_call as Profile).ProfileDetails[0].Profile_CustomerID};


                            new UIValidation().SaveProfile(this, val_serial);

                            // The dialog is dismissed only after the profile is saved, so the
                            // spinner covers the save as well as the request.
                            _Ring.DissmissClassicProgressSpriner();

                            try
                            {
                                // Chooses the destination from PubliceRoute; any failure to start
                                // it is ignored and the user stays on this screen.
                                Intent Inten = new Intent(this, PubliceRoute == "EditProfile" ? typeof(EditProfileActivity) : typeof(AppSettingsActivity));
                                Inten.PutExtra("ActivityType", PELVETECLunchActivity.AppActivityMenu);

                                StartActivity(Inten);
                            }
                            catch (Exception e)
                            {

                            }

                        }
                        else
                        {
                            // Covers every mismatch case alike: null or non-Profile result, no
                            // details, or a wrong password.
                            _Ring.DissmissClassicProgressSpriner();

                            ClassicSingleAlert _bigAlertCopy = new ClassicSingleAlert(this);
                            _bigAlertCopy.Propertices("Notification", "Invalid username or password.", "Close");
                            _bigAlertCopy.PresentClassicDoubleAlert();
                        }

                    }
                    else
                    {
                        ClassicSingleAlert _bigAlertCopy = new ClassicSingleAlert(this);
                        _bigAlertCopy.Propertices("Notification", "Username or password is required.", "Close");
                        _bigAlertCopy.PresentClassicDoubleAlert();
                    }
                };

                // Gives the password field the same focus styling as the username field.
                Password.FocusChange += delegate (object sender, View.FocusChangeEventArgs s) { OnFocusBackground(sender, s); };


                //------Back Login Button---
                globl_inner_modal = new LinearLayout(this);
                globl_inner_modal.BaselineAligned = false;
                globl_inner_modal.SetGravity(GravityFlags.Left);

                Frame.AddView(new ViewCreator(this).CreateStandardLinearLayout(globl_inner_modal, Orientation.Vertical, 6751, -1, -2, new int[] { 0, 40, 0, 10 }, new int[] { 0, 0, 0, 0 }, Color.Transparent));

                global::Android.Graphics.Drawables.GradientDrawable ShapeLogin = new global::Android.Graphics.Drawables.GradientDrawable();
                ShapeLogin.SetColor(((int)Bodycolor));
                ShapeLogin.SetStroke(0, Bodycolor);
                ShapeLogin.SetCornerRadius(60f);

                // The returned margins are applied in left, top, right, bottom order by SetMargins
                // below.
                var hor_size_LoginBtn = new ClassicGlobalLayout().GlobalDirectMarginPx(this, new int[] { 15, 5, 15, 5 });
                LinearLayout.LayoutParams para_hor_size_LoginBtn = new LinearLayout.LayoutParams(-1, -2);
                ((ViewGroup.LayoutParams)para_hor_size_LoginBtn).Height = (-2);
                ((ViewGroup.LayoutParams)para_hor_size_LoginBtn).Width = (-1);
                para_hor_size_LoginBtn.SetMargins(hor_size_LoginBtn[0], hor_size_LoginBtn[1], hor_size_LoginBtn[2], hor_size_LoginBtn[3]);

                //----Login Button-----

                Button LoginBtn = new Button(this);
                globl_inner_modal.AddView(new ButtonCreator(this).CreateSubStandardButton(LoginBtn, 9, -1, -2, new int[] { 30, 0, 30, 0 }, new int[] { 10, 10, 10, 10 }, "Login", 16, Color.White, Color.Transparent));
                LoginBtn.Background = (ShapeLogin);
                LoginBtn.Visibility = ViewStates.Visible;
                // Same sequence as the Password editor action: validate non-empty fields, fetch
                // the profile, compare hashes, save, then navigate or alert.
                LoginBtn.Click += async delegate
                {
                    if (!String.IsNullOrEmpty(Username.Text) && !string.IsNullOrEmpty(Password.Text))
                    {
                        ClassicProgressDialog _Ring = new ClassicProgressDialog(this, "Please wait....");
                        _Ring.PresentClassicProgressSpriner();

                        object retrive_call = await new ProvideMainBookingDetails(this).AdvanceRetriveUserProfile(new ApiClientDevelopmentSettingsUrl().GetUseProfileUrl, Username.Text, HttpMethod.Post, 0);
                        if (retrive_call != null && retrive_call is Profile && ((retrive_call as Profile).ProfileDetails.Count > 0) && ((retrive_call as Profile).ProfileDetails[0].Password.Equals(ClassicHasher.HashString(Password.Text))))
                        {

                            List<string> myList = (Enumerable.ToList<string>((retrive_call as Profile).ProfileDetails[0].Profile_Name.Trim().Split(' ')));
                            string firstWord = myList.First();
                            if (myList.Count > 0)
                            {
                                myList.RemoveAt(0);
                            }

                            List<string> onKinlist = (Enumerable.ToList((retrive_call as Profile).ProfileDetails[0].Profile_Next_Of_Kin_Name.Trim().Split(' ')));
                            string kinfirstWord = onKinlist.First();
                            if (onKinlist.Count > 0)
                            {
                                onKinlist.RemoveAt(0);
                            }

                            var val_serial = new String[] {
                                            "", firstWord, string.Join(" ", myList),
                                             (retrive_call as Profile).ProfileDetails[0].Profile_Sex, (retrive_call as Profile).ProfileDetails[0].Profile_Phone, (retrive_call as Profile).ProfileDetails[0].Profile_Email,
                                             kinfirstWord, string.Join(" ", onKinlist), (retrive_call as Profile).ProfileDetails[0].Profile_Next_Of_Kin_Addy, DateTime.Now.ToString(), (retrive_call as Profile).ProfileDetails[0].Password,
                                             (retrive_call as Profile).ProfileDetails[0].dob, "",(retrive_call as Profile).ProfileDetails[0].Profile_CustomerID};


                            new UIValidation().SaveProfile(this, val_serial);

                            _Ring.DissmissClassicProgressSpriner();

                            try
                            {
                                Intent Inten = new Intent(this, PubliceRoute == "EditProfile" ? typeof(EditProfileActivity) : typeof(AppSettingsActivity));
                                Inten.PutExtra("ActivityType", PELVETECLunchActivity.AppActivityMenu);

                                StartActivity(Inten);
                            }
                            catch (Exception e)
                            {

                            }

                        }
                        else
                        {
                            _Ring.DissmissClassicProgressSpriner();

                            ClassicSingleAlert _bigAlertCopy = new ClassicSingleAlert(this);
                            _bigAlertCopy.Propertices("Notification", "Invalid username or password.", "Close");
                            _bigAlertCopy.PresentClassicDoubleAlert();
                        }

                    }
                    else
                    {
                        ClassicSingleAlert _bigAlertCopy = new ClassicSingleAlert(this);
                        _bigAlertCopy.Propertices("Notification", "Username or password is required.", "Close");
                        _bigAlertCopy.PresentClassicDoubleAlert();
                    }
                };
                // This LayoutParams object is also assigned to Goback below, so both buttons share
                // the same margins.
                LoginBtn.LayoutParameters = (para_hor_size_LoginBtn);

                //----GO BACK Button-----

                global::Android.Graphics.Drawables.GradientDrawable ShapeGoback = new global::Android.Graphics.Drawables.GradientDrawable();
                ShapeGoback.SetColor(((int)Color.DarkOrange));
                ShapeGoback.SetStroke(0, Color.DarkOrange);
                ShapeGoback.SetCornerRadius(60f);

                Button Goback = new Button(this);
                globl_inner_modal.AddView(new ButtonCreator(this).CreateSubStandardButton(Goback, 9, -1, -2, new int[] { 30, 10, 30, 0 }, new int[] { 10, 10, 10, 10 }, "GO BACK", 16, Color.White, Color.Transparent));
                Goback.Background = (ShapeGoback);
                Goback.Visibility = ViewStates.Visible;
                Goback.Click += delegate
                {
                    // As with the header Back button, base skips this class's OnBackPressed
                    // override and its exit transition.
                    base.OnBackPressed();
                };
                Goback.LayoutParameters = (para_hor_size_LoginBtn);

                //----Forget Password-----

                var hor_size_GobackBtn = new ClassicGlobalLayout().GlobalDirectMarginPx(this, new int[] { 15, 15, 15, 5 });
                // A new object is assigned to the variable; LoginBtn and Goback keep the earlier
                // one, so only ForgetPass gets these larger top margins.
                para_hor_size_LoginBtn = new LinearLayout.LayoutParams(-1, -2);
                ((ViewGroup.LayoutParams)para_hor_size_LoginBtn).Height = (-2);
                ((ViewGroup.LayoutParams)para_hor_size_LoginBtn).Width = (-1);
                para_hor_size_LoginBtn.SetMargins(hor_size_GobackBtn[0], hor_size_GobackBtn[1], hor_size_GobackBtn[2], hor_size_GobackBtn[3]);

                global::Android.Graphics.Drawables.GradientDrawable ShapeForget = new global::Android.Graphics.Drawables.GradientDrawable();
                ShapeForget.SetColor(((int)Color.Transparent));
                ShapeForget.SetStroke(0, Color.Transparent);
                ShapeForget.SetCornerRadius(60f);

                Button ForgetPass = new Button(this);
                globl_inner_modal.AddView(new ButtonCreator(this).CreateSubStandardButton(ForgetPass, 9, -1, -2, new int[] { 30, 40, 30, 0 }, new int[] { 10, 10, 10, 10 }, "Forget Password", 13, Color.ParseColor("#8b89f9"), Color.Transparent));
                ForgetPass.Background = (ShapeForget);
                ForgetPass.Visibility = ViewStates.Visible;
                ForgetPass.Click += delegate
                {
                    // Forget Password opens SettingAccountActivity with no extras.
                    Intent _ForgetPasg = new Intent(this, typeof(SettingAccountActivity));
                    StartActivity(_ForgetPasg);
                };
                ForgetPass.LayoutParameters = (para_hor_size_LoginBtn);

                ClassUITouchReminder pagerAnimationPattern = new ClassUITouchReminder(this, DateTime.Now, 920000, 0, 0, true);
                pagerAnimationPattern.StartAnimation();
            }
            catch (Exception e)
            {
                // If any part of the form fails to build, the activity is left instead of showing
                // a partial form.
                base.OnBackPressed();
            }

        }


        /// <summary>
        /// Styles whichever EditText raised the event: gaining focus applies the focused underline
        /// and white text, losing it restores the plain underline and Bodycolor text. Senders that
        /// are not EditText are left unchanged.
        /// </summary>
        public void OnFocusBackground(object sender, View.FocusChangeEventArgs s)
        {

            if (sender is EditText && !s.HasFocus)
            {
                (sender as EditText).SetBackgroundResource(Resource.Drawable.BackgroundUnline);
                (sender as EditText).SetTextColor(Bodycolor);
            }
            if (sender is EditText && s.HasFocus)
            {
                (sender as EditText).SetBackgroundResource(Resource.Drawable.BackgroundUnlineFocus);
                (sender as EditText).SetTextColor(Color.White);
            }
        }

        /// <summary>
        /// Every StartActivity call from this class, including the post-login navigation and Forget
        /// Password, plays the enter transition; Android expects OverridePendingTransition right
        /// after the start call.
        /// </summary>
        public override void StartActivity(Intent intent)
        {
            base.StartActivity(intent);
            this.OverridePendingTransitionEnter();
        }

        /// <summary>
        /// The exit transition is applied right after Finish, as Android requires for it to take
        /// effect.
        /// </summary>
        public override void Finish()
        {
            base.Finish();
            this.OverridePendingTransitionExit();
        }

        /// <summary>
        /// Only calls that dispatch through this override, such as the system back key, get the
        /// exit transition.
        /// </summary>
        public override void OnBackPressed()
        {
            base.OnBackPressed();
            this.OverridePendingTransitionExit();
        }

        /// <summary>
        /// Enter and exit helpers currently use the same popup enter and exit animation pair.
        /// </summary>
        protected void OverridePendingTransitionEnter()
        {
            this.OverridePendingTransition(Resource.Animation.abc_popup_enter, Resource.Animation.abc_popup_exit);
        }

        protected void OverridePendingTransitionExit()
        {
            this.OverridePendingTransition(Resource.Animation.abc_popup_enter, Resource.Animation.abc_popup_exit);
        }

    }
}
