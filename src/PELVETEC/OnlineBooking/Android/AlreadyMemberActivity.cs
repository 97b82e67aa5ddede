/*
 * Builds a sign-in screen in code, with no layout file, and signs an existing member in by phone
 * number and password against a remote profile lookup. OnCreate lays out a scrollable form area
 * above a bottom bar with a Back button. Feild then fills the form with a title, the two inputs
 * and the SIGN IN, GO BACK and Forget Password buttons. Pressing SIGN IN or the keyboard's Done
 * key runs the same sequence: local checks, a profile fetch, a hash comparison, device
 * registration and a local profile save, then a move to AppSettingsActivity. Every failure shows
 * one shared alert text, and the overridden navigation methods add slide animations to screen
 * changes.
 */
using System;
using Android.App;
using Android.Content.PM;
using Android.Text;
using Android.Text.Method;
using Android.Views.InputMethods;
using Android.Widget;
using DialogBox.Droid;
using InterfaceCreator.Droid;
using Validation.Droid;
using Android.Views;
using ObjectEvents.Droid;
using Android.OS;
using Android.Content;
using Android.Graphics;
using ApiServices.Droid;
using System.Net.Http;
using ApiServiceModel.Shared;
using DialogPicker.Droid;
using Validating.Droid;

namespace PELVETEC.OnlineBooking.Android
{
	/// <summary>
	/// Listing these configuration changes tells Android to keep this activity instance when the
	/// locale, keyboard, navigation, orientation or screen size changes, instead of recreating it,
	/// so the views built in OnCreate and any typed text stay in place. ScreenOrientation fixes the
	/// screen to portrait.
	/// </summary>
	[Activity(ConfigurationChanges = ConfigChanges.Locale | ConfigChanges.Keyboard | ConfigChanges.KeyboardHidden | ConfigChanges.Navigation | ConfigChanges.Orientation | ConfigChanges.ScreenSize, ScreenOrientation = ScreenOrientation.Portrait, Icon = "@drawable/Icon", Theme = "@style/Themes_ActionBarResize")]
    public class AlreadyMemberActivity : Activity
    {
        private string PubliceRoute;
        /// <summary>
        /// Main text and accent colour. It is used for the title, the input text and hints, and the
        /// SIGN IN fill, and OnFocusBackground restores it as the text colour when an input loses
        /// focus.
        /// </summary>
        private Color Bodycolor = Color.ParseColor("#084698");

