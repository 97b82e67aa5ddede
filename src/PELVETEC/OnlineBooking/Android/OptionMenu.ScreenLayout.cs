/*
 * Lays out the main menu activity in code on top of the MainWindow layout resource. After
 * SetContentView it looks up drawer_layout, MainLayout and MainScrollLayout. MainLayout gets the
 * header bar, MainFrameLayout and the InviteTopLayout panel. MainScrollLayout gets the profile
 * strip, a fixed-height scroller with the menu rows, and a routes panel. ClassicGlobalLayout
 * scales the sizes and margins, and ViewCreator, ButtonCreator and DisplayCreator style the views.
 * Several views are kept in fields. The build ends by passing drawerLayout to ToastAlert.LoadRower
 * and MainLayout and MainFrameLayout to LoadMainPage.
 */
using System;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;
using Android.Support.V4.Widget;
using Android.Support.V7.App;
using Validation.Droid;
using Validating.Droid;
using ObjectEvents.Droid;
using ApiServices.Droid;
using InterfaceCreator.Droid;
using DialogPicker.Droid;
namespace PELVETEC.OnlineBooking.Android
{
    public partial class OptionMenu : AppCompatActivity
    {
        /// <summary>
        /// Builds the whole menu screen in code: the header, the invite panel, the profile strip,
        /// the scrolling menu and the drawer. Any exception stops the build where it happened and
        /// is shown as a toast, so the screen can be left partly built.
        /// </summary>
        void CreateControlles()
        {
            try
            {
                // pC1 sizes the profile picture (80 by 80) and pC2 the 24 by 24 menu row icons.
                // Both are scaled for this device by ClassicGlobalLayout.
                int[] pC1 = new ClassicGlobalLayout().GlobalDirectWidthAndHeightV1(this, 80, 80);
                int[] pC2 = new ClassicGlobalLayout().GlobalDirectWidthAndHeightV1(this, 24, 24);
                // SetContentView must run before any FindViewById below, or the lookups return
                // null. pC1 and pC2 only need the activity, so they can be computed before it.
                SetContentView(Resource.Layout.MainWindow);
                // If this lookup gives null, the SetBackgroundColor call on the next line throws.
                // The outer catch then reports it as a toast, and nothing below this point is
                // built.
                drawerLayout = FindViewById<DrawerLayout>(Resource.Id.drawer_layout);
                drawerLayout.SetBackgroundColor(Color.ParseColor("#0437b0"));
                // SetFitsSystemWindows(true) makes the drawer pad itself for the system bars, so
                // its content is not drawn under them.
                drawerLayout.SetFitsSystemWindows(true);
                // MainLayout receives its children in this order: HeaderLayout, MainFrameLayout,
                // then InviteTopLayout. Reordering those AddView calls reorders the screen.
                LinearLayout MainLayout = FindViewById<LinearLayout>(Resource.Id.MainLayout);
                LinearLayout HeaderLayout = new LinearLayout(this);
                // The view returned by CreateStandardLinearLayout is what goes into MainLayout.
                // HeaderLayout is then styled and filled with the drawer button, the
                // HeaderLocation title and ButtonLayout, in that order.
                MainLayout.AddView(new ViewCreator(this).CreateStandardLinearLayout(HeaderLayout, Orientation.Horizontal, 1553, -1, -2, new int[4] { 0, 0, 0, 0 }, new int[4] { 0, 0, 0, 0 }, BusGrouping.PELVETECMainHeaderColor, 0));
                HeaderLayout.SetBackgroundResource(Resource.Drawable.app_appbar);
                // This second call replaces the background set on the line above, so only
                // AppHeader is drawn.
                HeaderLayout.SetBackgroundResource(Resource.Drawable.AppHeader);
                ImageButton LeftHomeScreen = new ImageButton(this);
                PELVETECTheme.ButtonBackAnimation(LeftHomeScreen);
                HeaderLayout.AddView(new ButtonCreator(this).CreateSubStandardImageButtonV1(LeftHomeScreen, 2, -2, -2, new int[4] { 0, 0, 0, 15 }, new int[4] { 20, 18, 20, 18 }, "", 1, Color.Transparent, Color.Transparent, 0, Resource.Drawable.appmenu));
                // This background is set after ButtonCreator has styled the button, so it replaces
                // whatever background the creator gave it. ViewLeftMenu handles the taps.
                LeftHomeScreen.SetBackgroundResource(Resource.Drawable.circle);
                LeftHomeScreen.Click += ViewLeftMenu;
                // The drawer button is shown only when the stored profile has at least two
                // entries. A null profile, a shorter one, or an exception while reading it all
                // hide the button. Invisible still keeps its space, so the header does not shift.
                try
                {
                    // The profile is read again further down for the picture and name, and that
                    // read sits outside any inner try. A throw there ends the whole build through
                    // the outer catch, while a throw here only hides this button.
                    string[] Mprofile = new UIValidation().RetriveUserProfile();
                    if (Mprofile != null && Mprofile.Length >= 2)
                    {
                        LeftHomeScreen.Visibility = ViewStates.Visible;
                    }
                    else
                    {
                        LeftHomeScreen.Visibility = ViewStates.Invisible;
                    }
                }
                catch (System.Exception ex)
                {
                    LeftHomeScreen.Visibility = ViewStates.Invisible;
                }
                // HeaderLocation is kept in a field. Its text starts as Closest Terminals,
                // left-aligned and white at size 18.
                HeaderLocation = new TextView(this);
                HeaderLayout.AddView(new DisplayCreator(this).SetSubStandardTextView(HeaderLocation, 3, -2, -1, new int[4] { 0, 0, 0, 0 }, new int[4] { 20, 16, 10, 15 }, Color.White, 18, Color.Transparent, 0, "Closest Terminals", TextAlignment.Gravity, PaintFlags.LinearText, GravityFlags.Left));
                HeaderLocation.SetShadowLayer(1.5f, 5, 5, Color.ParseColor("#FF3D803D"));
                // A TextView holds one shadow layer, so this call replaces the one set just above.
                HeaderLocation.SetShadowLayer(30, 0, 0, Color.LightGray);
                // ButtonLayout has right gravity, so the shortcut button placed in it sits at the
                // right end of the header, after HeaderLocation.
                LinearLayout ButtonLayout = new LinearLayout(this);
                ButtonLayout.BaselineAligned = false;
                ButtonLayout.SetGravity(GravityFlags.Right);
                // The value returned here is not added anywhere. The next line adds ButtonLayout
                // itself to the header.
                new ViewCreator(this).CreateStandardLinearLayout(ButtonLayout, Orientation.Horizontal, 1, -1, -1, new int[4] { 0, 0, 0, 0 }, new int[4] { 0, 0, 0, 0 }, Color.Transparent, 0);
                HeaderLayout.AddView(ButtonLayout);
                // nbpx2Padding, nbpx2 and pLP2 are reused further down for the profile picture and
                // get new values there. The values computed here serve only the header shortcut.
                int[] nbpx2Padding = new ClassicGlobalLayout().GlobalDirectMarginPx(this, new int[4] { 0, 0, 0, 0 });
                int[] nbpx2 = new ClassicGlobalLayout().GlobalDirectMarginPx(this, new int[4] { 31, 16, 20, 15 });
                int[] nbpxWH2 = new ClassicGlobalLayout().GlobalDirectWidthAndHeightV1(this, 25, 25);
                LinearLayout.LayoutParams pLP2 = new LinearLayout.LayoutParams(nbpxWH2[0], nbpxWH2[1]);
                pLP2.SetMargins(nbpx2[0], nbpx2[1], nbpx2[2], nbpx2[3]);
                // These repeat the sizes already passed to the constructor.
                pLP2.Width = nbpxWH2[0];
                pLP2.Height = nbpxWH2[1];
                // _drawable4 is a transparent shape with rounded corners and a zero-width stroke.
                // The variable is later reassigned to a second shape for the profile picture.
                GradientDrawable _drawable4 = new GradientDrawable();
                _drawable4.SetColor((int)Color.Transparent);
                _drawable4.SetStroke(0, Color.Transparent);
                _drawable4.SetCornerRadius(60);
                pbuttonSkip = new Button(this);
                // The margins and padding given to ButtonCreator here are overridden further down
                // by SetPadding and by the new layout parameters.
                ButtonLayout.AddView(new ButtonCreator(this).CreateSubStandardButton(pbuttonSkip, 9, -1, -2, new int[4] { 10, 35, 10, 10 }, new int[4] { 10, 10, 10, 10 }, "", 18, Color.White, Color.Transparent, 0));
                pbuttonSkip.Background = _drawable4;
                // Visible is set here and again after the layout changes, so the later assignment
                // leaves the state as it is.
                pbuttonSkip.Visibility = ViewStates.Visible;
                // Exceptions are swallowed here, so the tap silently does nothing if Booking
                // cannot start.
                pbuttonSkip.Click += delegate
                {
                    try
                    {
                        StartActivity(typeof(Booking));
                    }
                    catch (System.Exception ex)
                    { }
                };
                // All four padding values come from a zero margin, so the drawable fills the whole
                // button box.
                pbuttonSkip.SetPadding(nbpx2Padding[0],
                                    nbpx2Padding[1],
                                        nbpx2Padding[2],
                                            nbpx2Padding[3]);
                // These layout parameters are assigned after AddView and replace the ones
                // ButtonCreator set. The button ends up 25 by 25 (scaled) with margins 31, 16, 20,
                // 15.
                pbuttonSkip.LayoutParameters = pLP2;
                pbuttonSkip.Id = 1239;
                pbuttonSkip.Visibility = ViewStates.Visible;
                // This background resource replaces the rounded _drawable4 assigned earlier.
                pbuttonSkip.SetBackgroundResource(Resource.Drawable.ic_call_made_black_36dp);
                // MainFrameLayout is a field. It sits under the header in MainLayout and is handed
                // to LoadMainPage together with MainLayout at the end of the build.
                MainFrameLayout = new LinearLayout(this);
                MainLayout.AddView(new ViewCreator(this).CreateStandardLinearLayout(MainFrameLayout, Orientation.Vertical, 1, -1, -1, new int[4] { 0, 0, 0, 0 }, new int[4] { 0, 0, 0, 0 }, Color.White, 0));
                // _drawableInvite2 gives the invite panel a white fill and a 1-wide light gray
                // outline. It is assigned after the creator call, so it replaces any background
                // set there.
                GradientDrawable _drawableInvite2 = new GradientDrawable();
                _drawableInvite2.SetColor((int)Color.White);
                _drawableInvite2.SetStroke(1, Color.LightGray);
                LinearLayout InviteTopLayout = new LinearLayout(this);
                InviteTopLayout.BaselineAligned = false;
                InviteTopLayout.SetGravity(GravityFlags.Center);
                // InviteTopLayout follows MainFrameLayout in MainLayout, and SkipButton is the
                // only view added to it further down.
                MainLayout.AddView(new ViewCreator(this).CreateStandardLinearLayout(InviteTopLayout, Orientation.Vertical, 105, -1, -1, new int[4] { 0, 0, 0, 0 }, new int[4] { 0, 2, 0, 5 }, Color.White, 0));
                InviteTopLayout.Background = _drawableInvite2;
                InviteFriends = new TextView(this);
                new ButtonCreator(this).CreateSubStandardButtonV2(InviteFriends, 9, -1, -2, new int[4] { 0, 0, 0, 0 }, new int[4] { 10, 0, 10, 6 }, "Invite your friends to book a trip", 15, Color.Navy, Color.Transparent, 0);
                // Each tap builds a new ClassicInvite and wires fresh handlers to it, so handlers
                // do not pile up on one instance across taps.
                InviteFriends.Click += delegate
                {
                    // Propertices sets the texts that ClassicInvite shows. Each handler below is
                    // attached to one of its events, and PresentView runs last, once every handler
                    // is in place.
                    ClassicInvite pa = new ClassicInvite(this);
                    pa.Propertices("Invite Friends", "Invite you friend to book a trip with you.", "Close", "Close", null);
                    pa.FacebookEvent += delegate
                    {
                        try
                        {
                            // A later attempt runs only if OpenActivity returns false or an
                            // earlier attempt throws. Each catch moves on to the next way of
                            // opening the app. If all of them fail, the tap has no visible effect.
                            if (!new UIValidation().OpenActivity(this, "fb://friends"))
                            {
                                try
                                {
                                    // The first fallback names a specific activity class inside
                                    // the package. If that throws, the next catch asks the package
                                    // manager for the app's launch intent instead.
                                    var intent = new Intent("android.intent.category.LAUNCHER");
                                    intent.SetClassName("com.facebook.katana", "com.facebook.katana.LoginActivity");
                                    this.StartActivity(intent);
                                }
                                catch (System.Exception ex)
                                {
                                    try
                                    {
                                        // GetLaunchIntentForPackage returns null when the package
                                        // is not installed or has no launcher activity.
                                        Intent intent = this.PackageManager.GetLaunchIntentForPackage("com.facebook.katana");
                                        this.StartActivity(intent);
                                    }
                                    catch (System.Exception e)
                                    {
                                        // The last fallback opens a profile activity of the same
                                        // package with an extra. An exception here is caught by
                                        // the catch that wraps the whole handler.
                                        Intent intent = new Intent(Intent.ActionView);
                                        intent.SetClassName("com.facebook.katana", "com.facebook.katana.ProfileTabHostActivity");
                                        intent.PutExtra("extra_user_id", "123456789l");
                                        this.StartActivity(intent);
                                    }
                                }
                            }
                        }
                        catch (System.Exception ex)
                        {
                        }
                    };
                    // The second attempt runs only when the first throws, not when it merely fails
                    // to open anything.
                    pa.FacebookMessenagerEvent += delegate
                    {
                        try
                        {
                            new UIValidation().OpenSendActivity(this, "com.facebook.orca");
                        }
                        catch (System.Exception ex)
                        {
                            try
                            {
                                // The result of this fallback is not checked, unlike the
                                // OpenActivity call in FacebookEvent, so a false return ends the
                                // chain silently.
                                new UIValidation().OpenActivity(this, "fb://messaging");
                            }
                            catch (System.Exception ex0)
                            {
                            }
                        }
                    };
                    // This works the same way: three attempts, each running only after the
                    // previous one throws. The last failure is swallowed.
                    pa.GoogleMessenagerEvent += delegate
                    {
                        try
                        {
                            new UIValidation().OpenSendHangoutActivity(this, "com.google.android.talk");
                        }
                        catch (System.Exception ex)
                        {
                            try
                            {
                                // The fallbacks pass first a class name and then a web address to
                                // the same OpenSendActivity call.
                                new UIValidation().OpenSendActivity(this, "com.google.android.talk.SigningInActivity");
                            }
                            catch (System.Exception ex0)
                            {
                                try
                                {
                                    new UIValidation().OpenSendActivity(this, "https://talkgadget.google.com/hangouts/extras/talk.google.com/myhangout");
                                }
                                catch (System.Exception ex1)
                                {
                                }
                            }
                        }
                    };
                    // Twitter and Linkedin each make a single OpenAdvanceActivity attempt with a
                    // class name and swallow any exception, so a failure leaves no trace.
                    pa.Twitter += delegate
                    {
                        try
                        {
                            new UIValidation().OpenAdvanceActivity(this, "com.twitter.app.dm.DMActivity");
                        }
                        catch (System.Exception ex)
                        {
                        }
                    };
                    // ShareWhatsApp takes only the activity, and an exception from it is swallowed
                    // in the same way.
                    pa.WhatsAppEvent += delegate
                    {
                        try
                        {
                            new UIValidation().ShareWhatsApp(this);
                        }
                        catch (System.Exception ex)
                        {
                        }
                    };
                    // This handler has no try/catch, so an exception here goes up to the caller of
                    // the event.
                    pa.GoogleEvent += delegate
                    {
                        new UIValidation().OpenAdvanceActivityv2(this);
                    };
                    pa.Linkedin += delegate
                    {
                        try
                        {
                            new UIValidation().OpenAdvanceActivity(this, "com.linkedin.android.l2m.deeplink.DeepLinkHelperActivity");
                        }
                        catch (System.Exception ex)
                        {
                        }
                    };
                    pa.PresentView();
                };
                // The final state is Gone, so the view takes no space. It is never added to
                // InviteTopLayout here, and its click handler stays wired but cannot be reached
                // while it is hidden.
                InviteFriends.Visibility = ViewStates.Invisible;
                InviteFriends.Gravity = GravityFlags.Center;
                InviteFriends.Visibility = ViewStates.Gone;
                // SkipButton is a local, not a field. Its circle_full background is set after
                // ButtonCreator and replaces the one the creator gave it. It opens Booking, the
                // same target as the header shortcut.
                Button SkipButton = new Button(this);
                InviteTopLayout.AddView(new ButtonCreator(this).CreateSubStandardButtonV1(SkipButton, 9, -2, -2, new int[4] { 0, 0, 0, 0 }, new int[4] { 123, 5, 123, 5 }, "Skip Now", 15, Color.White, BusGrouping.PELVETECMainHeaderColor, 0));
                SkipButton.SetBackgroundResource(Resource.Drawable.circle_full);
                // Unlike the header shortcut, a failure here is reported to the user as a toast.
                SkipButton.Click += delegate
                {
                    try
                    {
                        StartActivity(typeof(Booking));
                    }
                    catch (System.Exception ex)
                    {
                        ToastAlert.Load(this, ex.Message, ToastLength.Long, true, Resource.Drawable.toast);
                    }
                };
                // MainScrollLayout1 gets, in order, BackChildLayout with the picture and name, the
                // fixed-height vScroller with the menu, and MainScrollChildLayout with the routes
                // panel. A null lookup throws on the next line and stops the build.
                LinearLayout MainScrollLayout1 = FindViewById<LinearLayout>(Resource.Id.MainScrollLayout);
                // SetPadding takes raw pixels, so this 15 is applied as is and is not scaled
                // through ClassicGlobalLayout like the other sizes.
                MainScrollLayout1.SetPadding(0, 0, 0, 15);
                MainScrollLayout1.SetBackgroundColor(Color.White);
                // BackChildLayout is a field. AppScroll is set after the creator call and replaces
                // any background the creator gave it.
                BackChildLayout = new LinearLayout(this);
                BackChildLayout.BaselineAligned = false;
                BackChildLayout.SetGravity(GravityFlags.Left);
                MainScrollLayout1.AddView(new ViewCreator(this).CreateStandardLinearLayout(BackChildLayout, Orientation.Horizontal, 1, -1, -2, new int[4] { 0, 0, 0, 0 }, new int[4] { 0, 0, 5, 0 }, Color.Blue, 0));
                BackChildLayout.SetBackgroundResource(Resource.Drawable.AppScroll);
                // The arrays used for the header shortcut are recomputed for the profile picture:
                // zero padding, and margins of 16, 30, 10 and 10.
                nbpx2Padding = new ClassicGlobalLayout().GlobalDirectMarginPx(this, new int[4] { 0, 0, 0, 0 });
                nbpx2 = new ClassicGlobalLayout().GlobalDirectMarginPx(this, new int[4] { 16, 30, 10, 10 });
                // This second _drawable4 is transparent, with a corner radius of 100 and a
                // zero-width stroke. It is assigned after SetBackgroundColor, so it is the
                // background the picture keeps.
                _drawable4 = new GradientDrawable();
                _drawable4.SetColor((int)Color.Transparent);
                _drawable4.SetStroke(0, Color.ParseColor("#ff5200"));
                _drawable4.SetCornerRadius(100);
                ImageView buttonImage = new ImageView(this);
                // pC1 supplies the 80 by 80 box computed at the start. It is used for both the
                // LayoutParams constructor and the repeated Width and Height.
                pLP2 = new LinearLayout.LayoutParams(pC1[0], pC1[1]);
                pLP2.SetMargins(nbpx2[0], nbpx2[1], nbpx2[2], nbpx2[3]);
                pLP2.Width = pC1[0];
                pLP2.Height = pC1[1];
                buttonImage.LayoutParameters = pLP2;
                buttonImage.Id = 1151;
                buttonImage.SetBackgroundColor(Color.Transparent);
                buttonImage.SetPadding(nbpx2Padding[0],
                                    nbpx2Padding[1],
                                        nbpx2Padding[2],
                                            nbpx2Padding[3]);
                buttonImage.Background = _drawable4;
                // GoToProfile is wired to the picture and, when the name line is shown, to the
                // name text as well.
                buttonImage.Click += GoToProfile;
                // The profile array is read by index. Index 3 picks the picture; the name line
                // needs indexes 0 and 1 non-null and a length over 3. A null sm[2] joins as an
                // empty string.
                string[] sm = new UIValidation().RetriveUserProfile();
                // Both sides are upper-cased, so the text test ignores case.
                if (sm != null && sm.Length >= 4 && sm[3] != null && sm[3].ToUpper().Contains("Female".ToUpper()))
                {
                    buttonImage.SetImageResource(Resource.Drawable.femaleimage);
                }
                else
                {
                    buttonImage.SetImageResource(Resource.Drawable.male_user);
                }
                // The picture is added to BackChildLayout before the name text, so it sits to the
                // left of it.
                BackChildLayout.AddView(buttonImage);
                // The default scroller height is 288 units on phones and 350 on tablets, scaled by
                // GlobalLayout.
                int[] pixels2 = new ClassicGlobalLayout().GlobalLayout(this, 130f, 288f);
                if (sm != null && sm.Length > 3 && sm[0] != null && sm[1] != null)
                {
                    TextView buttonTitle = new TextView(this);
                    // The name joins sm[0], sm[1] and sm[2] with spaces. For sm = {"A", "B", null,
                    // "x"} it reads "A B " with a trailing space.
                    BackChildLayout.AddView(new DisplayCreator(this).SetSubStandardTextView(buttonTitle, 7893, -1, -2, new int[4] { 0, 40, 0, 0 }, new int[4] { 8, 10, 20, 8 }, Color.ParseColor("#ff5200"), 19, Color.Transparent, 0, sm[0] + " " + sm[1] + " " + sm[2], TextAlignment.Center, PaintFlags.LinearText, GravityFlags.Left));
                    buttonTitle.SetShadowLayer(1.5f, 5, 5, Color.ParseColor("#FF3D803D"));
                    // As with HeaderLocation, only this second shadow call takes effect.
                    buttonTitle.SetShadowLayer(30, 0, 0, Color.LightGray);
                    buttonTitle.Click += GoToProfile;
                    if (!new ClassicDeviceType(this, this).IsTablet1())
                    {
                        pixels2 = new ClassicGlobalLayout().GlobalLayout(this, 130f, 288f);
                    }
                    else
                    {
                        pixels2 = new ClassicGlobalLayout().GlobalLayout(this, 130f, 350f);
                    }
                }
                // This runs whatever the profile holds and replaces the value set in the block
                // above. The scroller height therefore depends only on the tablet check.
                if (!new ClassicDeviceType(this, this).IsTablet1())
                {
                    pixels2 = new ClassicGlobalLayout().GlobalLayout(this, 130f, 288f);
                }
                else
                {
                    pixels2 = new ClassicGlobalLayout().GlobalLayout(this, 130f, 350f);
                }

                // Only nbpx[1] is used, as the scroller's top margin, and it comes from a zero
                // margin.
                int[] nbpx = new ClassicGlobalLayout().GlobalDirectMarginPx(this, new int[4] { 0, 0, 0, 0 });
                ScrollView vScroller = new ScrollView(this);
                LinearLayout.LayoutParams layoutParams3 = new LinearLayout.LayoutParams(-1, -1);
                // The scroller has a fixed height of pixels2[1] and fills the width (-1 is match
                // parent).
                layoutParams3.Height = pixels2[1];
                layoutParams3.Width = -1;
                layoutParams3.SetMargins(0, nbpx[1], 0, 0);
                vScroller.LayoutParameters = layoutParams3;
                vScroller.Id = 4;
                vScroller.SetBackgroundColor(Color.Transparent);
                // This starts the list at the top.
                vScroller.ScrollBy(0, 0);
                vScroller.ScrollTo(0, 0);
                // VerticalScrollBarEnabled lets the scroller draw a vertical bar when the menu
                // overflows the fixed height pixels2[1].
                vScroller.VerticalScrollBarEnabled = true;
                // vScroller is added after BackChildLayout, so the menu starts under the profile
                // strip.
                MainScrollLayout1.AddView(vScroller);
                LinearLayout MainScrollChildLayout = new LinearLayout(this);
                // This is added after vScroller, so it sits below the scroll area inside
                // MainScrollLayout1 and not inside the scroller.
                MainScrollLayout1.AddView(new ViewCreator(this).CreateStandardLinearLayout(MainScrollChildLayout, Orientation.Vertical, 1, -1, -1, new int[4] { 0, 0, 0, 0 }, new int[4] { 0, 0, 0, 0 }, Color.Transparent, 0));
                // AppScrollContent is set after the creator call and replaces any background the
                // creator set. This panel holds the OUR ROUTES title and its row of four images.
                MainScrollChildLayout.SetBackgroundResource(Resource.Drawable.AppScrollContent);

                /*HeaderLinearLayout*/
                LinearLayout HeaderLinearLayout = new LinearLayout(this);
                MainScrollChildLayout.AddView(new ViewCreator(this).CreateStandardLinearLayout(HeaderLinearLayout, Orientation.Vertical, 1, -1, -2, new int[4] { 0, 0, 0, 0 }, new int[4] { 0, 0, 0, 0 }, Color.Transparent, 0));

                // The title uses Bodycolor at size 12, centred. Bodycolor and ItemFontSize are
                // fields that the menu rows use as well.
                HeaderLinearLayout.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this), 66666, -1, -2, new int[4] { 0, 0, 0, 0 }, new int[4] { 0, 7, 0, 7 }, Bodycolor, 12, Color.Transparent, 0, "OUR ROUTES", TextAlignment.Gravity, PaintFlags.LinearText, GravityFlags.Center));
                LinearLayout HeaderInnerLinearLayout = new LinearLayout(this);
                HeaderInnerLinearLayout.BaselineAligned = false;
                HeaderInnerLinearLayout.SetGravity(GravityFlags.Center);
                // HeaderInnerLinearLayout is horizontal with centre gravity, so the four images
                // added to it sit in one centred row under the title.
                MainScrollChildLayout.AddView(new ViewCreator(this).CreateStandardLinearLayout(HeaderInnerLinearLayout, Orientation.Horizontal, 1, -1, -2, new int[4] { 0, 0, 0, 0 }, new int[4] { 0, 0, 0, 0 }, Color.Transparent, 0));

