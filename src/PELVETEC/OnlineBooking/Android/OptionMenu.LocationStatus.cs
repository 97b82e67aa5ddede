/*
 * Shows a location status screen inside a given layout and walks the user through four checks in a
 * fixed order: a saved flag from UIValidation, internet connectivity, location permission, then
 * whether the GPS or network location provider is on. Each pass rebuilds the Scroll and viewBody
 * fields, and any check that fails replaces viewBody with a panel holding a title, a hint and one
 * button. Each button re-runs its own check and either opens a settings screen or calls
 * ShowLocationStatus again, so the screen settles only when every check passes. When all pass,
 * UpdateLocation shows a progress spinner and starts the timer; otherwise AddWifi shows a retry
 * panel.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Support.V7.App;
using NetworkConnections.Droid;
using Validation.Droid;
using InterfaceCreator.Droid;

namespace PELVETEC.OnlineBooking.Android
{
    public partial class OptionMenu : AppCompatActivity
    {
        /// <summary>
        /// Entry point for the status screen; it calls itself again from button handlers and from
        /// ClearSavedLocationChoice, so each call must fully rebuild the screen from scratch.
        /// </summary>
        void ShowLocationStatus(LinearLayout _LinearLayout)
        {
            // An exception thrown while posting the lambda sends the user back through
            // OnBackPressed.
            try
            {
                // The checks await network calls, so the whole body runs as an async lambda on the
                // UI thread. An exception thrown after the first await is handled inside the lambda,
                // because the catch below only covers scheduling the lambda.
                RunOnUiThread(async () =>
                {
                    // Any exception inside the lambda, including from the awaited checks or from
                    // indexing the result list, also ends in OnBackPressed, so a failure here
                    // leaves the screen rather than showing a partial panel.
                    try
                    {
                    if (_LinearLayout != null) _LinearLayout.RemoveAllViews();
                    // Scroll and viewBody are fields and are replaced on every pass, so the button
                    // handlers, UpdateLocation and AddWifi always act on the views built by the
                    // latest pass.
                    Scroll = new ScrollView(this);
                    LinearLayout.LayoutParams scrollParams = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.MatchParent);
                    scrollParams.Height = ViewGroup.LayoutParams.MatchParent;
                    scrollParams.Width = ViewGroup.LayoutParams.MatchParent;
                    scrollParams.SetMargins(0, 0, 0, 0);
                    Scroll.LayoutParameters = scrollParams;
                    Scroll.Id = 4;
                    Scroll.SetBackgroundColor(Color.White);
                    // ScrollBy(0, 0) and ScrollTo(0, 0) leave a new scroll view at its top.
                    Scroll.ScrollBy(0, 0);
                    Scroll.ScrollTo(0, 0);
                    Scroll.ScrollBarStyle = ScrollbarStyles.InsideOverlay;
                    // The scroll view is the only child of the given layout, since the layout was
                    // emptied just above.
                    _LinearLayout.AddView(Scroll);
                    viewBody = new LinearLayout(this);
                    viewBody.BaselineAligned = false;
                    viewBody.SetGravity(GravityFlags.Center);
                    // viewBody is handed to CreateStandardLinearLayout and the result goes into
                    // Scroll, so everything later added to viewBody scrolls with it.
                    Scroll.AddView(new ViewCreator(this).CreateStandardLinearLayout(viewBody, Orientation.Vertical, 4, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, new int[] { 0, 0, 0, 0 }, new int[] { 0, 0, 0, 60 }, Color.Transparent, 0));
                    
                    // Only the first entry of the returned list is read; an empty list makes
                    // result[0] throw, which lands in the catch and calls OnBackPressed.
                    List<string> result = new UIValidation().IsNotifyLocation(this); 
                    // bool.TryParse ignores case and surrounding whitespace: "True" parses as true
                    // and takes the saved-choice branch, "false" goes to the live checks, and a
                    // value such as "yes" fails to parse and reaches the else branch at the end,
                    // which also clears the saved choice.
                    if (bool.TryParse(result[0], out Bool))
                    {
                        // A "true" entry means a saved choice is handled by ClearSavedLocationChoice.
                        // ClearSavedLocationChoice stores "false" and then calls back into this method, so the
                        // second pass goes on to the live checks.
                        if (bool.Parse(result[0]))
                        {
                            viewBody.RemoveAllViews();
                            ClearSavedLocationChoice(null, null);
                        }
                        else
                        {
                            // GpsService is built before the awaits; its GPS_Enabled and
                            // Isnetwork_Enabled are read only in the third check, and the location
                            // button handler replaces it with a new instance.
                            Connections GpsService = new Connections(this);
                            // Connectivity counts as up if either check succeeds:
                            // IsConnectionSuccess first, then IsConnectionSuccessPingHost only
                            // when the first returns false.
                            bool valid = await new Connections(this).IsConnectionSuccess();
                            if (!valid) valid = await new Connections(this).IsConnectionSuccessPingHost();

                            // Checks run in a fixed order (internet, then permission, then
                            // location providers), and only the first failing one shows its panel,
                            // so a device with no internet never sees the permission panel on that
                            // pass.
                            if (!valid)
                            {
                                viewBody.RemoveAllViews();
                                // GlobalLayout returns a two-entry array read as width at index 0
                                // and height at index 1.
                                int[] IconTextSize = new ClassicGlobalLayout().GlobalLayout(this, 60, 60);
                                // GlobalDirectMarginPx returns four values, passed to SetMargins
                                // in left, top, right, bottom order.
                                int[] ImageWifiSignalMargin = new ClassicGlobalLayout().GlobalDirectMarginPx(this, new int[] { 20, 10, 20, 5 });
                                int[] ImageWifiSignalPadding = new ClassicGlobalLayout().GlobalDirectMarginPx(this, new int[] { 0, 0, 0, 0 });
                                ImageView ImageWifiSignal = new ImageView(this);
                                LinearLayout.LayoutParams ImageWifiSignalParams = new LinearLayout.LayoutParams(IconTextSize[0], IconTextSize[1]);
                                ImageWifiSignalParams.SetMargins(ImageWifiSignalMargin[0], ImageWifiSignalMargin[1], ImageWifiSignalMargin[2], ImageWifiSignalMargin[3]);
                                ImageWifiSignalParams.Width = IconTextSize[0];
                                ImageWifiSignalParams.Height = IconTextSize[1];
                                ImageWifiSignal.LayoutParameters = ImageWifiSignalParams;
                                ImageWifiSignal.Id = 1151;
                                ImageWifiSignal.SetBackgroundColor(Color.White);
                                ImageWifiSignal.SetPadding(ImageWifiSignalPadding[0], ImageWifiSignalPadding[1], ImageWifiSignalPadding[2], ImageWifiSignalPadding[3]);
                                ImageWifiSignal.SetImageResource(Resource.Drawable.NoWifiSignal_blue);
                                // With Gone the icon takes no space, so the panel shows only the
                                // two text views and the button.
                                ImageWifiSignal.Visibility = ViewStates.Gone;
                                viewBody.AddView(ImageWifiSignal);

                                // The first text view is the panel title, larger and black; the
                                // next one is the grey hint below it.
                                viewBody.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this), 3, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, new int[] { 0, 0, 0, 0 }, new int[] { 20, 15, 20, 5 }, Color.Black, 17, Color.Transparent, 0, "Internet Connection", TextAlignment.Center, PaintFlags.LinearText, GravityFlags.Center));
                                viewBody.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this), 3, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, new int[] { 0, 0, 0, 0 }, new int[] { 20, 10, 20, 28 }, Color.Gray, 12, Color.Transparent, 0, "Click on the button and turn On Internet Connection.", TextAlignment.Center, PaintFlags.LinearText, GravityFlags.Center));

                                GradientDrawable shapeDradableNormal = new GradientDrawable();
                                shapeDradableNormal.SetColor((int)Color.White);
                                shapeDradableNormal.SetStroke(1, Color.LightGray);

                                GradientDrawable shapeDradableFocus = new GradientDrawable();
                                shapeDradableFocus.SetColor((int)Color.LightGray);
                                shapeDradableFocus.SetStroke(1, Color.Gray);
                                shapeDradableFocus.SetCornerRadius(3);
                                shapeDradableFocus.SetShape(ShapeType.Rectangle);

                                Button buttonConnectionStatus = new Button(this);
                                viewBody.AddView(new ButtonCreator(this).CreateSubStandardButton(buttonConnectionStatus, SubChildLayoutID: 9, ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent, Margin: new int[] { 0, 10, 0, 0 }, Padding: new int[] { 16, 7, 16, 7 }, TextMessage: "Turn On Connection", 12, Color.Black, Color.Blue));

                                // Setting Background after CreateSubStandardButton replaces
                                // whatever background the creator gave the button with a white
                                // fill and a one-pixel light grey stroke.
                                buttonConnectionStatus.Background = shapeDradableNormal;
                                // The handler re-runs the same two-step connectivity check instead
                                // of trusting the result from when the panel was built.
                                buttonConnectionStatus.Click += async (sender, args) =>
                                {
                                    bool _valid = await new Connections(this).IsConnectionSuccess();
                                    if (!_valid) _valid = await new Connections(this).IsConnectionSuccessPingHost();
                                    if (!_valid)
                                    {
                                        // Opens the settings screen from WifiSettingsByClass and
                                        // relabels the button Retry, so after returning the user
                                        // taps again to re-check.
                                        StartActivity(new ClassicCheckGPSServices(this, savedInstanceState).WifiSettingsByClass());
                                        (sender as Button).Text = "Retry";
                                    }
                                    else
                                    {
                                        // Once online, the whole screen is rebuilt in the same
                                        // layout, so the next check (permission) is evaluated.
                                        ShowLocationStatus(_LinearLayout);
                                    }
                                };
                            }
                            else if (!await UIValidation.CheckRequestLocationPermission(this, this))
                            {
                                // Reached only when connectivity is up and
                                // CheckRequestLocationPermission returns false.
                                viewBody.RemoveAllViews();
                                
                                int[] IconTextSize = new ClassicGlobalLayout().GlobalLayout(this, 60, 60);
                                int[] ImageWifiSignalMargin = new ClassicGlobalLayout().GlobalDirectMarginPx(this, new int[] { 20, 10, 20, 5 });
                                int[] ImageWifiSignalPadding = new ClassicGlobalLayout().GlobalDirectMarginPx(this, new int[] { 0, 0, 0, 0 });
                                ImageView ImageWifiSignal = new ImageView(this);
                                LinearLayout.LayoutParams ImageWifiSignalParams = new LinearLayout.LayoutParams(IconTextSize[0], IconTextSize[1]);
                                ImageWifiSignalParams.SetMargins(ImageWifiSignalMargin[0], ImageWifiSignalMargin[1], ImageWifiSignalMargin[2], ImageWifiSignalMargin[3]);
                                ImageWifiSignalParams.Width = IconTextSize[0];
                                ImageWifiSignalParams.Height = IconTextSize[1];
                                ImageWifiSignal.LayoutParameters = ImageWifiSignalParams;
                                ImageWifiSignal.Id = 1151;
                                ImageWifiSignal.SetBackgroundColor(Color.White);
                                ImageWifiSignal.SetPadding(ImageWifiSignalPadding[0], ImageWifiSignalPadding[1], ImageWifiSignalPadding[2], ImageWifiSignalPadding[3]);
                                ImageWifiSignal.SetImageResource(Resource.Drawable.NoWifiSignal_blue);
                                ImageWifiSignal.Visibility = ViewStates.Gone;
                                viewBody.AddView(ImageWifiSignal);


                                viewBody.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this), 3, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, new int[] { 0, 0, 0, 0 }, new int[] { 20, 15, 20, 5 }, Color.Black, 17, Color.Transparent, 0, "Permission Location", TextAlignment.Center, PaintFlags.LinearText, GravityFlags.Center));
                                viewBody.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this), 3, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, new int[] { 0, 0, 0, 0 }, new int[] { 20, 10, 20, 28 }, Color.Gray, 12, Color.Transparent, 0, "Turn on permission location and try again.", TextAlignment.Center, PaintFlags.LinearText, GravityFlags.Center));

                                GradientDrawable shapeDradableNormal = new GradientDrawable();
                                shapeDradableNormal.SetColor((int)Color.White);
                                shapeDradableNormal.SetStroke(1, Color.LightGray);

                                GradientDrawable shapeDradableFocus = new GradientDrawable();
                                shapeDradableFocus.SetColor((int)Color.LightGray);
                                shapeDradableFocus.SetStroke(1, Color.Gray);
                                shapeDradableFocus.SetCornerRadius(3);
                                shapeDradableFocus.SetShape(ShapeType.Rectangle);

                                Button ButtonLocationStatus = new Button(this);
                                // This button starts labelled Retry, so setting the text again in
                                // the handler changes nothing visible.
                                viewBody.AddView(new ButtonCreator(this).CreateSubStandardButton(ButtonLocationStatus, SubChildLayoutID: 9, ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent, Margin: new int[] { 0, 10, 0, 0 }, Padding: new int[] { 16, 7, 16, 7 }, TextMessage: "Retry", 12, Color.Black, Color.Blue));

                                ButtonLocationStatus.Background = shapeDradableNormal;
                                ButtonLocationStatus.Click += async (sender, args) =>
                                {
                                    (sender as Button).Text = "Retry";
                                    // The click uses CheckPermission rather than
                                    // CheckRequestLocationPermission, which the first pass used.
                                    if (!await UIValidation.CheckPermission(this, this))
                                    {
                                        // While permission is still missing, the app's details
                                        // settings page is opened so the user can grant it there.
                                        ClassicCheckGPSServices.OpenAppDetailsSettings(this);
                                    }
                                    else
                                    {
                                        // With permission granted, a full rebuild moves on to the
                                        // location provider check.
                                        ShowLocationStatus(_LinearLayout);
                                    }
                                };

                            }
                            else if (!GpsService.GPS_Enabled && !GpsService.Isnetwork_Enabled)
                            {
                                // Reached only when both GPS_Enabled and Isnetwork_Enabled are
                                // false; if either provider is on, the flow goes straight to
                                // UpdateLocation.
                                viewBody.RemoveAllViews();

                                int[] IconTextSize = new ClassicGlobalLayout().GlobalLayout(this, 60, 60);
                                int[] ImageWifiSignalMargin = new ClassicGlobalLayout().GlobalDirectMarginPx(this, new int[] { 20, 10, 20, 5 });
                                int[] ImageWifiSignalPadding = new ClassicGlobalLayout().GlobalDirectMarginPx(this, new int[] { 0, 0, 0, 0 });
                                ImageView ImageWifiSignal = new ImageView(this);
                                LinearLayout.LayoutParams ImageWifiSignalParams = new LinearLayout.LayoutParams(IconTextSize[0], IconTextSize[1]);
                                ImageWifiSignalParams.SetMargins(ImageWifiSignalMargin[0], ImageWifiSignalMargin[1], ImageWifiSignalMargin[2], ImageWifiSignalMargin[3]);
                                ImageWifiSignalParams.Width = IconTextSize[0];
                                ImageWifiSignalParams.Height = IconTextSize[1];
                                ImageWifiSignal.LayoutParameters = ImageWifiSignalParams;
                                ImageWifiSignal.Id = 1151;
                                ImageWifiSignal.SetBackgroundColor(Color.White);
                                ImageWifiSignal.SetPadding(ImageWifiSignalPadding[0], ImageWifiSignalPadding[1], ImageWifiSignalPadding[2], ImageWifiSignalPadding[3]);
                                ImageWifiSignal.SetImageResource(Resource.Drawable.NoWifiSignal_blue);
                                ImageWifiSignal.Visibility = ViewStates.Gone;
                                viewBody.AddView(ImageWifiSignal);

                                viewBody.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this), 3, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, new int[] { 0, 0, 0, 0 }, new int[] { 20, 15, 20, 5 }, Color.Black, 17, Color.Transparent, 0, "Location", TextAlignment.Center, PaintFlags.LinearText, GravityFlags.Center));
                                viewBody.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this), 3, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, new int[] { 0, 0, 0, 0 }, new int[] { 20, 10, 20, 28 }, Color.Gray, 12, Color.Transparent, 0, "Click on the button and turn On Device Location.", TextAlignment.Center, PaintFlags.LinearText, GravityFlags.Center));

                                GradientDrawable shapeDradableNormal = new GradientDrawable();
                                shapeDradableNormal.SetColor((int)Color.White);
                                shapeDradableNormal.SetStroke(1, Color.LightGray);

                                GradientDrawable shapeDradableFocus = new GradientDrawable();
                                shapeDradableFocus.SetColor((int)Color.LightGray);
                                shapeDradableFocus.SetStroke(1, Color.Gray);
                                shapeDradableFocus.SetCornerRadius(3);
                                shapeDradableFocus.SetShape(ShapeType.Rectangle);

                                Button buttonLocationStatus = new Button(this);
                                viewBody.AddView(new ButtonCreator(this).CreateSubStandardButton(buttonLocationStatus, SubChildLayoutID: 9, ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent, Margin: new int[] { 0, 10, 0, 0 }, Padding: new int[] { 16, 7, 16, 7 }, TextMessage: "Turn On Device Location", 12, Color.Black, Color.Blue));

                                buttonLocationStatus.Background = shapeDradableNormal;
                                // This handler is not async, because the provider check reads
                                // properties and awaits nothing.
                                buttonLocationStatus.Click += (sender, args) =>
                                {
                                    // Assigning to the captured local replaces GpsService for this
                                    // and later clicks, so each tap checks a new Connections
                                    // instance.
                                    GpsService = new Connections(this);
                                    if (!GpsService.GPS_Enabled && !GpsService.Isnetwork_Enabled)
                                    {
                                        // Opens the settings screen returned by LunchSettings and
                                        // relabels the button Retry for the return trip.
                                        StartActivity(new ClassicCheckGPSServices(this, savedInstanceState).LunchSettings());
                                        (sender as Button).Text = "Retry";
                                    }
                                    else
                                    {
                                        ShowLocationStatus(_LinearLayout);
                                    }
                                };
                            }
                            else
                            {
                                // All three checks passed; viewBody is handed over to
                                // UpdateLocation to show the search progress.
                                UpdateLocation(viewBody);
                            }
                        }
                    }
                    else
                    {
                        // Reached when result[0] is not a valid boolean; the saved choice is reset
                        // to "false" the same way as for "true".
                        viewBody.RemoveAllViews();
                        ClearSavedLocationChoice(null, null);
                    }
                    }
                    catch (Exception ex) { this.OnBackPressed(); }

                });
            }
            catch (Exception e) { this.OnBackPressed(); }
        }

        /// <summary>
        /// Has the (sender, EventArgs) shape of an event handler; this file calls it directly with
        /// null for both.
        /// </summary>
        void ClearSavedLocationChoice(object sender, EventArgs e)
        {
            try
            {
                // Stores "false" first, so the next ShowLocationStatus pass does not take the
                // saved-choice branch again. Without this the two methods would call each other
                // forever.
                new UIValidation().SaveLoactionNotifying(this, new string[] { "false", "" });
                // It always rebuilds in ChildLayoutBody, whatever layout the calling
                // ShowLocationStatus pass was given.
                ChildLayoutBody.RemoveAllViews();
                ShowLocationStatus(ChildLayoutBody);
            }
            catch (Exception e1) { }
        }

        /// <summary>
        /// async void: callers cannot await it, and any exception, including from the awaited
        /// checks, is swallowed by the empty catch.
        /// </summary>
        async void UpdateLocation(LinearLayout _LinearLayout)
        {
            try
            {
                // The caller passes viewBody, the same field AddProgressBar and AddWifi then fill.
                _LinearLayout.RemoveAllViews();
                // Connectivity is checked again, because it may drop between the check in
                // ShowLocationStatus and this call.
                bool valid = await new Connections(this).IsConnectionSuccess();
                if (!valid) valid = await new Connections(this).IsConnectionSuccessPingHost();
                if (valid)
                {
                    // 3 is passed as the Interval argument of AddProgressBar.
                    AddProgressBar(viewBody, 3);
                    // The timer starts only after the progress panel has been placed in viewBody.
                    StartTimer();
                }
                else
                {
                    // Connectivity dropped after ShowLocationStatus checked it, so the retry panel
                    // is shown instead of the spinner.
                    AddWifi(viewBody);
                }


            }
            catch (Exception e) { }
        }

        /// <summary>
        /// Builds a panel to retry the internet connection; its body works on the viewBody field.
        /// </summary>
        void AddWifi(LinearLayout _LinearLayout)
        {
            try
            {
                // The rebuild is posted to the UI thread, so AddWifi can be called from any
                // thread.
                RunOnUiThread(() =>
                {
                    // Clearing viewBody first keeps this panel from stacking on top of an earlier
                    // one.
                    viewBody.RemoveAllViews();

                    int[] IconTextSize = new ClassicGlobalLayout().GlobalLayout(this, 60, 60);
                    int[] ImageWifiSignalMargin = new ClassicGlobalLayout().GlobalDirectMarginPx(this, new int[] { 20, 10, 20, 5 });
                    int[] ImageWifiSignalPadding = new ClassicGlobalLayout().GlobalDirectMarginPx(this, new int[] { 0, 0, 0, 0 });
                    ImageView ImageWifiSignal = new ImageView(this);
                    LinearLayout.LayoutParams ImageWifiSignalParams = new LinearLayout.LayoutParams(IconTextSize[0], IconTextSize[1]);
                    ImageWifiSignalParams.SetMargins(ImageWifiSignalMargin[0], ImageWifiSignalMargin[1], ImageWifiSignalMargin[2], ImageWifiSignalMargin[3]);
                    ImageWifiSignalParams.Width = IconTextSize[0];
                    ImageWifiSignalParams.Height = IconTextSize[1];
                    ImageWifiSignal.LayoutParameters = ImageWifiSignalParams;
                    ImageWifiSignal.Id = 1151;
                    ImageWifiSignal.SetBackgroundColor(Color.White);
                    ImageWifiSignal.SetPadding(ImageWifiSignalPadding[0], ImageWifiSignalPadding[1], ImageWifiSignalPadding[2], ImageWifiSignalPadding[3]);
                    // This uses the NoWifiSignal drawable, not the _blue one used in
                    // ShowLocationStatus. The icon is hidden with Gone either way.
                    ImageWifiSignal.SetImageResource(Resource.Drawable.NoWifiSignal);
                    ImageWifiSignal.Visibility = ViewStates.Gone;
                    viewBody.AddView(ImageWifiSignal);

                    viewBody.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this), 3, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, new int[] { 0, 0, 0, 0 }, new int[] { 20, 15, 20, 5 }, Color.Black, 17, Color.Transparent, 0, "Internet Connection", TextAlignment.Center, PaintFlags.LinearText, GravityFlags.Center));
                    viewBody.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this), 3, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, new int[] { 0, 0, 0, 0 }, new int[] { 20, 10, 20, 28 }, Color.Gray, 12, Color.Transparent, 0, "Click the button and check your internet connection.", TextAlignment.Center, PaintFlags.LinearText, GravityFlags.Center));

                    GradientDrawable shapeDradableNormal = new GradientDrawable();
                    shapeDradableNormal.SetColor((int)Color.White);
                    shapeDradableNormal.SetStroke(1, Color.LightGray);

                    GradientDrawable shapeDradableFocus = new GradientDrawable();
                    shapeDradableFocus.SetColor((int)Color.LightGray);
                    shapeDradableFocus.SetStroke(1, Color.Gray);
                    shapeDradableFocus.SetCornerRadius(3);
                    shapeDradableFocus.SetShape(ShapeType.Rectangle);

                    Button buttonConnectionStatus = new Button(this);
                    // This button has wider margins (20, 40, 20, 40) than the buttons in
                    // ShowLocationStatus.
                    viewBody.AddView(new ButtonCreator(this).CreateSubStandardButton(buttonConnectionStatus, SubChildLayoutID: 9, ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent, Margin: new int[] { 20, 40, 20, 40 }, Padding: new int[] { 16, 7, 16, 7 }, TextMessage: "Check Internet Connection", 12, Color.Black, Color.Blue));

                    buttonConnectionStatus.Background = shapeDradableNormal;
                    // Unlike the buttons in ShowLocationStatus, this one keeps its label after a
                    // failed check.
                    buttonConnectionStatus.Click += async delegate
                    {
                        bool valid = await new Connections(this).IsConnectionSuccess();
                        if (!valid) valid = await new Connections(this).IsConnectionSuccessPingHost();
                        if (!valid)
                        {
                            // Still offline: opens the screen returned by showWifiScreenSafe.
                            StartActivity(new ClassicCheckGPSServices(this, savedInstanceState).showWifiScreenSafe());
                        }
                        else
                        {
                            // Back online: the whole status flow restarts in ChildLayoutBody,
                            // including the saved-flag check.
                            ShowLocationStatus(ChildLayoutBody);
                        }
                    };

                });
            }
            catch (Exception e)
            {
            }
        }

        /// <summary>
        /// Counts up once per second with no exit from the loop, so once started it runs until the
        /// process ends or an exception reaches the catch.
        /// </summary>
        async void RunUpdateLoop()
        {
            try
            {
                int count = 1;
                while (true)
                {
                    // Awaiting the delay frees the calling thread between increments, so the loop
                    // does not block the UI.
                    await Task.Delay(1000);
                    count++;
                }
            }
            catch (Exception e) { }
        }

        /// <summary>
        /// The empty body does not call the base Activity handler, so window focus changes trigger
        /// nothing here.
        /// </summary>
        public override void OnWindowFocusChanged(bool hasFocus)
        {
        }

        /// <summary>
        /// Replaces the layout's contents with a spinner, a status message and a Skip Now button.
        /// </summary>
        void AddProgressBar(LinearLayout _LinearLayout, double Interval)
        {
            try
            {
                // The spinner is kept in the _ring field, so code outside this method can reach
                // it.
                _ring = new ProgressBar(this);
                _LinearLayout.RemoveAllViews();
                // The layout is made vertical and centred so the spinner, text and button stack in
                // the middle.
                _LinearLayout.Orientation = Orientation.Vertical;
                _LinearLayout.BaselineAligned = false;
                _LinearLayout.SetGravity(GravityFlags.Center);
                _LinearLayout.RemoveAllViews();


                int[] getSize = new ClassicGlobalLayout().GlobalLayout(this, 60, 60);
                int[] ImageMargin = new ClassicGlobalLayout().GlobalDirectMarginPx(this, new int[] { 20, 10, 20, 0 });
                // The params start as MatchParent but are overwritten with the GlobalLayout size,
                // so the spinner gets the fixed size returned for 60 by 60.
                LinearLayout.LayoutParams ringParams = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.MatchParent);
                ringParams.Width = getSize[0];
                ringParams.Height = getSize[1];
                ringParams.SetMargins(ImageMargin[0], ImageMargin[1], ImageMargin[2], ImageMargin[3]);
                _ring.Id = 67843;
                _ring.LayoutParameters = ringParams;
                // The spinning look comes from the SpinningCircleprogressbar drawable set as the
                // background.
                _ring.SetBackgroundResource(Resource.Drawable.SpinningCircleprogressbar);
                _LinearLayout.AddView(_ring);
                _ring.Animate();

                // The message uses TextcolorProgress, the same colour as the Skip Now button text
                // below.
                _LinearLayout.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this), 7883, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, new int[] { 0, 0, 0, 0 }, new int[] { 20, 5, 20, 5 }, TextcolorProgress, 14, Color.Transparent, 0, "Searching for G.U.O Transport Terminals close to your currrent location.", TextAlignment.Center, PaintFlags.LinearText, GravityFlags.Center));

                GradientDrawable shapeDradableNormal = new GradientDrawable();
                shapeDradableNormal.SetColor((int)Color.White);
                shapeDradableNormal.SetStroke(1, Color.LightGray);

                GradientDrawable shapeDradableFocus = new GradientDrawable();
                shapeDradableFocus.SetColor((int)Color.LightGray);
                shapeDradableFocus.SetStroke(1, Color.Gray);
                shapeDradableFocus.SetCornerRadius(3);
                shapeDradableFocus.SetShape(ShapeType.Rectangle);

                Button buttonConnectionStatus = new Button(this);
                // The button has a transparent background colour here, then gets the same white,
                // light grey stroked shape as the other panels.
                _LinearLayout.AddView(new ButtonCreator(this).CreateSubStandardButton(buttonConnectionStatus, 90054, ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent, new int[] { 0, 10, 0, 0 }, new int[] { 16, 7, 16, 7 }, "Skip Now", 14, TextcolorProgress, Color.Transparent));

                buttonConnectionStatus.Background = shapeDradableNormal;
                buttonConnectionStatus.Click += async delegate
                {
                    // Opens the Booking activity straight away, without waiting for the location
                    // search to finish.
                    StartActivity(typeof(Booking));
                };
            }
            catch (Exception e)
            { }
        }
    }
}
