/*
 * Builds an edit-profile screen in code, fills each field from the stored profile, and sends the
 * edited values to the update-profile endpoint. OnCreate builds a scrolling area and a footer with
 * a Skip button, then calls Feild to add the header, the input fields and the Save Change button
 * into that area. Saving starts either from the keyboard's Done action on the password field or
 * from the button. Each path checks the fields, posts a ClassisRegCustomer, and only when the
 * reply is a SaveProfileRespones stores the same values locally through UIValidation.SaveProfile.
 * The title and gender fields open list pickers, and the two phone fields are trimmed to 11
 * characters as the user types.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Widget;
using Model.Droid;
using ApiServiceModel.Shared;
using static Android.Views.View;
using Android.Text;

namespace PELVETEC.OnlineBooking.Android
{
    using Android = global::Android;

    /// <summary>
    /// The activity is locked to portrait. Because locale, keyboard, navigation, orientation and
    /// screen size changes are declared as handled here, Android does not recreate the activity for
    /// them. OnCreate therefore does not run again on such a change, and text the user has typed is
    /// not replaced by the stored profile.
    /// </summary>
    [Activity(Icon = "@drawable/Icon", ScreenOrientation = ScreenOrientation.Portrait, ConfigurationChanges = Android.Content.PM.ConfigChanges.Locale | Android.Content.PM.ConfigChanges.Keyboard | Android.Content.PM.ConfigChanges.KeyboardHidden | Android.Content.PM.ConfigChanges.Navigation | Android.Content.PM.ConfigChanges.Orientation | Android.Content.PM.ConfigChanges.ScreenSize, Theme = "@style/Themes_ActionBarResize")]
    public class EditProfileActivity : Activity
    {
        public override void OnLowMemory()
        {
            base.OnLowMemory();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }

        /// <summary>
        /// Shared handler that hides the soft keyboard with the NotAlways flag. It is attached to
        /// the background layout's click, focus and touch events and to the focus changes of the
        /// title and gender fields. Any exception from the helper is swallowed, so a failure to
        /// hide the keyboard has no effect on the screen.
        /// </summary>
        private void OnHideKeyBoard(object sender, EventArgs e)
        {
            try
            {
                new ObjectEvents.Droid.HiddenKeyboard(this).HideKeybyActivity(Android.Views.InputMethods.HideSoftInputFlags.NotAlways);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Builds the outer frame from two parts. The first is a ScrollView whose height comes from
        /// the global layout helper; the second is a footer holding the Skip button. The ScrollView
        /// holds one background layout, and Feild later fills that layout with the form. Everything
        /// runs inside one try block, so an exception at any step leaves the screen with whatever
        /// was added before it.
        /// </summary>
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            try
            {
                // Applies the slide-in/slide-out animation to this activity's own entry.
                OverridePendingTransitionEnter();
                var MainFrame = new Android.Widget.LinearLayout(this);
                // The helper configures MainFrame in place, and its return value is discarded.
                // MainFrame itself becomes the content view further down.
                _ = new InterfaceCreator.Droid.ViewCreator(this).CreateStandardLinearLayout(MainFrame, Android.Widget.Orientation.Vertical, 1, -1, -1, new int[4] { 0, 0, 0, 0 }, new int[4] { 0, 0, 0, 0 }, Android.Graphics.Color.White);
                // The helper returns an array of sizes, and only element 1 is read, as the
                // ScrollView's height in pixels.
                var ApplyGlobalLayout = new Validation.Droid.ClassicGlobalLayout().GlobalLayout(this, 100, 430);
                var AddOptionsLayout = new Android.Widget.ScrollView(this);
                // -1 and -2 are the Android MATCH_PARENT and WRAP_CONTENT values. The height is
                // then replaced with the computed value, so only the width stays MATCH_PARENT.
                LinearLayout.LayoutParams ScrollParams = new LinearLayout.LayoutParams(-1, -1);
                ScrollParams.Height = ApplyGlobalLayout[1];
                ScrollParams.Width = -1;
                ScrollParams.SetMargins(0, 0, 0, 0);
                AddOptionsLayout.LayoutParameters = ScrollParams;
                AddOptionsLayout.Id = 4;
                AddOptionsLayout.SetBackgroundColor(Android.Graphics.Color.Transparent);
                AddOptionsLayout.ScrollBy(0, 0);
                AddOptionsLayout.ScrollTo(0, 0);
                AddOptionsLayout.ScrollBarStyle = Android.Views.ScrollbarStyles.InsideOverlay;
                MainFrame.AddView(AddOptionsLayout);
                var BgLayout = new Android.Widget.LinearLayout(this);
                // A ScrollView may hold only one direct child. BgLayout is that child, and all
                // form content is added inside it rather than to the ScrollView.
                AddOptionsLayout.AddView(new InterfaceCreator.Droid.ViewCreator(this).CreateStandardLinearLayout(BgLayout, Android.Widget.Orientation.Vertical, 4, -1, -2, new int[4] { 0, 0, 0, 0 }, new int[4] { 0, 0, 0, 0 }, Android.Graphics.Color.Transparent));
                // Tapping, touching or changing focus on the empty background dismisses the
                // keyboard through OnHideKeyBoard.
                BgLayout.Click += OnHideKeyBoard;
                BgLayout.FocusChange += OnHideKeyBoard;
                BgLayout.Touch += OnHideKeyBoard;
                // The white drawable with a light gray border becomes the footer's background. The
                // variable is then pointed at a new drawable for the Skip button, so the footer
                // keeps its own instance.
                var TextViewForm = new Android.Graphics.Drawables.GradientDrawable();
                TextViewForm.SetColor((int)(Android.Graphics.Color.White));
                TextViewForm.SetStroke(1, (Android.Graphics.Color.LightGray));
                var FooterFrame = new Android.Widget.LinearLayout(this);
                FooterFrame.BaselineAligned = false;
                FooterFrame.SetGravity(Android.Views.GravityFlags.Right);
                // The footer is added to MainFrame after the ScrollView, so it sits below the
                // scrolling form.
                MainFrame.AddView(new InterfaceCreator.Droid.ViewCreator(this).CreateStandardLinearLayout(FooterFrame, Android.Widget.Orientation.Vertical, 105, -1, -1, new int[4] { 0, 0, 0, 0 }, new int[4] { 0, 10, 0, 10 }, Android.Graphics.Color.Transparent));
                FooterFrame.Background = TextViewForm;
                TextViewForm = new Android.Graphics.Drawables.GradientDrawable();
                TextViewForm.SetColor((int)(Android.Graphics.Color.Transparent));
                TextViewForm.SetStroke(1, (Android.Graphics.Color.Transparent));
                TextViewForm.SetCornerRadius(6);
                var BackButton = new Android.Widget.Button(this);
                FooterFrame.AddView(new InterfaceCreator.Droid.ButtonCreator(this).CreateSubStandardButton(BackButton, 9, -2, -1, new int[4] { 0, 0, 0, 0 }, new int[4] { 40, 8, 40, 8 }, "Skip", 15, Android.Graphics.Color.Blue, Android.Graphics.Color.Transparent));
                BackButton.Background = TextViewForm;
                // Skip opens OptionMenu without saving anything and without finishing this
                // activity. The StartActivity override applies the entry animation to it.
                BackButton.Click += delegate
                {
                    StartActivity(typeof(OptionMenu));
                };

                // The frame is set as content before Feild runs. Feild adds its views into
                // BgLayout, which is already part of this hierarchy.
                SetContentView(MainFrame);
                Feild(BgLayout);

                // The touch reminder is started after all views exist, with the current time as
                // its start point.
                new Validation.Droid.ClassUITouchReminder(this, DateTime.Now, 920000, 0, 0, true).StartAnimation();
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Options for the gender picker. Each entry's Id is what ends up in the field's
        /// PrivateImeOptions when it is picked.
        /// </summary>
        List<ItemPickModel> _Gender = new List<ItemPickModel> {
                new ItemPickModel{Id ="0",Name="Male"},
                new ItemPickModel{Id ="1",Name="Female"},
            };

        /// <summary>
        /// Click handler for the gender field. It opens a picker built from _Gender, and when an
        /// entry is picked it writes the entry's Name into the field's text and its Id into
        /// PrivateImeOptions. A sender that is not an EditText, or an empty list, makes the handler
        /// do nothing. A new picker and new subscriptions are created on every click.
        /// </summary>
        private void Gender_Event(object sender, EventArgs e)
        {
            try
            {
                var _EditText = sender as EditText;
                if (_EditText != null && _Gender.Count > 0)
                {
                    var DeparturePicker = new DialogPicker.Droid.ItemPicker(this, "Choose your Gender");
                    DeparturePicker.SetPickerItems(_Gender);
                    try
                    {
                        // The picker is shown first and the pick handler is attached after that.
                        // Any exception from showing it is caught and its message is discarded.
                        DeparturePicker.PresentPicker();
                        DeparturePicker.PickerPickItem += delegate
                        {
                            _EditText.Text = DeparturePicker.ItemPick.Name;
                            _EditText.PrivateImeOptions = DeparturePicker.ItemPick.Id;
                        };

                        DeparturePicker.ClosePicker += delegate
                        {
                            _EditText.Text = _EditText.Text;
                            _EditText.PrivateImeOptions = _EditText.PrivateImeOptions;
                        };
                    }
                    catch (Exception Err)
                    {
                        _ = Err.Message;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Options for the title picker, with string Ids "0" and "1" in list order.
        /// </summary>
        List<ItemPickModel> _title = new List<ItemPickModel> {
                new ItemPickModel{Id ="0",Name="Mr"},
                new ItemPickModel{Id ="1",Name="Mrs"},
            };

        /// <summary>
        /// Works like Gender_Event, but on the title field and with the _title list. The picked
        /// Name goes into the text and the picked Id into PrivateImeOptions.
        /// </summary>
        private void Title_Event(object sender, EventArgs e)
        {
            try
            {
                var _EditText = sender as EditText;
                if (_EditText != null && _title.Count > 0)
                {
                    var DeparturePicker = new DialogPicker.Droid.ItemPicker(this, "Choose your title");
                    DeparturePicker.SetPickerItems(_title);
                    try
                    {
                        DeparturePicker.PresentPicker();
                        DeparturePicker.PickerPickItem += delegate
                        {
                            _EditText.Text = DeparturePicker.ItemPick.Name;
                            _EditText.PrivateImeOptions = DeparturePicker.ItemPick.Id;
                        };

                        DeparturePicker.ClosePicker += delegate
                        {
                            _EditText.Text = _EditText.Text;
                            _EditText.PrivateImeOptions = _EditText.PrivateImeOptions;
                        };
                    }
                    catch (Exception Err)
                    {
                        _ = Err.Message;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Adds the header and the editable profile form into Frame. The fields are title, first
        /// name, last name, gender, email, phone, date of birth, next-of-kin first name, last name
        /// and phone, and password, followed by the Save Change button. Each field starts with a
        /// value from the stored profile array. The two save handlers are lambdas that capture
        /// these EditText locals, so they read the live text at the moment of saving. If building
        /// the form throws, the catch at the end sends the user back.
        /// </summary>
        private void Feild(LinearLayout Frame)
        {
            try
            {
                var ContainerLayout = new Android.Widget.LinearLayout(this);
                ContainerLayout.BaselineAligned = false;
                ContainerLayout.SetGravity(Android.Views.GravityFlags.Center);
                // Header container with a 20-pixel top margin, centred horizontally.
                Frame.AddView(new InterfaceCreator.Droid.ViewCreator(this).CreateStandardLinearLayout(ContainerLayout, Android.Widget.Orientation.Vertical, 105, -1, -2, new int[4] { 0, 20, 0, 0 }, new int[4] { 0, 0, 0, 0 }, Android.Graphics.Color.Transparent));

                TextView Text = new TextView(this);
                Text = new TextView(this);
                // The helper configures Text and returns the view that is added. The style set on
                // the next line is applied after the helper's text settings, so values in
                // HeaderText override them.
                ContainerLayout.AddView(new InterfaceCreator.Droid.DisplayCreator(this).SetSubStandardTextView(Text, 6773, -1, -2, new int[4] { 0, 0, 0, 0 }, new int[4] { 15, 1, 15, 10 }, Android.Graphics.Color.Red, 15, Android.Graphics.Color.Transparent, 0, "Edit your profile below", Android.Views.TextAlignment.Gravity, Android.Graphics.PaintFlags.FakeBoldText, Android.Views.GravityFlags.Center));
                Text.SetTextAppearance(this, Resource.Style.HeaderText);

                ContainerLayout = new Android.Widget.LinearLayout(this);
                ContainerLayout.BaselineAligned = false;
                ContainerLayout.SetGravity(Android.Views.GravityFlags.Center);
                // Form container with side margins of 20, a top margin of 45 and a bottom margin
                // of 120. All fields and the button go inside it in the order they are added.
                Frame.AddView(new InterfaceCreator.Droid.ViewCreator(this).CreateStandardLinearLayout(ContainerLayout, Android.Widget.Orientation.Vertical, 105, -1, -2, new int[4] { 20, 45, 20, 120 }, new int[4] { 0, 0, 0, 0 }, Android.Graphics.Color.Transparent));

                // One drawable instance is set as the background of every input field below. A
                // change to its colour, stroke or corners would show on all of them at once.
                var _TextView = new Android.Graphics.Drawables.GradientDrawable();
                _TextView.SetColor((int)(Android.Graphics.Color.White));
                _TextView.SetStroke(1, (Android.Graphics.Color.DimGray));
                _TextView.SetCornerRadius(6);

                // The stored profile as a string array read by index: 0 title, 1 first name, 2
                // last name, 3 gender, 4 phone, 5 email, 6 to 8 next-of-kin first name, last name
                // and phone, 10 password, 11 date of birth, 13 customer ID. An array shorter than
                // 12 entries throws while the fields are filled, which triggers the catch and the
                // back navigation.
                string[] UserProfile = new Validation.Droid.UIValidation().RetriveUserProfile();

                var title = new EditText(this);
                ContainerLayout.AddView(new InterfaceCreator.Droid.InputTextCreator(this).SetInputText(title, 5, new int[2] { -1, -2 }, new int[4] { 0, 3, 0, 0 }, "", Android.Views.TextAlignment.TextStart, Android.Graphics.Color.Gray, 14, new int[4] { 10, 13, 10, 13 }, new int[2] { -1, -2 }, true, Android.Graphics.Color.White, 14, "Title", Android.Graphics.Color.Gray, 1, 14, Android.Graphics.Color.Transparent, Android.Graphics.TypefaceStyle.Normal, Android.Graphics.Color.Transparent, Android.Graphics.Color.LightGray));
                title.Background = _TextView;
                // Tapping the title field opens the title picker instead of relying on typed
                // input.
                title.Click += Title_Event;
                title.Id = 55555111;
                title.Tag = "title";
                title.FocusChange += OnHideKeyBoard;
                title.ShowSoftInputOnFocus = true;
                title.Text = UserProfile[0];

                var firstname = new EditText(this);
                ContainerLayout.AddView(new InterfaceCreator.Droid.InputTextCreator(this).SetInputText(firstname, 5, new int[2] { -1, -2 }, new int[4] { 0, 10, 0, 0 }, "", Android.Views.TextAlignment.TextStart, Android.Graphics.Color.Gray, 14, new int[4] { 10, 13, 10, 13 }, new int[2] { -1, -2 }, true, Android.Graphics.Color.White, 14, "First name", Android.Graphics.Color.Gray, 1, 17, Android.Graphics.Color.Transparent, Android.Graphics.TypefaceStyle.Normal, Android.Graphics.Color.Transparent, Android.Graphics.Color.Transparent));
                firstname.Background = _TextView;
                firstname.Text = UserProfile[1];
                var Lastname = new EditText(this);
                ContainerLayout.AddView(new InterfaceCreator.Droid.InputTextCreator(this).SetInputText(Lastname, 5, new int[2] { -1, -2 }, new int[4] { 0, 10, 0, 0 }, "", Android.Views.TextAlignment.TextStart, Android.Graphics.Color.Gray, 14, new int[4] { 10, 13, 10, 13 }, new int[2] { -1, -2 }, true, Android.Graphics.Color.White, 14, "Last name", Android.Graphics.Color.Gray, 1, 14, Android.Graphics.Color.Transparent, Android.Graphics.TypefaceStyle.Normal, Android.Graphics.Color.Transparent, Android.Graphics.Color.LightGray));
                Lastname.Background = _TextView;
                Lastname.Text = UserProfile[2];
                var gender = new EditText(this);
                ContainerLayout.AddView(new InterfaceCreator.Droid.InputTextCreator(this).SetInputText(gender, 5, new int[2] { -1, -2 }, new int[4] { 0, 10, 0, 0 }, "", Android.Views.TextAlignment.TextStart, Android.Graphics.Color.Gray, 14, new int[4] { 10, 13, 10, 13 }, new int[2] { -1, -2 }, true, Android.Graphics.Color.White, 14, "Gender", Android.Graphics.Color.Gray, 1, 14, Android.Graphics.Color.Transparent, Android.Graphics.TypefaceStyle.Normal, Android.Graphics.Color.Transparent, Android.Graphics.Color.LightGray));
                gender.Background = _TextView;
                gender.Click += Gender_Event;
                gender.Id = 55555111;
                gender.Tag = "Gender";
                gender.FocusChange += OnHideKeyBoard;
                gender.ShowSoftInputOnFocus = true;
                gender.Text = UserProfile[3];
                var emailAddress = new EditText(this);
                ContainerLayout.AddView(new InterfaceCreator.Droid.InputTextCreator(this).SetInputText(emailAddress, 5, new int[2] { -1, -2 }, new int[4] { 0, 10, 0, 0 }, "", Android.Views.TextAlignment.TextStart, Android.Graphics.Color.Gray, 14, new int[4] { 10, 13, 10, 13 }, new int[2] { -1, -2 }, true, Android.Graphics.Color.White, 14, "Email Address", Android.Graphics.Color.Gray, 1, 14, Android.Graphics.Color.Transparent, Android.Graphics.TypefaceStyle.Normal, Android.Graphics.Color.Transparent, Android.Graphics.Color.LightGray));
                emailAddress.Background = _TextView;
                // The email field gets this input variation on its own, with no input class
                // combined into it.
                emailAddress.InputType = Android.Text.InputTypes.TextVariationEmailSubject;
                emailAddress.Text = UserProfile[5];

                var phonenumber = new EditText(this);
                ContainerLayout.AddView(new InterfaceCreator.Droid.InputTextCreator(this).SetInputText(phonenumber, 5, new int[2] { -1, -2 }, new int[4] { 0, 10, 0, 0 }, "", Android.Views.TextAlignment.TextStart, Android.Graphics.Color.Gray, 14, new int[4] { 10, 13, 10, 13 }, new int[2] { -1, -2 }, true, Android.Graphics.Color.White, 14, "Phone number", Android.Graphics.Color.Gray, 1, 14, Android.Graphics.Color.Transparent, Android.Graphics.TypefaceStyle.Normal, Android.Graphics.Color.Transparent, Android.Graphics.Color.LightGray));
                phonenumber.Background = _TextView;
                phonenumber.InputType = Android.Text.InputTypes.ClassNumber;
                // The handler is attached before the stored phone is assigned. The loaded value
                // therefore also passes through the 11-character trim.
                phonenumber.TextChanged += PhoneNumber_change;
                phonenumber.Text = UserProfile[4];

                var dateOfBirth = new EditText(this);
                ContainerLayout.AddView(new InterfaceCreator.Droid.InputTextCreator(this).SetInputText(dateOfBirth, 5, new int[2] { -1, -2 }, new int[4] { 0, 10, 0, 0 }, "", Android.Views.TextAlignment.TextStart, Android.Graphics.Color.Gray, 14, new int[4] { 10, 13, 10, 13 }, new int[2] { -1, -2 }, true, Android.Graphics.Color.White, 14, "Date of birth", Android.Graphics.Color.Gray, 1, 14, Android.Graphics.Color.Transparent, Android.Graphics.TypefaceStyle.Normal, Android.Graphics.Color.Transparent, Android.Graphics.Color.LightGray));
                dateOfBirth.Background = _TextView;
                dateOfBirth.InputType = Android.Text.InputTypes.ClassText;
                // Date of birth is free text. It is parsed with DateTime.TryParse only on the
                // keyboard Done path.
                dateOfBirth.Text = UserProfile[11];

                var nkFirstname = new EditText(this);
                ContainerLayout.AddView(new InterfaceCreator.Droid.InputTextCreator(this).SetInputText(nkFirstname, 5, new int[2] { -1, -2 }, new int[4] { 0, 10, 0, 0 }, "", Android.Views.TextAlignment.TextStart, Android.Graphics.Color.Gray, 14, new int[4] { 10, 13, 10, 13 }, new int[2] { -1, -2 }, true, Android.Graphics.Color.White, 14, "Next-of-kin firstname", Android.Graphics.Color.Gray, 1, 14, Android.Graphics.Color.Transparent, Android.Graphics.TypefaceStyle.Normal, Android.Graphics.Color.Transparent, Android.Graphics.Color.LightGray));
                nkFirstname.Background = _TextView;
                nkFirstname.Text = UserProfile[6];
                var nklastname = new EditText(this);
                ContainerLayout.AddView(new InterfaceCreator.Droid.InputTextCreator(this).SetInputText(nklastname, 5, new int[2] { -1, -2 }, new int[4] { 0, 10, 0, 0 }, "", Android.Views.TextAlignment.TextStart, Android.Graphics.Color.Gray, 14, new int[4] { 10, 13, 10, 13 }, new int[2] { -1, -2 }, true, Android.Graphics.Color.White, 14, "Next-of-kin lastname", Android.Graphics.Color.Gray, 1, 14, Android.Graphics.Color.Transparent, Android.Graphics.TypefaceStyle.Normal, Android.Graphics.Color.Transparent, Android.Graphics.Color.LightGray));
                nklastname.Background = _TextView;
                nklastname.Text = UserProfile[7];

                var nkphonenumber = new EditText(this);
                ContainerLayout.AddView(new InterfaceCreator.Droid.InputTextCreator(this).SetInputText(nkphonenumber, 5, new int[2] { -1, -2 }, new int[4] { 0, 10, 0, 0 }, "", Android.Views.TextAlignment.TextStart, Android.Graphics.Color.Gray, 14, new int[4] { 10, 13, 10, 13 }, new int[2] { -1, -2 }, true, Android.Graphics.Color.White, 14, "Next-of-kin Phonenumber", Android.Graphics.Color.Gray, 1, 14, Android.Graphics.Color.Transparent, Android.Graphics.TypefaceStyle.Normal, Android.Graphics.Color.Transparent, Android.Graphics.Color.LightGray));
                nkphonenumber.Background = _TextView;
                nkphonenumber.InputType = Android.Text.InputTypes.ClassNumber;
                // The next-of-kin phone shares the 11-character trim with the main phone field.
                nkphonenumber.TextChanged += PhoneNumber_change;
                nkphonenumber.Text = UserProfile[8];

                var password = new EditText(this);
                ContainerLayout.AddView(new InterfaceCreator.Droid.InputTextCreator(this).SetInputText(password, 5, new int[2] { -1, -2 }, new int[4] { 0, 10, 0, 0 }, "", Android.Views.TextAlignment.TextStart, Android.Graphics.Color.Gray, 14, new int[4] { 10, 13, 10, 13 }, new int[2] { -1, -2 }, true, Android.Graphics.Color.White, 14, "Password", Android.Graphics.Color.Gray, 1, 14, Android.Graphics.Color.Transparent, Android.Graphics.TypefaceStyle.Normal, Android.Graphics.Color.Transparent, Android.Graphics.Color.LightGray));
                password.Background = _TextView;
                password.InputType = Android.Text.InputTypes.ClassNumber;
                // Password briefly gets the phone input type, which is replaced on the next line.
                password.InputType = Android.Text.InputTypes.ClassText | Android.Text.InputTypes.TextVariationVisiblePassword;
                // The password transformation masks the characters even though the input type is
                // the visible-password variation.
                password.TransformationMethod = Android.Text.Method.PasswordTransformationMethod.Instance;
                // Labels the keyboard's Done key "Save Change", so pressing it triggers the editor
                // action handler below.
                password.SetImeActionLabel("Save Change", Android.Views.InputMethods.ImeAction.Done);
                password.ImeOptions = Android.Views.InputMethods.ImeAction.Done;
                // Save path for the keyboard Done action on the password field. The checks run in
                // this order: no empty required field, the next-of-kin phone check, the email
                // check, the main phone check, then the date. The first check that fails shows its
                // alert and stops the save. When all pass, the profile is posted and the local
                // copy is saved only if the server reply has the expected type.
                password.EditorAction += async (v, actionId) =>
                {
                    if (actionId.ActionId == Android.Views.InputMethods.ImeAction.Done)
                    {
                        // Parsing uses the current culture. "1990-05-14" parses, while an empty
                        // field or "abc" leaves success false. The result is read only after the
                        // other checks have passed.
                        bool success = DateTime.TryParse(dateOfBirth.Text, out DateTime date);
                        // Ten fields must be non-empty. Date of birth is not in this list, but on
                        // this path an empty date still fails the parse check later.
                        if (string.IsNullOrEmpty(nkphonenumber.Text)
                        || string.IsNullOrEmpty(nklastname.Text)
                        || string.IsNullOrEmpty(nkFirstname.Text)
                        || string.IsNullOrEmpty(phonenumber.Text)
                        || string.IsNullOrEmpty(emailAddress.Text)
                        || string.IsNullOrEmpty(gender.Text)
                        || string.IsNullOrEmpty(firstname.Text)
                        || string.IsNullOrEmpty(Lastname.Text)
                        || string.IsNullOrEmpty(title.Text)
                        || string.IsNullOrEmpty(password.Text))
                        {
                            var showAlert = new DialogBox.Droid.ClassicSingleAlert(this);
                            showAlert.Propertices("Notification", "Provide your profile details.", "Close", null);
                            showAlert.PresentClassicDoubleAlert();
                        }
                        else if (ValidationPhoneNumber(nkphonenumber))
                        {
                            var showAlert = new DialogBox.Droid.ClassicSingleAlert(this);
                            showAlert.Propertices("Notification", "Provide a invalid phone number.", "Ok", null);
                            showAlert.PresentClassicDoubleAlert();
                        }
                        else if (!ValidateEmailAddress(emailAddress))
                        {
                            var showAlert = new DialogBox.Droid.ClassicSingleAlert(this);
                            showAlert.Propertices("Notification", "Provide a invalid emailAddress.", "Ok", null);
                            showAlert.PresentClassicDoubleAlert();
                        }
                        else if (ValidationPhoneNumber(phonenumber))
                        {
                            var showAlert = new DialogBox.Droid.ClassicSingleAlert(this);
                            showAlert.Propertices("Notification", "Provide a invalid phone number.", "Ok", null);
                            showAlert.PresentClassicDoubleAlert();
                        }
                        else if (!success)
                        {
                            var showAlert = new DialogBox.Droid.ClassicSingleAlert(this);
                            showAlert.Propertices("Notification", "Provide a valid date", "Ok", null);
                            showAlert.PresentClassicDoubleAlert();
                        }
                        else
                        {
                            // The progress dialog is dismissed after a local save succeeds or
                            // fails, or when the response is not a SaveProfileRespones.
                            var _Ring = new DialogBox.Droid.ClassicProgressDialog(this, "Please wait....");
                            _Ring.PresentClassicProgressSpriner();

                            var ProvideMainBooking = new ApiServices.Droid.ProvideMainBookingDetails(this);
                            // Request body: the full name, the next-of-kin name and several phone
                            // values are built from the fields. The phone number is also sent as
                            // Username, and the customer ID comes from stored index 13.
                            var Serialize = new ClassisRegCustomer();
                            Serialize.Profile_Email = emailAddress.Text;
                            // Joined with single spaces. For example, title "Mr", first name "A"
                            // and last name "B" give "Mr A B".
                            Serialize.Profile_Name = title.Text + " " + firstname.Text + " " + Lastname.Text;
                            // The next-of-kin parts are joined with two spaces, unlike the single
                            // spaces in Profile_Name.
                            Serialize.Profile_Next_Of_Kin_Name = nkFirstname.Text + "  " + nklastname.Text;
                            Serialize.Profile_Phone = phonenumber.Text;
                            Serialize.Profile_Sex = gender.Text;
                            Serialize.DateOfBirth = dateOfBirth.Text;
                            Serialize.Profile_Next_Of_Kin_Addy = nkphonenumber.Text;
                            Serialize.Username = phonenumber.Text;
                            Serialize.CustomerID = UserProfile[13];

                            // Posts the body to UpdateProfileUrl and awaits the reply before any
                            // local change is made.
                            var createbooking = await ProvideMainBooking.SaveNewUserProfile(new ApiServices.Droid.ApiClientDevelopmentSettingsUrl().UpdateProfileUrl, Serialize, System.Net.Http.HttpMethod.Post);

                            // Only a reply of type SaveProfileRespones counts as a server success.
                            // Any other result, including null, goes to the failure alert in the
                            // else branch.
                            if (createbooking is SaveProfileRespones)
                            {
                                // The array uses the same index layout that RetriveUserProfile
                                // returns, so the next load puts each value back in its field.
                                // Index 9 is null on this path, and index 12 repeats the phone
                                // number.
                                string[] maketask = { title.Text, firstname.Text, Lastname.Text, gender.Text, phonenumber.Text, emailAddress.Text, nkFirstname.Text, nklastname.Text, nkphonenumber.Text, null, password.Text, dateOfBirth.Text, phonenumber.Text, UserProfile[13] };
                                // A local save happens only after the server has accepted the
                                // update. Both the true and the false branch dismiss the progress
                                // dialog.
                                bool saved = new Validation.Droid.UIValidation().SaveProfile(this, maketask);
                                if (saved)
                                {
                                    // Clears nine of the fields after a successful save. Date of
                                    // birth and password keep their text.
                                    title.Text = "";
                                    firstname.Text = "";
                                    Lastname.Text = "";
                                    gender.Text = "";
                                    phonenumber.Text = "";
                                    emailAddress.Text = "";
                                    nkFirstname.Text = "";
                                    nklastname.Text = "";
                                    nkphonenumber.Text = "";

                                    _Ring.DissmissClassicProgressSpriner();
                                    var showAlert = new DialogBox.Droid.ClassicSingleAlert(this);
                                    showAlert.Propertices("Notification", "Your profile has been updated successfully", "Ok", null);
                                    // Closing the success alert's right-hand button opens
                                    // OptionMenu.
                                    showAlert.CancelRight += delegate
                                    {
                                        this.StartActivity(typeof(OptionMenu));
                                    };
                                    showAlert.PresentClassicDoubleAlert();
                                }
                                else if (!saved)
                                {
                                    _Ring.DissmissClassicProgressSpriner();
                                    var showAlert = new DialogBox.Droid.ClassicSingleAlert(this);
                                    showAlert.Propertices("Notification", "Your profile failed to update. check internet connection", "Ok", null);
                                    showAlert.PresentClassicDoubleAlert();
                                }
                            }
                            else
                            {
                                _Ring.DissmissClassicProgressSpriner();
                                var showAlert = new DialogBox.Droid.ClassicSingleAlert(this);
                                showAlert.Propertices("Notification", "Your profile failed to update. check internet connection", "Ok", null);
                                showAlert.PresentClassicDoubleAlert();
                            }
                        }
                    }
                };
                // The stored password is assigned last, after the editor action handler has been
                // attached.
                password.Text = UserProfile[10];
                var _Button = new Android.Widget.Button(this);
                ContainerLayout.AddView(new InterfaceCreator.Droid.ButtonCreator(this).CreateSubStandardButton(_Button, 9, -2, -2, new int[4] { 0, 20, 0, 0 }, new int[4] { 130, 10, 130, 10 }, "Save Change", 15, Android.Graphics.Color.White, Android.Graphics.Color.LightCoral));
                // The drawable resource replaces whatever background the button helper set up.
                _Button.SetBackgroundResource(Resource.Drawable.customebtn);
                // Save path for the button. Its emptiness, phone and email checks and its request
                // body match the keyboard Done path, but it never parses the date of birth. Any
                // non-empty date text is sent as it is.
                _Button.Click += async delegate
                {
                    if (string.IsNullOrEmpty(nkphonenumber.Text)
                    || string.IsNullOrEmpty(nklastname.Text)
                    || string.IsNullOrEmpty(nkFirstname.Text)
                    || string.IsNullOrEmpty(phonenumber.Text)
                    || string.IsNullOrEmpty(emailAddress.Text)
                    || string.IsNullOrEmpty(gender.Text)
                    || string.IsNullOrEmpty(firstname.Text)
                    || string.IsNullOrEmpty(Lastname.Text)
                    || string.IsNullOrEmpty(title.Text)
                    || string.IsNullOrEmpty(password.Text))
                    {
                        var showAlert = new DialogBox.Droid.ClassicSingleAlert(this);
                        showAlert.Propertices("Notification", "Provide your profile details.", "Close", null);
                        showAlert.PresentClassicDoubleAlert();
                    }
                    else if (ValidationPhoneNumber(nkphonenumber))
                    {
                        var showAlert = new DialogBox.Droid.ClassicSingleAlert(this);
                        showAlert.Propertices("Notification", "Provide a invalid phone number.", "Ok", null);
                        showAlert.PresentClassicDoubleAlert();
                    }
                    else if (!ValidateEmailAddress(emailAddress))
                    {
                        var showAlert = new DialogBox.Droid.ClassicSingleAlert(this);
                        showAlert.Propertices("Notification", "Provide a invalid emailAddress.", "Ok", null);
                        showAlert.PresentClassicDoubleAlert();
                    }
                    else if (ValidationPhoneNumber(phonenumber))
                    {
                        var showAlert = new DialogBox.Droid.ClassicSingleAlert(this);
                        showAlert.Propertices("Notification", "Provide a invalid phone number.", "Ok", null);
                        showAlert.PresentClassicDoubleAlert();
                    }
                    else
                    {
                        var _Ring = new DialogBox.Droid.ClassicProgressDialog(this, "Please wait....");
                        _Ring.PresentClassicProgressSpriner();

                        var ProvideMainBooking = new ApiServices.Droid.ProvideMainBookingDetails(this);
                        var Serialize = new ClassisRegCustomer();
                        Serialize.Profile_Email = emailAddress.Text;
                        Serialize.Profile_Name = title.Text + " " + firstname.Text + " " + Lastname.Text;
                        Serialize.Profile_Next_Of_Kin_Name = nkFirstname.Text + "  " + nklastname.Text;
                        Serialize.Profile_Phone = phonenumber.Text;
                        Serialize.Profile_Sex = gender.Text;
                        Serialize.DateOfBirth = dateOfBirth.Text;
                        Serialize.Profile_Next_Of_Kin_Addy = nkphonenumber.Text;
                        Serialize.Username = phonenumber.Text;
                        Serialize.CustomerID = UserProfile[13];

                        var createbooking = await ProvideMainBooking.SaveNewUserProfile(new ApiServices.Droid.ApiClientDevelopmentSettingsUrl().UpdateProfileUrl, Serialize, System.Net.Http.HttpMethod.Post);

                        if (createbooking is SaveProfileRespones)
                        {
                            // Same layout as the Done path's array, except index 9 holds the
                            // current time as a string instead of null.
                            string[] maketask = { title.Text, firstname.Text, Lastname.Text, gender.Text, phonenumber.Text, emailAddress.Text, nkFirstname.Text, nklastname.Text, nkphonenumber.Text, DateTime.Now.ToString(), password.Text, dateOfBirth.Text, phonenumber.Text, UserProfile[13] };
                            bool saved = new Validation.Droid.UIValidation().SaveProfile(this, maketask);
                            if (saved)
                            {
                                title.Text = "";
                                firstname.Text = "";
                                Lastname.Text = "";
                                gender.Text = "";
                                phonenumber.Text = "";
                                emailAddress.Text = "";
                                nkFirstname.Text = "";
                                nklastname.Text = "";
                                nkphonenumber.Text = "";

                                _Ring.DissmissClassicProgressSpriner();
                                var showAlert = new DialogBox.Droid.ClassicSingleAlert(this);
                                showAlert.Propertices("Notification", "Your profile has been updated successfully", "Ok", null);
                                showAlert.CancelRight += delegate
                                {
                                    this.StartActivity(typeof(OptionMenu));
                                };
                                showAlert.PresentClassicDoubleAlert();
                            }
                            else if (!saved)
                            {
                                _Ring.DissmissClassicProgressSpriner();
                                var showAlert = new DialogBox.Droid.ClassicSingleAlert(this);
                                showAlert.Propertices("Notification", "Your profile failed to update. check internet connection", "Ok", null);
                                showAlert.PresentClassicDoubleAlert();
                            }
                        }
                        else
                        {
                            _Ring.DissmissClassicProgressSpriner();
                            var showAlert = new DialogBox.Droid.ClassicSingleAlert(this);
                            showAlert.Propertices("Notification", "Your profile failed to update. check internet connection", "Ok", null);
                            showAlert.PresentClassicDoubleAlert();
                        }
                    }
                }; ;
            }
            catch (Exception)
            {
                // Any exception while building the form leaves the screen through the base back
                // handling. This bypasses the OnBackPressed override, so the exit animation is not
                // applied.
                base.OnBackPressed();
            }
        }

        /// <summary>
        /// Limits a phone field to 11 characters. When the text grows past 11, the last character
        /// is dropped and the keyboard is hidden. For example, "080123456789" (12 characters)
        /// becomes "08012345678". Assigning Text raises TextChanged again, and the next call finds
        /// 11 characters and stops. A sender that is not an EditText throws, and the catch swallows
        /// it.
        /// </summary>
        private void PhoneNumber_change(object sender, EventArgs e)
        {
            try
            {
                var sender_ = sender as EditText;
                if (sender_.Text.Length > 11)
                {
                    var availableString = sender_.Text;
                    // Removes only the final character, so a longer paste is shortened one
                    // character per nested TextChanged call until it reaches 11.
                    var changedString = availableString.Substring(0, availableString.Length - 1);
                    sender_.Text = changedString;
                    new ObjectEvents.Droid.HiddenKeyboard(this).HideKeybyActivity(Android.Views.InputMethods.HideSoftInputFlags.NotAlways);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Returns the same boolean as ValidationEmail: true when the address is accepted, false
        /// otherwise.
        /// </summary>
        private bool ValidateEmailAddress(EditText _EditText)
        {
            if (!ValidationEmail(_EditText))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns false for a null sender. Otherwise it returns what
        /// UIValidation.IsValidEmailAddress reports for the field's text.
        /// </summary>
        private bool ValidationEmail(EditText sender)
        {
            if (sender != null && sender is EditText)
            {
                if (new Validation.Droid.UIValidation().IsValidEmailAddress(sender.Text))
                {
                    return true;
                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// Returns true whenever the text is not exactly 11 characters long. At exactly 11
        /// characters it returns what IsValidPhoneNumber reports, and a null sender gives false.
        /// The save handlers show the phone alert whenever this returns true.
        /// </summary>
        private bool ValidationPhoneNumber(EditText sender)
        {
            if (sender != null && sender is EditText)
            {
                if (sender.Text.Length != 11)
                {
                    return true;
                }
                return new Validation.Droid.UIValidation().IsValidPhoneNumber(sender.Text);
            }
            return false;
        }

        /// <summary>
        /// Every StartActivity(Intent) call from this activity is followed by the enter transition,
        /// so the incoming screen slides in from the right.
        /// </summary>
        public override void StartActivity(Intent intent)
        {
            base.StartActivity(intent);
            OverridePendingTransitionEnter();
        }

        /// <summary>
        /// Finishing applies the exit transition override after the base call.
        /// </summary>
        public override void Finish()
        {
            base.Finish();
            OverridePendingTransitionExit();
        }

        /// <summary>
        /// Back navigation through this override also applies the exit transition. The catch in
        /// Feild calls the base method directly and skips it.
        /// </summary>
        public override void OnBackPressed()
        {
            base.OnBackPressed();
            OverridePendingTransitionExit();
        }

        /// <summary>
        /// Slides the new screen in from the right and the old one out to the left.
        /// </summary>
        protected void OverridePendingTransitionEnter()
        {
            OverridePendingTransition(Resource.Animation.slide_in_right, Resource.Animation.slide_out_left);
        }

        /// <summary>
        /// Uses the slide_in_right and slide_out_left animation pair for the exit transition.
        /// </summary>
        protected void OverridePendingTransitionExit()
        {
            OverridePendingTransition(Resource.Animation.slide_in_right, Resource.Animation.slide_out_left);
        }
    }
}