                // ds2, nbpx2_img and nbpx2GetImg are shared by all four route images. They give a
                // 30 by 25 box, margins of 10, 7, 10 and 7, and zero padding.
                int[] ds2 = new ClassicGlobalLayout().GlobalDirectWidthAndHeightV1(this, 30, 25);
                int[] nbpx2_img = new ClassicGlobalLayout().GlobalDirectMarginPx(this, new int[4] { 10, 7, 10, 7 });
                int[] nbpx2GetImg = new ClassicGlobalLayout().GlobalDirectMarginPx(this, new int[4] { 0, 0, 0, 0 });
                ImageView imageMain = new ImageView(this);
                // Each image gets its own new LayoutParams, so changing one image's size or
                // margins would not move the others.
                LinearLayout.LayoutParams layoutParams4 = new LinearLayout.LayoutParams(ds2[0], ds2[1]);
                layoutParams4.SetMargins(nbpx2_img[0], nbpx2_img[1], nbpx2_img[2], nbpx2_img[3]);
                layoutParams4.Width = ds2[0];
                layoutParams4.Height = ds2[1];
                imageMain.LayoutParameters = layoutParams4;
                // Several views share id 1151. FindViewById returns only the first match, so these
                // ids cannot tell the views apart.
                imageMain.Id = 1151;
                imageMain.SetBackgroundColor(Color.Transparent);
                imageMain.SetPadding(nbpx2GetImg[0],
                                    nbpx2GetImg[1],
                                        nbpx2GetImg[2],
                                            nbpx2GetImg[3]);
                imageMain.SetImageResource(Resource.Drawable.rsz05);
                HeaderInnerLinearLayout.AddView(imageMain);