        public override void OnLowMemory()
        {
            base.OnLowMemory();
        }
        protected override void OnDestroy()
        {
            base.OnDestroy();
        }
        /// <summary>
        /// Dismisses the soft keyboard when the form container is clicked, touched or changes
        /// focus. Any exception from the helper is ignored, so a tap on empty space cannot end the
        /// activity.
        /// </summary>
        void OnHideKeyBoard(object sender, System.EventArgs e)
        {
            try
            {
                new HiddenKeyboard(this).HideKeybyActivity(HideSoftInputFlags.NotAlways);
            }
            catch (Exception) { }
        }
        /// <summary>
        /// Builds the fixed frame of the screen: the root layout, the scroll view with its empty
        /// form container, and the bottom bar. The form rows are added afterwards by Feild into the
        /// container created here.
        /// </summary>
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Any exception while building is swallowed, so a failure leaves whatever views were
            // already attached and the activity stays open.
            try
            {
                // Applies the slide animation to the transition that brought this activity on
                // screen.
                OverridePendingTransitionEnter();

                // Root vertical layout filling the window. Everything else is nested under it, and
                // it becomes the content view once the bar is added.
                var CreateLinearayout = new LinearLayout(this);
                var AdminLinearCreator = new ViewCreator(this);
                AdminLinearCreator.CreateStandardLinearLayout(CreateLinearayout, Orientation.Vertical, 1, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent, new int[] { 0, 0, 0, 0 }, new int[] { 0, 0, 0, 0 }, global::Android.Graphics.Color.White, 0);


                new ClassicGlobalLayout().GlobalLayout(this, 100.0f, 430.0f);

                // The scroll view holds the form so the inputs and buttons can still be scrolled
                // to when the form is taller than the space it gets.
                ScrollView ScrollParent = new ScrollView(this);
                var myparams = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
                myparams.Height = ViewGroup.LayoutParams.MatchParent;
                myparams.Width = ViewGroup.LayoutParams.MatchParent;
                myparams.SetMargins(0, 0, 0, 0);
                ScrollParent.LayoutParameters = myparams;
                ScrollParent.Id = 4;

                ScrollParent.SetBackgroundColor(global::Android.Graphics.Color.Transparent);
                ScrollParent.ScrollBy(0, 0);
                ScrollParent.ScrollTo(0, 0);
                ScrollParent.ScrollBarStyle = ScrollbarStyles.InsideOverlay;

                CreateLinearayout.AddView(ScrollParent);

                // Container for all form rows built in Feild. It wraps its content in height,
                // which is what lets the scroll view scroll it.
                LinearLayout CreateParentLinearayout = new LinearLayout(this);
                ScrollParent.AddView(AdminLinearCreator.CreateStandardLinearLayout(CreateParentLinearayout, Orientation.Vertical, 4, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, new int[] { 0, 0, 0, 0 }, new int[] { 0, 0, 0, 0 }, global::Android.Graphics.Color.Transparent, 0));

                // All three events route to OnHideKeyBoard, so tapping empty space in the form
                // closes the keyboard.
                CreateParentLinearayout.Click += OnHideKeyBoard;
                CreateParentLinearayout.FocusChange += OnHideKeyBoard;
                CreateParentLinearayout.Touch +=OnHideKeyBoard;

                // A white fill with a one-pixel light grey border gives the bottom bar its
                // outline.
                var GradientDrawable = new global::Android.Graphics.Drawables.GradientDrawable();
                GradientDrawable.SetColor((int)Color.White);
                GradientDrawable.SetStroke(1, global::Android.Graphics.Color.LightGray);
                // The bottom bar is added to the root after the scroll view, so in the vertical
                // root it sits below the form.
                LinearLayout Creator = new LinearLayout(this);
                Creator.BaselineAligned = false;
                Creator.SetGravity(GravityFlags.CenterHorizontal | GravityFlags.CenterVertical);
                CreateLinearayout.AddView(AdminLinearCreator.CreateStandardLinearLayout(Creator, Orientation.Vertical, 105, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent, new int[] { 0, 0, 0, 0 }, new int[] { 0, 10, 0, 10 }, global::Android.Graphics.Color.White, 0));
                // Assigning Background after the creator call replaces any background the creator
                // applied with the stroked drawable.
                Creator.Background = GradientDrawable;

                GradientDrawable = new global::Android.Graphics.Drawables.GradientDrawable();
                GradientDrawable.SetColor((int)global::Android.Graphics.Color.Transparent);
                GradientDrawable.SetStroke(1, global::Android.Graphics.Color.Transparent);
                GradientDrawable.SetCornerRadius(6.0F);

                // The bar's Back button calls base.OnBackPressed, the Activity implementation, so
                // the override below and its exit animation are skipped.
                Button Back = new Button(this);
                Creator.AddView(new ButtonCreator(this).CreateSubStandardButton(Back, 9, ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.MatchParent, new int[] { 0, 0, 0, 0 }, new int[] { 40, 9, 40, 9 }, "Back", 15, global::Android.Graphics.Color.DeepSkyBlue, global::Android.Graphics.Color.Transparent, 0));
                Back.Visibility = ViewStates.Visible;
                Back.Click += (object sender, EventArgs e) =>
                {
                    base.OnBackPressed();
                };

                // The frame is set as content before Feild runs. Feild only appends children to
                // the already attached container.
                SetContentView(CreateLinearayout);
                Feild(CreateParentLinearayout);
            }
            catch (System.Exception)
            {

            }
        }

