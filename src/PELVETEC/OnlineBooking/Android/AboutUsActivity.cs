/*
 * Builds an About screen entirely in code, with no layout file. OnCreate stacks a coloured header,
 * holding a back button and a title, above a white scroll view. The scroll view holds two tappable
 * rows, one opening an app rating page and one opening a web page, followed by static Mission,
 * Vision and Core Values text. The ViewCreator, ButtonCreator and DisplayCreator helpers style the
 * views they are given, and their return values are what get added. StartActivity, Finish and
 * OnBackPressed are overridden so each runs its base call and then applies a slide transition. Any
 * exception while building the screen sends the user back.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.View;
using Android.Support.V4.Widget;
using Android.Support.V7.Widget;
using Android.Util;
using Android.Views;
using Android.Widget;
using Java.Lang;
using System;
using System.IO.IsolatedStorage;
using InterfaceCreator.Droid;

namespace PELVETEC.OnlineBooking.Android
{
    /// <summary>
    /// Listing orientation, screen size, keyboard and navigation under ConfigurationChanges keeps
    /// Android from recreating the activity when these change, so OnCreate does not rebuild the
    /// whole view tree on those events. The screen is also locked to portrait.
    /// </summary>
    [Activity(ConfigurationChanges = (ConfigChanges.Orientation | ConfigChanges.ScreenSize | ConfigChanges.Keyboard | ConfigChanges.KeyboardHidden | ConfigChanges.Navigation), ScreenOrientation = ScreenOrientation.Portrait, Theme = "@style/Themes_ActionBarResize",Icon = "@drawable/Icon")]
    public class AboutUsActivity : Activity
    {
        Color Linecolor = Color.ParseColor(("#efefef"));
        /// <summary>
        /// Passed as the colour argument to both the root layout and the header layout below.
        /// </summary>
        Color Textcolor = Color.ParseColor(("#084698"));
        public override void OnLowMemory()
        {
            base.OnLowMemory();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }

        /// <summary>
        /// The whole view tree is built inside one try block. If any step throws, the catch calls
        /// base.OnBackPressed, which leaves the screen rather than showing a half-built layout.
        /// Because it is the base call, the exit transition from this class's OnBackPressed
        /// override is not applied on that path.
        /// </summary>
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            try
            {
                // Called right after the activity starts, so the slide-in pair applies to this
                // screen's entrance.
                this.OverridePendingTransitionEnter();

                // Describes a white rectangle with a 1-pixel light grey stroke and square corners.
                // This one instance becomes the background of both tappable rows.
                var Border_forAbout = new GradientDrawable();
                Border_forAbout.SetColor(Color.White);
                Border_forAbout.SetStroke(1, Color.LightGray);
                Border_forAbout.SetCornerRadius(0);
                Border_forAbout.SetShape(ShapeType.Rectangle);

                LinearLayout ActionHeader = new LinearLayout(this, null, Resource.Style.WalletLinearContentCenter);
                ViewCreator _ViewCreator = new ViewCreator(this);
                var ll_search_taxi_veritical = new LinearLayout(this);
                // A width and height of -1 are Android's MATCH_PARENT, and -2 is WRAP_CONTENT. The
                // root is vertical and fills the window, and the header and scroll view are
                // stacked inside it in the order they are added.
                _ViewCreator.CreateStandardLinearLayout(ll_search_taxi_veritical, Orientation.Vertical, 1, -1, -1, new int[] { 0, 0, 0, 0 }, new int[] { 0, 22, 0, 0 }, Textcolor, 0);
                // Lets the root take padding for system bars such as the status bar, so the header
                // is not drawn underneath them.
                ll_search_taxi_veritical.SetFitsSystemWindows(true);
                // The header is vertical-wrapping (-2 height) and full width. Later steps style
                // and fill it through the ActionHeader variable rather than through the helper's
                // return value.
                ll_search_taxi_veritical.AddView(_ViewCreator.CreateStandardLinearLayout(ActionHeader, Orientation.Horizontal, 1, -1, -2, new int[] { 0, 0, 0, 0 }, new int[] { 0, 15, 0, 25 }, Textcolor, 0));
                // Replaces the header's background with a drawable resource. This runs after the
                // header has been added to the root.
                ActionHeader.SetBackgroundResource(Resource.Drawable.SearchActionBar_background_Border);

                ImageButton BacktoHome = new ImageButton(this);
                ButtonCreator _ButtonCreator = new ButtonCreator(this);
                ActionHeader.AddView(_ButtonCreator.CreateSubStandardImageButton(BacktoHome, 2, -2, -2, new int[] { 0, 0, 0, 0 }, new int[] { 20, 8, 20, 8 }, "", 1, Color.Transparent, Color.Transparent, 0, Resource.Drawable.Back_Arrow));
                // Back_btn handles the tap.
                BacktoHome.Click += new EventHandler(Back_btn);
                // Adds the "About Us" title after the back button, so it sits to the right of it
                // in the horizontal header.
                ActionHeader.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this), 3, -1, -2, new int[] { 0, 0, 0, 0 }, new int[] { 10, 8, 10, 8 }, Color.White, 20, Color.Transparent, 0, "About Us", TextAlignment.Gravity, PaintFlags.LinearText, GravityFlags.Left));

                // The scroll view fills the rest of the root below the header and scrolls the
                // content column.
                ScrollView main_scrollview = new ScrollView(this);
                var sv_LayoutParams = new LinearLayout.LayoutParams(-1, -1);
                sv_LayoutParams.Height = -1;
                sv_LayoutParams.Width = -1;
                sv_LayoutParams.SetMargins(0, 0, 0, 0);
                main_scrollview.LayoutParameters = sv_LayoutParams;
                main_scrollview.Id = 4;
                main_scrollview.SetBackgroundColor(Color.White);
                main_scrollview.ScrollBy(0, 0);
                // Starts the view scrolled to the top.
                main_scrollview.ScrollTo(0, 0);
                // Draws the scrollbar over the content, inside the padding, so it takes no extra
                // width.
                main_scrollview.ScrollBarStyle = ScrollbarStyles.InsideOverlay;
                ll_search_taxi_veritical.AddView(main_scrollview);
                // SetContentView runs before the content column is filled. Rows added to
                // ScrollContain afterwards still appear because the column is already attached to
                // the displayed tree.
                SetContentView(ll_search_taxi_veritical);

                LinearLayout ScrollContain = new LinearLayout(this);
                // A ScrollView can hold only one direct child, so every row below goes into this
                // vertical column rather than into main_scrollview. The column wraps its height,
                // which lets it grow past the screen and scroll.
                main_scrollview.AddView(_ViewCreator.CreateStandardLinearLayout(ScrollContain, Orientation.Vertical, 1, -1, -2, new int[] { 0, 0, 0, 0 }, new int[] { 0, 0, 0, 100 }, Color.White, 0));

                // One DisplayCreator instance styles every text row that follows.
                DisplayCreator _DisplayCreatorWhite = new DisplayCreator(this);

                // Both layout sizes are -1 here, unlike the -2 height used for the text rows
                // further down.
                TextView _tvWhite = (_DisplayCreatorWhite.SetSubStandardTextView(new TextView(this), 3, -1, -1, new int[] { 0, 0, 0, 0 }, new int[] { 15, 18, 15, 18 }, Color.Black, 20, Color.Transparent, 0, "Rate us on Google Play", TextAlignment.Gravity, PaintFlags.LinearText, GravityFlags.Left));
                _tvWhite.Background = Border_forAbout;
                // Touch is raised for every motion event (down, move, up), not just once per tap.
                // Only the up event calls OpenAppRating, so a single tap opens it once.
                _tvWhite.Touch += (object cc, View.TouchEventArgs b) =>
                {
                    if (b.Event.Action == MotionEventActions.Up)
                        Validation.Droid.UIValidation.OpenAppRating(this);

                };
                // This is the first row in the column, so the rating entry sits at the top of the
                // scroll area.
                ScrollContain.AddView(_tvWhite);

                // _tvWhite is reused for the second row. The first row's handler is unaffected,
                // because its lambda uses only this and the event arguments, not the variable.
                _tvWhite = (_DisplayCreatorWhite.SetSubStandardTextView(new TextView(this), 3, -1, -1, new int[] { 0, 0, 0, 0 }, new int[] { 15, 18, 15, 18 }, Color.Black, 20, Color.Transparent, 0, "Like us on Facebook", TextAlignment.Gravity, PaintFlags.LinearText, GravityFlags.Left));
                _tvWhite.Background = Border_forAbout;
                // Like the rating row, this Touch handler acts only on the up event, so one tap
                // starts the intent once. Failures such as a bad URI or no app able to view it are
                // swallowed, and the screen stays open.
                _tvWhite.Touch += (object cc, View.TouchEventArgs b) =>
                {
                    if (b.Event.Action != MotionEventActions.Up) return;
                    try
                    {
                        string url = "https://www.facebook.com/ExampleTransitPage/?fref=ts";
                        // adds http:// if none exists
                        if (!url.StartsWith("https://") && !url.StartsWith("http://"))
                        {
                            url = "http://" + url;
                        }
                        // An ActionView intent with a data URI lets the system choose an app to
                        // open it. Calling this.StartActivity goes through this class's override,
                        // so the enter transition is applied as well.
                        Intent intent = new Intent(Intent.ActionView);
                        // SetData takes an Android Uri, so the UIValidation helper's Url method
                        // turns the string into one.
                        intent.SetData(new Validation.Droid.UIValidation().Url(url));
                        this.StartActivity(intent);
                    }
                    catch (System.Exception dd)
                    {
                    }
                };
                ScrollContain.AddView(_tvWhite);

                // Section headings use navy at size 25, subheadings use navy at size 18, and body
                // lines use black at size 14. All of them wrap their height and have no touch
                // handler.
                ScrollContain.AddView(_DisplayCreatorWhite.SetSubStandardTextView(new TextView(this), 3, -1, -2, new int[] { 0, 0, 0, 0 }, new int[] { 10, 15, 10, 10 }, Color.Navy, 25, Color.Transparent, 0, "MISSION", TextAlignment.Gravity, PaintFlags.LinearText, GravityFlags.Left));
                ScrollContain.AddView(_DisplayCreatorWhite.SetSubStandardTextView(new TextView(this), 3, -1, -2, new int[] { 0, 0, 0, 0 }, new int[] { 10, 10, 10, 10 }, Color.Black, 14, Color.Transparent, 0, "A dynamic service organisation that provides timely transportation and logistics solutions with the highest level of excellence and customer satisfaction, as well as exceptional safety, comfort, and economic value to our customers and partners.", TextAlignment.Gravity, PaintFlags.LinearText, GravityFlags.Left));

                ScrollContain.AddView(_DisplayCreatorWhite.SetSubStandardTextView(new TextView(this), 3, -1, -2, new int[] { 0, 0, 0, 0 }, new int[] { 10, 10, 10, 10 }, Color.Navy, 25, Color.Transparent, 0, "Vision", TextAlignment.Gravity, PaintFlags.LinearText, GravityFlags.Left));
                ScrollContain.AddView(_DisplayCreatorWhite.SetSubStandardTextView(new TextView(this), 3, -1, -2, new int[] { 0, 0, 0, 0 }, new int[] { 10, 10, 10, 10 }, Color.Black, 14, Color.Transparent, 0, "To be recognised amongst current and prospective customers as the model of excellence in the transportation industry through integration of innovative business practices and consistent emphasis on customer satisfaction.", TextAlignment.Gravity, PaintFlags.LinearText, GravityFlags.Left));

                ScrollContain.AddView(_DisplayCreatorWhite.SetSubStandardTextView(new TextView(this), 3, -1, -2, new int[] { 0, 0, 0, 0 }, new int[] { 10, 10, 10, 10 }, Color.Navy, 25, Color.Transparent, 0, "CORE VALUES", TextAlignment.Gravity, PaintFlags.LinearText, GravityFlags.Left));
                // Each core value has one navy subheading followed by three black body lines. The
                // same pattern repeats for the other three values below.
                ScrollContain.AddView(_DisplayCreatorWhite.SetSubStandardTextView(new TextView(this), 3, -1, -2, new int[] { 0, 0, 0, 0 }, new int[] { 10, 10, 10, 10 }, Color.Navy, 18, Color.Transparent, 0, "Safety: Our Highest Priority", TextAlignment.Gravity, PaintFlags.LinearText, GravityFlags.Left));
                ScrollContain.AddView(_DisplayCreatorWhite.SetSubStandardTextView(new TextView(this), 3, -1, -2, new int[] { 0, 0, 0, 0 }, new int[] { 10, 10, 10, 10 }, Color.Black, 14, Color.Transparent, 0, "Our goal is to get everyone safely to their destination", TextAlignment.Gravity, PaintFlags.LinearText, GravityFlags.Left));
                ScrollContain.AddView(_DisplayCreatorWhite.SetSubStandardTextView(new TextView(this), 3, -1, -2, new int[] { 0, 0, 0, 0 }, new int[] { 10, 10, 10, 10 }, Color.Black, 14, Color.Transparent, 0, "Our drivers are civil, experienced, highly trained professionals.", TextAlignment.Gravity, PaintFlags.LinearText, GravityFlags.Left));
                ScrollContain.AddView(_DisplayCreatorWhite.SetSubStandardTextView(new TextView(this), 3, -1, -2, new int[] { 0, 0, 0, 0 }, new int[] { 10, 10, 10, 10 }, Color.Black, 14, Color.Transparent, 0, "Our vehicles are inspected and regularly maintained to ensure reliability.", TextAlignment.Gravity, PaintFlags.LinearText, GravityFlags.Left));

                ScrollContain.AddView(_DisplayCreatorWhite.SetSubStandardTextView(new TextView(this), 3, -1, -2, new int[] { 0, 0, 0, 0 }, new int[] { 10, 10, 10, 10 }, Color.Navy, 18, Color.Transparent, 0, "Customer Satisfaction: Our Desire For Superiority", TextAlignment.Gravity, PaintFlags.LinearText, GravityFlags.Left));
                ScrollContain.AddView(_DisplayCreatorWhite.SetSubStandardTextView(new TextView(this), 3, -1, -2, new int[] { 0, 0, 0, 0 }, new int[] { 10, 10, 10, 10 }, Color.Black, 14, Color.Transparent, 0, "Our flexibility allows us to meet the ever-changing needs of our customers", TextAlignment.Gravity, PaintFlags.LinearText, GravityFlags.Left));
                ScrollContain.AddView(_DisplayCreatorWhite.SetSubStandardTextView(new TextView(this), 3, -1, -2, new int[] { 0, 0, 0, 0 }, new int[] { 10, 10, 10, 10 }, Color.Black, 14, Color.Transparent, 0, "Our commitment to customers is a friendly experience at our terminal and beyond", TextAlignment.Gravity, PaintFlags.LinearText, GravityFlags.Left));
                ScrollContain.AddView(_DisplayCreatorWhite.SetSubStandardTextView(new TextView(this), 3, -1, -2, new int[] { 0, 0, 0, 0 }, new int[] { 10, 10, 10, 10 }, Color.Black, 14, Color.Transparent, 0, "Our partnership with our customers aligns our collective goals in order to exceed expectations", TextAlignment.Gravity, PaintFlags.LinearText, GravityFlags.Left));

                ScrollContain.AddView(_DisplayCreatorWhite.SetSubStandardTextView(new TextView(this), 3, -1, -2, new int[] { 0, 0, 0, 0 }, new int[] { 10, 10, 10, 10 }, Color.Navy, 18, Color.Transparent, 0, "Teamwork: Together Everyone Achieves More", TextAlignment.Gravity, PaintFlags.LinearText, GravityFlags.Left));
                ScrollContain.AddView(_DisplayCreatorWhite.SetSubStandardTextView(new TextView(this), 3, -1, -2, new int[] { 0, 0, 0, 0 }, new int[] { 10, 10, 10, 10 }, Color.Black, 14, Color.Transparent, 0, "Our employees conduct themselves with the highest level of honesty, trust, and ethical standards", TextAlignment.Gravity, PaintFlags.LinearText, GravityFlags.Left));
                ScrollContain.AddView(_DisplayCreatorWhite.SetSubStandardTextView(new TextView(this), 3, -1, -2, new int[] { 0, 0, 0, 0 }, new int[] { 10, 10, 10, 10 }, Color.Black, 14, Color.Transparent, 0, "Our understanding that accountability to each other and our customers is vital for success", TextAlignment.Gravity, PaintFlags.LinearText, GravityFlags.Left));
                ScrollContain.AddView(_DisplayCreatorWhite.SetSubStandardTextView(new TextView(this), 3, -1, -2, new int[] { 0, 0, 0, 0 }, new int[] { 10, 10, 10, 10 }, Color.Black, 14, Color.Transparent, 0, "Our appreciation for teamwork and unity promotes a customer friendly environment", TextAlignment.Gravity, PaintFlags.LinearText, GravityFlags.Left));

                // Last group in the column. After it, the try block ends and the screen is
                // complete.
                ScrollContain.AddView(_DisplayCreatorWhite.SetSubStandardTextView(new TextView(this), 3, -1, -2, new int[] { 0, 0, 0, 0 }, new int[] { 10, 10, 10, 10 }, Color.Navy, 18, Color.Transparent, 0, "Community – Our Past, Present And Future", TextAlignment.Gravity, PaintFlags.LinearText, GravityFlags.Left));
                ScrollContain.AddView(_DisplayCreatorWhite.SetSubStandardTextView(new TextView(this), 3, -1, -2, new int[] { 0, 0, 0, 0 }, new int[] { 10, 10, 10, 10 }, Color.Black, 14, Color.Transparent, 0, "Our company is locally owned, locally staffed, and locally operated", TextAlignment.Gravity, PaintFlags.LinearText, GravityFlags.Left));
                ScrollContain.AddView(_DisplayCreatorWhite.SetSubStandardTextView(new TextView(this), 3, -1, -2, new int[] { 0, 0, 0, 0 }, new int[] { 10, 10, 10, 10 }, Color.Black, 14, Color.Transparent, 0, "Our commitment to the communities we serve inspires company-wide philanthropy through donations and scholarships", TextAlignment.Gravity, PaintFlags.LinearText, GravityFlags.Left));
                ScrollContain.AddView(_DisplayCreatorWhite.SetSubStandardTextView(new TextView(this), 3, -1, -2, new int[] { 0, 0, 0, 0 }, new int[] { 10, 10, 10, 10 }, Color.Black, 14, Color.Transparent, 0, "Our pledge for growth will stem through ongoing education, dedication to ethical business practices, and creating job opportunities", TextAlignment.Gravity, PaintFlags.LinearText, GravityFlags.Left));


            }

            catch (System.Exception e)
            {
                // Leaves through the base implementation, skipping this class's OnBackPressed
                // override and its exit transition.
                base.OnBackPressed();
            }
        }

       
        /// <summary>
        /// Click handler for the header's back arrow. It calls base.OnBackPressed directly, so
        /// OverridePendingTransitionExit in this class's override does not run from this path. Any
        /// exception is caught, and its message is only stored in a local.
        /// </summary>
        void Back_btn(object sender, EventArgs e)
        {
            try { base.OnBackPressed(); }
            catch (System.Exception a) { string s5 = a.Message; }
        }

        /// <summary>
        /// Every activity started from this screen gets the enter animation pair.
        /// OverridePendingTransition has to follow the start call to affect that transition, which
        /// is why the base call comes first.
        /// </summary>
        public override void StartActivity(Intent intent)
        {
            base.StartActivity(intent);
            OverridePendingTransitionEnter();
        }

        /// <summary>
        /// The base finish runs first, and the exit pair is then applied to the closing transition.
        /// </summary>
        public override void Finish()
        {
            base.Finish();
            OverridePendingTransitionExit();
        }

        /// <summary>
        /// A hardware or gesture back press goes through here, unlike the back arrow, so this path
        /// does apply the exit pair.
        /// </summary>
        public override void OnBackPressed()
        {
            base.OnBackPressed();
            OverridePendingTransitionExit();
        }

        /// <summary>
        /// The first resource animates the incoming screen, and the second, stay_still, animates
        /// the outgoing one.
        /// </summary>
        protected void OverridePendingTransitionEnter()
        {
            OverridePendingTransition(Resource.Drawable.Slide_from_left, Resource.Drawable.stay_still);
        }

        /// <summary>
        /// Passes the same two resources as OverridePendingTransitionEnter, so leaving plays the
        /// same animation pair as entering.
        /// </summary>
        protected void OverridePendingTransitionExit()
        {
            OverridePendingTransition(Resource.Drawable.Slide_from_left, Resource.Drawable.stay_still);
        }

    }
}