                // This block repeats for each of the four images. Only the drawable differs, and
                // each image is added to the right of the previous one.
                imageMain = new ImageView(this);
                layoutParams4 = new LinearLayout.LayoutParams(ds2[0], ds2[1]);
                layoutParams4.SetMargins(nbpx2_img[0], nbpx2_img[1], nbpx2_img[2], nbpx2_img[3]);
                layoutParams4.Width = ds2[0];
                layoutParams4.Height = ds2[1];
                imageMain.LayoutParameters = layoutParams4;
                imageMain.Id = 1151;
                imageMain.SetBackgroundColor(Color.Transparent);
                imageMain.SetPadding(nbpx2GetImg[0],
                                    nbpx2GetImg[1],
                                        nbpx2GetImg[2],
                                            nbpx2GetImg[3]);
                imageMain.SetImageResource(Resource.Drawable.rszsm1);
                HeaderInnerLinearLayout.AddView(imageMain);

                imageMain = new ImageView(this);
                layoutParams4 = new LinearLayout.LayoutParams(ds2[0], ds2[1]);
                layoutParams4.SetMargins(nbpx2_img[0], nbpx2_img[1], nbpx2_img[2], nbpx2_img[3]);
                layoutParams4.Width = ds2[0];
                layoutParams4.Height = ds2[1];
                imageMain.LayoutParameters = layoutParams4;
                imageMain.Id = 1151;
                imageMain.SetBackgroundColor(Color.Transparent);
                imageMain.SetPadding(nbpx2GetImg[0],
                                    nbpx2GetImg[1],
                                        nbpx2GetImg[2],
                                            nbpx2GetImg[3]);
                imageMain.SetImageResource(Resource.Drawable.rsz2siku);
                HeaderInnerLinearLayout.AddView(imageMain);