        /// <summary>
        /// Fills the form container with rows in top-to-bottom order: title, phone input, password
        /// input, and a column of buttons. Each row is a fresh LinearLayout reusing the Creator
        /// variable, and the order of the Frame.AddView calls is the on-screen order. Any exception
        /// while building leaves the screen through base.OnBackPressed.
        /// </summary>
        void Feild(LinearLayout Frame)
        {
            try
            {
                LinearLayout Creator = new LinearLayout(this);
                Creator.BaselineAligned = false;
                Creator.SetGravity(GravityFlags.CenterHorizontal | GravityFlags.CenterVertical);
                Frame.AddView(new ViewCreator(this).CreateStandardLinearLayout(Creator, Orientation.Vertical, 105, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, new int[] { 0, 110, 0, 0 }, new int[] { 0, 0, 0, 0 }, global::Android.Graphics.Color.Transparent, 0));


                TextView Login = new TextView(this);
                Creator.AddView(new DisplayCreator(this).SetSubStandardTextView(Login, 3, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, new int[] { 0, 0, 0, 0 }, new int[] { 15, 1, 15, 5 }, Bodycolor, 28, global::Android.Graphics.Color.Transparent, 0, "Login", TextAlignment.Gravity, PaintFlags.LinearText, GravityFlags.Center));
                // The style resource is applied after the creator call, so any text attributes it
                // defines override the size and colour passed in above.
                Login.SetTextAppearance(this, Resource.Style.NormalTextStyle_Base_BiggerFont);

                Creator = new LinearLayout(this);
                Creator.BaselineAligned = false;
                Creator.SetGravity(GravityFlags.CenterHorizontal | GravityFlags.CenterVertical);
                Frame.AddView(new ViewCreator(this).CreateStandardLinearLayout(Creator, Orientation.Vertical, 105, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, new int[] { 15, 25, 15, 10 }, new int[] { 0, 0, 0, 0 }, global::Android.Graphics.Color.Transparent, 0));

                // Phone input. There is no separate username field: the typed phone number is the
                // key sent to the profile lookup.
                EditText Username = new EditText(this);
                Creator.AddView(new InputTextCreator(this).SetInputText(Username, 7654, new int[] { ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent }, new int[] { 0, 3, 0, 0 }, "", TextAlignment.TextStart, Bodycolor, 16, new int[] { 10, 13, 10, 13 }, new int[] { ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent }, true, global::Android.Graphics.Color.White, 16, "Phone number", Bodycolor, 1, 14, global::Android.Graphics.Color.Transparent, TypefaceStyle.Normal, global::Android.Graphics.Color.Transparent, global::Android.Graphics.Color.Blue));
                // Caps the length at 11 characters; see PhoneNumber_change.
                Username.TextChanged += PhoneNumber_change;
                Username.InputType = global::Android.Text.InputTypes.ClassPhone;
                // The selector drawable is the unfocused look. OnFocusBackground swaps it for the
                // focused look and back again.
                Username.SetBackgroundResource(Resource.Drawable.selector);

                Username.FocusChange += (object sender, View.FocusChangeEventArgs s) => { OnFocusBackground(sender, s); };
                Creator = new LinearLayout(this);
                Creator.BaselineAligned = false;
                Creator.SetGravity(GravityFlags.CenterHorizontal | GravityFlags.CenterVertical);
                Frame.AddView(new ViewCreator(this).CreateStandardLinearLayout(Creator, Orientation.Vertical, 105, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, new int[] { 15, 10, 15, 10 }, new int[] { 0, 0, 0, 0 }, global::Android.Graphics.Color.Transparent, 0));


                // Password input. Its text is never sent to the server; it is only hashed and
                // compared locally with the stored value returned by the lookup.
                EditText Password = new EditText(this);
                Creator.AddView(new InputTextCreator(this).SetInputText(Password, 5, new int[] { ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent }, new int[] { 0, 0, 0, 0 }, "", TextAlignment.TextStart, Bodycolor, 16, new int[] { 10, 13, 10, 13 }, new int[] { ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent }, true, global::Android.Graphics.Color.White, 16, "Password", Bodycolor, 1, 17, global::Android.Graphics.Color.Transparent, TypefaceStyle.Normal, global::Android.Graphics.Color.Transparent, global::Android.Graphics.Color.Transparent));
                Password.SetBackgroundResource(Resource.Drawable.selector);
                Password.InputType = global::Android.Text.InputTypes.ClassText | global::Android.Text.InputTypes.TextVariationVisiblePassword;
                // The transformation method draws the characters masked, while Text still holds
                // the plain typed value that is hashed during sign-in.
                Password.TransformationMethod = PasswordTransformationMethod.Instance;
                // The keyboard Done action on the password field runs the same sign-in sequence as
                // the SIGN IN button; other editor actions do nothing. The two copies of the
                // sequence must be kept in step when either changes.
                Password.EditorAction += async (object o, TextView.EditorActionEventArgs actionId) => {

                    //Check if the action is a 'done' action from the soft keyboard
                    if (actionId.ActionId == ImeAction.Done)
                    {
                        // Empty or whitespace-only input in either field fails at once, with no
                        // network call.
                        if (String.IsNullOrEmpty(Username.Text) || String.IsNullOrEmpty(Password.Text) || String.IsNullOrWhiteSpace(Username.Text) || String.IsNullOrWhiteSpace(Password.Text))
                        {
                            ClassicSingleAlert Alert = new ClassicSingleAlert(this);
                            Alert.Propertices("Notification", "Invalid Phone number or Password.", "Ok", null);
                            Alert.PresentClassicDoubleAlert();
                        }
                        else if (ValidationPhoneNumber(Username))
                        {
                            // Reached whenever ValidationPhoneNumber returns true. That is always
                            // the case for text that is not exactly 11 characters; otherwise it
                            // follows whatever IsValidPhoneNumber returns.
                            ClassicSingleAlert Alert = new ClassicSingleAlert(this);
                            Alert.Propertices("Notification", "Invalid Phone number or Password.", "Ok", null);
                            Alert.PresentClassicDoubleAlert();
                        }
                        else
                        {

                            // The progress dialog covers the awaited fetch. The handler resumes on
                            // the UI thread, so the views and dialogs below can be used directly.
                            var _Ring = new ClassicProgressDialog(this, "Please wait....");
                            _Ring.PresentClassicProgressSpriner();

                            // Fetches the profile for the typed phone number with a POST. The
                            // checks below treat the result as a Profile on success, or as a
                            // string or null otherwise.
                            var Data = await new ProvideMainBookingDetails(this).AdvanceRetriveUserProfile(new ApiClientDevelopmentSettingsUrl().GetUseProfileUrl, Username.Text, HttpMethod.Post, 1);

                            _Ring.DissmissClassicProgressSpriner();

                            // Only the first entry of a non-empty ProfileDetails list is used.
                            if (Data != null && Data is Profile && (Data as Profile).ProfileDetails.Count > 0)
                            {
                                string UserDetails = "";
                                UserProfileModel profile = (Data as Profile).ProfileDetails[0];

                                // Sign-in succeeds only when the stored password is non-blank and
                                // equals ClassicHasher.HashString of the typed password. The
                                // server must therefore hold the value in the same hashed form.
                                if (!String.IsNullOrEmpty(profile.Password) && !String.IsNullOrWhiteSpace(profile.Password) && profile.Password.Equals(ClassicHasher.HashString(Password.Text)))
                                {
                                    // Registers this device against the customer id before the
                                    // profile is saved locally.
                                    UIValidation.RegisterDevice(this, (Data as Profile).ProfileDetails[0].Profile_CustomerID);


                                    // Title comes from Profile_Sex by case-sensitive comparison:
                                    // exactly "Male" gives "Mr", and exactly "Female" gives "Mrs".
                                    // Anything else, such as null or "male", gives an empty title.
                                    if (profile.Profile_Sex == "Male")
                                    {
                                        UserDetails = "Mr";
                                    }
                                    else if (profile.Profile_Sex == "Female")
                                    {
                                        UserDetails = "Mrs";
                                    }
                                    else
                                    {
                                        UserDetails = "";
                                    }

                                    // SaveProfile takes fourteen positional strings, so their
                                    // order matters: title, name, an empty slot, sex, phone,
                                    // email, next-of-kin name, an empty slot, next-of-kin address,
                                    // the current local time as text, the stored password hash,
                                    // date of birth, username and customer id.
                                    bool UpSertProfile = new UIValidation().SaveProfile(this, new string[] { UserDetails, profile.Profile_Name, "", profile.Profile_Sex, profile.Profile_Phone, profile.Profile_Email,  profile.Profile_Next_Of_Kin_Name, "", profile.Profile_Next_Of_Kin_Addy, DateTime.Now.ToString(), profile.Password , profile.dob ,  profile.Username, profile.Profile_CustomerID  });

                                    if (UpSertProfile)
                                    {

                                        _Ring.DissmissClassicProgressSpriner();
                                        ClassicSingleAlert Dilaog = new ClassicSingleAlert(this);
                                        Dilaog.Propertices("Notification", "Your profile has been saved successfully.", "Ok", null);
                                        // Navigation happens only from the CancelRight event of
                                        // the success dialog. AppSettingsActivity opens through
                                        // the overridden StartActivity, so it gets the enter
                                        // animation, and the ActivityType extra carries
                                        // PELVETECLunchActivity.AppActivityMenu.
                                        Dilaog.CancelRight += (object ss, System.EventArgs sx) => {
                                            Intent intent_new_page = new Intent(this, typeof(AppSettingsActivity));
                                            intent_new_page.PutExtra("ActivityType", PELVETECLunchActivity.AppActivityMenu);
                                            this.StartActivity(intent_new_page);
                                        };
                                        Dilaog.PresentClassicDoubleAlert();

                                    }
                                    else if (!UpSertProfile)
                                    {
                                        _Ring.DissmissClassicProgressSpriner();
                                        ClassicSingleAlert Alert = new ClassicSingleAlert(this);
                                        Alert.Propertices("Notification", "Invalid Phone number or Password.", "Ok", null);
                                        Alert.PresentClassicDoubleAlert();
                                    }
                                    else
                                    {

                                        _Ring.DissmissClassicProgressSpriner();
                                        ClassicSingleAlert Alert = new ClassicSingleAlert(this);
                                        Alert.Propertices("Notification", "Invalid Phone number or Password.", "Ok", null);
                                        Alert.PresentClassicDoubleAlert();
                                    }
                                }
                                else if (Data != null && Data is Profile && (Data as Profile).ProfileDetails.Count <= 0)
                                {

                                    _Ring.DissmissClassicProgressSpriner();

                                    ClassicSingleAlert Alert = new ClassicSingleAlert(this);
                                    Alert.Propertices("Notification", "Invalid Phone number or Password.", "Ok", null);
                                    Alert.PresentClassicDoubleAlert();

                                }
                                else if (Data != null && Data is string)
                                {

                                    _Ring.DissmissClassicProgressSpriner();
                                    ClassicSingleAlert Alert = new ClassicSingleAlert(this);
                                    Alert.Propertices("Notification", "Invalid Phone number or Password.", "Ok", null);
                                    Alert.PresentClassicDoubleAlert();
                                }
                                else
                                {
                                    // A blank or mismatched password ends in this alert, the same
                                    // text used for every other failure.
                                    _Ring.DissmissClassicProgressSpriner();
                                    ClassicSingleAlert Alert = new ClassicSingleAlert(this);
                                    Alert.Propertices("Notification", "Invalid Phone number or Password.", "Ok", null);
                                    Alert.PresentClassicDoubleAlert();
                                }

                            }
                            else
                            {
                                // A null result, a string result or a Profile with no entries all
                                // give the same alert as a wrong password, so the message never
                                // reveals which check failed.
                                ClassicSingleAlert Alert = new ClassicSingleAlert(this);
                                Alert.Propertices("Notification", "Invalid Phone number or Password.", "Ok", null);
                                Alert.PresentClassicDoubleAlert();
                            }
                        }

                        
                    }
                };

                // The password field gets the same focus styling as the phone field.
                Password.FocusChange += (object sender, View.FocusChangeEventArgs s) => { OnFocusBackground(sender, s); };
                Creator = new LinearLayout(this);
                Creator.BaselineAligned = false;
                Creator.SetGravity(GravityFlags.Left);
                // Column for the three buttons, added last so it sits below the inputs. Left
                // gravity places its children at the start edge.
                Frame.AddView(new ViewCreator(this).CreateStandardLinearLayout(Creator, Orientation.Vertical, 6751, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, new int[] { 0, 40, 0, 10 }, new int[] { 0, 0, 0, 0 }, global::Android.Graphics.Color.Transparent, 0));


                var GradientDrawable = new global::Android.Graphics.Drawables.GradientDrawable();
                GradientDrawable.SetColor((int)Bodycolor);
                GradientDrawable.SetStroke(0, Bodycolor);
                GradientDrawable.SetCornerRadius(60.0F);
                // Returns four margin values, applied below as left, top, right and bottom. This
                // params object is shared by SIGN IN and GO BACK.
                int[] GlobalMargin = new ClassicGlobalLayout().GlobalDirectMarginPx(this, new int[] { 15, 5, 15, 5 });

                var BackParam = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
                BackParam.Height = ViewGroup.LayoutParams.WrapContent;
                BackParam.Width = ViewGroup.LayoutParams.MatchParent;
                BackParam.SetMargins(GlobalMargin[0], GlobalMargin[1], GlobalMargin[2], GlobalMargin[3]);

                // The variable Back is reused for three buttons. Each Click handler is attached
                // before the variable is reassigned, and no handler reads it, so the reuse does
                // not change what a click does.
                Button Back = new Button(this);
                Creator.AddView(new ButtonCreator(this).CreateSubStandardButton(Back, 9, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, new int[] { 30, 0, 30, 0 }, new int[] { 10, 10, 10, 10 }, "SIGN IN", 16, global::Android.Graphics.Color.White, global::Android.Graphics.Color.Transparent, 0));
                // Bodycolor fill with corner radius 60 gives SIGN IN its rounded shape.
                Back.Background = GradientDrawable;

                Back.Visibility = ViewStates.Visible;
                // Same sequence as the Done action on the password field: blank check, phone
                // check, profile fetch, hash comparison, device registration, local save, then
                // navigation from the success dialog.
                Back.Click += async (object sender, EventArgs e) =>
                {

                    if (String.IsNullOrEmpty(Username.Text) || String.IsNullOrEmpty(Password.Text) || String.IsNullOrWhiteSpace(Username.Text) || String.IsNullOrWhiteSpace(Password.Text))
                    {
                        ClassicSingleAlert Alert = new ClassicSingleAlert(this);
                        Alert.Propertices("Notification", "Invalid Phone number or Password.", "Ok", null);
                        Alert.PresentClassicDoubleAlert();
                    }
                    else if (ValidationPhoneNumber(Username))
                    {
                        ClassicSingleAlert Alert = new ClassicSingleAlert(this);
                        Alert.Propertices("Notification", "Invalid Phone number or Password.", "Ok", null);
                        Alert.PresentClassicDoubleAlert();
                    }
                    else
                    {
                        var _Ring = new ClassicProgressDialog(this, "Please wait....");
                        _Ring.PresentClassicProgressSpriner();

                        // Only the phone number and the fixed arguments go to the lookup; the
                        // typed password stays on the device.
                        var Data = await new ProvideMainBookingDetails(this).AdvanceRetriveUserProfile(new ApiClientDevelopmentSettingsUrl().GetUseProfileUrl, Username.Text, HttpMethod.Post, 1);

                        _Ring.DissmissClassicProgressSpriner();

                        if (Data != null && Data is Profile && (Data as Profile).ProfileDetails.Count > 0)
                        {
                            string UserDetails = "";
                            UserProfileModel profile = (Data as Profile).ProfileDetails[0];

                            // The typed password is hashed here and compared with the stored
                            // value, exactly as in the Done handler.
                            if (!String.IsNullOrEmpty(profile.Password) && !String.IsNullOrWhiteSpace(profile.Password) && profile.Password.Equals(ClassicHasher.HashString(Password.Text)))
                            {
                                UIValidation.RegisterDevice(this, (Data as Profile).ProfileDetails[0].Profile_CustomerID);

                                if (profile.Profile_Sex == "Male")
                                {
                                    UserDetails = "Mr";
                                }
                                else if (profile.Profile_Sex == "Female")
                                {
                                    UserDetails = "Mrs";
                                }
                                else
                                {
                                    UserDetails = "";
                                }

                                // Same fourteen-slot order as in the Done handler. A change to
                                // SaveProfile's expected layout must be made in both places.
                                bool UpSertProfile = new UIValidation().SaveProfile(this, new string[] { UserDetails, profile.Profile_Name, "", profile.Profile_Sex, profile.Profile_Phone, profile.Profile_Email, profile.Profile_Next_Of_Kin_Name, "", profile.Profile_Next_Of_Kin_Addy, DateTime.Now.ToString(), profile.Password, profile.dob, profile.Username, profile.Profile_CustomerID });

                                if (UpSertProfile)
                                {

                                    _Ring.DissmissClassicProgressSpriner();
                                    ClassicSingleAlert Dilaog = new ClassicSingleAlert(this);
                                    Dilaog.Propertices("Notification", "Your profile has been saved successfully.", "Ok", null);
                                    // The next screen opens only when the dialog raises
                                    // CancelRight, never directly after the save.
                                    Dilaog.CancelRight += (object ss, System.EventArgs sx) => {
                                        Intent intent_new_page = new Intent(this, typeof(AppSettingsActivity));
                                        intent_new_page.PutExtra("ActivityType", PELVETECLunchActivity.AppActivityMenu);
                                        this.StartActivity(intent_new_page);
                                    };
                                    Dilaog.PresentClassicDoubleAlert();


                                }
                                else if (!UpSertProfile)
                                {
                                    _Ring.DissmissClassicProgressSpriner();
                                    ClassicSingleAlert Alert = new ClassicSingleAlert(this);
                                    Alert.Propertices("Notification", "Invalid Phone number or Password.", "Ok", null);
                                    Alert.PresentClassicDoubleAlert();
                                }
                                else
                                {

                                    _Ring.DissmissClassicProgressSpriner();
                                    ClassicSingleAlert Alert = new ClassicSingleAlert(this);
                                    Alert.Propertices("Notification", "Invalid Phone number or Password.", "Ok", null);
                                    Alert.PresentClassicDoubleAlert();
                                }
                            }
                            else if (Data != null && Data is Profile && (Data as Profile).ProfileDetails.Count <= 0)
                            {

                                _Ring.DissmissClassicProgressSpriner();
                                ClassicSingleAlert Alert = new ClassicSingleAlert(this);
                                Alert.Propertices("Notification", "Invalid Phone number or Password.", "Ok", null);
                                Alert.PresentClassicDoubleAlert();

                            }
                            else if (Data != null && Data is string)
                            {

                                _Ring.DissmissClassicProgressSpriner();
                                ClassicSingleAlert Alert = new ClassicSingleAlert(this);
                                Alert.Propertices("Notification", "Invalid Phone number or Password.", "Ok", null);
                                Alert.PresentClassicDoubleAlert();
                            }
                            else
                            {
                                _Ring.DissmissClassicProgressSpriner();
                                ClassicSingleAlert Alert = new ClassicSingleAlert(this);
                                Alert.Propertices("Notification", "Invalid Phone number or Password.", "Ok", null);
                                Alert.PresentClassicDoubleAlert();
                            }

                        }
                        else
                        {
                           
                                ClassicSingleAlert Alert = new ClassicSingleAlert(this);
                                Alert.Propertices("Notification", "Invalid Phone number or Password.", "Ok", null);
                                Alert.PresentClassicDoubleAlert();
                            
                        }
                    }
                };

                // Assigning LayoutParameters after the creator call replaces the button's params
                // object, so the margins from GlobalMargin are the ones in effect.
                Back.LayoutParameters = BackParam;

                // Dark orange fill with the same radius marks GO BACK as the secondary action.
                GradientDrawable = new global::Android.Graphics.Drawables.GradientDrawable();
                GradientDrawable.SetColor((int)global::Android.Graphics.Color.DarkOrange);
                GradientDrawable.SetStroke(0, global::Android.Graphics.Color.DarkOrange);
                GradientDrawable.SetCornerRadius(60.0F);

                Back = new Button(this);
                Creator.AddView(new ButtonCreator(this).CreateSubStandardButton(Back, 9, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, new int[] { 30, 10, 30, 0 }, new int[] { 10, 10, 10, 10 }, "GO BACK", 16, global::Android.Graphics.Color.White, global::Android.Graphics.Color.Transparent, 0));
                Back.Background = GradientDrawable;

                Back.Visibility = ViewStates.Visible;
                // Like the bar's Back button, this calls base.OnBackPressed directly and bypasses
                // the exit animation in the override.
                Back.Click += (object sender, EventArgs e) =>
                {
                    base.OnBackPressed();
                };
                // This is the same params instance as SIGN IN's, so a new instance is built below
                // before the margins change for the third button.
                Back.LayoutParameters = BackParam;

                // A top margin of 15 instead of 5 spaces Forget Password further from GO BACK.
                GlobalMargin = new ClassicGlobalLayout().GlobalDirectMarginPx(this, new int[] { 15, 15, 15, 5 });

                BackParam = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
                BackParam.Height = ViewGroup.LayoutParams.WrapContent;
                BackParam.Width = ViewGroup.LayoutParams.MatchParent;
                BackParam.SetMargins(GlobalMargin[0], GlobalMargin[1], GlobalMargin[2], GlobalMargin[3]);


                // Transparent fill and stroke leave only the coloured text visible, so this button
                // reads as a link.
                GradientDrawable = new global::Android.Graphics.Drawables.GradientDrawable();
                GradientDrawable.SetColor((int)global::Android.Graphics.Color.Transparent);
                GradientDrawable.SetStroke(0, global::Android.Graphics.Color.Transparent);
                GradientDrawable.SetCornerRadius(60.0F);

                Back = new Button(this);
                Creator.AddView(new ButtonCreator(this).CreateSubStandardButton(Back, 9, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, new int[] { 30, 40, 30, 0 }, new int[] { 10, 10, 10, 10 }, "Forget Password", 13, global::Android.Graphics.Color.ParseColor("#8b89f9"), global::Android.Graphics.Color.Transparent, 0));
                Back.Background = GradientDrawable;

                Back.Visibility = ViewStates.Visible;
                Back.Click += (object sender, EventArgs e) =>
                {
                    // Opens SettingAccountActivity with no extras, through the overridden
                    // StartActivity.
                    Intent accountdetails = new Intent(this, typeof(SettingAccountActivity));
                    this.StartActivity(accountdetails);
                };
                Back.LayoutParameters = BackParam;
            }
            catch (Exception)
            {
                // Any failure while building the form leaves this screen through the base back
                // handler, without the exit animation.
                base.OnBackPressed();
            }
        }

