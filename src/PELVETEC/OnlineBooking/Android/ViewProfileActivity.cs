/*
 * Builds and shows a read-only profile screen entirely in code. The screen has a coloured header
 * with a back button and a title, a fixed-height white scroll area listing the stored user's
 * personal and next-of-kin details, and a bottom bar holding an Edit Profile button. OnCreate
 * constructs two helper objects and then calls CreateInterface, which assembles the whole view
 * tree, sets it as the content view, wires the button handlers and finally calls CreateEditFeild
 * to fill the scroll area. Every detail row is read by fixed position from one string array
 * returned by UIValidation.RetriveUserProfile. StartActivity, Finish and OnBackPressed are
 * overridden so that navigation away from and back to this screen plays slide animations, and
 * Edit_btn chooses between LoginActivity and EditProfileActivity from that same array.
 */
using System;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Graphics;
using Android.Graphics.Drawables;

namespace PELVETEC.OnlineBooking.Android
{
    /// <summary>
    /// Locks the screen to portrait and, by listing orientation, keyboard, screen size, navigation
    /// and locale under ConfigurationChanges, tells Android not to recreate the activity when any
    /// of those change. With no OnConfigurationChanged override in this class, the view tree built
    /// once in OnCreate stays exactly as it was built, so labels and profile text are not rebuilt
    /// after such a change.
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, ConfigurationChanges = global::Android.Content.PM.ConfigChanges.Orientation | global::Android.Content.PM.ConfigChanges.KeyboardHidden | global::Android.Content.PM.ConfigChanges.ScreenSize | global::Android.Content.PM.ConfigChanges.Keyboard | global::Android.Content.PM.ConfigChanges.Navigation | global::Android.Content.PM.ConfigChanges.Locale, Icon = "@drawable/Icon", Theme = "@style/Themes_ActionBarResize")]
    public class ViewProfileActivity : Activity
    {
        private global::Android.Graphics.Color Linecolor = Color.ParseColor("#efefef");
        /// <summary>
        /// Passed as the background colour argument when the outer and header layouts are created;
        /// the Edit Profile button's fill parses the same hex string on its own rather than reading
        /// this field.
        /// </summary>
        private global::Android.Graphics.Color Textcolor = Color.ParseColor("#084698");
        /// <summary>
        /// Both helpers are created in OnCreate before the interface is built, and each receives
        /// this activity as its context.
        /// </summary>
        private DialogBox.Droid.SingleViewDialogBox _SingleViewDialogBox;
        private DeviceInterface.Droid.DeviceScreen _DeviceInterface;

        /// <summary>
        /// Only forwards to the base implementation; the view tree and the helper fields are kept
        /// as they are.
        /// </summary>
        public override void OnLowMemory()
        {
            base.OnLowMemory();
        }

        /// <summary>
        /// Ons the destroy.
        /// </summary>
        protected override void OnDestroy()
        {
            // Only forwards to the base implementation; nothing created in OnCreate is disposed or
            // detached here.
            base.OnDestroy();
        }

        /// <summary>
        /// Ons the create.
        /// </summary>
        /// <param name="savedInstanceState">Saved instance state.</param>
        protected override void OnCreate(Bundle savedInstanceState)
        {
            // The base call comes first, as Android requires for OnCreate, before any view is
            // created against this activity.
            base.OnCreate(savedInstanceState);
            // The helpers are constructed before CreateInterface, so they already exist by the
            // time any button handler on this screen can run.
            _DeviceInterface = new DeviceInterface.Droid.DeviceScreen(this);
            _SingleViewDialogBox = new DialogBox.Droid.SingleViewDialogBox(this, false);
            // Builds the complete screen, sets the content view and wires the handlers; nothing
            // else in OnCreate touches the layout.
            CreateInterface();
        }

        /// <summary>
        /// Starts the activity.
        /// </summary>
        /// <param name="intent">Intent.</param>
        public override void StartActivity(global::Android.Content.Intent intent)
        {
            // Every intent started through this override, including the LoginActivity launch in
            // Edit_btn, gets the slide animation. The base call has to come first because Android
            // applies OverridePendingTransition to the transition that has just been requested by
            // the start call.
            base.StartActivity(intent);
            OverridePendingTransitionEnter();
        }

        /// <summary>
        /// Finish this instance.
        /// </summary>
        public override void Finish()
        {
            // The activity is finished first and the pending transition is overridden straight
            // after, which replaces the default closing animation for this activity.
            base.Finish();
            OverridePendingTransitionExit();
        }

        public override void OnBackPressed()
        {
            // Handles the system back key: the base call closes the screen, then the exit
            // animation pair is applied. The header's back arrow reaches the base method directly
            // through Back_btn instead of coming through here.
            base.OnBackPressed();
            OverridePendingTransitionExit();
        }

        /// <summary>
        /// Overrides the pendingtransition enter.
        /// </summary>
        protected void OverridePendingTransitionEnter()
        {
            // The first resource animates the incoming screen and the second the outgoing one, so
            // the new screen slides in from the right while this one slides out to the left.
            OverridePendingTransition(Resource.Animation.slide_in_right,
                                      Resource.Animation.slide_out_left);
        }

        /// <summary>
        /// Overrides the pendingtransition exit.
        /// </summary>
        protected void OverridePendingTransitionExit()
        {
            // Passes the same two resources as the enter transition, so when this screen closes,
            // the screen being returned to slides in from the right and this one slides out to the
            // left.
            OverridePendingTransition(Resource.Animation.slide_in_right,
                                      Resource.Animation.slide_out_left);
        }

        /// <summary>
        /// Creates the interface.
        /// </summary>
        public void CreateInterface()
        {
            // All layout work sits in one try block whose catch discards the exception. If
            // anything throws before SetContentView, the activity shows no content; if it throws
            // after that, the handlers and rows further down are simply not added.
            try
            {
                // Both layouts are created empty and handed to the creator calls below, which
                // configure the instances they receive; the code afterwards keeps working on these
                // same variables.
                LinearLayout HeaderView = new LinearLayout(this);
                LinearLayout OutlineView = new LinearLayout(this);


                // OutlineView is the root of the screen, a vertical layout filling the window. Its
                // children are added in the order header, scroll area, button bar, and that order
                // is their top-to-bottom order on screen.
                new InterfaceCreator.Droid.ViewCreator(this).CreateStandardLinearLayout(OutlineView,
                                                                                        Orientation.Vertical,
                                                                                        1,
                                                                                        ViewGroup.LayoutParams.MatchParent,
                                                                                        ViewGroup.LayoutParams.MatchParent,
                                                                                        new int[] { 0, 0, 0, 0 },
                                                                                        new int[] { 0, 22, 0, 0 },
                                                                                        Textcolor,
                                                                                       0);


                // Lets the root apply padding for the system bars so the header is not drawn
                // underneath the status bar.
                OutlineView.SetFitsSystemWindows(true);
                // The view returned by CreateStandardLinearLayout is what gets added to
                // OutlineView, while the following lines continue to set the background and
                // children on HeaderView itself.
                OutlineView.AddView(new InterfaceCreator.Droid.ViewCreator(this).CreateStandardLinearLayout(HeaderView,
                                                                                                            Orientation.Horizontal,
                                                                                                            1,
                                                                                                            ViewGroup.LayoutParams.MatchParent,
                                                                                                            ViewGroup.LayoutParams.WrapContent,
                                                                                                            new int[] { 0, 0, 0, 0 },
                                                                                                            new int[] { 0, 15, 0, 25 },
                                                                                                            Textcolor,
                                                                                                            0));

                // The drawable resource replaces whatever background colour the creator gave the
                // header.
                HeaderView.SetBackgroundResource(Resource.Drawable.CustomerTopImage);


                // The ImageButton is created up front so that handlers can be attached to this
                // same instance after the creator has configured it and returned it for adding.
                var BackButton = new ImageButton(this);
                HeaderView.AddView(new InterfaceCreator.Droid.ButtonCreator(this).CreateSubStandardImageButton(BackButton,
                                                                                                               2,
                                                                                                               ViewGroup.LayoutParams.WrapContent,
                                                                                                               ViewGroup.LayoutParams.WrapContent,
                                                                                                               new int[] { 0, 0, 0, 0 },
                                                                                                               new int[] { 20, 8, 20, 8 },
                                                                                                               "",
                                                                                                               1,
                                                                                                               Color.Transparent,
                                                                                                               Color.Transparent,
                                                                                                               0,
                                                                                                               Resource.Drawable.Back));



                // Pressing the header's back arrow runs Back_btn.
                BackButton.Click += new EventHandler(Back_btn);

                // Header title; the text is fixed and is not read from the profile data.
                HeaderView.AddView(new InterfaceCreator.Droid.DisplayCreator(this).SetSubStandardTextView(new TextView(this),
                                                                                                           3,
                                                                                                          ViewGroup.LayoutParams.MatchParent,
                                                                                                         ViewGroup.LayoutParams.WrapContent,
                                                                                                           new int[] { 0, 0, 0, 0 },
                                                                                                           new int[] { 40, 8, 10, 8 },
                                                                                                          Color.White,
                                                                                                         20,
                                                                                                         Color.Transparent,
                                                                                                         0,
                                                                                                          "My Profile ",
                                                                                                          TextAlignment.Center,
                                                                                                         PaintFlags.LinearText,
                                                                                                        GravityFlags.Left));

                // Only the second element of the returned array is used below, as the scroll
                // area's height; LayoutParams heights are pixel values.
                var ScreenSize = new Validation.Droid.ClassicGlobalLayout().GlobalLayout(this, 100, 340);
                var BodyScollview = new ScrollView(this);
                //Body
                LinearLayout.LayoutParams Layout = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
                // A fixed height is used instead of MatchParent because in a vertical LinearLayout
                // a MatchParent child would take all remaining space and push the button bar,
                // added after it, off the screen.
                Layout.Height = ScreenSize[1];
                Layout.Width = ViewGroup.LayoutParams.MatchParent;
                Layout.SetMargins(0, 0, 0, 0);
                BodyScollview.LayoutParameters = Layout;
                // The id is assigned by hand because nothing on this screen is inflated from XML,
                // so views otherwise have no id.
                BodyScollview.Id = 4;
                BodyScollview.SetBackgroundColor(Color.White);
                BodyScollview.ScrollBy(0, 0);
                // Starts the list at its top position.
                BodyScollview.ScrollTo(0, 0);
                // Draws the scrollbar over the content inside the padding, so it takes no width
                // away from the detail rows.
                BodyScollview.ScrollBarStyle = ScrollbarStyles.InsideOverlay;
                OutlineView.AddView(BodyScollview);



                // BodyView is the single child that a ScrollView accepts; every profile row from
                // CreateEditFeild goes into it. Its WrapContent height is what lets the content
                // grow taller than the fixed scroll height and so become scrollable.
                LinearLayout BodyView = new LinearLayout(this);
                BodyScollview.AddView(new InterfaceCreator.Droid.ViewCreator(this).CreateStandardLinearLayout(BodyView,
                                                                                                               Orientation.Vertical,
                                                                                                               4,
                                                                                                               ViewGroup.LayoutParams.MatchParent,
                                                                                                               ViewGroup.LayoutParams.WrapContent,
                                                                                                              new int[] { 0, 0, 0, 0 },
                                                                                                              new int[] { 0, 0, 0, 60 },
                                                                                                               Color.White,
                                                                                                              0));


                // White fill with a one-pixel light gray outline, used as the background of the
                // bottom bar that holds the Edit Profile button.
                var EditProfile = new GradientDrawable();
                EditProfile.SetColor((int)Color.White);
                EditProfile.SetStroke(1, Color.LightGray);




                // This layout is the bottom bar holding the Edit Profile button; it is added to
                // OutlineView after the scroll area, so it appears directly below it.
                LinearLayout PicklocationView = new LinearLayout(this);
                // Turns off baseline alignment between children, so the bar does not align or
                // measure by text baselines when laying out its button.
                PicklocationView.BaselineAligned = false;
                // Centres the button horizontally and vertically inside the bar.
                PicklocationView.SetGravity(GravityFlags.Center);
                OutlineView.AddView(new InterfaceCreator.Droid.ViewCreator(this).CreateStandardLinearLayout(PicklocationView,
                                                                                                             Orientation.Horizontal,
                                                                                                            105,
                                                                                                             ViewGroup.LayoutParams.MatchParent,
                                                                                                             ViewGroup.LayoutParams.MatchParent,
                                                                                                             new int[] { 0, 0, 0, 0 },
                                                                                                             new int[] { 0, 10, 0, 10 },
                                                                                                             Color.White,
                                                                                             0));
                // Assigned before the EditProfile variable is pointed at a new drawable below, so
                // the bar keeps the white outlined drawable.
                PicklocationView.Background = EditProfile;


                // The four returned values are applied in SetMargins order, left, top, right,
                // bottom, and are used as pixels without further conversion here.
                int[] BtnarrayMarign = new Validation.Droid.ClassicGlobalLayout().GlobalDirectMarginPx(this, new int[] { 10, 5, 10, 5 });

                // These parameters are set on the button after the creator call, so the button's
                // margins come from here rather than from the margin array passed to
                // CreateSubStandardButton.
                LinearLayout.LayoutParams Btnlayout = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
                Btnlayout.Height = ViewGroup.LayoutParams.WrapContent;
                Btnlayout.Width = ViewGroup.LayoutParams.MatchParent;
                Btnlayout.SetMargins(BtnarrayMarign[0], BtnarrayMarign[1], BtnarrayMarign[2], BtnarrayMarign[3]);

                // A new drawable instance is created instead of changing the first one, because
                // the bar still holds the earlier instance and changing it would also recolour the
                // bar.
                EditProfile = new GradientDrawable();
                EditProfile.SetColor((int)Color.ParseColor("#084698"));
                EditProfile.SetStroke(0, Color.ParseColor("#084698"));
                // The corner radius is given in pixels, so the amount of rounding does not scale
                // with screen density.
                EditProfile.SetCornerRadius(60);

                var EditProfile_btn = new Button(this);
                PicklocationView.AddView(new InterfaceCreator.Droid.ButtonCreator(this).CreateSubStandardButton(EditProfile_btn,
                                                                                                                9,
                                                                                                                ViewGroup.LayoutParams.MatchParent,
                                                                                                                ViewGroup.LayoutParams.WrapContent,
                                                                                                                new int[] { 0, 10, 0, 0 },
                                                                                                                new int[] { 10, 10, 10, 10 },
                                                                                                                "Edit Profile",
                                                                                                                15,
                                                                                                                Color.White,
                                                                                                                Color.Transparent,
                                                                                                                0));
                // Replaces the transparent background passed to the creator with the rounded
                // filled drawable.
                EditProfile_btn.Background = EditProfile;
                EditProfile_btn.Visibility = ViewStates.Visible;
                EditProfile_btn.LayoutParameters = Btnlayout;
                // The content view is set before CreateEditFeild runs; rows added to BodyView
                // afterwards still appear because BodyView is already part of the hierarchy being
                // shown.
                SetContentView(OutlineView);










                // Edit_btn decides where the Edit Profile button leads.
                EditProfile_btn.Click += new EventHandler(Edit_btn);
                BackButton.Focusable = false;
                // Touch delivers View.TouchEventArgs; Back_btn fits that handler type because its
                // second parameter is the base EventArgs type, which delegate variance accepts.
                BackButton.Touch += Back_btn;
                BackButton.Click += new EventHandler(Back_btn);

                //Create My Personell details
                CreateEditFeild(BodyView);
            }
            catch (Exception E)
            { }
        }

        /// <summary>
        /// Creates the edit feild.
        /// </summary>
        /// <param name="BodyView">Body view.</param>
        public void CreateEditFeild(LinearLayout BodyView)
        {
            // Rows are built in a fixed order from one profile array. Any exception, such as a
            // null array or one too short for an index used below, lands in the outer catch; rows
            // added before that point stay on screen and the later ones are missing.
            try
            {
                int DRBgHeight = new Validation.Droid.ClassicGlobalLayout().GlobalLayout(this, 100, 40)[1];
                var DRBg = new GradientDrawable();
                DRBg.SetColor((int)Color.ParseColor("#ebebeb"));
                DRBg.SetStroke(0, Color.LightGray);
                DRBg.SetCornerRadius(0);
                DRBg.SetShape(ShapeType.Rectangle);
                // Read once for the whole method. Going by the labels below, index 1 and 2 hold
                // first and last name, 3 gender, 5 email, 4 phone, 6 to 8 the next-of-kin first
                // name, last name and phone, and 9 the registration date. Index 0 is not shown.
                string[] RetriveUserProfile = new Validation.Droid.UIValidation().RetriveUserProfile();

                //My Personal details
                TextView After_book_txt = new TextView(this);
                // Section heading at text size 20; the detail rows below use size 15, which
                // visually separates headings from values.
                BodyView.AddView(new InterfaceCreator.Droid.DisplayCreator(this).SetSubStandardTextView(After_book_txt,
                                                                                                        3,
                                                                                                       ViewGroup.LayoutParams.MatchParent,
                                                                                                       ViewGroup.LayoutParams.MatchParent,
                                                                                                         new int[] { 0, 0, 0, 0 },
                                                                                                         new int[] { 15, 15, 15, 15 },
                                                                                                           Color.Black,
                                                                                                          20,
                                                                                                          Color.Transparent,
                                                                                                          0,
                                                                                                          "My Personnal Details ",
                                                                                                          TextAlignment.Gravity,
                                                                                                         PaintFlags.LinearText,
                                                                                                         GravityFlags.Left));

                //START OF MY PERSONAL DETAILS










                ////START OF FIRSTNAME

                DRBg = new GradientDrawable();
                // Detail rows alternate between a white background and the #ebebeb background,
                // starting with white here, so that neighbouring rows are told apart by colour.
                // Each row gets a fresh drawable instance.
                DRBg.SetColor((int)Color.White);
                // A stroke width of 0 draws no border, so the stroke colour given here has no
                // visible effect.
                DRBg.SetStroke(0, Color.White);
                DRBg.SetCornerRadius(0);
                DRBg.SetShape(ShapeType.Rectangle);

                After_book_txt = new TextView(this);
                BodyView.AddView(new InterfaceCreator.Droid.DisplayCreator(this).SetSubStandardTextView(After_book_txt,
                                                                                                       3,
                                                                                                      ViewGroup.LayoutParams.MatchParent,
                                                                                                      ViewGroup.LayoutParams.MatchParent,
                                                                                                        new int[] { 0, 0, 0, 0 },
                                                                                                        new int[] { 15, 15, 15, 15 },
                                                                                                          Color.Black,
                                                                                                         15,
                                                                                                         Color.Transparent,
                                                                                                         0,
                                                                                                         "Firstname: " + RetriveUserProfile[1],
                                                                                                         TextAlignment.Gravity,
                                                                                                        PaintFlags.LinearText,
                                                                                                        GravityFlags.Left));
                // Setting the background after the creator call replaces the transparent colour
                // that was passed to it.
                After_book_txt.Background = DRBg;


                DRBg = new GradientDrawable();
                DRBg.SetColor((int)Color.ParseColor("#ebebeb"));
                DRBg.SetStroke(0, Color.White);
                DRBg.SetCornerRadius(0);
                DRBg.SetShape(ShapeType.Rectangle);

                After_book_txt = new TextView(this);
                BodyView.AddView(new InterfaceCreator.Droid.DisplayCreator(this).SetSubStandardTextView(After_book_txt,
                                                                                                       3,
                                                                                                      ViewGroup.LayoutParams.MatchParent,
                                                                                                      ViewGroup.LayoutParams.MatchParent,
                                                                                                        new int[] { 0, 0, 0, 0 },
                                                                                                        new int[] { 15, 15, 15, 15 },
                                                                                                          Color.Black,
                                                                                                         15,
                                                                                                         Color.Transparent,
                                                                                                         0,
                                                                                                         "Lastname: " + RetriveUserProfile[2],
                                                                                                         TextAlignment.Gravity,
                                                                                                        PaintFlags.LinearText,
                                                                                                        GravityFlags.Left));
                // Second row of the section, on the #ebebeb background, continuing the alternating
                // pattern.
                After_book_txt.Background = DRBg;
                ////END OF FIRSTNAME



                ////START OF GENDER

                DRBg = new GradientDrawable();
                DRBg.SetColor((int)Color.White);
                DRBg.SetStroke(0, Color.White);
                DRBg.SetCornerRadius(0);
                DRBg.SetShape(ShapeType.Rectangle);

                After_book_txt = new TextView(this);
                // The stored gender text is shown unchanged after the label.
                BodyView.AddView(new InterfaceCreator.Droid.DisplayCreator(this).SetSubStandardTextView(After_book_txt,
                                                                                                       3,
                                                                                                      ViewGroup.LayoutParams.MatchParent,
                                                                                                      ViewGroup.LayoutParams.MatchParent,
                                                                                                        new int[] { 0, 0, 0, 0 },
                                                                                                        new int[] { 15, 15, 15, 15 },
                                                                                                          Color.Black,
                                                                                                         15,
                                                                                                         Color.Transparent,
                                                                                                         0,
                                                                                                         "Gender: " + RetriveUserProfile[3],
                                                                                                         TextAlignment.Gravity,
                                                                                                        PaintFlags.LinearText,
                                                                                                        GravityFlags.Left));
                After_book_txt.Background = DRBg;
                ////END OF GENDER




                ////START OF EMAIL ADDRESS

                DRBg = new GradientDrawable();
                DRBg.SetColor((int)Color.ParseColor("#ebebeb"));
                DRBg.SetStroke(0, Color.White);
                DRBg.SetCornerRadius(0);
                DRBg.SetShape(ShapeType.Rectangle);

                After_book_txt = new TextView(this);
                // The email row reads index 5 before the phone row reads index 4, so the on-screen
                // order does not follow the array order.
                BodyView.AddView(new InterfaceCreator.Droid.DisplayCreator(this).SetSubStandardTextView(After_book_txt,
                                                                                                       3,
                                                                                                      ViewGroup.LayoutParams.MatchParent,
                                                                                                      ViewGroup.LayoutParams.MatchParent,
                                                                                                        new int[] { 0, 0, 0, 0 },
                                                                                                        new int[] { 15, 15, 15, 15 },
                                                                                                          Color.Black,
                                                                                                         15,
                                                                                                         Color.Transparent,
                                                                                                         0,
                                                                                                         "Email Address: " + RetriveUserProfile[5],
                                                                                                         TextAlignment.Gravity,
                                                                                                        PaintFlags.LinearText,
                                                                                                        GravityFlags.Left));
                After_book_txt.Background = DRBg;
                ////END OF EMAIL ADDRESS



                ////START OF PHONE NUMBER

                DRBg = new GradientDrawable();
                DRBg.SetColor((int)Color.White);
                DRBg.SetStroke(0, Color.White);
                DRBg.SetCornerRadius(0);
                DRBg.SetShape(ShapeType.Rectangle);

                After_book_txt = new TextView(this);
                BodyView.AddView(new InterfaceCreator.Droid.DisplayCreator(this).SetSubStandardTextView(After_book_txt,
                                                                                                       3,
                                                                                                      ViewGroup.LayoutParams.MatchParent,
                                                                                                      ViewGroup.LayoutParams.MatchParent,
                                                                                                        new int[] { 0, 0, 0, 0 },
                                                                                                        new int[] { 15, 15, 15, 15 },
                                                                                                          Color.Black,
                                                                                                         15,
                                                                                                         Color.Transparent,
                                                                                                         0,
                                                                                                         "Phone number: " + RetriveUserProfile[4],
                                                                                                         TextAlignment.Gravity,
                                                                                                        PaintFlags.LinearText,
                                                                                                        GravityFlags.Left));
                After_book_txt.Background = DRBg;

                ////END OF PHONE NUMBER



                ////START OF NEXT-OF-KIN

                After_book_txt = new TextView(this);
                // Second section heading. No background drawable is assigned to it, so it keeps
                // the transparent colour passed to the creator and shows BodyView's white behind
                // it; the striping resumes with the #ebebeb row below.
                BodyView.AddView(new InterfaceCreator.Droid.DisplayCreator(this).SetSubStandardTextView(After_book_txt,
                                                                                                      3,
                                                                                                     ViewGroup.LayoutParams.MatchParent,
                                                                                                     ViewGroup.LayoutParams.MatchParent,
                                                                                                       new int[] { 0, 0, 0, 0 },
                                                                                                       new int[] { 15, 15, 15, 15 },
                                                                                                         Color.Black,
                                                                                                        20,
                                                                                                        Color.Transparent,
                                                                                                        0,
                                                                                                        "Next-of-kin",
                                                                                                        TextAlignment.Gravity,
                                                                                                       PaintFlags.LinearText,
                                                                                                       GravityFlags.Left));
                ////START OF FIRSTNAME

                DRBg = new GradientDrawable();
                DRBg.SetColor((int)Color.ParseColor("#ebebeb"));
                DRBg.SetStroke(0, Color.White);
                DRBg.SetCornerRadius(0);
                DRBg.SetShape(ShapeType.Rectangle);

                After_book_txt = new TextView(this);
                // Next-of-kin values start at index 6 of the same array read at the top of the
                // method.
                BodyView.AddView(new InterfaceCreator.Droid.DisplayCreator(this).SetSubStandardTextView(After_book_txt,
                                                                                                       3,
                                                                                                      ViewGroup.LayoutParams.MatchParent,
                                                                                                      ViewGroup.LayoutParams.MatchParent,
                                                                                                        new int[] { 0, 0, 0, 0 },
                                                                                                        new int[] { 15, 15, 15, 15 },
                                                                                                          Color.Black,
                                                                                                         15,
                                                                                                         Color.Transparent,
                                                                                                         0,
                                                                                                         "Firstname: " + RetriveUserProfile[6],
                                                                                                         TextAlignment.Gravity,
                                                                                                        PaintFlags.LinearText,
                                                                                                        GravityFlags.Left));
                After_book_txt.Background = DRBg;


                DRBg = new GradientDrawable();
                DRBg.SetColor((int)Color.White);
                DRBg.SetStroke(0, Color.White);
                DRBg.SetCornerRadius(0);
                DRBg.SetShape(ShapeType.Rectangle);

                After_book_txt = new TextView(this);
                BodyView.AddView(new InterfaceCreator.Droid.DisplayCreator(this).SetSubStandardTextView(After_book_txt,
                                                                                                       3,
                                                                                                      ViewGroup.LayoutParams.MatchParent,
                                                                                                      ViewGroup.LayoutParams.MatchParent,
                                                                                                        new int[] { 0, 0, 0, 0 },
                                                                                                        new int[] { 15, 15, 15, 15 },
                                                                                                          Color.Black,
                                                                                                         15,
                                                                                                         Color.Transparent,
                                                                                                         0,
                                                                                                         "Lastname: " + RetriveUserProfile[7],
                                                                                                         TextAlignment.Gravity,
                                                                                                        PaintFlags.LinearText,
                                                                                                        GravityFlags.Left));
                After_book_txt.Background = DRBg;
                ////END OF FIRSTNAME



                DRBg = new GradientDrawable();
                DRBg.SetColor((int)Color.ParseColor("#ebebeb"));
                DRBg.SetStroke(0, Color.White);
                DRBg.SetCornerRadius(0);
                DRBg.SetShape(ShapeType.Rectangle);

                After_book_txt = new TextView(this);
                // Next-of-kin phone number, read from index 8.
                BodyView.AddView(new InterfaceCreator.Droid.DisplayCreator(this).SetSubStandardTextView(After_book_txt,
                                                                                                       3,
                                                                                                      ViewGroup.LayoutParams.MatchParent,
                                                                                                      ViewGroup.LayoutParams.MatchParent,
                                                                                                        new int[] { 0, 0, 0, 0 },
                                                                                                        new int[] { 15, 15, 15, 15 },
                                                                                                          Color.Black,
                                                                                                         15,
                                                                                                         Color.Transparent,
                                                                                                         0,
                                                                                                         "Phone number: " + RetriveUserProfile[8],
                                                                                                         TextAlignment.Gravity,
                                                                                                        PaintFlags.LinearText,
                                                                                                        GravityFlags.Left));
                After_book_txt.Background = DRBg;


                DRBg = new GradientDrawable();
                DRBg.SetColor((int)Color.White);
                DRBg.SetStroke(0, Color.White);
                DRBg.SetCornerRadius(0);
                DRBg.SetShape(ShapeType.Rectangle);

                // Defaults to empty so the Date Registered label still appears, with nothing after
                // it, when the stored date cannot be read.
                string datetime = "";
                try
                {
                    // Parses with the device's current culture and reformats as the full month
                    // name, a two-digit day, a comma, a four-digit year, then the hour and the
                    // minute, both without leading zeros, and the AM/PM designator. A missing
                    // index, null text or unparsable text throws and is caught just below.
                    datetime = DateTime.Parse(RetriveUserProfile[9]).ToString("MMMM dd, yyyy h:m tt");
                }
                catch (Exception E)
                { datetime = ""; }

                After_book_txt = new TextView(this);
                BodyView.AddView(new InterfaceCreator.Droid.DisplayCreator(this).SetSubStandardTextView(After_book_txt,
                                                                                                       3,
                                                                                                      ViewGroup.LayoutParams.MatchParent,
                                                                                                      ViewGroup.LayoutParams.MatchParent,
                                                                                                        new int[] { 0, 0, 0, 0 },
                                                                                                        new int[] { 15, 15, 15, 15 },
                                                                                                          Color.Black,
                                                                                                         15,
                                                                                                         Color.Transparent,
                                                                                                         0,
                                                                                                         "Date Registered: " + datetime,
                                                                                                         TextAlignment.Gravity,
                                                                                                        PaintFlags.LinearText,
                                                                                                        GravityFlags.Left));
                After_book_txt.Background = DRBg;

                //END OF NEXT-OF-KIN

            }
            catch (Exception E)
            {
                // The message is captured but neither shown nor logged; the screen keeps whatever
                // rows were added before the failure.
                string VVV = E.Message;
            }
        }

        /// <summary>
        /// Edits the button.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">E.</param>
        private void Edit_btn(object sender, EventArgs e)
        {
            // An unregistered user gets no reaction. A registered user whose sixth profile entry
            // is filled is sent to LoginActivity with RootTrip set to EditProfile, and one whose
            // entry is empty goes straight to EditProfileActivity.
            try
            {
                // IsRegisterd receives this activity; when it returns false the tap does nothing
                // at all.
                if (new Validation.Droid.UIValidation().IsRegisterd(this))
                {
                    // Read afresh on every tap, so the decision uses the stored profile at the
                    // time of the tap, even though the rows on screen were built once and are not
                    // rebuilt.
                    var RetriveUserProfile = new Validation.Droid.UIValidation().RetriveUserProfile();
                    // The checks run left to right, so a null array never reaches the index. An
                    // array with at least one but fewer than six entries throws at index 5, the
                    // catch below swallows it and nothing is started.
                    if (RetriveUserProfile != null && RetriveUserProfile.Length > 0
                        && !string.IsNullOrEmpty(RetriveUserProfile[5])
                        && RetriveUserProfile[5] != "")
                    {
                        // Index 5 is the value this screen shows as Email Address.
                        var nextScreen = new global::Android.Content.Intent(this, typeof(LoginActivity));
                        // RootTrip is attached as a string extra with the value EditProfile before
                        // the intent is started.
                        nextScreen.PutExtra("RootTrip", "EditProfile");
                        // Goes through this class's StartActivity override, so the slide-in
                        // transition is applied after the launch.
                        StartActivity(nextScreen);
                    }
                    else
                    {
                        // Starts the edit screen by type, with no extras attached on this path.
                        StartActivity(typeof(EditProfileActivity));
                    }
                }

            }
            catch (Exception E)
            {
                // The exception message is kept only in a local variable; the user sees no
                // feedback and stays on this screen.
                string VVV = E.Message;
            }
        }

        /// <summary>
        /// Shared by the back button's Click and Touch subscriptions made in CreateInterface.
        /// </summary>
        private void Back_btn(object sender, EventArgs e)
        {
            try
            {
                // Calls the base OnBackPressed directly, which bypasses this class's OnBackPressed
                // override above and therefore does not reach its explicit
                // OverridePendingTransitionExit call.
                base.OnBackPressed();
            }
            catch (Exception E)
            { string VVV = E.Message; }
        }
    }
}