                imageMain = new ImageView(this);
                layoutParams4 = new LinearLayout.LayoutParams(ds2[0], ds2[1]);
                layoutParams4.SetMargins(nbpx2_img[0], nbpx2_img[1], nbpx2_img[2], nbpx2_img[3]);
                layoutParams4.Width = ds2[0];
                layoutParams4.Height = ds2[1];
                imageMain.LayoutParameters = layoutParams4;
                imageMain.Id = 1151;
                imageMain.SetBackgroundColor(Color.Transparent);
                imageMain.SetPadding(nbpx2GetImg[0],
                                    nbpx2GetImg[1],
                                        nbpx2GetImg[2],
                                            nbpx2GetImg[3]);
                imageMain.SetImageResource(Resource.Drawable.rsz5seismo);
                HeaderInnerLinearLayout.AddView(imageMain);

                LinearLayout FirstInnerLinearLayoutFirstMenu = new LinearLayout(this);
                // A ScrollView takes a single direct child, so every menu row and divider goes
                // inside this one layout.
                vScroller.AddView(new ViewCreator(this).CreateStandardLinearLayout(FirstInnerLinearLayoutFirstMenu, Orientation.Vertical, 1, -1, -2, new int[4] { 10, 0, 0, 0 }, new int[4] { 0, 0, 0, 0 }, Color.Transparent, 0));

