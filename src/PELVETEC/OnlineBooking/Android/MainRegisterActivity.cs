/*
 * Builds a scrolling registration form entirely in code and sends it to a remote profile service.
 * OnCreate assembles the outer frame, the header strip and its Back button, then hands the scroll
 * content to Feild, which creates every input and wires the pickers, focus styling, phone-length
 * trimming and two submit paths. A submit first checks the fields locally, then looks the phone
 * number up with AdvanceRetriveUserProfile. It then saves a new profile, updates one found without
 * a password, or sends the user to the login screen. After a save, the device is registered with
 * the returned id and a fourteen-slot copy is stored through UIValidation.SaveProfile. The
 * constructor runs first and fills the brand colour and picker lists that the form reads.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;
using Model.Droid;
using Android.Net;
using Validation.Droid;
using Validating.Droid;
using DialogBox.Droid;
using System.Runtime.Serialization.Json;
using Android;
using Android.Util;
using Java.Util;
using ApiServices.Droid;
using System.Net.Http;
using Android.Gms.Location;
using Android.Animation;
using Android.Graphics.Drawables;
using Android.Support.V4.View;
using Android.Support.V7.App;
using Android.Support.V4.Media;
using InterfaceCreator.Droid;
using DialogPicker.Droid;
using Android.Text;
using PCLCrypto;
using Android.Graphics;

namespace PELVETEC.OnlineBooking.Android
{
    /// <summary>
    /// The listed configuration changes are handled by the activity itself, so rotation, keyboard
    /// and locale changes don't recreate it. The code-built views and the text typed into them
    /// therefore survive those changes, and the screen is also locked to portrait.
    /// </summary>
    [Activity(ConfigurationChanges = global::Android.Content.PM.ConfigChanges.Locale | global::Android.Content.PM.ConfigChanges.Keyboard | global::Android.Content.PM.ConfigChanges.KeyboardHidden | global::Android.Content.PM.ConfigChanges.Navigation | global::Android.Content.PM.ConfigChanges.Orientation | global::Android.Content.PM.ConfigChanges.ScreenSize, ScreenOrientation = ScreenOrientation.Portrait, Theme = "@style/Themes_ActionBarResize", Icon = "@drawable/Icon")]
    public class MainRegisterActivity : Activity
    {
        /// <summary>
        /// Brand colour, set in the constructor before OnCreate runs. It is passed to the header
        /// text, the Back button, every field creator and the SIGN UP background, so changing it
        /// here restyles all of them together.
        /// </summary>
        Color Bodycolor;
        public override void OnLowMemory()
        {
            base.OnLowMemory();

        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }

        /// <summary>
        /// Shared handler for Click, FocusChange and Touch events on several views. It ignores its
        /// arguments, so any of those events on any attached view calls HideKeybyActivity with
        /// NotAlways. Exceptions from that call are caught and dropped, so the event source carries
        /// on unaffected.
        /// </summary>
        void OnHideKeyBoard(object? sender, EventArgs e)
        {
            try
            {
                new ObjectEvents.Droid.HiddenKeyboard(this).HideKeybyActivity(global::Android.Views.InputMethods.HideSoftInputFlags.NotAlways);
            }
            catch (Exception)
            {


            }
        }


        /// <summary>
        /// Builds the view tree in a fixed order: a vertical MainFrame holding the scroll view,
        /// then the header strip with Back, then SetContentView, and only then Feild fills the
        /// scroll content. Everything sits in one try, so an exception at any step stops the build
        /// at that point and shows no message.
        /// </summary>
        protected override void OnCreate(Bundle? savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            try
            {

                LinearLayout MainFrame = new LinearLayout(this);
                // The return value is discarded and MainFrame itself is used afterwards, both as
                // the parent of the scroll view and as the content view.
                new InterfaceCreator.Droid.ViewCreator(this).CreateStandardLinearLayout(MainFrame, Orientation.Vertical, 1, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent, new int[4], new int[4], Color.White, 0);
                new ClassicGlobalLayout().GlobalLayout(this, 100, 430);

                var scrollView = new global::Android.Widget.ScrollView(this);
                // MatchParent is given both to the constructor and again in the initializer, so
                // the scroll view fills MainFrame in both directions, and its margins are then set
                // to zero explicitly.
                LinearLayout.LayoutParams gSconlayoutParams = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent)
                {
                    Height = ViewGroup.LayoutParams.MatchParent,
                    Width = ViewGroup.LayoutParams.MatchParent,

                };
                gSconlayoutParams.SetMargins(0, 0, 0, 0);
                scrollView.LayoutParameters = gSconlayoutParams;
                scrollView.Id = 4;

                scrollView.SetBackgroundColor(global::Android.Graphics.Color.Transparent);
                scrollView.ScrollBy(0, 0);
                scrollView.ScrollTo(0, 0);
                // InsideOverlay draws the scrollbar over the content inside the padding area, so
                // it takes no width away from the form rows.
                scrollView.ScrollBarStyle = global::Android.Views.ScrollbarStyles.InsideOverlay;


                // The scroll view is added to MainFrame before the header strip, so in the
                // vertical MainFrame the header strip comes after it.
                MainFrame.AddView(scrollView);

                var ScrollFame = new LinearLayout(this);
                // Android's ScrollView accepts one direct child, so every form row from Feild goes
                // into ScrollFame rather than into scrollView. WrapContent height lets ScrollFame
                // grow past the screen and become scrollable.
                scrollView.AddView(new InterfaceCreator.Droid.ViewCreator(this).CreateStandardLinearLayout(ScrollFame, Orientation.Vertical, 4, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, new int[4], new int[4] { 0, 0, 0, 200 }, global::Android.Graphics.Color.Transparent, 0));

                // Taps, touches and focus changes on the blank form background all run
                // OnHideKeyBoard, so touching outside a field asks for the keyboard to be hidden.
                ScrollFame.Click += OnHideKeyBoard;
                ScrollFame.FocusChange += OnHideKeyBoard;
                ScrollFame.Touch += OnHideKeyBoard;


                // White fill with a one-pixel light-grey stroke, used for the header strip's
                // border. The variable is reassigned a few lines below, so this drawable has to be
                // attached to HeaderFrame before that happens, which the next assignment of
                // HeaderFrame.Background does.
                GradientDrawable ShapeTxt1 = new GradientDrawable();
                ShapeTxt1.SetColor((int)Color.White);
                ShapeTxt1.SetStroke(1, Color.LightGray);



                LinearLayout HeaderFrame = new LinearLayout(this)
                {
                    BaselineAligned = false
                };
                HeaderFrame.SetGravity(GravityFlags.Center);












                // The header strip is given its own layout through the creator before the bordered
                // background is set on the following line.
                MainFrame.AddView(new ViewCreator(this).CreateStandardLinearLayout(HeaderFrame, Orientation.Vertical, 105, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent, new int[4], new int[] { 0, 10, 0, 10 }, Color.Transparent, 0));
                HeaderFrame.Background = ShapeTxt1;


                ShapeTxt1 = new GradientDrawable();
                ShapeTxt1.SetColor((int)Color.Transparent);
                ShapeTxt1.SetStroke(1, Color.Transparent);
                ShapeTxt1.SetCornerRadius(6f);


                Button close = new Button(this);
                // Bodycolor and Transparent are passed as the Back button's colours, and its label
                // is "Back" at size 15.
                HeaderFrame.AddView(new ButtonCreator(this).CreateSubStandardButton(close, 9, ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.MatchParent, new int[4], new int[] { 40, 9, 40, 9 }, "Back", 15,
                    Bodycolor, global::Android.Graphics.Color.Transparent, 0));
                close.Visibility = ViewStates.Visible;
                // The handler calls Activity's own OnBackPressed through base, so the fade
                // transition in this class's OnBackPressed override is not applied when leaving by
                // this button.
                close.Click += (d, v) =>
                {
                    base.OnBackPressed();
                };






                // The content view is set before Feild adds the form rows. Views added to an
                // attached layout are laid out on the next layout pass, so the fields still
                // appear.
                SetContentView(MainFrame);
                Feild(ScrollFame);

                // ClassUITouchReminder is created with the current time and started only after the
                // whole form exists. If any earlier step throws, the catch below skips it.
                new ClassUITouchReminder(this, System.DateTime.Now, 920000L, 0L, 0L, true).StartAnimation();
            }
            catch (Exception)
            {

            }




        }

        /// <summary>
        /// Click handler for the gender field. It opens an ItemPicker over _Gender only when the
        /// sender is an EditText and the list has items. Picking writes the item's Name to the
        /// visible text and its Id to PrivateImeOptions, so choosing Female shows "Female" and
        /// stores "1". The submit checks only need gender.Text to be non-empty, and Profile_Sex is
        /// sent from Text, not from the Id.
        /// </summary>
        void Gender_Event(object sender, EventArgs e)
        {
            try
            {
                EditText? _EditText = sender as EditText;
                if (_EditText != null && _Gender.Count > 0)
                {
                    ItemPicker DeparturePicker = new ItemPicker(this, "Choose your Gender");
                    DeparturePicker.SetPickerItems(_Gender);
                    try
                    {
                        DeparturePicker.PresentPicker();

                        // item Pick
                        DeparturePicker.PickerPickItem += (s, ee) =>
                        {
                            // PrivateImeOptions is a string Android passes to the input method.
                            // Here it is used as a hidden slot for the picked Id, alongside the
                            // display name in Text.
                            _EditText.Text = DeparturePicker.ItemPick.Name;
                            _EditText.PrivateImeOptions = DeparturePicker.ItemPick.Id;

                        };

                        // item closed
                        DeparturePicker.ClosePicker += (s, ee) =>
                        {
                            // Reassigning the current values leaves the field exactly as it was
                            // when the picker is dismissed without a choice.
                            _EditText.Text = _EditText.Text;
                            _EditText.PrivateImeOptions = _EditText.PrivateImeOptions;

                        };
                    }
                    catch (Exception exc)
                    {

                        string Message = "Error Message :" + exc.Message;
                    }


                }
            }
            catch (Exception)
            {
            }
        }

        void Title_Event(object sender, EventArgs e)
        {
            try
            {
                EditText? _EditText = sender as EditText;
                if (_EditText != null && _title.Count > 0)
                {
     
                    ItemPicker DeparturePicker = new ItemPicker(this, "Choose your title");
                    DeparturePicker.SetPickerItems(_title);
                    try
                    {
                        DeparturePicker.PresentPicker();

                        // item Pick
                        DeparturePicker.PickerPickItem += (s, ee) =>
                        {
                            _EditText.Text = DeparturePicker.ItemPick.Name;
                            _EditText.PrivateImeOptions = DeparturePicker.ItemPick.Id;
                        };

                        // item closed
                        DeparturePicker.ClosePicker += (s, ee) =>
                        {
                            _EditText.Text = _EditText.Text;
                            _EditText.PrivateImeOptions = _EditText.PrivateImeOptions;

                        };
                    }
                    catch (Exception exc)
                    {

                        string Message = "Error Message :" + exc.Message;
                    }


                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Builds every row of the form into Frame, top to bottom: title, phone, first and last
        /// name side by side, gender, email, a date-of-birth heading with day and month pickers, a
        /// next-of-kin heading with names and phone, the password pair, then SIGN UP and GO BACK.
        /// HeaderFrame is reused, and each row gets a fresh LinearLayout assigned to it. Every
        /// control is added to whatever HeaderFrame holds at that moment, so a control must be
        /// added before the next reassignment. Both submit handlers capture the local EditText
        /// variables and read their live values when fired.
        /// </summary>
        void Feild(LinearLayout Frame)
        {

            try
            {
                LinearLayout HeaderFrame = new LinearLayout(this)
                {
                    BaselineAligned = false
                };
                HeaderFrame.SetGravity(GravityFlags.Center);



                Frame.AddView(new ViewCreator(this).CreateStandardLinearLayout(HeaderFrame, Orientation.Vertical, 105, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, new int[] { 0, 110, 0, 0 }, new int[4], Color.Transparent, 0));

                var HeaderTxt = new TextView(this);
                HeaderFrame.AddView(new DisplayCreator(this).SetSubStandardTextView(HeaderTxt, 3, LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.WrapContent, new int[4], new int[] { 15, 1, 15, 5 },
                    Bodycolor, 28, Color.Transparent, 0, "Register your profile", TextAlignment.Gravity, PaintFlags.LinearText, GravityFlags.Center));
              
                // SetTextAppearance is applied after the creator configured the view, so any text
                // size or colour that the AppCompat Medium style defines replaces the size 28 and
                // Bodycolor passed above.
                HeaderTxt.SetTextAppearance(this, Resource.Style.TextAppearance_AppCompat_Medium);




                HeaderFrame = new LinearLayout(this)
                {
                    BaselineAligned = false
                };
                HeaderFrame.SetGravity(GravityFlags.Left);




                Frame.AddView(new ViewCreator(this).CreateStandardLinearLayout(HeaderFrame, Orientation.Vertical, 105, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, new int[] { 15, 40, 15, 10 }, new int[4], Color.Transparent, 0));

                // Light-grey rounded shape that is later assigned to both password fields. It
                // stays on them only until their background resource is set, after the submit
                // handler is attached.
                GradientDrawable ShapeTxt1 = new GradientDrawable();
                ShapeTxt1.SetColor((int)Color.LightGray);
                ShapeTxt1.SetStroke(2, Color.LightGray);
                ShapeTxt1.SetCornerRadius(6f);

                EditText phonenumber = new EditText(this);
                HeaderFrame.AddView(new InputTextCreator(this).SetInputText(phonenumber, 7654, new int[2] { ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent },new int[] {0,3,0,0}, "",
                     TextAlignment.TextStart, Bodycolor, 16, new int[] { 10, 13,10,13 }, new int[] { ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent }, true,
                     global::Android.Graphics.Color.White, 16, "Phone number", Bodycolor, 1, 14, Color.Transparent, TypefaceStyle.Normal, Color.Transparent, Color.Blue));
                // ClassNumber without signed or decimal flags gives a digits-only keyboard.
                // NumberVariationNormal is the plain-number variation.
                phonenumber.InputType = global::Android.Text.InputTypes.ClassNumber| global::Android.Text.InputTypes.NumberVariationNormal;
                // PhoneNumber_change keeps this field at eleven characters or fewer. The
                // next-of-kin phone field uses the same handler.
                phonenumber.TextChanged += PhoneNumber_change;
                // The dimmed frame is the unfocused look. OnFocusBackground swaps it with the
                // white variant while the field has focus and puts it back on blur, so each field
                // starts in the state it returns to.
                phonenumber.SetBackgroundResource(Resource.Drawable.rectangle_frame_without_underline_dimmed_black);

                phonenumber.FocusChange += (object? c, View.FocusChangeEventArgs b) =>
                {
                    OnFocusBackground(c, b);
                };
              

                HeaderFrame = new LinearLayout(this)
                {
                    BaselineAligned = false
                };
                HeaderFrame.SetGravity(GravityFlags.Left);




                // Horizontal row holding the two name fields side by side, each sized by weight
                // rather than by a fixed width.
                Frame.AddView(new ViewCreator(this).CreateStandardLinearLayout(HeaderFrame, Orientation.Horizontal, 1051, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, new int[] {15,5,15,10 }, new int[4], Color.Transparent, 0));


                // GlobalDirectMarginPx returns four values that are passed to SetMargins in its
                // left, top, right, bottom order. The first set, built from 0,5,2,0, puts a gap on
                // the right of the left-hand field. The second set, built from 2,5,0,0, puts one
                // on the left of the right-hand field, so the two gaps meet as a gutter between
                // them.
                var first = new global::Validation.Droid.ClassicGlobalLayout().GlobalDirectMarginPx(this, new int[] {0, 5, 2, 0 });
                // A width of 0 with Weight 1 makes LinearLayout share the row's free width by
                // weight. With both fields at weight 1, each takes an equal share whatever its
                // text.
                LinearLayout.LayoutParams layoutParams1 = new LinearLayout.LayoutParams(0, ViewGroup.LayoutParams.WrapContent)
                {


                };
                layoutParams1.SetMargins(first[0], first[1], first[2], first[3]);
                // These two LayoutParams objects are reused by every two-column row below: names,
                // day and month, next-of-kin names, and the passwords. Editing one changes every
                // row that uses it.
                layoutParams1.Weight = 1.0f;

                var second = new global::Validation.Droid.ClassicGlobalLayout().GlobalDirectMarginPx(this, new int[] { 2, 5, 0, 0 });
                LinearLayout.LayoutParams secondlayoutParams1 = new LinearLayout.LayoutParams(0, ViewGroup.LayoutParams.WrapContent)
                {


                };
                secondlayoutParams1.SetMargins(second[0], second[1], second[2], second[3]);
                secondlayoutParams1.Weight = 1.0f;

                EditText firstname = new EditText(this);
                HeaderFrame.AddView(new InputTextCreator(this).SetInputText(firstname, 544, new int[2] { 0, ViewGroup.LayoutParams.WrapContent }, new int[] { 0,5,0,0 }, "",
                     TextAlignment.TextStart, Bodycolor, 14, new int[] { 10, 13, 10, 13 }, new int[] { 0, ViewGroup.LayoutParams.WrapContent }, true,
                     global::Android.Graphics.Color.White, 14, "First name", Bodycolor, 1, 17, Color.Transparent, TypefaceStyle.Normal, Color.Transparent, Color.Transparent));
                firstname.SetBackgroundResource(Resource.Drawable.rectangle_frame_without_underline_dimmed_black);
                firstname.FocusChange += (object? c, View.FocusChangeEventArgs b) =>
                {
                    OnFocusBackground(c, b);
                };
                // Assigning LayoutParameters after AddView replaces whatever layout the creator
                // set, so the weighted params decide this field's final size.
                firstname.LayoutParameters = layoutParams1;

                EditText Lastname = new EditText(this);
                HeaderFrame.AddView(new InputTextCreator(this).SetInputText(Lastname, 4445, new int[2] { 0, ViewGroup.LayoutParams.WrapContent }, new int[]  { 10, 5, 0, 0 }, "",
                     TextAlignment.TextStart, Bodycolor, 16, new int[] { 10, 13, 10, 13 }, new int[] { 0, ViewGroup.LayoutParams.WrapContent }, true,
                     global::Android.Graphics.Color.White, 14, "Last name", Bodycolor, 1, 16, Color.Transparent, TypefaceStyle.Normal, Color.Transparent, Color.Transparent));
                Lastname.SetBackgroundResource(Resource.Drawable.rectangle_frame_without_underline_dimmed_black);
                Lastname.FocusChange += (object? c, View.FocusChangeEventArgs b) =>
                {
                    OnFocusBackground(c, b);

                };
                Lastname.LayoutParameters = secondlayoutParams1;

                HeaderFrame = new LinearLayout(this)
                {
                    BaselineAligned = false
                };
                HeaderFrame.SetGravity(GravityFlags.Left);






                Frame.AddView(new ViewCreator(this).CreateStandardLinearLayout(HeaderFrame, Orientation.Vertical, 1051, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, new int[] { 15, 5, 15, 10 }, new int[4], Color.Transparent, 0));

                

                // Gender is chosen from a picker: Click opens Gender_Event, and the picked name
                // becomes the field text.
                EditText gender = new EditText(this);
                HeaderFrame.AddView(new InputTextCreator(this).SetInputText(gender, 4445, new int[2] { ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent }, new int[] { 0,5,0,0 }, "",
                     TextAlignment.TextStart, Bodycolor, 16, new int[] { 10, 13,10,13 }, new int[] { ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent }, false,
                     global::Android.Graphics.Color.White, 14, "Gender", Bodycolor, 1, 16, Color.Transparent, TypefaceStyle.Normal, Color.Transparent, Color.Transparent));
                gender.SetBackgroundResource(Resource.Drawable.rectangle_frame_without_underline_dimmed_black);
                gender.Click += Gender_Event;
                gender.Id =  55555111;
                gender. Tag = "Gender";
                // FocusChange fires both when focus is gained and when it is lost, and
                // OnHideKeyBoard ignores which. The hide request therefore runs both ways, in
                // addition to the styling handler subscribed below.
                gender.FocusChange += OnHideKeyBoard;
                gender.ShowSoftInputOnFocus = true;
                gender.FocusChange += (object? c, View.FocusChangeEventArgs b) =>
                {
                    OnFocusBackground(c, b);

                };


                HeaderFrame = new LinearLayout(this)
                {
                    BaselineAligned = false
                };
                HeaderFrame.SetGravity(GravityFlags.Left);




                Frame.AddView(new ViewCreator(this).CreateStandardLinearLayout(HeaderFrame, Orientation.Vertical, 1051, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, new int[] { 15, 5, 15, 10 }, new int[4], Color.Transparent, 0));

                EditText emailAddress = new EditText(this);
                HeaderFrame.AddView(new InputTextCreator(this).SetInputText(emailAddress, 894, new int[2] { ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent }, new int[] { 0,5,0,0 }, "",
                     TextAlignment.TextStart, Bodycolor, 16, new int[] { 10, 13, 10, 13 }, new int[] { ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent }, true,
                     global::Android.Graphics.Color.White, 14, "Email Address", Bodycolor, 1, 16, Color.Transparent, TypefaceStyle.Normal, Color.Transparent, Color.Transparent));
                emailAddress.SetBackgroundResource(Resource.Drawable.rectangle_frame_without_underline_dimmed_black);
                emailAddress.InputType = global::Android.Text.InputTypes.TextVariationEmailSubject;
                emailAddress.FocusChange += (object? c, View.FocusChangeEventArgs b) =>
                {
                    OnFocusBackground(c, b);

                };

                HeaderFrame = new LinearLayout(this)
                {
                    BaselineAligned = false
                };
                HeaderFrame.SetGravity(GravityFlags.Left);




                Frame.AddView(new ViewCreator(this).CreateStandardLinearLayout(HeaderFrame, Orientation.Vertical, 1051, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, new int[] { 15, 5, 10, 10 }, new int[4], Color.Transparent, 0));


                // The HeaderTxt variable is pointed at a new TextView. The earlier title view
                // stays in the tree; only the local reference moves on.
                HeaderTxt = new TextView(this);
                HeaderFrame.AddView(new DisplayCreator(this).SetSubStandardTextView(HeaderTxt, 3, LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.WrapContent, new int[4], new int[] { 15, 1, 15, 5 },
                   Bodycolor, 15, Color.Transparent, 0, "Date-Of-Birth", TextAlignment.Gravity, PaintFlags.LinearText, GravityFlags.Left));

                HeaderTxt.SetTextAppearance(this, Resource.Style.TextAppearance_AppCompat_Medium);


                HeaderFrame = new LinearLayout(this)
                {
                    BaselineAligned = false
                };

                HeaderFrame.SetGravity(GravityFlags.Left);






                // Horizontal row for the day and month pickers, which share the weighted params
                // used by the name row.
                Frame.AddView(new ViewCreator(this).CreateStandardLinearLayout(HeaderFrame, Orientation.Horizontal, 6751, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, new int[] { 15, 5, 15, 10 }, new int[4], Color.Transparent, 0));

                EditText dateOfBirth = new EditText(this);
                // This field holds the day of the month, not a full date. DateOfDay_Event fills
                // both Text and PrivateImeOptions with the day number as a string, and the submit
                // code parses the PrivateImeOptions value as an int.
                HeaderFrame.AddView(new InputTextCreator(this).SetInputText(dateOfBirth, 894, new int[2] {300, ViewGroup.LayoutParams.WrapContent }, new int[] { 0,5,0,0 }, "",
                     TextAlignment.TextStart, Bodycolor, 16, new int[] { 10, 13, 10, 13 }, new int[] { 350, ViewGroup.LayoutParams.WrapContent }, false,
                     global::Android.Graphics.Color.White, 14, "Select Day", Bodycolor, 1, 16, Color.Transparent, TypefaceStyle.Normal, Color.Transparent, Color.Transparent));
                dateOfBirth.InputType = global::Android.Text.InputTypes.DatetimeVariationDate;
                dateOfBirth.FocusChange += OnHideKeyBoard;
                // Click opens the 1 to 31 list built in DateOfDay_Event. Focus changes only
                // request the keyboard to hide and restyle the field.
                dateOfBirth.Click += DateOfDay_Event;
                dateOfBirth.Id = 55555111;
                dateOfBirth.Tag = "SelectDay";
                dateOfBirth.ShowSoftInputOnFocus = true;
                dateOfBirth.SetBackgroundResource(Resource.Drawable.rectangle_frame_without_underline_dimmed_black);
                dateOfBirth.FocusChange += (object? c, View.FocusChangeEventArgs b) =>
                {
                    OnFocusBackground(c, b);

                };
                // The creator's 300 and 350 widths are replaced by layoutParams1, so this field
                // takes an equal weighted share of the row.
                dateOfBirth.LayoutParameters = layoutParams1;

                // The month field shows the localized month name, while PrivateImeOptions holds
                // the zero-based index set by DateOfMonth; for example, the third month is stored
                // as "2".
                EditText dateOfmonth = new EditText(this);
                HeaderFrame.AddView(new InputTextCreator(this).SetInputText(dateOfmonth, 6872, new int[2] { ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent }, new int[] { 10, 5, 0, 0 }, "",
                     TextAlignment.TextStart, Bodycolor, 16, new int[] { 10, 13, 10, 13 }, new int[] { ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent }, false,
                     global::Android.Graphics.Color.White, 14, "Select Month", Bodycolor, 1, 16, Color.Transparent, TypefaceStyle.Normal, Color.Transparent, Color.Transparent));
                dateOfmonth.InputType = global::Android.Text.InputTypes.DatetimeVariationDate;
                dateOfmonth.FocusChange += OnHideKeyBoard;
                dateOfmonth.Click += DateOfMonth;
                dateOfmonth.Id = 55555111;
                dateOfmonth.Tag =  "SelectMonth";
                dateOfmonth.ShowSoftInputOnFocus = true;
                dateOfmonth.SetBackgroundResource(Resource.Drawable.rectangle_frame_without_underline_dimmed_black);
                dateOfmonth.FocusChange += (object? c, View.FocusChangeEventArgs b) =>
                {
                    OnFocusBackground(c, b);

                };
                // secondlayoutParams1 gives the month field the right-hand half of the row,
                // matching the last-name column above.
                dateOfmonth.LayoutParameters = secondlayoutParams1;

                HeaderFrame = new LinearLayout(this)
                {
                    BaselineAligned = false
                };
                HeaderFrame.SetGravity(GravityFlags.Left);





                Frame.AddView(new ViewCreator(this).CreateStandardLinearLayout(HeaderFrame, Orientation.Vertical, 6751, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, new int[] { 15, 10, 15, 5 }, new int[4], Color.Transparent, 0));

                HeaderTxt = new TextView(this);
                HeaderFrame.AddView(new DisplayCreator(this).SetSubStandardTextView(HeaderTxt, 3, LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.WrapContent, new int[4], new int[] { 15,1,15,5 },
                    Bodycolor, 15, Color.Transparent, 0, "Next-of-kin", TextAlignment.Gravity, PaintFlags.LinearText, GravityFlags.Left));

                HeaderTxt.SetTextAppearance(this, Resource.Style.TextAppearance_AppCompat_Medium);
                HeaderFrame = new LinearLayout(this)
                {
                    BaselineAligned = false
                };
                HeaderFrame.SetGravity(GravityFlags.Left);





                Frame.AddView(new ViewCreator(this).CreateStandardLinearLayout(HeaderFrame, Orientation.Horizontal, 6751, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, new int[] { 15,15,15,10 }, new int[4], Color.Transparent, 0));

                // The next-of-kin name pair repeats the first-name and last-name layout, including
                // the shared weighted params assigned below.
                EditText nkFirstname = new EditText(this);
                HeaderFrame.AddView(new InputTextCreator(this).SetInputText(nkFirstname, 544, new int[2] { 300, ViewGroup.LayoutParams.WrapContent }, new int[] { 0,5,0,0 }, "",
                     TextAlignment.TextStart, Bodycolor, 14, new int[] { 10, 13, 10, 13 }, new int[] { 350, ViewGroup.LayoutParams.WrapContent }, true,
                     global::Android.Graphics.Color.White, 14, "First name", Bodycolor, 1, 17, Color.Transparent, TypefaceStyle.Normal, Color.Transparent, Color.Transparent));
                nkFirstname.SetBackgroundResource(Resource.Drawable.rectangle_frame_without_underline_dimmed_black);
                nkFirstname.FocusChange += (object? c, View.FocusChangeEventArgs b) =>
                {
                    OnFocusBackground(c, b);

                };
                nkFirstname.LayoutParameters = layoutParams1;

                EditText nklastname = new EditText(this);
                HeaderFrame.AddView(new InputTextCreator(this).SetInputText(nklastname, 4445, new int[2] { ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent }, new int[] { 10, 5, 0, 0 }, "",
                     TextAlignment.TextStart, Bodycolor, 16, new int[] { 10, 13, 10, 13 }, new int[] { ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent }, true,
                     global::Android.Graphics.Color.White, 14, "Last name", Bodycolor, 1, 16, Color.Transparent, TypefaceStyle.Normal, Color.Transparent, Color.Transparent));
                nklastname.SetBackgroundResource(Resource.Drawable.rectangle_frame_without_underline_dimmed_black);
                nklastname.FocusChange += (object? c, View.FocusChangeEventArgs b) =>
                {
                    OnFocusBackground(c, b);

                };
                nklastname.LayoutParameters = secondlayoutParams1;

                    
                HeaderFrame = new LinearLayout(this)
                {
                    BaselineAligned = false
                };
                HeaderFrame.SetGravity(GravityFlags.Left);





                Frame.AddView(new ViewCreator(this).CreateStandardLinearLayout(HeaderFrame, Orientation.Horizontal, 6751, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, new int[] { 15, 5, 15, 10 }, new int[4], Color.Transparent, 0));


                // Same eleven-character cap and digit keyboard as the main phone. Its text is sent
                // as Profile_Next_Of_Kin_Addy and stored in slot 8 of the local record.
                EditText nkphonenumber = new EditText(this);
                HeaderFrame.AddView(new InputTextCreator(this).SetInputText(nkphonenumber, 894, new int[2] { ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent }, new int[] { 0,5,0,0 }, "",
                     TextAlignment.TextStart, Bodycolor, 16, new int[] { 10, 13, 10, 13 }, new int[] { ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent }, true,
                     global::Android.Graphics.Color.White, 14, "Phone number", Bodycolor, 1, 16, Color.Transparent, TypefaceStyle.Normal, Color.Transparent, Color.Transparent));
                nkphonenumber.InputType = global::Android.Text.InputTypes.ClassNumber | global::Android.Text.InputTypes.NumberVariationNormal;
                nkphonenumber.SetBackgroundResource(Resource.Drawable.rectangle_frame_without_underline_dimmed_black);
                nkphonenumber.TextChanged += PhoneNumber_change;
                nkphonenumber.FocusChange += (object? c, View.FocusChangeEventArgs b) =>
                {
                    OnFocusBackground(c, b);

                };

                HeaderFrame = new LinearLayout(this)
                {
                    BaselineAligned = false
                };
                HeaderFrame.SetGravity(GravityFlags.Left);






                Frame.AddView(new ViewCreator(this).CreateStandardLinearLayout(HeaderFrame, Orientation.Horizontal, 6751, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, new int[] { 15, 5, 15, 10 }, new int[4], Color.Transparent, 0));



                // The variable named Confirmpassword has the hint "Password" and sits on the left,
                // while the one named password has the hint "Confirm Password". The submit code
                // only compares their Text for equality, and password.Text is the value that is
                // sent and stored.
                EditText Confirmpassword = new EditText(this);
                HeaderFrame.AddView(new InputTextCreator(this).SetInputText(Confirmpassword, 544, new int[2] { 0, ViewGroup.LayoutParams.WrapContent },new int[] { 0,5,0,0 }, "",
                     TextAlignment.TextStart, Bodycolor, 16, new int[] { 10, 13, 10, 13 }, new int[] { 0, ViewGroup.LayoutParams.WrapContent }, true,
                     global::Android.Graphics.Color.White, 14, "Password", Bodycolor, 1, 17, Color.Transparent, TypefaceStyle.Normal, Color.Transparent, Color.Transparent));
                Confirmpassword.SetBackgroundResource(Resource.Drawable.rectangle_frame_without_underline_dimmed_black);

                EditText password = new EditText(this);
                HeaderFrame.AddView(new InputTextCreator(this).SetInputText(password, 4445, new int[2] { 0, ViewGroup.LayoutParams.WrapContent }, new int[] { 10, 5, 0, 0 }, "",
                     TextAlignment.TextStart, Bodycolor, 16, new int[] { 10, 13, 10, 13 }, new int[] { 0, ViewGroup.LayoutParams.WrapContent }, true,
                     global::Android.Graphics.Color.White, 14, "Confirm Password", Bodycolor, 1, 16, Color.Transparent, TypefaceStyle.Normal, Color.Transparent, Color.Transparent));
                password.SetBackgroundResource(Resource.Drawable.rectangle_frame_without_underline_dimmed_black);


                Confirmpassword.Background = ShapeTxt1;
                Confirmpassword.InputType = global::Android.Text.InputTypes.ClassNumber | global::Android.Text.InputTypes.NumberVariationNormal;
                // The last assignment wins: a text keyboard with the visible-password variation.
                // The characters are masked by PasswordTransformationMethod on the next line.
                Confirmpassword.InputType = global::Android.Text.InputTypes.ClassText | global::Android.Text.InputTypes.TextVariationVisiblePassword;
                Confirmpassword.TransformationMethod = global::Android.Text.Method.PasswordTransformationMethod.Instance;
                // The action key is labelled Next but sends ImeAction.Done. No EditorAction
                // handler is attached to this field; only the password field below reacts to that
                // action.
                Confirmpassword.SetImeActionLabel("Next", global::Android.Views.InputMethods.ImeAction.Done);
                Confirmpassword.ImeOptions = global::Android.Views.InputMethods.ImeAction.Done;
                Confirmpassword.FocusChange += (object? c, View.FocusChangeEventArgs b) =>
                {
                    OnFocusBackground(c, b);
                };
                Confirmpassword.LayoutParameters = layoutParams1;

                password.Background = ShapeTxt1;
                password.InputType = global::Android.Text.InputTypes.ClassNumber | global::Android.Text.InputTypes.NumberVariationNormal;
                password.InputType = global::Android.Text.InputTypes.ClassText | global::Android.Text.InputTypes.TextVariationVisiblePassword;
                password.TransformationMethod = global::Android.Text.Method.PasswordTransformationMethod.Instance;
                // On the right-hand password field the action key reads Register, and its
                // EditorAction handler runs a full submit, so the user can register from the
                // keyboard without tapping SIGN UP.
                password.SetImeActionLabel("Register", global::Android.Views.InputMethods.ImeAction.Done);
                password.ImeOptions = global::Android.Views.InputMethods.ImeAction.Done;
                // Keyboard submit path. It acts on an Enter key event or the Done action; any
                // other action does nothing. The checks form one else-if chain, so only the first
                // failing rule's message shows, in this order: mandatory fields, password match,
                // next-of-kin phone, email, main phone, then whether day and month parse as
                // integers. Unlike the button, this path has no branch for a single profile with
                // an empty password; any non-empty lookup result goes to the login screen.
                password.EditorAction += async (object v, TextView.EditorActionEventArgs actionId) =>
                {
                    try
                    {
                    if ((actionId.Event != null && actionId.Event.KeyCode == global::Android.Views.Keycode.Enter) ||
                    actionId.ActionId == global::Android.Views.InputMethods.ImeAction.Done)
                    {

                        // TryParse only confirms that the picked Id strings are integers, and the
                        // parsed values are discarded. A null PrivateImeOptions, as on a field
                        // never set by its picker, gives false.
                        bool isConvertible = Int32.TryParse(dateOfmonth.PrivateImeOptions, out _);
                        bool isConvertible2 = Int32.TryParse(dateOfBirth.PrivateImeOptions, out _);

                        // The mandatory check covers every visible field plus the hidden
                        // PrivateImeOptions of the day and month fields, so text placed there
                        // without the picker still fails. IsNullOrWhiteSpace also rejects a value
                        // made only of spaces, which IsNullOrEmpty would pass.
                        if ((string.IsNullOrEmpty(nkphonenumber.Text)) || (string.IsNullOrEmpty(nklastname.Text)) || (string.IsNullOrEmpty(nkFirstname.Text))
                   || (string.IsNullOrEmpty(phonenumber.Text)) || (string.IsNullOrEmpty(emailAddress.Text)) || (string.IsNullOrEmpty(gender.Text)) || (string.IsNullOrEmpty(firstname.Text))
                   || (string.IsNullOrEmpty(Lastname.Text)) || (string.IsNullOrEmpty(password.Text)) || (string.IsNullOrEmpty(Confirmpassword.Text)) || (string.IsNullOrEmpty(dateOfBirth.Text)) || (string.IsNullOrWhiteSpace(dateOfBirth.Text))
                   || (string.IsNullOrEmpty(dateOfmonth.Text)) || (string.IsNullOrWhiteSpace(dateOfmonth.Text))
                   || (string.IsNullOrEmpty(dateOfBirth.PrivateImeOptions)) || (string.IsNullOrWhiteSpace(dateOfBirth.PrivateImeOptions)) || (string.IsNullOrEmpty(dateOfmonth.PrivateImeOptions)) || (string.IsNullOrWhiteSpace(dateOfmonth.PrivateImeOptions)))
                        {
                            ToastAlert.Load(this, "All fields are mandatory.", ToastLength.Long, true, Resource.Drawable.IconReg);
                            return;
                        }
                        else if (password.Text != Confirmpassword.Text)
                        {
                            // This branch shows the toast without returning, but nothing follows
                            // the chain, so the handler still ends here.
                            ToastAlert.Load(this, "Password and confirm password do not match.", ToastLength.Long, true, Resource.Drawable.IconReg);
                        }
                        else if(ValidationPhoneNumber(nkphonenumber))
                        {
                            ToastAlert.Load(this, "Provide a valid phone number.", ToastLength.Long, true, Resource.Drawable.IconReg);
                        }
                        else if (!ValidateEmailAddress(emailAddress))
                        {
                            ToastAlert.Load(this, "Provide a valid e-mail address.", ToastLength.Long, true, Resource.Drawable.IconReg);
                        }

                        else if (ValidationPhoneNumber(phonenumber))
                        {
                            ToastAlert.Load(this, "Provide a valid phone number.", ToastLength.Long, true, Resource.Drawable.IconReg);
                        }
                        else if (!isConvertible || !isConvertible2)
                        {
                            ToastAlert.Load(this, "Provide a valid date-of-birth", ToastLength.Long, true, Resource.Drawable.IconReg);
                            return;
                        }
                        else
                        {
                            // On this path the progress dialog stays up through both network
                            // calls. It is dismissed in whichever branch ends the attempt.
                            ClassicProgressDialog _Ring = new ClassicProgressDialog(this, "Please wait....");
                            _Ring.PresentClassicProgressSpriner();






                            // Call for Process



                            object result = await new ApiServices.Droid.ProvideMainBookingDetails(this).AdvanceRetriveUserProfile(new ApiServices.Droid.ApiClientDevelopmentSettingsUrl().GetUseProfileUrl,
                                phonenumber.Text, System.Net.Http.HttpMethod.Post, 0);
                            // The lookup returns an object. Only a Profile whose ProfileDetails is
                            // empty counts as a new phone number and leads to a save. A null or
                            // non-Profile result takes the connection-error branch, and a Profile
                            // with entries sends the user to login.
                            if (result != null && result is ApiServiceModel.Shared.Profile && (result as ApiServiceModel.Shared.Profile).ProfileDetails.Count <=0)
                            {


                                ApiServiceModel.Shared.ClassisRegCustomer cusmer = new ApiServiceModel.Shared.ClassisRegCustomer();
                                cusmer.Password = password.Text;
                                cusmer.Profile_Email = emailAddress.Text;
                                // Names are joined with two spaces, so first name A and last name
                                // B are sent as "A  B". Username is sent empty, and the creation
                                // time uses DateTime.Now in the current culture's format.
                                cusmer.Profile_Name = firstname.Text + "  " + Lastname.Text;
                                cusmer.Profile_Next_Of_Kin_Name = nkFirstname.Text + "  " + nklastname.Text;
                                cusmer.Profile_Phone = phonenumber.Text;
                                cusmer.Profile_Sex = gender.Text;
                                cusmer.Profile_Next_Of_Kin_Addy = nkphonenumber.Text;
                                cusmer.Username = "";
                                cusmer.Profile_DateCreated = DateTime.Now.ToString();
                                // DateOfBirth is the day, a comma, then the zero-based month
                                // index, so the 5th of the third month is sent as "5,2".
                                cusmer.DateOfBirth = dateOfBirth.PrivateImeOptions.ToString() + "," + dateOfmonth.PrivateImeOptions.ToString();


                                object result2 =await new ApiServices.Droid.ProvideMainBookingDetails(this).SaveNewUserProfile(new ApiServices.Droid.ApiClientDevelopmentSettingsUrl().PostRegistrationProfileUrl,
                                    cusmer, System.Net.Http.HttpMethod.Post, 0);
                                // Only a SaveProfileRespones whose data is 1 or more counts as
                                // saved. That data value then becomes the id for RegisterDevice
                                // and slot 13 of the local record.
                                if (result2 != null && result2 is ApiServiceModel.Shared.SaveProfileRespones && (result2 as ApiServiceModel.Shared.SaveProfileRespones).data >=1)
                                {
                                    UIValidation.RegisterDevice(this, (result2 as ApiServiceModel.Shared.SaveProfileRespones).data.ToString());

                                    // SaveProfile receives a positional array of fourteen strings.
                                    // Slots 0 and 12 are empty; 1 to 8 hold the names, gender,
                                    // phones and email; 9 the local creation time; 10 the
                                    // password; 11 the same day,month string as DateOfBirth; and
                                    // 13 the server id. Values are read by index, so a new value
                                    // needs a new position rather than an insertion that shifts
                                    // the others.
                                    string[] prop = new string[14];
                                    prop[0] = "";
                                    prop[1] = firstname.Text;
                                    prop[2] = Lastname.Text;
                                    prop[3] = gender.Text;
                                    prop[4] = phonenumber.Text;
                                    prop[5] = emailAddress.Text;
                                    prop[6] = nkFirstname.Text;
                                    prop[7] = nklastname.Text;
                                    prop[8] = nkphonenumber.Text;
                                    prop[9] = DateTime.Now.ToString();
                                    prop[10] = password.Text;
                                    prop[11] = dateOfBirth.PrivateImeOptions.ToString() + "," + dateOfmonth.PrivateImeOptions.ToString();
                                    prop[12] = "";
                                    prop[13] = (result2 as ApiServiceModel.Shared.SaveProfileRespones).data.ToString();


                                    bool save = new UIValidation().SaveProfile(this,prop);
                                    // After a local save the text fields are cleared and a
                                    // one-button alert is shown. Its CancelRight event opens
                                    // AppSettingsActivity with ActivityType set to
                                    // AppActivityMenu, and this activity is not finished here.
                                    if (save)
                                    {

                                        firstname.Text = "";
                                        Lastname.Text = "";
                                        gender.Text = "";
                                        phonenumber.Text = "";
                                        emailAddress.Text = "";
                                        nkFirstname.Text = "";
                                        nklastname.Text = "";
                                        nkphonenumber.Text = "";
                                        _Ring.DissmissClassicProgressSpriner();
                                        ClassicSingleAlert _ClassicDoubleButton = new ClassicSingleAlert(this);
                                        _ClassicDoubleButton.Propertices("Notification", "Your profile has been saved successfully", "Ok", null);
                                        _ClassicDoubleButton.CancelRight += (object ss, EventArgs sx) =>
                                        {
                                            Intent intent = new Intent(this, typeof(AppSettingsActivity));
                                            intent.PutExtra("ActivityType", DialogPicker.Droid.PELVETECLunchActivity.AppActivityMenu);
                                            StartActivity(intent);
                                        };
                                        _ClassicDoubleButton.PresentClassicDoubleAlert();



                                    }
                                    else if (!save)
                                    {
                                        _Ring.DissmissClassicProgressSpriner();
                                        ToastAlert.Load(this, "Your profile has not been save. check internet connection", ToastLength.Long, true, Resource.Drawable.IconReg);

                                    }


                                }
                                else
                                {
                                    // The server answered, but not with a SaveProfileRespones
                                    // whose data is at least 1, so the dialog is closed and the
                                    // same connection toast used for a failed lookup is shown.
                                    _Ring.DissmissClassicProgressSpriner();
                                    ToastAlert.Load(this, "Your profile has not been save. check internet connection.", ToastLength.Long, true, Resource.Drawable.IconReg);

                                }
                            }
                            else if (!(result is ApiServiceModel.Shared.Profile))
                            {
                                _Ring.DissmissClassicProgressSpriner();
                                ToastAlert.Load(this, "Your profile has not been save. check internet connection.", ToastLength.Long, true, Resource.Drawable.IconReg);
                            }
                            else
                            {
                                // A Profile with one or more entries means the phone number is
                                // already registered. The user is told so and
                                // AlreadyMemberActivity is started, with this activity left open.
                                _Ring.DissmissClassicProgressSpriner();
                                ToastAlert.Load(this, "We found your phone number as one of our exiting customer. Login", ToastLength.Long, true, Resource.Drawable.IconReg);
                                base.StartActivity(typeof(AlreadyMemberActivity));
                            }

                         
                        }




                    }
                    }
                    catch (Exception)
                    {
                    }
                };







                // These resource backgrounds replace the ShapeTxt1 drawable assigned to the two
                // password fields earlier, so both start with the same dimmed frame as every other
                // field.
                Confirmpassword.SetBackgroundResource(Resource.Drawable.rectangle_frame_without_underline_dimmed_black);
                password.SetBackgroundResource(Resource.Drawable.rectangle_frame_without_underline_dimmed_black);



                password.FocusChange += (object? c, View.FocusChangeEventArgs b) =>
                {
                    OnFocusBackground(c, b);

                };
                password.LayoutParameters = secondlayoutParams1;

                HeaderFrame = new LinearLayout(this)
                {
                    BaselineAligned = false
                };
                HeaderFrame.SetGravity(GravityFlags.Left);






                // Vertical row that stacks SIGN UP above GO BACK. Both buttons later receive the
                // same layoutParams instance.
                Frame.AddView(new ViewCreator(this).CreateStandardLinearLayout(HeaderFrame, Orientation.Vertical, 6751, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, new int[] { 0,20,0,10 }, new int[4], Color.Transparent, 0));
                // A filled Bodycolor pill with no stroke and a 60 corner radius. ShapeTxt1 is
                // rebuilt for GO BACK further down, so this drawable must be assigned to
                // register.Background before then, which it is.
                ShapeTxt1 = new GradientDrawable();
                ShapeTxt1.SetColor((int)Bodycolor);
                ShapeTxt1.SetStroke(0, Bodycolor);
                ShapeTxt1.SetCornerRadius(60f);

               // Margins built from 20,5,20,5, again in SetMargins' left, top, right, bottom
               // order, inset both buttons from the sides of the row.
               var margn = new global::Validation.Droid.ClassicGlobalLayout().GlobalDirectMarginPx(this, new int[] { 20,5,20,5 });
                var layoutParams = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent)
                {
                    Height = ViewGroup.LayoutParams.WrapContent,
                    Width = ViewGroup.LayoutParams.MatchParent

                };
                layoutParams.SetMargins(margn[0], margn[1], margn[2], margn[3]);



                Button register = new Button(this);
                HeaderFrame.AddView(new ButtonCreator(this).CreateSubStandardButton(register, 9, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, new int[] {30,0,30,0 }, new int[] { 10, 10, 10, 10 }, "SIGN UP", 16,
                    global::Android.Graphics.Color.White, global::Android.Graphics.Color.Transparent, 0));
                register.Background = ShapeTxt1;
                register.Visibility = ViewStates.Visible;

                // Button submit path. Each rule returns on failure, in this order: mandatory
                // fields, password match, day and month parse, next-of-kin phone, email, main
                // phone. The date check comes third here but last on the keyboard path, so the
                // same bad input can show a different first message. After the lookup there are
                // three outcomes: save a new profile, update a single profile whose stored
                // Password is empty, or reject.
                register.Click += async (d, v) =>
                {
                    try
                    {



                        bool isConvertible = Int32.TryParse(dateOfmonth.PrivateImeOptions, out _);
                        bool isConvertible2 = Int32.TryParse(dateOfBirth.PrivateImeOptions, out _);

                        if ((string.IsNullOrEmpty(nkphonenumber.Text)) || (string.IsNullOrEmpty(nklastname.Text)) || (string.IsNullOrEmpty(nkFirstname.Text))
                       || (string.IsNullOrEmpty(phonenumber.Text)) || (string.IsNullOrEmpty(emailAddress.Text)) || (string.IsNullOrEmpty(gender.Text)) || (string.IsNullOrEmpty(firstname.Text))
                       || (string.IsNullOrEmpty(Lastname.Text)) || (string.IsNullOrEmpty(password.Text)) || (string.IsNullOrEmpty(Confirmpassword.Text)) || (string.IsNullOrEmpty(dateOfBirth.Text)) || (string.IsNullOrWhiteSpace(dateOfBirth.Text))
                       || (string.IsNullOrEmpty(dateOfmonth.Text)) || (string.IsNullOrWhiteSpace(dateOfmonth.Text))
                       || (string.IsNullOrEmpty(dateOfBirth.PrivateImeOptions)) || (string.IsNullOrWhiteSpace(dateOfBirth.PrivateImeOptions)) || (string.IsNullOrEmpty(dateOfmonth.PrivateImeOptions)) || (string.IsNullOrWhiteSpace(dateOfmonth.PrivateImeOptions)))
                        {
                            ToastAlert.Load(this, "All fields are mandatory.", ToastLength.Long, true, Resource.Drawable.IconReg);
                            return;
                        }

                        // Plain string comparison, case- and length-sensitive. A trailing space in
                        // one field makes the pair differ.
                        if (password.Text != Confirmpassword.Text)
                        {
                            ToastAlert.Load(this, "Password and confirm password do not match.", ToastLength.Long, true, Resource.Drawable.IconReg);
                            return;
                        }

                        if (!isConvertible || !isConvertible2)
                        {
                            ToastAlert.Load(this, "Provide a valid date-of-birth", ToastLength.Long, true, Resource.Drawable.IconReg);
                            return;
                        }
                        

                        if (ValidationPhoneNumber(nkphonenumber))
                        {
                            ToastAlert.Load(this, "Provide a valid phone number.", ToastLength.Long, true, Resource.Drawable.IconReg);
                            return;
                        }

                        if (!ValidateEmailAddress(emailAddress))
                        {
                            ToastAlert.Load(this, "Provide a valid e-mail address.", ToastLength.Long, true, Resource.Drawable.IconReg);
                            return;
                        }


                        
                        if (ValidationPhoneNumber(phonenumber))
                        {
                            ToastAlert.Load(this, "Provide a valid phone number.", ToastLength.Long, true, Resource.Drawable.IconReg);
                            return;
                        }

                        // This dialog covers only the lookup and is dismissed as soon as the call
                        // returns. Each save or update below opens its own dialog around that
                        // call.
                        ClassicProgressDialog _Ring = new ClassicProgressDialog(this, "Please wait....");
                        _Ring.PresentClassicProgressSpriner();
                        // Call for Process



                       var result = await new ApiServices.Droid.ProvideMainBookingDetails(this).AdvanceRetriveUserProfile(new ApiServices.Droid.ApiClientDevelopmentSettingsUrl().GetUseProfileUrl,
                            phonenumber.Text, System.Net.Http.HttpMethod.Post, 0);
                        _Ring.DissmissClassicProgressSpriner();
                        // Same new-number rule as the keyboard path: a Profile with zero entries
                        // leads to creating a new profile through PostRegistrationProfileUrl.
                        if (result != null && result is ApiServiceModel.Shared.Profile && (result as ApiServiceModel.Shared.Profile).ProfileDetails.Count <= 0)
                        {

                            ApiServiceModel.Shared.ClassisRegCustomer cusmer = new ApiServiceModel.Shared.ClassisRegCustomer();
                            cusmer.Password = password.Text;
                            cusmer.Profile_Email = emailAddress.Text;
                            cusmer.Profile_Name = firstname.Text + "  " + Lastname.Text;
                            cusmer.Profile_Next_Of_Kin_Name = nkFirstname.Text + "  " + nklastname.Text;
                            cusmer.Profile_Phone = phonenumber.Text;
                            cusmer.Profile_Sex = gender.Text;
                            cusmer.Profile_Next_Of_Kin_Addy = nkphonenumber.Text;
                            cusmer.Username = "";
                            cusmer.Profile_DateCreated = DateTime.Now.ToString();
                            cusmer.DateOfBirth = dateOfBirth.PrivateImeOptions.ToString() + "," + dateOfmonth.PrivateImeOptions.ToString();
                 
                                _Ring = new ClassicProgressDialog(this, "Please wait....");
                                _Ring.PresentClassicProgressSpriner();
                            // The save call gets the same customer object and POST method as the
                            // keyboard path. The dialog is closed as soon as it returns, before
                            // the response is checked.
                            var s = await new ApiServices.Droid.ProvideMainBookingDetails(this).SaveNewUserProfile(new ApiServices.Droid.ApiClientDevelopmentSettingsUrl().PostRegistrationProfileUrl,
                                    cusmer, System.Net.Http.HttpMethod.Post, 0);
                                _Ring.DissmissClassicProgressSpriner();
                                if (s != null && s is ApiServiceModel.Shared.SaveProfileRespones && (s as ApiServiceModel.Shared.SaveProfileRespones).data >=1)
                                {


                                // The response's data is registered as this device's id before the
                                // local record is written, so a local save failure still leaves
                                // the device registered.
                                UIValidation.RegisterDevice(this, (s as ApiServiceModel.Shared.SaveProfileRespones).data.ToString());

                                string[] prop = new string[14];
                                    prop[0] = "";
                                    prop[1] = firstname.Text;
                                    prop[2] = Lastname.Text;
                                    prop[3] = gender.Text;
                                    prop[4] = phonenumber.Text;
                                    prop[5] = emailAddress.Text;
                                    prop[6] = nkFirstname.Text;
                                    prop[7] = nklastname.Text;
                                    prop[8] = nkphonenumber.Text;
                                    prop[9] = DateTime.Now.ToString();
                                    prop[10] = password.Text;
                                    prop[11] = dateOfBirth.PrivateImeOptions.ToString() + "," + dateOfmonth.PrivateImeOptions.ToString();
                                    prop[12] = "";
                                    prop[13] = (s as ApiServiceModel.Shared.SaveProfileRespones).data.ToString();


                                    bool save = new UIValidation().SaveProfile(this, prop);
                                    if (save)
                                    {

                                        firstname.Text = "";
                                        Lastname.Text = "";
                                        gender.Text = "";
                                        phonenumber.Text = "";
                                        emailAddress.Text = "";
                                        nkFirstname.Text = "";
                                        nklastname.Text = "";
                                        nkphonenumber.Text = "";
                                        _Ring.DissmissClassicProgressSpriner();
                                        ClassicSingleAlert _ClassicDoubleButton = new ClassicSingleAlert(this);
                                        _ClassicDoubleButton.Propertices("Notification", "Your profile has been saved successfully", "Ok", null);
                                        _ClassicDoubleButton.CancelRight += (object ss, EventArgs sx) =>
                                        {
                                            Intent intent = new Intent(this, typeof(AppSettingsActivity));
                                            intent.PutExtra("ActivityType", DialogPicker.Droid.PELVETECLunchActivity.AppActivityMenu);
                                            StartActivity(intent);
                                        };
                                        _ClassicDoubleButton.PresentClassicDoubleAlert();

                                    }
                                    else if (!save)
                                    {
                                        _Ring.DissmissClassicProgressSpriner();
                                        ToastAlert.Load(this, "Your profile has not been save. check internet connection", ToastLength.Long, true, Resource.Drawable.IconReg);

                                        return;

                                    }
                                    // Every outcome of the new-profile branch returns, so control
                                    // never falls through to the lookup-result checks at the end
                                    // of the handler.
                                    return;

                                }
                                else
                                {
                                    _Ring.DissmissClassicProgressSpriner();
                                    ToastAlert.Load(this, "Your profile has not been save. check internet connection.", ToastLength.Long, true, Resource.Drawable.IconReg);

                                return;

                                }
                     
                        }

                        else if (result != null && result is ApiServiceModel.Shared.Profile && (result as ApiServiceModel.Shared.Profile).ProfileDetails.Count == 1 && ((result as ApiServiceModel.Shared.Profile).ProfileDetails[0].Password == ""))
                        {


                            // existing profile data
                            ApiServiceModel.Shared.ClassisRegCustomer cusmer = new ApiServiceModel.Shared.ClassisRegCustomer();
                            // Reached for a Profile with exactly one entry whose stored Password
                            // is the empty string. The account already exists without a password,
                            // so the form data goes to UpdateProfileUrl for that entry instead of
                            // creating a new profile. Two or more entries, or one entry with a
                            // password, skip this branch.
                            cusmer.Password = password.Text;
                            cusmer.Profile_Email = emailAddress.Text;
                            cusmer.Profile_Name = firstname.Text + "  " + Lastname.Text;
                            cusmer.Profile_Next_Of_Kin_Name = nkFirstname.Text + "  " + nklastname.Text;
                            cusmer.Profile_Phone = phonenumber.Text;
                            cusmer.Profile_Sex = gender.Text;
                            cusmer.Profile_Next_Of_Kin_Addy = nkphonenumber.Text;
                            cusmer.Username = "";
                            cusmer.Profile_DateCreated = DateTime.Now.ToString();
                            cusmer.DateOfBirth = dateOfBirth.PrivateImeOptions.ToString() + "," + dateOfmonth.PrivateImeOptions.ToString();

                            // CustomerID ties the update to the existing record. The same id, not
                            // the response data, is stored in slot 13 of the local record below.
                            cusmer.CustomerID =(result as ApiServiceModel.Shared.Profile).ProfileDetails[0].Profile_CustomerID ;
                            _Ring = new ClassicProgressDialog(this, "Please wait....");
                            _Ring.PresentClassicProgressSpriner();
                            var s = await new ApiServices.Droid.ProvideMainBookingDetails(this).SaveUpdateNewUserProfile(new ApiServices.Droid.ApiClientDevelopmentSettingsUrl().UpdateProfileUrl,
                                    cusmer, System.Net.Http.HttpMethod.Post, 0);
                            _Ring.DissmissClassicProgressSpriner();
                            // The update counts as successful under the same rule as a save, data
                            // of 1 or more. RegisterDevice receives that data, while the local
                            // record keeps CustomerID.
                            if (s != null && s is ApiServiceModel.Shared.SaveProfileRespones && (s as ApiServiceModel.Shared.SaveProfileRespones).data >=1)
                            {

                                UIValidation.RegisterDevice(this, (s as ApiServiceModel.Shared.SaveProfileRespones).data.ToString());

                                string[] prop = new string[14];
                                prop[0] = "";
                                prop[1] = firstname.Text;
                                prop[2] = Lastname.Text;
                                prop[3] = gender.Text;
                                prop[4] = phonenumber.Text;
                                prop[5] = emailAddress.Text;
                                prop[6] = nkFirstname.Text;
                                prop[7] = nklastname.Text;
                                prop[8] = nkphonenumber.Text;
                                prop[9] = DateTime.Now.ToString();
                                prop[10] = password.Text;
                                prop[11] = dateOfBirth.PrivateImeOptions.ToString() + "," + dateOfmonth.PrivateImeOptions.ToString();
                                prop[12] = "";
                                prop[13] = cusmer.CustomerID ;


                                bool save = new UIValidation().SaveProfile(this, prop);
                                if (save)
                                {

                                    firstname.Text = "";
                                    Lastname.Text = "";
                                    gender.Text = "";
                                    phonenumber.Text = "";
                                    emailAddress.Text = "";
                                    nkFirstname.Text = "";
                                    nklastname.Text = "";
                                    nkphonenumber.Text = "";
                                    _Ring.DissmissClassicProgressSpriner();
                                    ClassicSingleAlert _ClassicDoubleButton = new ClassicSingleAlert(this);
                                    _ClassicDoubleButton.Propertices("Notification", "Your profile has been saved successfully", "Ok", null);
                                    _ClassicDoubleButton.CancelRight += (object ss, EventArgs sx) =>
                                    {
                                        Intent intent = new Intent(this, typeof(AppSettingsActivity));
                                        intent.PutExtra("ActivityType", DialogPicker.Droid.PELVETECLunchActivity.AppActivityMenu);
                                        StartActivity(intent);
                                    };
                                    _ClassicDoubleButton.PresentClassicDoubleAlert();


                                }
                                else if (!save)
                                {
                                    _Ring.DissmissClassicProgressSpriner();
                                    ToastAlert.Load(this, "Your profile has not been save. check internet connection", ToastLength.Long, true, Resource.Drawable.IconReg);

                                    return;

                                }


                                // Both local-save outcomes end the handler here, as in the
                                // new-profile branch.
                                return;
                            }
                            else
                            {
                                _Ring.DissmissClassicProgressSpriner();
                                ToastAlert.Load(this, "Your profile has not been save. check internet connection.", ToastLength.Long, true, Resource.Drawable.IconReg);

                            return;
                            }

                        }

                        // Reached only when the lookup gave neither an empty Profile nor a single
                        // password-less entry. A null or non-Profile result is reported as a
                        // connection problem. On this path the lookup dialog is already closed, so
                        // only the toast is shown.
                        if (!(result is ApiServiceModel.Shared.Profile))
                        {
                            ToastAlert.Load(this, "Your profile has not been save. check internet connection.", ToastLength.Long, true, Resource.Drawable.IconReg);
                            return;
                        }

                        // The remaining case is a Profile with two or more entries, or one entry
                        // whose Password isn't empty, so the number is treated as already
                        // registered.
                        ToastAlert.Load(this, "We found your phone number as one of our exiting customer. Login", ToastLength.Long, true, Resource.Drawable.IconReg);
                        base.StartActivity(typeof(AlreadyMemberActivity));
               
                    }



                    catch (Exception)
                    {
                    }

                };


                // SIGN UP and GO BACK share this LayoutParams instance, so both buttons get the
                // same width and margins.
                register.LayoutParameters = layoutParams;




                // An orange pill in the same shape as SIGN UP, built fresh so that changing it
                // doesn't alter the register button's background.
                ShapeTxt1 = new GradientDrawable();
                ShapeTxt1.SetColor((int)Color.DarkOrange);
                ShapeTxt1.SetStroke(0, Color.DarkOrange);
                ShapeTxt1.SetCornerRadius(60f);



              
                Button backLogin = new Button(this);
                HeaderFrame.AddView(new ButtonCreator(this).CreateSubStandardButton(backLogin, 9, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, new int[] {30,10,30,0 }, new int[] { 10, 10, 10, 10 }, "GO BACK", 16,
                    global::Android.Graphics.Color.White, global::Android.Graphics.Color.Transparent, 0));
                backLogin.Background = ShapeTxt1;
                backLogin.Visibility = ViewStates.Visible;
                // Like the header's Back button, this calls Activity's OnBackPressed directly, so
                // the fade transition in this class's override is not applied.
                backLogin.Click += (d, v) =>
                {
                        base.OnBackPressed();
                };
                backLogin.LayoutParameters = layoutParams;
            }
            catch (Exception)
            {
                // If building the form throws, the activity is closed through the base back
                // handling instead of staying on screen half-built.
                base.OnBackPressed();
            }




        }

        /// <summary>
        /// Keeps a phone field at eleven characters or fewer. When the text grows past eleven, the
        /// last character is dropped and a keyboard hide is requested; typing a twelfth digit to
        /// make 123456789012 leaves 12345678901. Setting Text raises TextChanged again, so a paste
        /// of fourteen digits is trimmed one character per re-entry until eleven remain, where the
        /// check stops.
        /// </summary>
        void PhoneNumber_change(object? sender, EventArgs e)
        {
            try
            {
                var _EditText = sender as EditText;
                if (_EditText.Text.Length > 11)
                {
                    string AutosearchText = _EditText.Text;
                    string queryString = AutosearchText.Substring(0, AutosearchText.Length - 1);
                    _EditText.Text = queryString;
                    new ObjectEvents.Droid.HiddenKeyboard(this).HideKeybyActivity(global::Android.Views.InputMethods.HideSoftInputFlags.NotAlways);
                }

            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Returns ValidationEmail's result unchanged. The actual check is
        /// UIValidation.IsValidEmailAddress on the field's text, and a null EditText yields false,
        /// which callers turn into the email toast.
        /// </summary>
        bool ValidateEmailAddress(EditText _EditText)
        {
            if (!ValidationEmail(_EditText))
            {
                return false;
            }
            return true;
        }
        bool ValidationEmail(EditText sender)
        {
            if (sender != null && sender != null)
            {
                return GetValidEmail(sender); ;
            }
            else
            {
                return false;
            }
        }


        bool GetValidEmail(EditText sender)
        {
            return new UIValidation().IsValidEmailAddress(sender.Text);
        }


        /// <summary>
        /// Returns true to mean reject. Any length other than exactly eleven returns true; for
        /// example, ten digits gives true and the caller shows the phone toast. At exactly eleven
        /// characters the result is whatever IsValidPhoneNumber returns for the text. A null
        /// EditText returns false, so no toast is shown for it.
        /// </summary>
        bool ValidationPhoneNumber(EditText sender)
        {
            if (sender != null && sender != null)
            {
                if (sender.Text.Length != 11)
                {

                    return true;
                }
                return GetValidPhone(sender);

            }
            else
            {
                return false;
            }
        }


        bool GetValidPhone(EditText sender)
        {
            return new UIValidation().IsValidPhoneNumber(sender.Text);

        }

        /// <summary>
        /// Finishes through the base handler, then sets the fade pair as the pending transition, so
        /// it applies to this screen's closing animation. The in-class Back and GO BACK buttons
        /// call base directly and skip this step.
        /// </summary>
        public override void OnBackPressed()
        {
            base.OnBackPressed();
            OverridePendingTransitionExit();
        }

        protected void OverridePendingTransitionEnter()
        {
            OverridePendingTransition(Resource.Animation.fade_in_ani, Resource.Animation.fade_out_ani);
        }

        /// <summary>
        /// The first argument is the incoming animation and the second the outgoing one, so the
        /// previous screen fades in while this one fades out.
        /// </summary>
        protected void OverridePendingTransitionExit()
        {
            OverridePendingTransition(Resource.Animation.fade_in_ani, Resource.Animation.fade_out_ani);
        }


        private void DateOfBirth_Event(object? sender, EventArgs e)
        {
            try
            {

                try
                {
                    EditText? _EditText = sender as EditText;
                    var dlg1 = DialogBox.Droid.DatePickerFragment1.NewInstance(time =>
                    {
                        _EditText.Text = time.ToLongDateString();
                        _EditText.PrivateImeOptions = time.ToLongDateString();

                    });

                    dlg1.Show(this.FragmentManager, DatePickerFragment.TAG);
                }
                catch (Exception exc)
                {

                    Toast.MakeText(this, exc.Message + "   Please try again.", ToastLength.Short).Show();
                }
            }
            catch (Exception)
            {
            }

        }
        /// <summary>
        /// Click handler for the day field. It builds the numbers 1 to 31 with equal Id and Name,
        /// so picking 7 sets both the field text and PrivateImeOptions to "7". A new list and
        /// picker are created on every click.
        /// </summary>
        private void DateOfDay_Event(object? sender, EventArgs e)
        {
            try
            {

                try
                {
                    List<ItemPickModel> depaturesItems = new List<ItemPickModel>();

                    for (int i = 1; i <= 31; i++)
                    {
                        depaturesItems.Add(new ItemPickModel() { Id = i.ToString(), Name = i.ToString() });
                    }

                    EditText _EditText = sender as EditText;

                    ItemPicker statePicker = new ItemPicker(this, "Select Days");
                    statePicker.SetPickerItems(depaturesItems);
                    try
                    {
                        statePicker.PresentPicker();

                        // item Pick
                        statePicker.PickerPickItem += (s, ee) =>
                        {
                            _EditText.Text = statePicker.ItemPick.Name;
                            _EditText.PrivateImeOptions = statePicker.ItemPick.Id;

                        };

                        // item closed
                        statePicker.ClosePicker += (s, ee) =>
                        {
                            _EditText.Text = _EditText.Text;
                            _EditText.PrivateImeOptions = _EditText.PrivateImeOptions;

                        };
                    }
                    catch (Exception exc)
                    {

                        string Message = "Error Message :" + exc.Message;
                    }


                }
                catch (Exception exc)
                {

                    // A failure while building the list or the picker shows a short toast with the
                    // exception message. The inner catch handles failures from presenting the
                    // picker and shows nothing.
                    Toast.MakeText(this, exc.Message + " try again.", ToastLength.Short).Show();
                }
            }
            catch (Exception)
            {
            }

        }


        /// <summary>
        /// Lists the first twelve entries of the current UI culture's MonthNames with zero-based
        /// Ids, so the field shows the localized name while PrivateImeOptions holds "0" for the
        /// first month. MonthNames has a thirteenth entry, empty for twelve-month calendars, which
        /// the bound of 12 leaves out.
        /// </summary>
        private void DateOfMonth(object? sender, EventArgs e)
        {
            try
            {

                try
                {
                    List<ItemPickModel> depaturesItems = new List<ItemPickModel>();

                    for (int i = 0; i < 12; i++)
                    {
                        // The names follow CurrentUICulture, so the visible text changes with the
                        // device language, but the stored index, and with it the sent DateOfBirth,
                        // does not.
                        depaturesItems.Add(new ItemPickModel() { Id = i.ToString(), Name = System.Globalization.CultureInfo.CurrentUICulture.DateTimeFormat.MonthNames[i] });
                    }

                    EditText _EditText = sender as EditText;

                    ItemPicker statePicker = new ItemPicker(this, "Select Months");
                    statePicker.SetPickerItems(depaturesItems);
                    try
                    {
                        statePicker.PresentPicker();

                        // item Pick
                        statePicker.PickerPickItem += (s, ee) =>
                        {
                            _EditText.Text = statePicker.ItemPick.Name;
                            _EditText.PrivateImeOptions = statePicker.ItemPick.Id;

                        };

                        // item closed
                        statePicker.ClosePicker += (s, ee) =>
                        {
                            _EditText.Text = _EditText.Text;
                            _EditText.PrivateImeOptions = _EditText.PrivateImeOptions;

                        };
                    }
                    catch (Exception exc)
                    {

                        string Message = "Error Message :" + exc.Message;
                    }


                }
                catch (Exception exc)
                {

                    Toast.MakeText(this, exc.Message + " try again.", ToastLength.Short).Show();
                }
            }
            catch (Exception)
            {
            }

        }

        /// <summary>
        /// Swaps a field between two looks as focus moves. Losing focus restores the dimmed frame
        /// with text in the same colour as Bodycolor; gaining focus sets the white-variant frame
        /// with white text. Senders that aren't EditText are ignored. Every input in Feild
        /// subscribes it, so a new field needs the same subscription to match the others.
        /// </summary>
        public void OnFocusBackground(object sender, View.FocusChangeEventArgs s)
        {
            if (sender is EditText && s.HasFocus == false)
            {
                (sender as EditText).SetBackgroundResource(Resource.Drawable.rectangle_frame_without_underline_dimmed_black);
                (sender as EditText).SetTextColor(Color.ParseColor("#084698"));
            }

            if (sender is EditText && s.HasFocus == true)
            {
                (sender as EditText).SetBackgroundResource(Resource.Drawable.rectangle_frame_without_underline_dimmed_black_white);
                (sender as EditText).SetTextColor(Color.White);
            }

        }



        /// <summary>
        /// Picker items read by the pickers. Id is the value written to PrivateImeOptions and Name
        /// the text shown in the field.
        /// </summary>
        List<ItemPickModel> _Gender ;
        List<ItemPickModel> _title;
        /// <summary>
        /// Runs before OnCreate, so Bodycolor and the picker lists are ready when Feild builds the
        /// views and when the pickers open. The gender items appear in the picker in list order,
        /// with Ids "0" and "1".
        /// </summary>
        public MainRegisterActivity()
        {
            Bodycolor = Color.ParseColor("#084698");
            //Gender

            List<ItemPickModel> appTypes;
            appTypes = new List<ItemPickModel>();
            appTypes.Add(new ItemPickModel() { Id = "0", Name = "Male" });
            appTypes.Add(new ItemPickModel() { Id = "1", Name = "Female" });

            _Gender = appTypes;


            // title
            List<ItemPickModel> Items;
            Items = new List<ItemPickModel>();
            Items.Add(new ItemPickModel() { Id = "0", Name = "Mr" });
            Items.Add(new ItemPickModel() { Id = "1", Name = "Mrs" });

            _title = Items;



        }

    }
}
