/*
 * Shows a searchable, scrolling list of terminals whose map icons and phone labels open a map or a
 * call when tapped. OnCreate builds a header, a search box and a scroll view around one list
 * container, then hands that container to AddTerminal, which attaches the search filter and starts
 * LoadAllRouteAsync. That method shows a loading indicator and fills the ClassicHeadTerminalModel
 * field when it is empty. It then calls LoadAllRouteInViewAsync to draw each terminal whose state
 * is in the shared UIValidation.AllTerminalsAndRouteModels list. Every text change rebuilds the
 * same container from that cache, matching office name, address ending or state name.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using ApiServices.Droid;
using ApiServiceModel.Shared;
using InterfaceCreator.Droid;
using Newtonsoft.Json;
using System;
using System.Linq;
using Validation.Droid;
using static Android.Views.View;

namespace PELVETEC.OnlineBooking.Android
{
    /// <summary>
    /// The screen is locked to portrait. The listed configuration changes are handled by the
    /// activity itself, so Android does not recreate it when the keyboard, navigation, orientation
    /// or screen size changes. The built view tree, the attached search handler and the cached
    /// terminal model therefore survive those changes.
    /// </summary>
    [Activity(Icon = "@drawable/Icon", Theme = "@style/Themes_ActionBarResize", ConfigurationChanges = global::Android.Content.PM.ConfigChanges.KeyboardHidden | global::Android.Content.PM.ConfigChanges.Keyboard | global::Android.Content.PM.ConfigChanges.Navigation | global::Android.Content.PM.ConfigChanges.Orientation | global::Android.Content.PM.ConfigChanges.ScreenSize, ScreenOrientation = ScreenOrientation.Portrait)]
    public class TerminalActivity : Activity
    {
        global::Android.Graphics.Color Linecolor = global::Android.Graphics.Color.ParseColor("#efefef");
        /// <summary>
        /// Textcolor is passed as the colour argument to the creator calls for the root and header
        /// layouts in OnCreate; the terminal rows use their own literal colours.
        /// </summary>
        global::Android.Graphics.Color Textcolor = global::Android.Graphics.Color.ParseColor("#084698");
        /// <summary>
        /// Holds the search box built in OnCreate. AddTerminal attaches the live filter only when
        /// this field is already set, so OnCreate must create the EditText before calling
        /// AddTerminal.
        /// </summary>
        EditText Datepicker;
        /// <summary>
        /// Cache of fetched terminals. It is written only by LoadAllRouteAsync, and only when the
        /// states list is loaded too. Both the filter handler and the full-list render read it and
        /// treat null or an empty Data list as nothing to show.
        /// </summary>
        ClassicHeadTerminalModel ClassicHeadTerminalModel;

        public override void OnLowMemory()
        {
            base.OnLowMemory();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }

        /// <summary>
        /// Replaces everything in the given container with a centred loading indicator and a
        /// "Please wait...." label. Because it clears the container first, it has to run before any
        /// rows are drawn; the next rebuild's RemoveAllViews is what takes it away again. Any
        /// exception is swallowed, leaving the container in whatever state it reached.
        /// </summary>
        private void AddProgressBar(LinearLayout _LinearLayout)
        {
            try
            {
                ProgressBar ProgressBar = new ProgressBar(this);
                _LinearLayout.RemoveAllViews();
                _LinearLayout.Orientation = Orientation.Vertical;
                _LinearLayout.BaselineAligned = false;
                _LinearLayout.SetGravity(global::Android.Views.GravityFlags.Center);
                // The first two entries of the array returned by GlobalLayout replace the
                // MatchParent width and height given to the constructor.
                int[] AndroidHozScreenLimits = new ClassicGlobalLayout().GlobalLayout(this, 60.0f, 60.0f);
                // The four returned values are applied in SetMargins order (left, top, right,
                // bottom), so the 200 entry lands in the top margin and pushes the indicator down
                // from the top of the list area.
                int[] AndroidPx = new ClassicGlobalLayout().GlobalDirectMarginPx(this, new int[4] { 20, 200, 20, 0 });
                var mainLayoutParams = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.MatchParent)
                {
                    Width = AndroidHozScreenLimits[0],
                    Height = AndroidHozScreenLimits[1]
                };
                mainLayoutParams.SetMargins(AndroidPx[0], AndroidPx[1], AndroidPx[2], AndroidPx[3]);
                ProgressBar.Id = 67843;
                ProgressBar.LayoutParameters = mainLayoutParams;
                ProgressBar.SetBackgroundResource(Resource.Drawable.loader);
                _LinearLayout.AddView(ProgressBar);
                ProgressBar.Animate();
                _LinearLayout.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this), 7883, -1, -2, new int[4] { 0, 0, 0, 0 }, new int[4] { 20, 5, 20, 5 }, global::Android.Graphics.Color.LightGray, 16, global::Android.Graphics.Color.Transparent, 0, "Please wait....", TextAlignment.Center, PaintFlags.LinearText, global::Android.Views.GravityFlags.Center));
            }
            catch (Exception d)
            {
            }
        }

        public void OnHideKeyBoard(object sender, EventArgs e)
        {
            try
            {
            }
            catch (Exception r)
            {
            }
        }

        /// <summary>
        /// Builds the whole screen in code: a vertical root holding a header row, the search row,
        /// and a scroll view whose single child is the list container handed to AddTerminal. The
        /// layout is fixed once here, so later rebuilds touch only that container. If any step
        /// throws, the screen is closed through the base back handling.
        /// </summary>
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            try
            {
                LinearLayout AddOuterLayout = new LinearLayout(this), AddSecondLayout = new LinearLayout(this);
                LinearLayout MainLayout = new LinearLayout(this);
                // The values -1 and -2 here and in the other creator calls equal
                // LinearLayout.LayoutParams.MatchParent and WrapContent; the list container's
                // creator call passes MatchParent by name in the same position.
                new ViewCreator(this).CreateStandardLinearLayout(MainLayout, Orientation.Vertical, 1, -1, -1, new int[4], new int[4] { 0, 22, 0, 0 }, Textcolor, 0);
                MainLayout.FitsSystemWindows = true;
                // The header row holds the back arrow and the "Terminals" title and carries the
                // header background drawable.
                MainLayout.AddView(new ViewCreator(this).CreateStandardLinearLayout(AddOuterLayout, Orientation.Horizontal, 1, -1, -2, new int[4], new int[4] { 0, 15, 0, 25 }, Textcolor, 0));
                AddOuterLayout.SetBackgroundResource(Resource.Drawable.PELVETECRota);

                var rotaimgleft = new ImageButton(this);
                AddOuterLayout.AddView(new ButtonCreator(this).CreateSubStandardImageButton(rotaimgleft, 2, -2, -2, new int[4] { 0, 0, 0, 0 }, new int[4] { 20, 8, 20, 8 }, "", 1, global::Android.Graphics.Color.Transparent, global::Android.Graphics.Color.Transparent, 0, Resource.Drawable.OnboardingleftArrow));
                // The back arrow goes through Back_btn, which calls the base back handling
                // directly rather than this class's OnBackPressed override.
                rotaimgleft.Click += Back_btn;
                AddOuterLayout.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this), 3, -1, -2, new int[4] { 0, 0, 0, 0 }, new int[4] { 10, 8, 10, 8 }, global::Android.Graphics.Color.White, 20, global::Android.Graphics.Color.Transparent, 0, "Terminals", TextAlignment.Gravity, PaintFlags.LinearText, global::Android.Views.GravityFlags.Left));
                var FourthLayout = new LinearLayout(this);
                // FourthLayout is the search row. It is added to the root before the scroll view,
                // so the search box sits above the list and does not scroll with it.
                MainLayout.AddView(new ViewCreator(this).CreateStandardLinearLayout(FourthLayout, Orientation.Vertical, 1, -1, -2, new int[4] { 0, 0, 0, 0 }, new int[4] { 0, 10, 0, 10 }, global::Android.Graphics.Color.White, 0));
                // The scroll view takes exactly one child, the list container created below. Every
                // render path rebuilds the children of that container, never the scroll view
                // itself.
                ScrollView bg = new ScrollView(this);
                LinearLayout.LayoutParams bgscroll = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.MatchParent);
                bgscroll.Height = LinearLayout.LayoutParams.MatchParent;
                bgscroll.Width = LinearLayout.LayoutParams.MatchParent;
                bgscroll.SetMargins(0, 0, 0, 0);
                bg.LayoutParameters = bgscroll;
                bg.Id = 4;
                bg.SetBackgroundColor(global::Android.Graphics.Color.White);
                bg.ScrollBy(0, 0);
                bg.ScrollTo(0, 0);
                bg.ScrollBarStyle = ScrollbarStyles.InsideOverlay;
                MainLayout.AddView(bg);
                // Content is set before the list container is filled; views added to it later
                // appear without another SetContentView call.
                SetContentView(MainLayout);
                FourthLayout.Touch += (x, xx) =>
                {
                    OnHideKeyBoard(x, null);
                };

                var sixthLayev = new LinearLayout(this);
                // sixthLayev is the container every render path writes into: the progress
                // indicator, the full list and the filtered list each replace its children.
                bg.AddView(new ViewCreator(this).CreateStandardLinearLayout(sixthLayev, Orientation.Vertical, 1, LinearLayout.LayoutParams.MatchParent, -2, new int[4] { 0, 0, 0, 0 }, new int[4] { 0, 0, 0, 100 }, global::Android.Graphics.Color.White, 0));

                sixthLayev.Touch += (x, xx) =>
                {
                    OnHideKeyBoard(x, null);
                };
                new BookingSettingReady(this).LoadBookingReady();
                new LoadSettings(this).LoadBookingTrips();

                // White rounded rectangle with a one-pixel light grey stroke. It is assigned as
                // the search box background after the creator call, so it replaces whatever
                // background the creator gave.
                GradientDrawable gradientDrawable = new GradientDrawable();
                gradientDrawable.SetColor((int)global::Android.Graphics.Color.White);
                gradientDrawable.SetStroke(1, global::Android.Graphics.Color.LightGray);
                gradientDrawable.SetCornerRadius(8);
                gradientDrawable.SetShape(ShapeType.Rectangle);
                // The EditText is stored in the Datepicker field before AddTerminal runs, which is
                // what lets AddTerminal attach the TextChanged filter.
                Datepicker = new EditText(this);
                FourthLayout.AddView(new InputTextCreator(this).SetInputText(Datepicker, 5, new int[2] { -1, -2}, new int[4] { 20, 4, 20, 5 }, "", TextAlignment.TextStart, global::Android.Graphics.Color.Gray, 13, new int[4] { 10, 10, 10, 10 }, new int[2] { -1, -2 },true, global::Android.Graphics.Color.Transparent, 13 , "Search...", global::Android.Graphics.Color.Gray, 1, 13, global::Android.Graphics.Color.Transparent, TypefaceStyle.Normal, global::Android.Graphics.Color.Transparent, global::Android.Graphics.Color.Transparent));
                Datepicker.Visibility = ViewStates.Visible;
                Datepicker.Background = gradientDrawable;
                // AddTerminal attaches the search filter and then starts the asynchronous fetch;
                // it returns before the terminal data arrive.
                AddTerminal(sixthLayev);
                new BookingSettingReady(this).LoadBookingReady();
                new LoadSettings(this).LoadBookingTrips();
            }
            catch (Exception ex)
            {
                // Any failure while building the screen closes it through the base back handling,
                // and the exception itself is discarded.
                base.OnBackPressed();
            }
        }

        /// <summary>
        /// Attaches the search box so each text change rebuilds the given container from the cached
        /// terminals, then starts loading them. Filtering works only on the cached model and the
        /// shared states list. When either is missing, or the text is blank, the handler falls back
        /// to the full-list render. The two drawables built here are shared by every card and
        /// separator the filter creates.
        /// </summary>
        private void AddTerminal(LinearLayout view)
        {
            try
            {
                // Card background for filtered results: white, no stroke, corner radius 6. The
                // full list uses a grey-stroked card instead, so rows look different while a
                // search is active.
                GradientDrawable grad = new GradientDrawable();
                grad.SetColor((int)global::Android.Graphics.Color.White);
                grad.SetStroke(0, global::Android.Graphics.Color.White);
                grad.SetCornerRadius(6);

                // Flat light grey fill used for the thin separator added after each card, in both
                // branches of the filter.
                GradientDrawable LineBack = new GradientDrawable();
                LineBack.SetColor((int)global::Android.Graphics.Color.ParseColor("#f5f3f3"));
                LineBack.SetStroke(0, global::Android.Graphics.Color.ParseColor("#f5f3f3"));
                LineBack.SetCornerRadius(0);

                // Id is captured by the TextChanged handler and reset at the start of each change.
                // Each terminal in the result bumps it by one before its views get ids. A row with
                // Id 3 gets 969 for its card, 769 and 545 for its columns, 70 for the icon, 59 for
                // the office name, 792 for the strip, 116 for the state, 92 for the phone, 93 for
                // the address and 127 for its separator.
                int Id = 0;

                if (Datepicker != null)
                {
                    // Runs on every edit, including deletions, and rebuilds the whole list each
                    // time rather than adjusting the existing rows.
                    Datepicker.TextChanged += (s, b) =>
                    {
                        Id = 0;
                        var edittexts =(s as EditText);
                        // Blank or whitespace-only text skips filtering and shows the full cached
                        // list instead.
                        if (!string.IsNullOrEmpty(edittexts.Text) && !(string.IsNullOrWhiteSpace(edittexts.Text)))
                        {
                            // Filtering needs at least one cached terminal and at least one state.
                            // Otherwise, for example while the first fetch is still running, the
                            // full-list render is used, which clears the container and draws
                            // nothing while the cache is still empty.
                            if ((ClassicHeadTerminalModel != null && ClassicHeadTerminalModel.Data.Count >= 1) && (UIValidation.AllTerminalsAndRouteModels != null && UIValidation.AllTerminalsAndRouteModels.data != null && UIValidation.AllTerminalsAndRouteModels.data.States.Count >= 1))
                            {
                                // First pass, case-insensitive through ToUpper on both sides: a
                                // terminal matches when its office name starts with the text or
                                // its address ends with it. Typing "ab" matches an office "Abc
                                // Park" and also an address ending in "Rab".
                                var NavRoute = ClassicHeadTerminalModel.Data.Where(x => x.TerminalLoading_Office.ToUpper().StartsWith(edittexts.Text.ToUpper()) || x.TerminalAddress.ToUpper().EndsWith(edittexts.Text.ToUpper())).ToList();
                                // If any state name starts with the text, the first such state
                                // wins. Its result replaces the first pass entirely: the list
                                // becomes every terminal in that state, whatever its office name
                                // or address.
                                AllState MargStates = UIValidation.AllTerminalsAndRouteModels.data.States.Where(x => x.StateName.ToUpper().StartsWith(edittexts.Text.ToUpper())).FirstOrDefault();
                                if (MargStates != null)
                                {
                                    // The terminal's state id is turned into text with ToString
                                    // before comparing with the string StateID, so a terminal with
                                    // state id 12 matches StateID "12".
                                    NavRoute = ClassicHeadTerminalModel.Data.Where(x => x.TerminalStateID.ToString() == MargStates.StateID || x.TerminalStateID.ToString().Equals(MargStates.StateID)).ToList();
                                }
                                // The container is cleared before the count check, so a search
                                // whose results stay empty ends with an empty list rather than the
                                // previous rows.
                                view.Orientation = Orientation.Vertical;
                                view.RemoveAllViews();
                                if (NavRoute != null && NavRoute.Count >= 1)
                                {
                                    view.Orientation = Orientation.Vertical;
                                    view.RemoveAllViews();

                                    // Each terminal becomes a card followed by a separator; cards
                                    // are drawn only for terminals whose state is found in the
                                    // states list.
                                    foreach (var itm in NavRoute)
                                    {
                                        // Id moves before the state lookup, so a skipped terminal
                                        // still uses up a number. With three results where the
                                        // second has no known state, the drawn rows get Ids 1 and
                                        // 3.
                                        Id++;
                                        // A failure in one row is swallowed and the loop continues
                                        // with the next terminal, so one bad record does not stop
                                        // the rest of the list.
                                        try
                                        {
                                            // The state found here supplies the orange state
                                            // label; when it is missing, the terminal is not drawn
                                            // at all.
                                            var OriginState = UIValidation.AllTerminalsAndRouteModels.data.States.Where(c => c.StateID == itm.TerminalStateID.ToString()).FirstOrDefault();
                                            if (OriginState != null)
                                            {
                                                LinearLayout AddLinear = new LinearLayout(this);
                                                AddLinear.BaselineAligned = false;
                                                AddLinear.SetGravity(global::Android.Views.GravityFlags.Center);
                                                // Card row: horizontal, with the text column on the
                                                // left and the map icon column on the right, both
                                                // added below.
                                                view.AddView(new ViewCreator(this).CreateStandardLinearLayout(AddLinear, Orientation.Horizontal, 966 + Id, -1, -2, new int[] { 35, 15, 35, 5 }, new int[4] { 0, 0, 0, 0 }, global::Android.Graphics.Color.White, 0));
                                                AddLinear.SetBackgroundDrawable(grad);
                                                LinearLayout LeftImg = new LinearLayout(this);
                                                LeftImg.BaselineAligned = false;
                                                LeftImg.SetGravity(global::Android.Views.GravityFlags.Left);
                                                // Left column for the office name, the state and
                                                // phone strip, and the address. It passes 400 where
                                                // the other columns pass -1.
                                                AddLinear.AddView(new ViewCreator(this).CreateStandardLinearLayout(LeftImg, Orientation.Vertical, 766 + Id, 400, -2, new int[] { 5, 5, 5, 5 }, new int[4] { 0, 0, 0, 0 }, global::Android.Graphics.Color.White, 0));
                                                LinearLayout RightImg = new LinearLayout(this);
                                                RightImg.BaselineAligned = false;
                                                RightImg.SetGravity(global::Android.Views.GravityFlags.Center);
                                                AddLinear.AddView(new ViewCreator(this).CreateStandardLinearLayout(RightImg, Orientation.Vertical, 542 + Id, -1, -2, new int[] { 5, 5, 5, 5 }, new int[4] { 0, 0, 0, 0 }, global::Android.Graphics.Color.White, 0));
                                                // The icon size comes from GlobalLayout's first two
                                                // entries and replaces the 100 by 100 the params are
                                                // constructed with. Margins come from
                                                // GlobalDirectMarginPx in left, top, right, bottom
                                                // order.
                                                int[] AndroidHozScreenLimits = new ClassicGlobalLayout().GlobalLayout(this, 25.0f, 35.0f);
                                                int[] AndroidPx = new ClassicGlobalLayout().GlobalDirectMarginPx(this, new int[] { 5, 10, 0, 5 });
                                                ImageView CountryOrigine = new ImageView(this);
                                                LinearLayout.LayoutParams layoutpramtersss = new LinearLayout.LayoutParams(100, 100);
                                                layoutpramtersss.SetMargins(AndroidPx[0], AndroidPx[1], AndroidPx[2], AndroidPx[3]);
                                                layoutpramtersss.Width = AndroidHozScreenLimits[0];
                                                layoutpramtersss.Height = AndroidHozScreenLimits[1];
                                                CountryOrigine.LayoutParameters = layoutpramtersss;
                                                CountryOrigine.Id = 67 + Id;
                                                CountryOrigine.SetBackgroundColor(global::Android.Graphics.Color.Transparent);
                                                CountryOrigine.SetPadding(0, 0, 0, 0);
                                                CountryOrigine.SetImageResource(Resource.Drawable.HotTerminalsearchicon);
                                                RightImg.AddView(CountryOrigine);

                                                // Either coordinate equal to 0 counts as missing and
                                                // leaves the icon's Tag unset. A tap then throws on
                                                // the null Tag inside the handler's try, and nothing
                                                // opens.
                                                if (itm.TerminalLatitude != 0 && itm.TerminalLongitude != 0)
                                                {
                                                    // InvariantCulture keeps the decimal separator a
                                                    // dot, so the comma here is the only one and Split
                                                    // yields two parts: 6.45 and 3.39 become
                                                    // "6.45,3.39". A culture with comma decimals would
                                                    // produce "6,45,3,39" and split into four parts.
                                                    CountryOrigine.Tag = String.Format(System.Globalization.CultureInfo.InvariantCulture, "{0},{1}", itm.TerminalLatitude, itm.TerminalLongitude);

                                                }
                                                // Touch fires for every motion event of a gesture,
                                                // not just once per tap, so this handler acts only
                                                // on the release.
                                                CountryOrigine.Touch += (object bc, TouchEventArgs be) => {
                                                    if (be.Event.Action != MotionEventActions.Up) return;
                                                    try
                                                    {

                                                        // The Tag is read back from the tapped view, not
                                                        // from itm, so the handler relies only on what was
                                                        // stored when the row was built.
                                                        String getlatlong = ((ImageView)bc).Tag.ToString();
                                                        string[] wordd = getlatlong.Split(',');
                                                        Intent intent = new Intent();
                                                        // The two parts form a geo URI such as
                                                        // "geo:6.45,3.39"; the result of UIValidation.Url
                                                        // becomes the intent data.
                                                        intent.SetData(new UIValidation().Url(String.Format("geo:{0},{1}", wordd[0], wordd[1])));
                                                        // NewTask and ResetTaskIfNeeded launch the map app
                                                        // in its own task rather than on top of this
                                                        // activity's task.
                                                        intent.SetFlags(ActivityFlags.NewTask | ActivityFlags.ResetTaskIfNeeded);
                                                        // The intent is pinned to the Google Maps package
                                                        // when that package can resolve it, and left open
                                                        // to any maps app otherwise.
                                                        intent.SetPackage("com.google.android.apps.maps");
                                                        // ResolveActivity returns null when no activity in
                                                        // the pinned package can handle the intent. Clearing
                                                        // the package then lets the system pick any handler
                                                        // for geo URIs.
                                                        if (intent.ResolveActivity(PackageManager) == null)
                                                        {
                                                            intent.SetPackage(null);
                                                        }
                                                        // This call goes through the StartActivity override,
                                                        // so the enter transition runs right after the map
                                                        // opens.
                                                        StartActivity(intent);
                                                    }
                                                    catch (Exception ex)
                                                    {
                                                    }
                                                };

                                                // Office name at size 15, above the smaller state,
                                                // phone and address text.
                                                LeftImg.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this), 56 + Id, -1, -2, new int[4] { 0, 0, 0, 0 }, new int[4] { 10, 5, 0, 5 }, global::Android.Graphics.Color.ParseColor("#0b4976"), 15, global::Android.Graphics.Color.Transparent, 0, itm.TerminalLoading_Office, TextAlignment.Center, PaintFlags.LinearText, global::Android.Views.GravityFlags.Left));
                                                // The state and phone strip has its own try, so a
                                                // failure there drops only that strip; the address
                                                // and separator are still added.
                                                try
                                                {
                                                    var story = new LinearLayout(this);
                                                    story.BaselineAligned = false;
                                                    story.SetGravity(global::Android.Views.GravityFlags.Center);
                                                    // Horizontal strip holding the state name and the
                                                    // first phone number side by side.
                                                    LeftImg.AddView(new ViewCreator(this).CreateStandardLinearLayout(story, Orientation.Horizontal, 789 + Id, -2, -2, new int[4] { 0, 0, 0, 0 }, new int[4] { 0, 0, 0, 0 }, global::Android.Graphics.Color.White, 0));
                                                    var stateText = new TextView(this);
                                                    story.AddView(new DisplayCreator(this).SetSubStandardTextView(stateText, 113 + Id, -2, -2, new int[4] { 0, 0, 0, 0 }, new int[4] { 10, 5, 5, 5 }, global::Android.Graphics.Color.DarkOrange, 12, global::Android.Graphics.Color.Transparent, 0, OriginState.StateName, TextAlignment.Center, PaintFlags.LinearText, global::Android.Views.GravityFlags.Left));
                                                    stateText.Tag = OriginState.StateName + " " + itm.TerminalPhone2.ToString();
                                                    stateText.Touch += (vb, nm) => { };
                                                    var phoneText = new TextView(this);
                                                    story.AddView(new DisplayCreator(this).SetSubStandardTextView(phoneText, 89 + Id, -2, -2, new int[4] { 0, 0, 0, 0 }, new int[4] { 3, 5, 0, 5 }, global::Android.Graphics.Color.DarkGreen, 12, global::Android.Graphics.Color.Transparent, 0, itm.TerminalPhone1, TextAlignment.Center, PaintFlags.LinearText, global::Android.Views.GravityFlags.Left));
                                                    // The Tag format is "phone1,zip phone2", for example
                                                    // "0801,100001 0802". The call handler splits on
                                                    // commas and uses only the first part, so only the
                                                    // first phone number is ever dialled.
                                                    phoneText.Tag = itm.TerminalPhone1.ToString() + "," + itm.TerminalZip_Code.ToString() + " " + itm.TerminalPhone2.ToString();
                                                    // The phone handler uses the same release-only check
                                                    // as the map icon and reads the number from the
                                                    // view's Tag.
                                                    phoneText.Touch += (vb, nm) =>
                                                    {
                                                        if (nm.Event.Action != MotionEventActions.Up) return;
                                                        try
                                                        {
                                                            String getcallkeys = ((TextView)vb).Tag.ToString();
                                                            string[] worddss = getcallkeys.Split(',');
                                                            // A first phone of "0" means there is no number, and
                                                            // the tap does nothing.
                                                            if (worddss[0] != "0")
                                                            {
                                                                try
                                                                {
                                                                    // ActionCall places the call directly and needs the
                                                                    // call permission. If starting it throws, the catch
                                                                    // falls back to ActionDial, which only opens the
                                                                    // dialler with the number filled in.
                                                                    Intent callintend = new Intent(Intent.ActionCall);
                                                                    callintend.SetData(new UIValidation().Url("tel:" + worddss[0]));
                                                                    StartActivity(callintend);
                                                                }
                                                                catch (Exception xtx)
                                                                {
                                                                    Intent callintend = new Intent(Intent.ActionDial);
                                                                    callintend.SetData(new UIValidation().Url("tel:" + worddss[0]));
                                                                    StartActivity(callintend);
                                                                }
                                                            }
                                                        }
                                                        catch (Exception ex)
                                                        {
                                                        }
                                                    };
                                                }
                                                catch (Exception as1) { }
                                                // Address at size 11 under the strip. Since the
                                                // first pass matches on how the address ends, this
                                                // is the text a suffix search hits.
                                                LeftImg.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this), 90 + Id, -1, -2, new int[4] { 0, 0, 0, 0 }, new int[4] { 10, 3, 0, 3 }, global::Android.Graphics.Color.ParseColor("#0c7dce"), 11, global::Android.Graphics.Color.Transparent, 0, itm.TerminalAddress, TextAlignment.Center, PaintFlags.LinearText, global::Android.Views.GravityFlags.Left));
                                                LinearLayout LineLayevs = new LinearLayout(this);
                                                LineLayevs.BaselineAligned = false;
                                                LineLayevs.SetGravity(global::Android.Views.GravityFlags.Center);
                                                // Separator added after each card, filled with the
                                                // shared grey drawable.
                                                view.AddView(new ViewCreator(this).CreateStandardLinearLayout(LineLayevs, Orientation.Vertical, 124 + Id, -1, -2, new int[4] { 0, 0, 0, 0 }, new int[4] { 0, 2, 0, 2 }, global::Android.Graphics.Color.White, 0));
                                                LineLayevs.SetBackgroundDrawable(LineBack);
                                            }
                                        }
                                        catch (Exception p)
                                        {
                                        }
                                    }
                                }
                                else
                                {
                                    // Reached when the state pass produced nothing. Either no
                                    // state name matched, so this repeats the first pass, or a
                                    // state matched but none of its terminals are cached, so the
                                    // search falls back to office name and address. For example,
                                    // text "ab" with a state "Abc" that has no terminals still
                                    // lists offices starting with "Ab".
                                    NavRoute = ClassicHeadTerminalModel.Data.Where(x => x.TerminalLoading_Office.ToUpper().StartsWith(edittexts.Text.ToUpper()) || x.TerminalAddress.ToUpper().EndsWith(edittexts.Text.ToUpper())).ToList();
                                    view.Orientation = Orientation.Vertical;
                                    // Cleared again, so an empty result here also leaves the list
                                    // empty.
                                    view.RemoveAllViews();
                                    if (NavRoute != null && NavRoute.Count >= 1)
                                    {
                                        view.Orientation = Orientation.Vertical;
                                        view.RemoveAllViews();

                                        // Rows are built exactly as in the state branch above,
                                        // with the same ids, shared drawables and tap handlers.
                                        foreach (var itm in NavRoute)
                                        {
                                            Id++;
                                            try
                                            {
                                                // Terminals whose state is not in the list are
                                                // skipped here too, with Id still advanced.
                                                var OriginState = UIValidation.AllTerminalsAndRouteModels.data.States.Where(c => c.StateID == itm.TerminalStateID.ToString()).FirstOrDefault();
                                                if (OriginState != null)
                                                {
                                                    LinearLayout AddLinear = new LinearLayout(this);
                                                    AddLinear.BaselineAligned = false;
                                                    AddLinear.SetGravity(global::Android.Views.GravityFlags.Center);
                                                    view.AddView(new ViewCreator(this).CreateStandardLinearLayout(AddLinear, Orientation.Horizontal, 966 + Id, -1, -2, new int[] { 35, 15, 35, 5 }, new int[4] { 0, 0, 0, 0 }, global::Android.Graphics.Color.White, 0));
                                                    AddLinear.SetBackgroundDrawable(grad);
                                                    LinearLayout LeftImg = new LinearLayout(this);
                                                    LeftImg.BaselineAligned = false;
                                                    LeftImg.SetGravity(global::Android.Views.GravityFlags.Left);
                                                    AddLinear.AddView(new ViewCreator(this).CreateStandardLinearLayout(LeftImg, Orientation.Vertical, 766 + Id, 400, -2, new int[] { 5, 5, 5, 5 }, new int[4] { 0, 0, 0, 0 }, global::Android.Graphics.Color.White, 0));
                                                    LinearLayout RightImg = new LinearLayout(this);
                                                    RightImg.BaselineAligned = false;
                                                    RightImg.SetGravity(global::Android.Views.GravityFlags.Center);
                                                    AddLinear.AddView(new ViewCreator(this).CreateStandardLinearLayout(RightImg, Orientation.Vertical, 542 + Id, -1, -2, new int[] { 5, 5, 5, 5 }, new int[4] { 0, 0, 0, 0 }, global::Android.Graphics.Color.White, 0));
                                                    int[] AndroidHozScreenLimits = new ClassicGlobalLayout().GlobalLayout(this, 25.0f, 35.0f);
                                                    int[] AndroidPx = new ClassicGlobalLayout().GlobalDirectMarginPx(this, new int[] { 5, 10, 0, 5 });
                                                    ImageView CountryOrigine = new ImageView(this);
                                                    LinearLayout.LayoutParams layoutpramtersss = new LinearLayout.LayoutParams(100, 100);
                                                    layoutpramtersss.SetMargins(AndroidPx[0], AndroidPx[1], AndroidPx[2], AndroidPx[3]);
                                                    layoutpramtersss.Width = AndroidHozScreenLimits[0];
                                                    layoutpramtersss.Height = AndroidHozScreenLimits[1];
                                                    CountryOrigine.LayoutParameters = layoutpramtersss;
                                                    CountryOrigine.Id = 67 + Id;
                                                    CountryOrigine.SetBackgroundColor(global::Android.Graphics.Color.Transparent);
                                                    CountryOrigine.SetPadding(0, 0, 0, 0);
                                                    CountryOrigine.SetImageResource(Resource.Drawable.HotTerminalsearchicon);
                                                    RightImg.AddView(CountryOrigine);

                                                    // Same zero rule: with no Tag stored, a tap on this
                                                    // icon ends in the handler's catch.
                                                    if (itm.TerminalLatitude != 0 && itm.TerminalLongitude != 0)
                                                    {
                                                        CountryOrigine.Tag = String.Format(System.Globalization.CultureInfo.InvariantCulture, "{0},{1}", itm.TerminalLatitude, itm.TerminalLongitude);

                                                    }
                                                    // This is the same map behaviour as the state
                                                    // branch: one launch on release, pinned to Google
                                                    // Maps if it resolves.
                                                    CountryOrigine.Touch += (object bc, TouchEventArgs be) => {
                                                        if (be.Event.Action != MotionEventActions.Up) return;
                                                        try
                                                        {

                                                            // The "lat,long" Tag is split back into its two
                                                            // parts for the geo URI.
                                                            String getlatlong = ((ImageView)bc).Tag.ToString();
                                                            string[] wordd = getlatlong.Split(',');
                                                            Intent intent = new Intent();
                                                            intent.SetData(new UIValidation().Url(String.Format("geo:{0},{1}", wordd[0], wordd[1])));
                                                            intent.SetFlags(ActivityFlags.NewTask | ActivityFlags.ResetTaskIfNeeded);
                                                            intent.SetPackage("com.google.android.apps.maps");
                                                            if (intent.ResolveActivity(PackageManager) == null)
                                                            {
                                                                intent.SetPackage(null);
                                                            }
                                                            StartActivity(intent);
                                                        }
                                                        catch (Exception ex)
                                                        {
                                                        }
                                                    };

                                                    LeftImg.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this), 56 + Id, -1, -2, new int[4] { 0, 0, 0, 0 }, new int[4] { 10, 5, 0, 5 }, global::Android.Graphics.Color.ParseColor("#0b4976"), 15, global::Android.Graphics.Color.Transparent, 0, itm.TerminalLoading_Office, TextAlignment.Center, PaintFlags.LinearText, global::Android.Views.GravityFlags.Left));
                                                    try
                                                    {
                                                        var story = new LinearLayout(this);
                                                        story.BaselineAligned = false;
                                                        story.SetGravity(global::Android.Views.GravityFlags.Center);
                                                        LeftImg.AddView(new ViewCreator(this).CreateStandardLinearLayout(story, Orientation.Horizontal, 789 + Id, -2, -2, new int[4] { 0, 0, 0, 0 }, new int[4] { 0, 0, 0, 0 }, global::Android.Graphics.Color.White, 0));
                                                        var stateText = new TextView(this);
                                                        story.AddView(new DisplayCreator(this).SetSubStandardTextView(stateText, 113 + Id, -2, -2, new int[4] { 0, 0, 0, 0 }, new int[4] { 10, 5, 5, 5 }, global::Android.Graphics.Color.DarkOrange, 12, global::Android.Graphics.Color.Transparent, 0, OriginState.StateName, TextAlignment.Center, PaintFlags.LinearText, global::Android.Views.GravityFlags.Left));
                                                        stateText.Tag = OriginState.StateName + " " + itm.TerminalPhone2.ToString();
                                                        stateText.Touch += (vb, nm) => { };
                                                        var phoneText = new TextView(this);
                                                        story.AddView(new DisplayCreator(this).SetSubStandardTextView(phoneText, 89 + Id, -2, -2, new int[4] { 0, 0, 0, 0 }, new int[4] { 3, 5, 0, 5 }, global::Android.Graphics.Color.DarkGreen, 12, global::Android.Graphics.Color.Transparent, 0, itm.TerminalPhone1, TextAlignment.Center, PaintFlags.LinearText, global::Android.Views.GravityFlags.Left));
                                                        phoneText.Tag = itm.TerminalPhone1.ToString() + "," + itm.TerminalZip_Code.ToString() + " " + itm.TerminalPhone2.ToString();
                                                        phoneText.Touch += (vb, nm) =>
                                                        {
                                                            if (nm.Event.Action != MotionEventActions.Up) return;
                                                            try
                                                            {
                                                                String getcallkeys = ((TextView)vb).Tag.ToString();
                                                                string[] worddss = getcallkeys.Split(',');
                                                                // Ignored when the first phone is "0".
                                                                if (worddss[0] != "0")
                                                                {
                                                                    try
                                                                    {
                                                                        // The direct call is tried first; if it throws, the
                                                                        // dialler opens instead.
                                                                        Intent callintend = new Intent(Intent.ActionCall);
                                                                        callintend.SetData(new UIValidation().Url("tel:" + worddss[0]));
                                                                        StartActivity(callintend);
                                                                    }
                                                                    catch (Exception xtx)
                                                                    {
                                                                        Intent callintend = new Intent(Intent.ActionDial);
                                                                        callintend.SetData(new UIValidation().Url("tel:" + worddss[0]));
                                                                        StartActivity(callintend);
                                                                    }
                                                                }
                                                            }
                                                            catch (Exception ex)
                                                            {
                                                            }
                                                        };
                                                    }
                                                    catch (Exception as1) { }
                                                    // Address label, followed by the separator row below
                                                    // the card.
                                                    LeftImg.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this), 90 + Id, -1, -2, new int[4] { 0, 0, 0, 0 }, new int[4] { 10, 3, 0, 3 }, global::Android.Graphics.Color.ParseColor("#0c7dce"), 11, global::Android.Graphics.Color.Transparent, 0, itm.TerminalAddress, TextAlignment.Center, PaintFlags.LinearText, global::Android.Views.GravityFlags.Left));
                                                    LinearLayout LineLayevs = new LinearLayout(this);
                                                    LineLayevs.BaselineAligned = false;
                                                    LineLayevs.SetGravity(global::Android.Views.GravityFlags.Center);
                                                    view.AddView(new ViewCreator(this).CreateStandardLinearLayout(LineLayevs, Orientation.Vertical, 124 + Id, -1, -2, new int[4] { 0, 0, 0, 0 }, new int[4] { 0, 2, 0, 2 }, global::Android.Graphics.Color.White, 0));
                                                    LineLayevs.SetBackgroundDrawable(LineBack);
                                                }
                                            }
                                            catch (Exception p)
                                            {
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // With no cached terminals or no states yet, the full-list render
                                // takes over; it empties the container while the cache is still
                                // missing.
                                LoadAllRouteInViewAsync(view);
                            }
                        }
                        else
                        {
                            // Clearing the search text restores the full list of cached terminals.
                            LoadAllRouteInViewAsync(view);
                        }
                    };
                    Datepicker.FocusChange += (xx, bb) => { };
                }
                // Started after the handler is attached, so typing during the fetch already
                // reaches the handler. AddTerminal continues as soon as LoadAllRouteAsync reaches
                // its first await.
                LoadAllRouteAsync(view);
            }
            catch (Exception e)
            {
                // Any exception in this setup runs the whole method again on the same container.
                AddTerminal(view);
            }
            
        }
        /// <summary>
        /// Rebuilds the container with a card for every cached terminal whose state is known, in
        /// cache order and without filtering. It runs synchronously and clears the container first,
        /// so it also removes the progress indicator. When the cache is null or empty, or the
        /// states holder is missing, it leaves the container empty.
        /// </summary>
        private void LoadAllRouteInViewAsync(LinearLayout view)
        {
            GradientDrawable LineBack = new GradientDrawable();
            LineBack.SetColor((int)global::Android.Graphics.Color.ParseColor("#f5f3f3"));
            LineBack.SetStroke(0, global::Android.Graphics.Color.ParseColor("#f5f3f3"));
            LineBack.SetCornerRadius(0);

            // Card background for the full list: white with a 3-pixel light grey stroke and radius
            // 5, one drawable shared by every card.
            GradientDrawable gradientDrawable = new GradientDrawable();
            gradientDrawable.SetColor((int)global::Android.Graphics.Color.White);
            gradientDrawable.SetStroke(3, global::Android.Graphics.Color.LightGray);
            gradientDrawable.SetCornerRadius(5);
            gradientDrawable.SetShape(ShapeType.Rectangle);
            // Id numbering restarts at 0 on each rebuild, so a row gets the same view ids as the
            // filtered row in the same position.
            int Id = 0;
            view.Orientation = Orientation.Vertical;
            view.RemoveAllViews();
            // Unlike the filter, this checks only that States is not null. An empty states list
            // passes and simply draws no cards, because every lookup fails.
            if ((ClassicHeadTerminalModel != null && ClassicHeadTerminalModel.Data.Count >= 1) && (UIValidation.AllTerminalsAndRouteModels != null && UIValidation.AllTerminalsAndRouteModels.data.States != null))
            {
                foreach (var itm in ClassicHeadTerminalModel.Data)
                {
                    Id++;
                    try
                    {
                        // State lookup compares the id as text; when there is no match, this
                        // terminal gets no card.
                        var OriginState = UIValidation.AllTerminalsAndRouteModels.data.States.Where(c => c.StateID == itm.TerminalStateID.ToString()).FirstOrDefault();
                        if (OriginState != null)
                        {
                            LinearLayout AddLinear = new LinearLayout(this);
                            AddLinear.BaselineAligned = false;
                            AddLinear.SetGravity(global::Android.Views.GravityFlags.Center);
                            view.AddView(new ViewCreator(this).CreateStandardLinearLayout(AddLinear, Orientation.Horizontal, 966 + Id, -1, -2, new int[] { 35, 15, 35, 5 }, new int[4] { 0, 0, 0, 0 }, global::Android.Graphics.Color.White, 0));
                            AddLinear.SetBackgroundDrawable(gradientDrawable);
                            LinearLayout LeftImg = new LinearLayout(this);
                            LeftImg.BaselineAligned = false;
                            LeftImg.SetGravity(global::Android.Views.GravityFlags.Left);
                            AddLinear.AddView(new ViewCreator(this).CreateStandardLinearLayout(LeftImg, Orientation.Vertical, 766 + Id, 400, -2, new int[] { 5, 5, 5, 5 }, new int[4] { 0, 0, 0, 0 }, global::Android.Graphics.Color.White, 0));
                            LinearLayout RightImg = new LinearLayout(this);
                            RightImg.BaselineAligned = false;
                            RightImg.SetGravity(global::Android.Views.GravityFlags.Center);
                            AddLinear.AddView(new ViewCreator(this).CreateStandardLinearLayout(RightImg, Orientation.Vertical, 542 + Id, -1, -2, new int[] { 5, 5, 5, 5 }, new int[4] { 0, 0, 0, 0 }, global::Android.Graphics.Color.White, 0));
                            int[] AndroidHozScreenLimits = new ClassicGlobalLayout().GlobalLayout(this, 25.0f, 35.0f);
                            int[] AndroidPx = new ClassicGlobalLayout().GlobalDirectMarginPx(this, new int[] { 5, 10, 0, 5 });
                            ImageView CountryOrigine = new ImageView(this);
                            LinearLayout.LayoutParams layoutpramtersss = new LinearLayout.LayoutParams(100, 100);
                            layoutpramtersss.SetMargins(AndroidPx[0], AndroidPx[1], AndroidPx[2], AndroidPx[3]);
                            layoutpramtersss.Width = AndroidHozScreenLimits[0];
                            layoutpramtersss.Height = AndroidHozScreenLimits[1];
                            CountryOrigine.LayoutParameters = layoutpramtersss;
                            CountryOrigine.Id = 67 + Id;
                            CountryOrigine.SetBackgroundColor(global::Android.Graphics.Color.Transparent);
                            CountryOrigine.SetPadding(0, 0, 0, 0);
                            CountryOrigine.SetImageResource(Resource.Drawable.HotTerminalsearchicon);
                            RightImg.AddView(CountryOrigine);
                            // Coordinates are stored only when both are non-zero; otherwise the
                            // icon's Tag stays unset.
                            if (itm.TerminalLatitude != 0 && itm.TerminalLongitude != 0)
                            {
                                // Invariant formatting keeps the single comma that the tap handler
                                // splits on.
                                CountryOrigine.Tag = String.Format(System.Globalization.CultureInfo.InvariantCulture, "{0},{1}", itm.TerminalLatitude, itm.TerminalLongitude);
                            }
                            CountryOrigine.Touch += (object bc, TouchEventArgs be) => {
                                if (be.Event.Action != MotionEventActions.Up) return;
                                try
                                {

                                    // A missing Tag throws here, and the catch ends the tap with
                                    // nothing launched.
                                    String getlatlong = ((ImageView)bc).Tag.ToString();
                                    string[] wordd = getlatlong.Split(',');
                                    Intent intent = new Intent();
                                    intent.SetData(new UIValidation().Url(String.Format("geo:{0},{1}", wordd[0], wordd[1])));
                                    intent.SetFlags(ActivityFlags.NewTask | ActivityFlags.ResetTaskIfNeeded);
                                    // The intent is retargeted to Google Maps if that app is
                                    // installed; otherwise the system chooses any maps app.
                                    intent.SetPackage("com.google.android.apps.maps");
                                    if (intent.ResolveActivity(PackageManager) == null)
                                    {
                                        intent.SetPackage(null);
                                    }
                                    // Launched through the StartActivity override, which adds the
                                    // enter transition.
                                    StartActivity(intent);
                                }
                                catch (Exception ex)
                                {
                                }
                            };

                            LeftImg.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this), 56 + Id, -1, -2, new int[4] { 0, 0, 0, 0 }, new int[4] { 10, 5, 0, 5 }, global::Android.Graphics.Color.ParseColor("#0b4976"), 15, global::Android.Graphics.Color.Transparent, 0, itm.TerminalLoading_Office, TextAlignment.Center, PaintFlags.LinearText, global::Android.Views.GravityFlags.Left));
                            try
                            {
                                var story = new LinearLayout(this);
                                story.BaselineAligned = false;
                                story.SetGravity(global::Android.Views.GravityFlags.Center);
                                LeftImg.AddView(new ViewCreator(this).CreateStandardLinearLayout(story, Orientation.Horizontal, 789 + Id, -2, -2, new int[4] { 0, 0, 0, 0 }, new int[4] { 0, 0, 0, 0 }, global::Android.Graphics.Color.White, 0));
                                var stateText = new TextView(this);
                                // State name label, taken from the state looked up above.
                                story.AddView(new DisplayCreator(this).SetSubStandardTextView(stateText, 113 + Id, -2, -2, new int[4] { 0, 0, 0, 0 }, new int[4] { 10, 5, 5, 5 }, global::Android.Graphics.Color.DarkOrange, 12, global::Android.Graphics.Color.Transparent, 0, OriginState.StateName, TextAlignment.Center, PaintFlags.LinearText, global::Android.Views.GravityFlags.Left));
                                stateText.Tag = OriginState.StateName + " " + itm.TerminalPhone2.ToString();
                                stateText.Touch += (vb, nm) => { };
                                var phoneText = new TextView(this);
                                story.AddView(new DisplayCreator(this).SetSubStandardTextView(phoneText, 89 + Id, -2, -2, new int[4] { 0, 0, 0, 0 }, new int[4] { 3, 5, 0, 5 }, global::Android.Graphics.Color.DarkGreen, 12, global::Android.Graphics.Color.Transparent, 0, itm.TerminalPhone1, TextAlignment.Center, PaintFlags.LinearText, global::Android.Views.GravityFlags.Left));
                                // Same "phone1,zip phone2" Tag as the filtered rows; only the part
                                // before the first comma is dialled.
                                phoneText.Tag = itm.TerminalPhone1.ToString() + "," + itm.TerminalZip_Code.ToString() + " " + itm.TerminalPhone2.ToString();
                                phoneText.Touch += (vb, nm) =>
                                {
                                    if (nm.Event.Action != MotionEventActions.Up) return;
                                    try
                                    {
                                        String getcallkeys = ((TextView)vb).Tag.ToString();
                                        string[] worddss = getcallkeys.Split(',');
                                        // A first phone of "0" is treated as no number.
                                        if (worddss[0] != "0")
                                        {
                                            try
                                            {
                                                // The direct call is tried first; if it throws, the
                                                // dialler opens with the number instead.
                                                Intent callintend = new Intent(Intent.ActionCall);
                                                callintend.SetData(new UIValidation().Url("tel:" + worddss[0]));
                                                StartActivity(callintend);
                                            }
                                            catch (Exception xtx)
                                            {
                                                Intent callintend = new Intent(Intent.ActionDial);
                                                callintend.SetData(new UIValidation().Url("tel:" + worddss[0]));
                                                StartActivity(callintend);
                                            }
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                    }
                                };
                            }
                            catch (Exception as1) { }
                            // Address label, then the grey separator below the card.
                            LeftImg.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this), 90 + Id, -1, -2, new int[4] { 0, 0, 0, 0 }, new int[4] { 10, 3, 0, 3 }, global::Android.Graphics.Color.ParseColor("#0c7dce"), 11, global::Android.Graphics.Color.Transparent, 0, itm.TerminalAddress, TextAlignment.Center, PaintFlags.LinearText, global::Android.Views.GravityFlags.Left));
                            LinearLayout LineLayevs = new LinearLayout(this);
                            LineLayevs.BaselineAligned = false;
                            LineLayevs.SetGravity(global::Android.Views.GravityFlags.Center);
                            view.AddView(new ViewCreator(this).CreateStandardLinearLayout(LineLayevs, Orientation.Vertical, 124 + Id, -1, -2, new int[4] { 0, 0, 0, 0 }, new int[4] { 0, 2, 0, 2 }, global::Android.Graphics.Color.White, 0));
                            LineLayevs.SetBackgroundDrawable(LineBack);
                        }
                    }
                    catch (Exception p)
                    {
                    }
                }
            }
        }
        /// <summary>
        /// Shows the loading indicator, fetches the terminals when the cache is empty, and then
        /// renders the full list. Being async void, it cannot be awaited by its caller. The code
        /// after the await resumes later on the activity's thread context, outside AddTerminal's
        /// try block.
        /// </summary>
        private async void LoadAllRouteAsync(LinearLayout view)
        {
            // The indicator replaces the container's content right away; the render after the
            // fetch clears it again.
            AddProgressBar(view);
            if (ClassicHeadTerminalModel == null || ClassicHeadTerminalModel.Data.Count <= 0)
            {
                // Terminal list request sent to TerminalsUrl with a GET. The result comes back as
                // a general object and is type-checked before use.
                var GetModel = await new ProvideMainBookingDetails(this).AdvanceRetriveTerminals(new ApiClientDevelopmentSettingsUrl().TerminalsUrl, System.Net.Http.HttpMethod.Get, 3);
                if (GetModel != null)
                {
                    if (GetModel is ClassicHeadTerminalModel)
                    {
                        // The fetched model is kept only when it has terminals and the shared
                        // states list is already loaded. Otherwise the field stays null and the
                        // render below leaves the container empty.
                        if ((GetModel as ClassicHeadTerminalModel).Data.Count > 0 && UIValidation.AllTerminalsAndRouteModels != null && (UIValidation.AllTerminalsAndRouteModels.data.States != null))
                        {
                            ClassicHeadTerminalModel = GetModel as ClassicHeadTerminalModel;
                        }
                    }
                }
                // The list is rendered whether or not a model was kept, so the indicator is
                // cleared once the request returns.
                LoadAllRouteInViewAsync(view);
            }
        }
        /// <summary>
        /// Handler for the header back arrow: it calls the base back handling directly rather than
        /// this class's override, and discards any exception.
        /// </summary>
        private void Back_btn(object sender, EventArgs e)
        {
            try
            {
                base.OnBackPressed();
            }
            catch (Exception E)
            {
            }
        }

        /// <summary>
        /// The exit animation is applied immediately after the base call, which is when Android
        /// takes an overridden pending transition into account.
        /// </summary>
        public override void OnBackPressed()
        {
            base.OnBackPressed();
            OverridePendingTransitionExit();
        }

        /// <summary>
        /// Every StartActivity from this activity, including the map and phone intents, runs the
        /// enter animation right after launching.
        /// </summary>
        public override void StartActivity(Intent intent)
        {
            base.StartActivity(intent);
            OverridePendingTransitionEnter();
        }

        /// <summary>
        /// The exit animation is applied right after the base Finish call.
        /// </summary>
        public override void Finish()
        {
            base.Finish();
            OverridePendingTransitionExit();
        }

        /// <summary>
        /// Passes the slide_in_left resource for the incoming activity and slide_out_right for the
        /// outgoing one. OverridePendingTransition takes effect only when called right after a
        /// start or finish, which is where the overrides call it.
        /// </summary>
        protected void OverridePendingTransitionEnter()
        {
            OverridePendingTransition(Resource.Drawable.slide_in_left, Resource.Drawable.slide_out_right);
        }

        /// <summary>
        /// Uses the same pair of animation resources as OverridePendingTransitionEnter and is run
        /// after going back or finishing.
        /// </summary>
        protected void OverridePendingTransitionExit()
        {
            OverridePendingTransition(Resource.Drawable.slide_in_left, Resource.Drawable.slide_out_right);
        }
    }
}