                // Each menu entry is a horizontal row holding a 24 by 24 icon and a left-aligned
                // button, followed by a bottom-border layout that acts as the divider. Keep this
                // order when adding entries.
                LinearLayout textFrameLayout1 = new LinearLayout(this);
                // This first row uses larger spacing than the later ones: row padding 5 instead of
                // 0, icon margins 16 instead of 15, and button padding 20 instead of 15.
                FirstInnerLinearLayoutFirstMenu.AddView(new ViewCreator(this).CreateStandardLinearLayout(textFrameLayout1, Orientation.Horizontal, 1, -1, -2, new int[4] { 0, 0, 0, 0 }, new int[4] { 15, 5, 15, 5 }, Color.Transparent, 0));
                // psSmallMargin and psSmallMargin1 are recomputed for every row, so each row's
                // values stand on their own.
                int[] psSmallMargin = new ClassicGlobalLayout().GlobalDirectMarginPx(this, new int[4] { 0, 16, 0, 16 });
                int[] psSmallMargin1 = new ClassicGlobalLayout().GlobalDirectMarginPx(this, new int[4] { 0, 0, 0, 0 });
                imageMain = new ImageView(this);
                layoutParams4 = new LinearLayout.LayoutParams(pC2[0], pC2[1]);
                layoutParams4.SetMargins(psSmallMargin[0], psSmallMargin[1], psSmallMargin[2], psSmallMargin[3]);
                // Padding is zero, so the icon fills its scaled 24 by 24 box.
                imageMain.SetPadding(psSmallMargin1[0], psSmallMargin1[1], psSmallMargin1[2], psSmallMargin1[3]);
                layoutParams4.Width = pC2[0];
                layoutParams4.Height = pC2[1];
                imageMain.LayoutParameters = layoutParams4;
                imageMain.Id = 1151;
                imageMain.SetBackgroundColor(Color.Transparent);
                imageMain.SetImageResource(2130837650);
                textFrameLayout1.AddView(imageMain);
                Button frameroutesButton = new Button(this);
                // The button is added after its icon, so the icon sits at the left of the row, and
                // GoToBooking handles the tap.
                textFrameLayout1.AddView(new ButtonCreator(this).CreateSubStandardButton(frameroutesButton, 2, -1, -2, new int[4] { 25, 0, 0, 0 }, new int[4] { 15, 20, 15, 20 }, "Book A Trip", ItemFontSize, Bodycolor, Color.Transparent, 0));
                frameroutesButton.Gravity = GravityFlags.Left;
                // frameroutesButton is reused for every row. Each handler is attached before the
                // variable is reassigned, so every button keeps its own handler.
                frameroutesButton.Click += GoToBooking;