        /// <summary>
        /// Callers show the error alert whenever this returns true. For an EditText it returns true
        /// when the text is not exactly 11 characters, for example 10 digits. For 11 characters it
        /// returns UIValidation.IsValidPhoneNumber of the text. A sender that is not an EditText
        /// gives false.
        /// </summary>
        bool ValidationPhoneNumber(object sender)
        {
            if (sender != null && sender is EditText)
            {
                if ((sender as EditText).Text.Length != 11)
                {

                    return true;
                }
                else
                {
                    return new UIValidation().IsValidPhoneNumber((sender as EditText).Text);
                }
            }
            else
            {

                return false;
            }
        }

        /// <summary>
        /// Caps the phone field at 11 characters. When the text grows past 11, the last character
        /// of the string is dropped and the keyboard hidden. Assigning Text raises TextChanged
        /// again, so a pasted 13-character value is cut to 12 and then 11, and the handler stops
        /// once the length is no longer above 11. Exceptions, including a sender that is not an
        /// EditText, are ignored.
        /// </summary>
        public void PhoneNumber_change(object sender, System.EventArgs e)
        {
            try
            {
                EditText sed = sender as EditText;
                if (sed.Text.Length > 11)
                {
                    string DgroomOBclasscontrollerString = sed.Text;
                    // Drops the final character even when the new digit was typed elsewhere.
                    // Typing 0 before "12345678901" gives "012345678901", which becomes
                    // "01234567890".
                    string DgroomOBclasscontrollerStr = DgroomOBclasscontrollerString.Substring(0, DgroomOBclasscontrollerString.Length - 1);
                    sed.Text = DgroomOBclasscontrollerStr;
                    new HiddenKeyboard(this).HideKeybyActivity(HideSoftInputFlags.NotAlways);
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Every StartActivity call made through this activity, including from the success dialog
        /// and Forget Password, gets the enter transition. OverridePendingTransition has to come
        /// right after the start call to apply to it.
        /// </summary>
        public override void StartActivity(Intent intent)
        {
            base.StartActivity(intent);
            OverridePendingTransitionEnter();
        }

        /// <summary>
        /// Finishing through this override plays the exit transition after the framework begins
        /// closing the activity.
        /// </summary>
        public override void Finish()
        {
            base.Finish();
            OverridePendingTransitionExit();
        }

        /// <summary>
        /// Only back presses routed through this override get the exit animation; the direct
        /// base.OnBackPressed calls above do not.
        /// </summary>
        public override void OnBackPressed()
        {
            base.OnBackPressed();
            OverridePendingTransitionExit();
        }

        /// <summary>
        /// slide_in_left animates the incoming screen and slide_out_left the outgoing one.
        /// </summary>
        protected void OverridePendingTransitionEnter()
        {
            OverridePendingTransition(Resource.Animation.slide_in_left, Resource.Animation.slide_out_left);
        }

        /// <summary>
        /// Uses the same pair as the enter transition, so leaving animates in the same direction as
        /// arriving.
        /// </summary>
        protected void OverridePendingTransitionExit()
        {
            OverridePendingTransition(Resource.Animation.slide_in_left, Resource.Animation.slide_out_left);
        }

        /// <summary>
        /// Swaps an input's look with its focus state. Gaining focus sets the Bought drawable with
        /// white text; losing focus restores the selector drawable with Bodycolor text. Views that
        /// are not EditText are left unchanged.
        /// </summary>
        public void OnFocusBackground(object sender, View.FocusChangeEventArgs s)
        {
            if (sender is EditText)
            {
                if (!s.HasFocus && sender is EditText)
                {
                    (sender as EditText).SetBackgroundResource(Resource.Drawable.selector);
                    (sender as EditText).SetTextColor(Bodycolor);
                }
                else if (s.HasFocus && sender is EditText)
                {

                    (sender as EditText).SetBackgroundResource(Resource.Drawable.Bought);
                    (sender as EditText).SetTextColor(global::Android.Graphics.Color.White);
                }
            }
       }
    }
}