                LinearLayout borderlayout = new LinearLayout(this);
                // This border layout holds no views. Its border_bottom background draws the line
                // between this row and the next.
                FirstInnerLinearLayoutFirstMenu.AddView(new ViewCreator(this).CreateStandardLinearLayout(borderlayout, Orientation.Vertical, 1, -1, -2, new int[4] { 25, 0, 0, 0 }, new int[4] { 0, 0, 0, 0 }, Color.Transparent, 0));
                borderlayout.SetBackgroundResource(Resource.Drawable.border_bottom);

                LinearLayout textFrameLayout2 = new LinearLayout(this);
                FirstInnerLinearLayoutFirstMenu.AddView(new ViewCreator(this).CreateStandardLinearLayout(textFrameLayout2, Orientation.Horizontal, 1012, -1, -2, new int[4] { 0, 0, 0, 0 }, new int[4] { 15, 0, 15, 0 }, Color.Transparent, 0));
                psSmallMargin = new ClassicGlobalLayout().GlobalDirectMarginPx(this, new int[4] { 0, 15, 0, 15 });
                psSmallMargin1 = new ClassicGlobalLayout().GlobalDirectMarginPx(this, new int[4] { 0, 0, 0, 0 });
                imageMain = new ImageView(this);
                layoutParams4 = new LinearLayout.LayoutParams(pC2[0], pC2[1]);
                layoutParams4.SetMargins(psSmallMargin[0], psSmallMargin[1], psSmallMargin[2], psSmallMargin[3]);
                imageMain.SetPadding(psSmallMargin1[0], psSmallMargin1[1], psSmallMargin1[2], psSmallMargin1[3]);
                layoutParams4.Width = pC2[0];
                layoutParams4.Height = pC2[1];
                imageMain.LayoutParameters = layoutParams4;
                imageMain.Id = 1121;
                imageMain.SetBackgroundColor(Color.Transparent);
                imageMain.SetImageResource(2130837595);
                textFrameLayout2.AddView(imageMain);
                frameroutesButton = new Button(this);
                // This row has the same text as the header title, and GotoCurrentLocationBooking
                // handles it.
                textFrameLayout2.AddView(new ButtonCreator(this).CreateSubStandardButton(frameroutesButton, 785, -1, -2, new int[4] { 25, 0, 0, 0 }, new int[4] { 15, 15, 15, 15 }, "Closest Terminals", ItemFontSize, Bodycolor, Color.Transparent, 0));
                frameroutesButton.Gravity = GravityFlags.Left;
                frameroutesButton.Click += GotoCurrentLocationBooking;

                LinearLayout borderlayout1 = new LinearLayout(this);
                FirstInnerLinearLayoutFirstMenu.AddView(new ViewCreator(this).CreateStandardLinearLayout(borderlayout1, Orientation.Vertical, 7891, -1, -2, new int[4] { 25, 0, 0, 0 }, new int[4] { 0, 0, 0, 0 }, Color.Transparent, 0));
                borderlayout1.SetBackgroundResource(Resource.Drawable.border_bottom);

                LinearLayout textMyMenuFrameLayout1 = new LinearLayout(this);
                FirstInnerLinearLayoutFirstMenu.AddView(new ViewCreator(this).CreateStandardLinearLayout(textMyMenuFrameLayout1, Orientation.Horizontal, 1, -1, -2, new int[4] { 0, 0, 0, 0 }, new int[4] { 15, 0, 15, 0 }, Color.Transparent, 0));
                psSmallMargin = new ClassicGlobalLayout().GlobalDirectMarginPx(this, new int[4] { 0, 15, 0, 15 });
                psSmallMargin1 = new ClassicGlobalLayout().GlobalDirectMarginPx(this, new int[4] { 0, 0, 0, 0 });
                imageMain = new ImageView(this);
                layoutParams4 = new LinearLayout.LayoutParams(pC2[0], pC2[1]);
                layoutParams4.SetMargins(psSmallMargin[0], psSmallMargin[1], psSmallMargin[2], psSmallMargin[3]);
                imageMain.SetPadding(psSmallMargin1[0], psSmallMargin1[1], psSmallMargin1[2], psSmallMargin1[3]);
                layoutParams4.Width = pC2[0];
                layoutParams4.Height = pC2[1];
                imageMain.LayoutParameters = layoutParams4;
                imageMain.Id = 1151;
                imageMain.SetBackgroundColor(Color.Transparent);
                imageMain.SetImageResource(2130837680);
                textMyMenuFrameLayout1.AddView(imageMain);
                frameroutesButton = new Button(this);
                textMyMenuFrameLayout1.AddView(new ButtonCreator(this).CreateSubStandardButton(frameroutesButton, 2, -1, -2, new int[4] { 25, 0, 0, 0 }, new int[4] { 15, 15, 15, 15 }, "Upcoming Trips", ItemFontSize, Bodycolor, Color.Transparent, 0));
                frameroutesButton.Gravity = GravityFlags.Left;
                // GotoUpcomingBooking handles the Upcoming Trips row.
                frameroutesButton.Click += GotoUpcomingBooking;

                LinearLayout MyMenuborderlayout1 = new LinearLayout(this);
                FirstInnerLinearLayoutFirstMenu.AddView(new ViewCreator(this).CreateStandardLinearLayout(MyMenuborderlayout1, Orientation.Vertical, 1, -1, -2, new int[4] { 25, 0, 0, 0 }, new int[4] { 0, 0, 0, 0 }, Color.Transparent, 0));
                MyMenuborderlayout1.SetBackgroundResource(Resource.Drawable.border_bottom);

                LinearLayout textMyMenuFrameLayout2 = new LinearLayout(this);
                FirstInnerLinearLayoutFirstMenu.AddView(new ViewCreator(this).CreateStandardLinearLayout(textMyMenuFrameLayout2, Orientation.Horizontal, 1, -1, -2, new int[4] { 0, 0, 0, 0 }, new int[4] { 15, 0, 15, 0 }, Color.Transparent, 0));
                psSmallMargin = new ClassicGlobalLayout().GlobalDirectMarginPx(this, new int[4] { 0, 15, 0, 15 });
                psSmallMargin1 = new ClassicGlobalLayout().GlobalDirectMarginPx(this, new int[4] { 0, 0, 0, 0 });
                imageMain = new ImageView(this);
                layoutParams4 = new LinearLayout.LayoutParams(pC2[0], pC2[1]);
                layoutParams4.SetMargins(psSmallMargin[0], psSmallMargin[1], psSmallMargin[2], psSmallMargin[3]);
                imageMain.SetPadding(psSmallMargin1[0], psSmallMargin1[1], psSmallMargin1[2], psSmallMargin1[3]);
                layoutParams4.Width = pC2[0];
                layoutParams4.Height = pC2[1];
                imageMain.LayoutParameters = layoutParams4;
                imageMain.Id = 1151;
                imageMain.SetBackgroundColor(Color.Transparent);
                imageMain.SetImageResource(2130837651);
                textMyMenuFrameLayout2.AddView(imageMain);
                frameroutesButton = new Button(this);
                textMyMenuFrameLayout2.AddView(new ButtonCreator(this).CreateSubStandardButton(frameroutesButton, 2, -1, -2, new int[4] { 25, 0, 0, 0 }, new int[4] { 15, 15, 15, 15 }, "Booking Status", ItemFontSize, Bodycolor, Color.Transparent, 0));
                frameroutesButton.Gravity = GravityFlags.Left;
                frameroutesButton.Click += GoToBookingStatus;
                frameroutesButton = new Button(this);
                // This button goes straight into the menu list rather than into a row layout. It
                // has no icon beside it and no divider between it and the Booking Status row
                // above.
                FirstInnerLinearLayoutFirstMenu.AddView(new ButtonCreator(this).CreateSubStandardButton(frameroutesButton, 2, -1, -2, new int[4] { 25, 0, 0, 0 }, new int[4] { 15, 15, 15, 15 }, "Live Travel Tracking", ItemFontSize, Bodycolor, Color.Transparent, 0));
                frameroutesButton.Gravity = GravityFlags.Left;
                frameroutesButton.Click += LiveTravllingMap;

                LinearLayout MyMenuborderlayout3 = new LinearLayout(this);
                FirstInnerLinearLayoutFirstMenu.AddView(new ViewCreator(this).CreateStandardLinearLayout(MyMenuborderlayout3, Orientation.Vertical, 1, -1, -2, new int[4] { 25, 0, 0, 0 }, new int[4] { 0, 0, 0, 0 }, Color.Transparent, 0));
                MyMenuborderlayout3.SetBackgroundResource(Resource.Drawable.border_bottom);

                LinearLayout textMyMenuFrameLayout3 = new LinearLayout(this);
                FirstInnerLinearLayoutFirstMenu.AddView(new ViewCreator(this).CreateStandardLinearLayout(textMyMenuFrameLayout3, Orientation.Horizontal, 1, -1, -2, new int[4] { 0, 0, 0, 0 }, new int[4] { 15, 0, 15, 0 }, Color.Transparent, 0));
                psSmallMargin = new ClassicGlobalLayout().GlobalDirectMarginPx(this, new int[4] { 0, 15, 0, 15 });
                psSmallMargin1 = new ClassicGlobalLayout().GlobalDirectMarginPx(this, new int[4] { 0, 0, 0, 0 });
                imageMain = new ImageView(this);
                layoutParams4 = new LinearLayout.LayoutParams(pC2[0], pC2[1]);
                layoutParams4.SetMargins(psSmallMargin[0], psSmallMargin[1], psSmallMargin[2], psSmallMargin[3]);
                imageMain.SetPadding(psSmallMargin1[0], psSmallMargin1[1], psSmallMargin1[2], psSmallMargin1[3]);
                layoutParams4.Width = pC2[0];
                layoutParams4.Height = pC2[1];
                imageMain.LayoutParameters = layoutParams4;
                imageMain.Id = 1151;
                imageMain.SetBackgroundColor(Color.Transparent);
                imageMain.SetImageResource(2130837677);
                textMyMenuFrameLayout3.AddView(imageMain);
                frameroutesButton = new Button(this);
                textMyMenuFrameLayout3.AddView(new ButtonCreator(this).CreateSubStandardButton(frameroutesButton, 2, -1, -2, new int[4] { 25, 0, 0, 0 }, new int[4] { 15, 15, 15, 15 }, "My Trips", ItemFontSize, Bodycolor, Color.Transparent, 0));
                frameroutesButton.Gravity = GravityFlags.Left;
                // GoToTrips handles My Trips, and the rows that follow use the same icon, button
                // and divider pattern.
                frameroutesButton.Click += GoToTrips;

                LinearLayout MyMenuborderlayout4 = new LinearLayout(this);
                FirstInnerLinearLayoutFirstMenu.AddView(new ViewCreator(this).CreateStandardLinearLayout(MyMenuborderlayout4, Orientation.Vertical, 1, -1, -2, new int[4] { 25, 0, 0, 0 }, new int[4] { 0, 0, 0, 0 }, Color.Transparent, 0));
                MyMenuborderlayout4.SetBackgroundResource(Resource.Drawable.border_bottom);

                LinearLayout textMyMenuFrameLayout4 = new LinearLayout(this);
                FirstInnerLinearLayoutFirstMenu.AddView(new ViewCreator(this).CreateStandardLinearLayout(textMyMenuFrameLayout4, Orientation.Horizontal, 1, -1, -2, new int[4] { 0, 0, 0, 0 }, new int[4] { 15, 0, 15, 0 }, Color.Transparent, 0));
                psSmallMargin = new ClassicGlobalLayout().GlobalDirectMarginPx(this, new int[4] { 0, 15, 0, 15 });
                psSmallMargin1 = new ClassicGlobalLayout().GlobalDirectMarginPx(this, new int[4] { 0, 0, 0, 0 });
                imageMain = new ImageView(this);
                layoutParams4 = new LinearLayout.LayoutParams(pC2[0], pC2[1]);
                layoutParams4.SetMargins(psSmallMargin[0], psSmallMargin[1], psSmallMargin[2], psSmallMargin[3]);
                imageMain.SetPadding(psSmallMargin1[0], psSmallMargin1[1], psSmallMargin1[2], psSmallMargin1[3]);
                layoutParams4.Width = pC2[0];
                layoutParams4.Height = pC2[1];
                imageMain.LayoutParameters = layoutParams4;
                imageMain.Id = 1151;
                imageMain.SetBackgroundColor(Color.Transparent);
                imageMain.SetImageResource(2130837645);
                textMyMenuFrameLayout4.AddView(imageMain);
                frameroutesButton = new Button(this);
                textMyMenuFrameLayout4.AddView(new ButtonCreator(this).CreateSubStandardButton(frameroutesButton, 2, -1, -2, new int[4] { 25, 0, 0, 0 }, new int[4] { 15, 15, 15, 15 }, "About Us", ItemFontSize, Bodycolor, Color.Transparent, 0));
                frameroutesButton.Gravity = GravityFlags.Left;
                frameroutesButton.Click += GoToAboutUs;

                LinearLayout MyMenuborderlayout5 = new LinearLayout(this);
                FirstInnerLinearLayoutFirstMenu.AddView(new ViewCreator(this).CreateStandardLinearLayout(MyMenuborderlayout5, Orientation.Vertical, 1, -1, -2, new int[4] { 25, 0, 0, 0 }, new int[4] { 0, 0, 0, 0 }, Color.Transparent, 0));
                MyMenuborderlayout5.SetBackgroundResource(Resource.Drawable.border_bottom);

                LinearLayout textMyMenuFrameLayout5 = new LinearLayout(this);
                FirstInnerLinearLayoutFirstMenu.AddView(new ViewCreator(this).CreateStandardLinearLayout(textMyMenuFrameLayout5, Orientation.Horizontal, 1, -1, -2, new int[4] { 0, 0, 0, 0 }, new int[4] { 15, 0, 15, 0 }, Color.Transparent, 0));
                psSmallMargin = new ClassicGlobalLayout().GlobalDirectMarginPx(this, new int[4] { 0, 15, 0, 15 });
                psSmallMargin1 = new ClassicGlobalLayout().GlobalDirectMarginPx(this, new int[4] { 0, 0, 0, 0 });
                imageMain = new ImageView(this);
                layoutParams4 = new LinearLayout.LayoutParams(pC2[0], pC2[1]);
                layoutParams4.SetMargins(psSmallMargin[0], psSmallMargin[1], psSmallMargin[2], psSmallMargin[3]);
                imageMain.SetPadding(psSmallMargin1[0], psSmallMargin1[1], psSmallMargin1[2], psSmallMargin1[3]);
                layoutParams4.Width = pC2[0];
                layoutParams4.Height = pC2[1];
                imageMain.LayoutParameters = layoutParams4;
                imageMain.Id = 1151;
                imageMain.SetBackgroundColor(Color.Transparent);
                // This repeats the zero padding set a few lines above.
                imageMain.SetPadding(0, 0, 0, 0);
                imageMain.SetImageResource(Resource.Drawable.european_footprints);
                textMyMenuFrameLayout5.AddView(imageMain);
                frameroutesButton = new Button(this);
                textMyMenuFrameLayout5.AddView(new ButtonCreator(this).CreateSubStandardButton(frameroutesButton, 2, -1, -2, new int[4] { 25, 0, 0, 0 }, new int[4] { 15, 15, 15, 15 }, "Terminals", ItemFontSize, Bodycolor, Color.Transparent, 0));
                frameroutesButton.Gravity = GravityFlags.Left;
                frameroutesButton.Click += GoToTerminals;

                LinearLayout MyMenuborderlayout6 = new LinearLayout(this);
                FirstInnerLinearLayoutFirstMenu.AddView(new ViewCreator(this).CreateStandardLinearLayout(MyMenuborderlayout6, Orientation.Vertical, 1, -1, -2, new int[4] { 25, 0, 0, 0 }, new int[4] { 0, 0, 0, 0 }, Color.Transparent, 0));
                MyMenuborderlayout6.SetBackgroundResource(Resource.Drawable.border_bottom);

                LinearLayout textMyMenuFrameLayout6 = new LinearLayout(this);
                FirstInnerLinearLayoutFirstMenu.AddView(new ViewCreator(this).CreateStandardLinearLayout(textMyMenuFrameLayout6, Orientation.Horizontal, 1, -1, -2, new int[4] { 0, 0, 0, 0 }, new int[4] { 15, 0, 15, 0 }, Color.Transparent, 0));
                psSmallMargin = new ClassicGlobalLayout().GlobalDirectMarginPx(this, new int[4] { 0, 15, 0, 15 });
                psSmallMargin1 = new ClassicGlobalLayout().GlobalDirectMarginPx(this, new int[4] { 0, 0, 0, 0 });
                imageMain = new ImageView(this);
                layoutParams4 = new LinearLayout.LayoutParams(pC2[0], pC2[1]);
                layoutParams4.SetMargins(psSmallMargin[0], psSmallMargin[1], psSmallMargin[2], psSmallMargin[3]);
                imageMain.SetPadding(psSmallMargin1[0], psSmallMargin1[1], psSmallMargin1[2], psSmallMargin1[3]);
                layoutParams4.Width = pC2[0];
                layoutParams4.Height = pC2[1];
                imageMain.LayoutParameters = layoutParams4;
                imageMain.Id = 1151;
                imageMain.SetBackgroundColor(Color.Transparent);
                imageMain.SetPadding(0, 0, 0, 0);
                // The view is added before its image is set. A view can still take a new image
                // after it is added, so the order has no visible effect.
                textMyMenuFrameLayout6.AddView(imageMain);
                imageMain.SetImageResource(Resource.Drawable.ic_action_signout);
                frameroutesButton = new Button(this);
                textMyMenuFrameLayout6.AddView(new ButtonCreator(this).CreateSubStandardButton(frameroutesButton, 2, -1, -2, new int[4] { 25, 0, 0, 0 }, new int[4] { 15, 15, 15, 15 }, "Sign Out", ItemFontSize, Bodycolor, Color.Transparent, 0));
                frameroutesButton.Gravity = GravityFlags.Left;
                // Sign Out is the last row, and the divider added after it closes the list.
                frameroutesButton.Click += GoToSignOut;

                LinearLayout MyMenuborderlayout7 = new LinearLayout(this);
                FirstInnerLinearLayoutFirstMenu.AddView(new ViewCreator(this).CreateStandardLinearLayout(MyMenuborderlayout7, Orientation.Vertical, 1, -1, -2, new int[4] { 25, 0, 0, 0 }, new int[4] { 0, 0, 0, 0 }, Color.Transparent, 0));
                MyMenuborderlayout7.SetBackgroundResource(Resource.Drawable.border_bottom);

                // The drawer setup needs drawerLayout, which is found just after SetContentView.
                ToastAlert.LoadRower(this, drawerLayout, Resource.Drawable.app_appbar, Resource.String.app_name, 2131230797);

                // LoadMainPage gets MainLayout and MainFrameLayout once the header, the invite
                // panel and the menu are in place.
                LoadMainPage(MainLayout, MainFrameLayout);
                // This is assigned only after the layout has been built. If an earlier step
                // throws, the catch skips it.
                UIValidateAlert.AtivityServices = this;
            }
            catch (System.Exception e)
            {
                // Only e.Message is shown, as a long toast. Every step after the one that threw is
                // skipped, including LoadRower and LoadMainPage, while views already added stay on
                // screen.
                ToastAlert.Load(this, e.Message, ToastLength.Long, true, Resource.Drawable.toast);
            }
        }
    }
}
