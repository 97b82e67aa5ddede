/*
 * Shows the status of an online booking that is looked up by a reference code. OnCreate builds a
 * fixed screen: a header with a back button, a search row with a text box and a Search button, and
 * a scrolling result area, which is kept in _LinearLayout. A search first checks connectivity.
 * LoadStatus then shows a loading panel, posts the code to the payment status service, downloads
 * an image for the same code, and picks a panel from the shape of the result. Each panel method
 * clears the shared result area and redraws it, so only the latest panel is visible. Each panel's
 * button either rebuilds the screen or leaves the activity.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Gms.Maps.Model;
using Android.OS;
using Android.Provider;
using Android.Runtime;
using Android.Text;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using ApiServices.Droid;
using ApiServiceModel.Droid;
using ApiServiceModel.Shared;
using DeviceInterface.Droid;
using DialogBox.Droid;
using DialogPicker.Droid;
using InterfaceCreator.Droid;
using Newtonsoft.Json;
using NetworkConnections.Droid;
using ObjectEvents.Droid;
using System;
using System.Net.Http;
using Validating.Droid;
using Validation.Droid;

namespace PELVETEC.OnlineBooking.Android
{
    /// <summary>
    /// The activity declares that it handles orientation, screen size, keyboard, locale and
    /// navigation changes itself. Android therefore does not recreate it on those changes, and the
    /// views already built and the stored result area survive them. The screen is also locked to
    /// portrait, so the layout is only ever built for one orientation.
    /// </summary>
    [Activity(ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.KeyboardHidden | ConfigChanges.ScreenSize | ConfigChanges.Locale | ConfigChanges.Keyboard | ConfigChanges.Navigation,
  ScreenOrientation = ScreenOrientation.Portrait, Theme = "@style/Themes_ActionBarResizexxxx", Icon = "@drawable/Icon")]
    public class BookingStatusActivity : Activity
    {
        private global::Android.Graphics.Color Linecolor = global::Android.Graphics.Color.ParseColor("#efefef");
        /// <summary>
        /// Despite its name, this blue is used as the background of the root layout and of the
        /// header row built in CreateInterface, not as a text colour.
        /// </summary>
        private global::Android.Graphics.Color Textcolor = global::Android.Graphics.Color.ParseColor("#084698");
        #region variables
        global::Android.Gms.Maps.MapView MapView;
        global::Android.Gms.Maps.GoogleMap map;
        global::Android.Widget.EditText RefrenceCode;
        SingleViewDialogBox _SingleViewDialogBox;
        global::Android.Gms.Maps.Model.LatLng location;
        global::Android.Gms.Maps.Model.LatLng DestinationLocation;
        #endregion variables


        #region Override
        public override void OnLowMemory()
        {
            base.OnLowMemory();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }
        #endregion Override

        #region API
        /// <summary>
        /// Holds the Bundle received in OnCreate. Its only reader is the Check Internet Connection
        /// button in AddWifi, which passes it to ClassicCheckGPSServices along with the activity.
        /// </summary>
        Bundle savedInstanceState { get; set; }
        /// <summary>
        /// The result area below the search row. CreateEditFeild sets it at the end of
        /// CreateInterface. AddWifi, the two smaller AddMessage overloads, AddProgressBar and
        /// Messaging all empty it and draw into it. It is null until the first CreateInterface
        /// reaches that last step.
        /// </summary>
        LinearLayout _LinearLayout { get; set; }
        /// <summary>
        /// The order matters here. base.OnCreate must run first, the bundle is stored before any
        /// panel could need it, the enter transition is applied, and only then is the view tree
        /// built and set as content.
        /// </summary>
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            this.savedInstanceState = savedInstanceState;
            OverridePendingTransitionEnter();
            _SingleViewDialogBox = new SingleViewDialogBox(this, false);
            CreateInterface();
        }
        #endregion API


        #region Void
        /// <summary>
        /// Builds the whole screen from scratch, makes it the content view, and records the inner
        /// scroll layout as the result area. It is called from OnCreate and again from the Try
        /// again button in Messaging. Every call creates new views, so the handlers attached to an
        /// earlier tree leave with it. Any exception is caught and ignored, which can leave the
        /// previous content view on screen.
        /// </summary>
        public void CreateInterface()
        {

            try
            {
                // On a rebuild, the old result area is emptied first, so nothing from the previous
                // panel stays attached to it. On the first call the property is still null and
                // this step is skipped.
                if (_LinearLayout != null)
                {
                    _LinearLayout.RemoveAllViews();
                    _LinearLayout.Orientation = Orientation.Vertical;
                }
                var MainLinearLayout = new LinearLayout(this);
                var InputButtonLinearLayout = new LinearLayout(this);
                var InputLinearLayout = new LinearLayout(this);
                // Root of the screen: a vertical layout filling the window, with the Textcolor
                // background and a top padding of 22 passed to the creator. The header row and the
                // content area are stacked inside it in that order.
                new ViewCreator(this).CreateStandardLinearLayout(InputLinearLayout, Orientation.Vertical, weight: 1,
                    Width: LinearLayout.LayoutParams.MatchParent,
                    Height: LinearLayout.LayoutParams.MatchParent,
                    Margin: new int[] { 0, 0, 0, 0 }, Padding: new int[] { 0, 22, 0, 0 },
                    Backgroundcolor: Textcolor,
                    Resourceid: 0
                    );
                // Lets the root take system window insets into account when it lays out its
                // children, so the header is not placed under the system bars.
                InputLinearLayout.SetFitsSystemWindows(true);
                // Header row, horizontal and wrapping its height, with a bottom padding of 25. It
                // holds the back button on the left and the title to its right.
                InputLinearLayout.AddView(new ViewCreator(this).CreateStandardLinearLayout(MainLinearLayout, Orientation.Horizontal, weight: 1, Width: LinearLayout.LayoutParams.MatchParent,
                    Height: LinearLayout.LayoutParams.WrapContent,
                    Margin: new int[] { 0, 0, 0, 0 }, Padding: new int[] { 0, 15, 0, 25 },
                    Backgroundcolor: Textcolor,
                    Resourceid: 0
                    ));

                // Applied after the creator call, so this drawable resource replaces whatever
                // background CreateStandardLinearLayout gave the header.
                MainLinearLayout.SetBackgroundResource(Validation.Droid.Resource.green_back_btn_linear);

                var BackButton = new ImageButton(this);

                MainLinearLayout.AddView(new ButtonCreator(this).CreateSubStandardImageButton(BackButton, Resource_Id: 2,
                            Width: LinearLayout.LayoutParams.WrapContent, Height: LinearLayout.LayoutParams.WrapContent,
                            Margins: new int[] { 0, 0, 0, 0 },
                            Padding: new int[] { 20, 8, 20, 8 },
                            Text: "",
                            Textsize: 1,
                            TextColor: global::Android.Graphics.Color.Transparent,
                            BackGroundColor: global::Android.Graphics.Color.Transparent,
                            resourceID: Validation.Droid.Resource.back));
                // The back handler is attached to Touch as well as Click, so it can run from a raw
                // touch on the icon and not only from a completed click. Making the button
                // non-focusable keeps it out of keyboard focus.
                BackButton.Click += Back_btn;
                BackButton.Focusable = false;
                BackButton.Touch += Back_btn;
                BackButton.Click += Back_btn;
                // Touching anywhere on the root hides the soft keyboard. The same handler is
                // attached to the search row, the content area and the result area, and any
                // failure to hide the keyboard is ignored.
                InputLinearLayout.Touch += delegate
                {
                    try
                    {
                        new ObjectEvents.Droid.HiddenKeyboard(this).HideKeybyActivity(HideSoftInputFlags.NotAlways);
                    }
                    catch (Exception ex)
                    {

                    }
                };

                // Bounds[0] becomes the width entry of the reference field's size array further
                // down. It is derived from FScreenWith minus 515 and then passed through
                // GlobalLayout, so the field's width follows the device screen.
                var Bounds = new ClassicGlobalLayout().GlobalLayout(this, new DeviceScreen(this).FScreenWith - 515, 50);
                var NormalBounds = new ClassicGlobalLayout().GlobalDirectMarginPx(this, new int[] { 0, 0, 0, 0 });
                // Title text of the header. Its MatchParent width lets it take the space to the
                // right of the back button, with left gravity.
                MainLinearLayout.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this),
                            Resource_Id: 3,
                            Width: LinearLayout.LayoutParams.MatchParent,
                            Height: LinearLayout.LayoutParams.WrapContent,
                            Margins: new int[] { 0, 0, 0, 0 },
                            TextColor: global::Android.Graphics.Color.White,
                            Textsize: 20,
                            backcolor: global::Android.Graphics.Color.Transparent,
                            Padding: new int[] { 18, 8, 10, 8 },
                            Text: "Booking Status",
                            TextAlignment: TextAlignment.Gravity,
                            Paint: PaintFlags.LinearText,
                            Gravity: GravityFlags.Left
                ));


                var ContentInputLinearLayout = new LinearLayout(this);
                // Content area under the header. It is white, vertical and fills the rest of the
                // root, and it holds the search row followed by the scroll view that contains the
                // result area.
                InputLinearLayout.AddView(new ViewCreator(this).CreateStandardLinearLayout(ContentInputLinearLayout, Orientation.Vertical, weight: 48946, Width: LinearLayout.LayoutParams.MatchParent,
                     Height: LinearLayout.LayoutParams.MatchParent,
                     Margin: new int[] { 0, 0, 0, 0 }, Padding: new int[] { 0, 0, 0, 0 },
                     Backgroundcolor: global::Android.Graphics.Color.White,
                     Resourceid: 0
                     ));



                // Search row, centred, holding the reference field and the Search button side by
                // side. The same variable is reused later for the result area, after this row has
                // already been added to the content area.
                LinearLayout MainBackLinearLayout = new LinearLayout(this);
                MainBackLinearLayout.BaselineAligned = false;
                MainBackLinearLayout.SetGravity(GravityFlags.Center);
                ContentInputLinearLayout.AddView(new ViewCreator(this).CreateStandardLinearLayout(MainBackLinearLayout, Orientation.Horizontal, weight: 105,
                    Width: LinearLayout.LayoutParams.MatchParent,
                    Height: LinearLayout.LayoutParams.WrapContent,
                    Margin: new int[] { 0, 0, 0, 0 },
                    Padding: new int[] { 0, 7, 0, 7 },
                    Backgroundcolor: global::Android.Graphics.Color.White,
                    Resourceid: 0
                    ));

                // A white fill with a 1-unit light gray stroke gives the search row a thin border.
                // The variable is then pointed at a second drawable, which does not change the one
                // already set as the row's background.
                GradientDrawable MainBorder = new GradientDrawable();

                MainBorder.SetColor((int)global::Android.Graphics.Color.White);

                MainBorder.SetStroke(1, global::Android.Graphics.Color.LightGray);



                MainBackLinearLayout.Background = MainBorder;
                // Second drawable, meant for the reference field. It has a light gray fill, a
                // light gray stroke and corners rounded by 8, which gives a filled rounded box.
                MainBorder = new GradientDrawable();
                MainBorder.SetColor(global::Android.Graphics.Color.LightGray);
                //set border width and color
                MainBorder.SetStroke(1, global::Android.Graphics.Color.LightGray);

                //set border radius
                MainBorder.SetCornerRadius(8);
                MainBorder.SetShape(ShapeType.Rectangle);
                // Four values run through GlobalDirectMarginPx. Their entries are passed one by
                // one into SetInputTextV1 below.
                var DefaultTextBounds = new ClassicGlobalLayout().GlobalDirectMarginPx(this, new int[] { 10, 7, 10, 7 });

                // Kept as a field of the activity because SearchClick reads its Text when a search
                // starts.
                RefrenceCode = new EditText(this);

                // The size array uses Bounds[0] from the screen-width calculation above and a
                // wrapped height. The hint string asks the user for the reference code.
                MainBackLinearLayout.AddView(new InputTextCreator(this).SetInputTextV1(RefrenceCode,
                    67895,
                    new int[] { LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.WrapContent },
                    new int[] { 10, 15, 5, 15 },
                    "",
                    TextAlignment.TextStart,
                    global::Android.Graphics.Color.Black,
                    15,
                    new int[] { DefaultTextBounds[0], DefaultTextBounds[1], DefaultTextBounds[2], DefaultTextBounds[3] },
                    new int[] { Bounds[0], LinearLayout.LayoutParams.WrapContent },
                    true,
                    global::Android.Graphics.Color.Transparent,
                    13,
                    "Enter Refrence code",
                    global::Android.Graphics.Color.Gray,
                    1,
                    13,
                    global::Android.Graphics.Color.Transparent,
                    TypefaceStyle.Normal,
                    global::Android.Graphics.Color.Transparent,
                    global::Android.Graphics.Color.Transparent
                    ));
                RefrenceCode.FocusChange += LeaveRefrenceCode;
                // Set after SetInputTextV1, so the rounded drawable replaces any background that
                // call applied.
                RefrenceCode.Background = MainBorder;
                // The action key on the keyboard is labelled Ok and reports Done. The handler
                // below treats Done exactly like a tap on Search, and other action ids do nothing.
                RefrenceCode.SetImeActionLabel("Ok", ImeAction.Done);
                RefrenceCode.ImeOptions = ImeAction.Done;
                // SearchClick receives the editor's event args as its EventArgs. It reads neither
                // sender nor args, so this call behaves the same as a button click.
                RefrenceCode.EditorAction += (v, actionId) =>
                {
                    if (actionId.ActionId == ImeAction.Done)
                    {
                        SearchClick(v, actionId);
                    }
                };
                var InputButton = new Button(this);
                // Search button to the right of the field, with a right margin of 10 passed to the
                // creator.
                MainBackLinearLayout.AddView(new ButtonCreator(this).CreateSubStandardButton(InputButton, Resource_Id: 7899,
                                          Width: LinearLayout.LayoutParams.WrapContent,
                                          Height: LinearLayout.LayoutParams.WrapContent,
                                          Margins: new int[] { 0, 0, 10, 0 },
                                          Padding: new int[] { 50, 5, 50, 5 },
                                          Text: "Search",
                                           Textsize: 13,
                                           TextColor: global::Android.Graphics.Color.White,
                                          BackGroundColor: global::Android.Graphics.Color.Blue,
                                          Right: 0
                                          ));
                // The drawable resource set here replaces the Blue background colour given to
                // ButtonCreator.
                InputButton.SetBackgroundResource(Validation.Droid.Resource.green_track_button_ontouch);
                InputButton.Visibility = ViewStates.Visible;

                // A tap on Search starts the same path as the Done key.
                InputButton.Click += SearchClick;
                MainBackLinearLayout.Touch += delegate
                {
                    try
                    {
                        new ObjectEvents.Droid.HiddenKeyboard(this).HideKeybyActivity(HideSoftInputFlags.NotAlways);
                    }
                    catch (Exception ex)
                    {

                    }
                };
                Bounds = new ClassicGlobalLayout().GlobalLayout(this, 100, 270);
                // Scroll view that fills the rest of the content area, so long panels such as the
                // booking report can be scrolled. It is placed at the top when created.
                var _ScrollView = new ScrollView(this);
                var ScrollParams = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.MatchParent);
                ScrollParams.Height = LinearLayout.LayoutParams.MatchParent;
                ScrollParams.Width = LinearLayout.LayoutParams.MatchParent;
                ScrollParams.SetMargins(0, 0, 0, 0);
                _ScrollView.LayoutParameters = ScrollParams;
                _ScrollView.Id = 4;
                _ScrollView.SetBackgroundColor(global::Android.Graphics.Color.White);
                _ScrollView.ScrollBy(0, 0);
                _ScrollView.ScrollTo(0, 0);
                _ScrollView.ScrollBarStyle = ScrollbarStyles.InsideOverlay;
                ContentInputLinearLayout.AddView(_ScrollView);
                ContentInputLinearLayout.Touch += delegate
                {
                    try
                    {
                        new ObjectEvents.Droid.HiddenKeyboard(this).HideKeybyActivity(HideSoftInputFlags.NotAlways);
                    }
                    catch (Exception ex)
                    {

                    }
                };
                // A fresh layout is created for the result area. The search row keeps its own
                // instance because it was already added to the content area.
                MainBackLinearLayout = new LinearLayout(this);

                // Vertical, wrapping its height inside the scroll view, with a bottom padding of
                // 5. This is the layout that CreateEditFeild stores as the result area.
                _ScrollView.AddView(new ViewCreator(this).CreateStandardLinearLayout(MainBackLinearLayout, Orientation.Vertical, weight: 4,
                    Width: LinearLayout.LayoutParams.MatchParent,
                    Height: LinearLayout.LayoutParams.WrapContent,
                    Margin: new int[] { 0, 0, 0, 0 },
                    Padding: new int[] { 0, 0, 0, 5 },
                    Backgroundcolor: global::Android.Graphics.Color.Transparent,
                    Resourceid: 0
                    ));
                MainBackLinearLayout.Touch += delegate
                {
                    try
                    {
                        new ObjectEvents.Droid.HiddenKeyboard(this).HideKeybyActivity(HideSoftInputFlags.NotAlways);
                    }
                    catch (Exception ex)
                    {

                    }
                };
                // The content view is set before the result area is recorded, so the recorded
                // layout is the one that is now on screen.
                SetContentView(InputLinearLayout);
                // Recording the result area is the last step. If anything above throws, the
                // property keeps pointing at the previous layout, which was already emptied at the
                // start of this method.
                CreateEditFeild(MainBackLinearLayout);


            }
            catch (Exception)
            {
            }
        }

        private void LeaveRefrenceCode(object sender, EventArgs e)
        {
            ;
        }

        /// <summary>
        /// Stores the given layout as the result area. this. is needed because the parameter has
        /// the same name as the property.
        /// </summary>
        void CreateEditFeild(LinearLayout _LinearLayout)
        {
            this._LinearLayout = _LinearLayout;

        }

        /// <summary>
        /// Runs when Search is tapped or Done is pressed. It checks connectivity first, then shows
        /// the no-connection panel, starts LoadStatus with the entered code, or shows a
        /// notification asking for the code. Because it is async void, an exception from the awaits
        /// is only seen by the catch here, which shows the same missing-code message.
        /// </summary>
        private async void SearchClick(object sender, EventArgs e)
        {
            try
            {
                // The flag is true when the first connection check fails. Only then is the host
                // ping tried, and the flag stays true only if the ping also fails. For example, a
                // failed first check followed by a successful ping lets the search go on.
                bool Online = !await new Connections(this).IsConnectionSuccess();
                if (Online)
                {
                    Online = !await new Connections(this).IsConnectionSuccessPingHost();
                }
                if (Online)
                {

                    // Both checks failed. The no-connection panel replaces the result area and no
                    // request is sent.
                    AddWifi(_LinearLayout);
                    return;

                }
                // A null field or an empty code never reaches the service. It gets the
                // required-code notification instead, and that panel's Try again button rebuilds
                // the screen.
                if (RefrenceCode != null && !string.IsNullOrEmpty(RefrenceCode.Text))
                {
                    // LoadStatus is async void and is not awaited, so SearchClick returns while
                    // the request is still running.
                    LoadStatus(RefrenceCode.Text);

                    return;
                }
                else
                {
                    Messaging(_LinearLayout, "Your refrence code is required");
                    return;
                }
            }
            catch (Exception)
            {
                Messaging(_LinearLayout, "Your refrence code is required");

                return;
            }
        }

        /// <summary>
        /// Fetches and shows the status for one reference code. It puts the loading panel up first,
        /// then awaits two calls one after the other. The first is a POST of the code to
        /// CurrentOnlinePaymentStatusUrl. The second downloads an image for the same code, with 160
        /// and 160 passed as its size. The type of the first result decides which panel replaces
        /// the loading panel.
        /// </summary>
        private async void LoadStatus(string Refrence)
        {

            try
            {
                // Drawn before the first await, while still on the thread that handled the tap.
                // AddProgressBar draws directly and does not use RunOnUiThread.
                AddProgressBar(_LinearLayout, 1);
                var GetInterSwitchPost = await new ProvideMainBookingDetails(this).GetCurrentOnlinePaymentStatus(new ApiClientDevelopmentSettingsUrl
                        ().CurrentOnlinePaymentStatusUrl, Refrence, "", HttpMethod.Post);
                // The image is downloaded whatever the status call returned. A failed status
                // lookup therefore still waits for this second request before a panel is chosen.
                var LoadImagefromPost = await new ProvideMainBookingDetails(this).DownloadImageAsync(Refrence, 160, 160);
                // The report needs all of these: a non-null RootClassicPaymentStatusModel, at
                // least one entry in data.Details, and a non-null image. A model with zero
                // details, or a missing image, falls to the final else and shows the general
                // notification. A null data throws and reaches the same notification through the
                // catch.
                if (GetInterSwitchPost != null && GetInterSwitchPost is RootClassicPaymentStatusModel && (GetInterSwitchPost as RootClassicPaymentStatusModel).data.Details.Count > 0 && LoadImagefromPost != null && LoadImagefromPost != null)
                {
                    AddMessage(_LinearLayout, GetInterSwitchPost as RootClassicPaymentStatusModel, LoadImagefromPost);
                    return;
                }
                // An int result is read as a status code by parsing its string form. 20 and 10
                // both show the invalid-code notification, and 15 shows the no-connection panel.
                // Any other number returns with the loading panel still in place.
                if (GetInterSwitchPost is int)
                {
                    if (int.Parse(GetInterSwitchPost.ToString()) == 20)
                    {

                        AddMessage(_LinearLayout);
                        return;
                    }
                    if (int.Parse(GetInterSwitchPost.ToString()) == 15)
                    {


                        AddWifi(_LinearLayout);
                        return;
                    }
                    else if (int.Parse(GetInterSwitchPost.ToString()) == 10)
                    {

                        AddMessage(_LinearLayout);
                        return;
                    }
                    else
                    {
                        return;
                    }
                }
                else
                {
                    // Covers null and any result that is neither the complete model nor an int.
                    AddMessage(_LinearLayout, 1);
                    return;
                }
            }
            catch (Exception)
            {
                // An exception from either request, from a null model member or from the parsing
                // above ends in the general notification.
                AddMessage(_LinearLayout, 1);

                return;
            }
        }



        /// <summary>
        /// Calls Activity.OnBackPressed through base, so the OnBackPressed override in this class
        /// and its exit transition are skipped. An exception is caught, and its message is only
        /// held in a local.
        /// </summary>
        private void Back_btn(object sender, EventArgs e)
        {
            try
            {
                base.OnBackPressed();
            }
            catch (Exception red)
            {
                var _Redev = red.Message;

            }
        }
        /// <summary>
        /// Replaces the result area with a no-connection panel: a hidden image slot, a title, an
        /// explanation and a button. The button starts the intent returned by showWifiScreenSafe.
        /// The drawing runs inside RunOnUiThread because both SearchClick and LoadStatus call it
        /// after awaits.
        /// </summary>
        void AddWifi(LinearLayout _LinearLayout)
        {
            try
            {
                RunOnUiThread(() =>
                {
                    // Clearing and restyling at the start of each panel removes whatever was there
                    // before, including the loading panel or an earlier report, so panels never
                    // stack.
                    _LinearLayout.RemoveAllViews();
                    _LinearLayout.Orientation = Orientation.Vertical;
                    _LinearLayout.SetBackgroundColor(global::Android.Graphics.Color.White);
                    _LinearLayout.BaselineAligned = false;
                    _LinearLayout.SetGravity(GravityFlags.Center);
                    // Bounds gives the image's width and height, NormalBounds its margins and uhv
                    // its padding. Each comes from ClassicGlobalLayout with the numbers shown.
                    var Bounds = new ClassicGlobalLayout().GlobalLayout(this, 60, 60);
                    var NormalBounds = new ClassicGlobalLayout().GlobalDirectMarginPx(this, new int[] { 20, 20, 20, 5 });
                    var uhv = new ClassicGlobalLayout().GlobalDirectMarginPx(this, new int[] { 0, 0, 0, 0 });
                    ImageView Connectiontimedout = new ImageView(this);
                    var LinearParam = new LinearLayout.LayoutParams(Bounds[0], Bounds[1]);
                    LinearParam.SetMargins(NormalBounds[0], NormalBounds[1], NormalBounds[2], NormalBounds[3]);
                    LinearParam.Width = Bounds[0];
                    LinearParam.Height = Bounds[1];
                    Connectiontimedout.LayoutParameters = LinearParam;
                    Connectiontimedout.Id = 1151;
                    Connectiontimedout.SetBackgroundColor(global::Android.Graphics.Color.White);
                    Connectiontimedout.SetPadding(uhv[0], uhv[1], uhv[2], uhv[3]);
                    Connectiontimedout.SetImageResource(Resource.Drawable.connection_failed);
                    // Set to invisible rather than gone, so the image still takes up its slot and
                    // pushes the title down.
                    Connectiontimedout.Visibility = ViewStates.Invisible;
                    _LinearLayout.AddView(Connectiontimedout);
                    _LinearLayout.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this),
                            Resource_Id: 3,
                            Width: LinearLayout.LayoutParams.MatchParent,
                            Height: LinearLayout.LayoutParams.WrapContent,
                            Margins: new int[] { 0, 0, 0, 0 },
                            TextColor: global::Android.Graphics.Color.Black,
                            Textsize: 24,
                            backcolor: global::Android.Graphics.Color.Transparent,
                            Padding: new int[] { 20, 15, 20, 5 },
                            Text: "Internet Connection",
                            TextAlignment: TextAlignment.Center,
                            Paint: PaintFlags.LinearText,
                            Gravity: GravityFlags.Center
                ));
                    _LinearLayout.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this),
                            Resource_Id: 3,
                            Width: LinearLayout.LayoutParams.MatchParent,
                            Height: LinearLayout.LayoutParams.WrapContent,
                            Margins: new int[] { 0, 0, 0, 0 },
                            TextColor: global::Android.Graphics.Color.Gray,
                            Textsize: 12,
                            backcolor: global::Android.Graphics.Color.Transparent,
                            Padding: new int[] { 20, 10, 20, 28 },
                            Text: "Please click the button below and check your internet connection.",
                            TextAlignment: TextAlignment.Center,
                            Paint: PaintFlags.LinearText,
                            Gravity: GravityFlags.Center
                ));


                    GradientDrawable MainLoginBorder = new GradientDrawable();



                    MainLoginBorder.SetColor((int)global::Android.Graphics.Color.White);

                    MainLoginBorder.SetStroke(1, global::Android.Graphics.Color.LightGray);

                    // This is the drawable the button actually uses: light gray fill, 1-unit gray
                    // stroke and corners rounded by 3. It is assigned after ButtonCreator, so it
                    // replaces the Blue background given there. Each notification panel below
                    // styles its button the same way.
                    MainLoginBorder = new GradientDrawable();
                    MainLoginBorder.SetColor(global::Android.Graphics.Color.LightGray);
                    //set border width and color
                    MainLoginBorder.SetStroke(1, global::Android.Graphics.Color.Gray);

                    //set border radius
                    MainLoginBorder.SetCornerRadius(3);
                    MainLoginBorder.SetShape(ShapeType.Rectangle);
                    Button LoginButton = new Button(this);
                    _LinearLayout.AddView(new ButtonCreator(this).CreateSubStandardButton(LoginButton, Resource_Id: 9, Width: LinearLayout.LayoutParams.WrapContent,
                                                Height: LinearLayout.LayoutParams.WrapContent,
                                                Margins: new int[] { 20, 32, 20, 40 },
                                                Padding: new int[] { 20, 9, 20, 9 },
                                                Text: "Check Internet Connection",
                                                 Textsize: 15,
                                                 TextColor: global::Android.Graphics.Color.Black,
                                                BackGroundColor: global::Android.Graphics.Color.Blue,
                                                Right: 0
                                                ));
                    LoginButton.Background = MainLoginBorder;
                    // Starts the intent from showWifiScreenSafe, which the StartActivity override
                    // follows with the enter transition. It then closes this screen with
                    // base.OnBackPressed, which skips this class's own OnBackPressed and its exit
                    // transition.
                    LoginButton.Click += (r, t) =>
                    {
                        StartActivity(
                                 new ClassicCheckGPSServices(
                                     this, savedInstanceState
                                     ).
                                     showWifiScreenSafe()
                                    );
                        base.OnBackPressed();

                    };
                });
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Notification panel for a reference code the service rejected. LoadStatus reaches it for
        /// the integer results 20 and 10. Its Try again button leaves the activity rather than
        /// rebuilding the screen, unlike the button in Messaging.
        /// </summary>
        void AddMessage(LinearLayout _LinearLayout)
        {
            try
            {
                RunOnUiThread(() =>
                {
                    _LinearLayout.RemoveAllViews();
                    _LinearLayout.Orientation = Orientation.Vertical;
                    _LinearLayout.SetBackgroundColor(global::Android.Graphics.Color.White);
                    _LinearLayout.BaselineAligned = false;
                    _LinearLayout.SetGravity(GravityFlags.Center);
                    var Bounds = new ClassicGlobalLayout().GlobalLayout(this, 60, 60);
                    // Only the second entry of NormalBounds is used, as the title's top margin,
                    // which moves the title down from the top of the result area.
                    var NormalBounds = new ClassicGlobalLayout().GlobalDirectMarginPx(this, new int[] { 20, 50, 20, 5 });
                    var uhv = new ClassicGlobalLayout().GlobalDirectMarginPx(this, new int[] { 0, 0, 0, 0 });

                    _LinearLayout.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this),
                            Resource_Id: 3,
                            Width: LinearLayout.LayoutParams.MatchParent,
                            Height: LinearLayout.LayoutParams.WrapContent,
                            Margins: new int[] { 0, NormalBounds[1], 0, 0 },
                            TextColor: global::Android.Graphics.Color.Black,
                            Textsize: 24,
                            backcolor: global::Android.Graphics.Color.Transparent,
                            Padding: new int[] { 20, 15, 20, 5 },
                            Text: "Notification",
                            TextAlignment: TextAlignment.Center,
                            Paint: PaintFlags.LinearText,
                            Gravity: GravityFlags.Center
                ));
                    _LinearLayout.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this),
                     Resource_Id: 3,
                     Width: LinearLayout.LayoutParams.MatchParent,
                     Height: LinearLayout.LayoutParams.WrapContent,
                     Margins: new int[] { 0, 0, 0, 0 },
                     TextColor: global::Android.Graphics.Color.Gray,
                     Textsize: 14,
                     backcolor: global::Android.Graphics.Color.Transparent,
                     Padding: new int[] { 20, 10, 20, 28 },
                     Text: "Invalid refrence code, Change your search option For Assistance: Kindly use the livechat below or call our support desk on 08000000000.",
                     TextAlignment: TextAlignment.Center,
                     Paint: PaintFlags.LinearText,
                     Gravity: GravityFlags.Center
         ));


                    GradientDrawable MainLoginBorder = new GradientDrawable();



                    MainLoginBorder.SetColor((int)global::Android.Graphics.Color.White);

                    MainLoginBorder.SetStroke(1, global::Android.Graphics.Color.LightGray);

                    MainLoginBorder = new GradientDrawable();
                    MainLoginBorder.SetColor(global::Android.Graphics.Color.LightGray);
                    //set border width and color
                    MainLoginBorder.SetStroke(1, global::Android.Graphics.Color.Gray);

                    //set border radius
                    MainLoginBorder.SetCornerRadius(3);
                    MainLoginBorder.SetShape(ShapeType.Rectangle);
                    Button LoginButton = new Button(this);
                    _LinearLayout.AddView(new ButtonCreator(this).CreateSubStandardButton(LoginButton, Resource_Id: 9, Width: LinearLayout.LayoutParams.WrapContent,
                                                Height: LinearLayout.LayoutParams.WrapContent,
                                                Margins: new int[] { 20, 40, 20, 40 },
                                                Padding: new int[] { 20, 9, 20, 9 },
                                                Text: "Try again",
                                                 Textsize: 15,
                                                 TextColor: global::Android.Graphics.Color.Black,
                                                BackGroundColor: global::Android.Graphics.Color.Blue,
                                                Right: 0
                                                ));
                    LoginButton.Background = MainLoginBorder;

                    // base.OnBackPressed closes the activity without the exit transition that this
                    // class's OnBackPressed adds.
                    LoginButton.Click += (s, e) =>
                    {

                        base.OnBackPressed();
                    };


                });
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// General failure panel. LoadStatus uses it for any result that is neither an int nor a
        /// complete status model, and for exceptions. The report-building AddMessage uses it when
        /// building fails. Its text leaves out the invalid-code sentence of the other overload.
        /// </summary>
        void AddMessage(LinearLayout _LinearLayout, int value)
        {
            try
            {
                RunOnUiThread(() =>
                {
                    _LinearLayout.RemoveAllViews();
                    _LinearLayout.Orientation = Orientation.Vertical;
                    _LinearLayout.SetBackgroundColor(global::Android.Graphics.Color.White);
                    _LinearLayout.BaselineAligned = false;
                    _LinearLayout.SetGravity(GravityFlags.Center);
                    var Bounds = new ClassicGlobalLayout().GlobalLayout(this, 60, 60);
                    // The top margin here is built from 35, not from the 50 used in the
                    // invalid-code panel.
                    var NormalBounds = new ClassicGlobalLayout().GlobalDirectMarginPx(this, new int[] { 20, 35, 20, 5 });
                    var uhv = new ClassicGlobalLayout().GlobalDirectMarginPx(this, new int[] { 0, 0, 0, 0 });

                    _LinearLayout.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this),
                            Resource_Id: 3,
                            Width: LinearLayout.LayoutParams.MatchParent,
                            Height: LinearLayout.LayoutParams.WrapContent,
                            Margins: new int[] { 0, NormalBounds[1], 0, 0 },
                            TextColor: global::Android.Graphics.Color.Black,
                            Textsize: 24,
                            backcolor: global::Android.Graphics.Color.Transparent,
                            Padding: new int[] { 20, 15, 20, 5 },
                            Text: "Notification",
                            TextAlignment: TextAlignment.Center,
                            Paint: PaintFlags.LinearText,
                            Gravity: GravityFlags.Center
                ));
                    _LinearLayout.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this),
                         Resource_Id: 3,
                         Width: LinearLayout.LayoutParams.MatchParent,
                         Height: LinearLayout.LayoutParams.WrapContent,
                         Margins: new int[] { 0, 0, 0, 0 },
                         TextColor: global::Android.Graphics.Color.Gray,
                         Textsize: 12,
                         backcolor: global::Android.Graphics.Color.Transparent,
                         Padding: new int[] { 20, 10, 20, 28 },
                         Text: "Change your search option For Assistance: Kindly use the livechat below or call our support desk on 08000000000.",
                         TextAlignment: TextAlignment.Center,
                         Paint: PaintFlags.LinearText,
                         Gravity: GravityFlags.Center
             ));


                    GradientDrawable MainLoginBorder = new GradientDrawable();



                    MainLoginBorder.SetColor((int)global::Android.Graphics.Color.White);

                    MainLoginBorder.SetStroke(1, global::Android.Graphics.Color.LightGray);

                    MainLoginBorder = new GradientDrawable();
                    MainLoginBorder.SetColor(global::Android.Graphics.Color.LightGray);
                    //set border width and color
                    MainLoginBorder.SetStroke(1, global::Android.Graphics.Color.Gray);

                    //set border radius
                    MainLoginBorder.SetCornerRadius(3);
                    MainLoginBorder.SetShape(ShapeType.Rectangle);
                    Button LoginButton = new Button(this);
                    _LinearLayout.AddView(new ButtonCreator(this).CreateSubStandardButton(LoginButton, Resource_Id: 9, Width: LinearLayout.LayoutParams.WrapContent,
                                                Height: LinearLayout.LayoutParams.WrapContent,
                                                Margins: new int[] { 20, 13, 20, 40 },
                                                Padding: new int[] { 20, 9, 20, 9 },
                                                Text: "Try again",
                                                 Textsize: 15,
                                                 TextColor: global::Android.Graphics.Color.Black,
                                                BackGroundColor: global::Android.Graphics.Color.Blue,
                                                Right: 0
                                                ));
                    LoginButton.Background = MainLoginBorder;

                    LoginButton.Click += (s, e) =>
                    {

                        base.OnBackPressed();
                    };


                });
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Builds the booking report from the first entry of PaymentStatus.data.Details and the
        /// downloaded image, then swaps it into the given layout. The whole report is assembled
        /// inside a new scroll view before the layout is touched, so the loading panel stays up
        /// until every row is ready. It does not use RunOnUiThread and is called from LoadStatus
        /// after that method's awaits.
        /// </summary>
        async void AddMessage(LinearLayout LinearLayout, RootClassicPaymentStatusModel PaymentStatus, byte[] Byte)
        {
            try
            {
                var Bounds = new ClassicGlobalLayout().GlobalLayout(this, 60, 60);
                var NormalBounds = new ClassicGlobalLayout().GlobalDirectMarginPx(this, new int[] { 20, 50, 20, 5 });
                var uhv= new ClassicGlobalLayout().GlobalDirectMarginPx(this, new int[] { 0, 0, 0, 0 });
                var InputHeight = new ClassicGlobalLayout().GlobalLayout(this, 100, 130);
                LinearLayout.LayoutParams MainquoteView = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, InputHeight[1]);//fill_parent
               
                // The report gets its own scroll view with outside-overlay scroll bars. Touching
                // it hides the keyboard with the ImplicitOnly flag.
                ScrollView _ScrollView = new ScrollView(this);
                var ScrollParams = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent,LinearLayout.LayoutParams.MatchParent);
                ScrollParams.Height = LinearLayout.LayoutParams.MatchParent;
                ScrollParams.Width = LinearLayout.LayoutParams.MatchParent;
                ScrollParams.SetMargins(0, 0, 0, 0);
                _ScrollView.LayoutParameters = ScrollParams;
                _ScrollView.Id = 4;
                _ScrollView.SetBackgroundColor(global::Android.Graphics.Color.White);
                _ScrollView.ScrollBy(0, 0);
                _ScrollView.ScrollTo(0, 0);
                _ScrollView.ScrollBarStyle = ScrollbarStyles.OutsideOverlay;
                _ScrollView.Touch += delegate
                {
                    try
                    {
                        new ObjectEvents.Droid.HiddenKeyboard(this).HideKeybyActivity(HideSoftInputFlags.ImplicitOnly);
                    }
                    catch (Exception ex)
                    {

                    }
                };

                // Vertical container for every section of the report, placed in the scroll view.
                // Each section below is a child layout added to it in display order.
                var MEssages = new LinearLayout(this);
                MEssages.BaselineAligned = false;
                MEssages.SetGravity(GravityFlags.Left );
                _ScrollView.AddView(new ViewCreator(this).CreateStandardLinearLayout(MEssages, Orientation.Vertical, weight: 122,
                        Width: LinearLayout.LayoutParams.MatchParent,
                        Height: LinearLayout.LayoutParams.WrapContent,
                        Margin: new int[] { 0, 0, 0, 0 },
                        Padding: new int[] { 0, 0, 0, 0 },
                        Backgroundcolor: global::Android.Graphics.Color.Transparent,
                        Resourceid: 0
                        ));
                MEssages.Touch += delegate
                {
                    try
                    {
                        new ObjectEvents.Droid.HiddenKeyboard(this).HideKeybyActivity(HideSoftInputFlags.ImplicitOnly);
                    }
                    catch (Exception ex)
                    {

                    }
                };
                var Head = new LinearLayout(this);

                String Mes = "";
                global::Android.Graphics.Color Colors = global::Android.Graphics.Color.Green;
                // Only the first entry of Details is shown; LoadStatus checked that at least one
                // exists. Its response code picks the banner text and colour.
                String Codes = PaymentStatus.data.Details[0].OrderDetails.responsecode;
                // Either success constant gives a dark green banner with a success message. Any
                // other value, null included, gives a red Incomplete Transaction banner.
                if (Codes == StatusCode.Success || Codes == StatusCode.Success00)
                {
                    Colors = global::Android.Graphics.Color.DarkGreen;
                    Mes = "Transaction  Successful";
                }else
                {
                    Colors = global::Android.Graphics.Color.Red  ;
                    Mes = "Incomplete Transaction";
                }
                // The banner layout takes the chosen colour as its background, so the whole strip
                // shows the outcome.
                Head = new LinearLayout(this);
                Head.BaselineAligned = false;
                Head.SetGravity(GravityFlags.Left);
                MEssages.AddView(new ViewCreator(this).CreateStandardLinearLayout(Head, Orientation.Vertical, weight: 123,
                        Width: LinearLayout.LayoutParams.MatchParent,
                        Height: LinearLayout.LayoutParams.WrapContent,
                        Margin: new int[] { 0, 0, 0, 0 },
                        Padding: new int[] { 0, 0, 0, 0 },
                        Backgroundcolor: Colors,
                        Resourceid: 0
                        ));
                Head.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this),
                     Resource_Id: 3,
                     Width: LinearLayout.LayoutParams.MatchParent,
                     Height: LinearLayout.LayoutParams.WrapContent,
                     Margins: new int[] { 20, 5, 20, 5 },
                     TextColor: global::Android.Graphics.Color.White,
                     Textsize: 13,
                     backcolor: global::Android.Graphics.Color.Transparent,
                     Padding: new int[] { 0, 0, 0, 0 },
                     Text: Mes,
                     TextAlignment: TextAlignment.Center,
                     Paint: PaintFlags.AntiAlias | PaintFlags.DevKernText,
                     Gravity: GravityFlags.Center
         ));
                // Light gray strip that shows the vehicle number from the detail entry.
                var Vehicle = new LinearLayout(this);
                Vehicle.BaselineAligned = false;
                Vehicle.SetGravity(GravityFlags.Left);
                MEssages.AddView(new ViewCreator(this).CreateStandardLinearLayout(Vehicle, Orientation.Vertical, weight: 124,
                        Width: LinearLayout.LayoutParams.MatchParent,
                        Height: LinearLayout.LayoutParams.WrapContent,
                        Margin: new int[] { 0, 0, 0, 0 },
                        Padding: new int[] { 0, 0, 0, 0 },
                        Backgroundcolor: global::Android.Graphics.Color.LightGray,
                        Resourceid: 0
                        ));
                Vehicle.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this),
                     Resource_Id: 3,
                     Width: LinearLayout.LayoutParams.MatchParent,
                     Height: LinearLayout.LayoutParams.WrapContent,
                     Margins: new int[] { 20, 5, 20, 5 },
                     TextColor: global::Android.Graphics.Color.Black,
                     Textsize: 13,
                     backcolor: global::Android.Graphics.Color.Transparent,
                     Padding: new int[] { 0, 0, 0, 0 },
                     Text: "Vehicle : " + PaymentStatus.data.Details[0].VehicleNo,
                     TextAlignment: TextAlignment.Center,
                     Paint: PaintFlags.AntiAlias | PaintFlags.DevKernText,
                     Gravity: GravityFlags.Center
         ));
                // Centred horizontal row with two images: the picture of the vehicle type and the
                // image downloaded for the reference.
                var Vehicles = new LinearLayout(this);
                Vehicles.BaselineAligned = false;
                Vehicles.SetGravity(GravityFlags.Center);
                MEssages.AddView(new ViewCreator(this).CreateStandardLinearLayout(Vehicles, Orientation.Horizontal, weight: 125,
                        Width: LinearLayout.LayoutParams.MatchParent,
                        Height: LinearLayout.LayoutParams.WrapContent,
                        Margin: new int[] { 0, 0, 0, 0 },
                        Padding: new int[] { 0, 0, 0, 0 },
                        Backgroundcolor: global::Android.Graphics.Color.White,
                        Resourceid: 0
                        ));


                // Picks a drawable by comparing VehicleGroupID with the string form of each
                // BusGrouping member. The checks are independent, so a later match would win, and
                // with no match the value stays 0.
                int BusImages=0;

                if (PaymentStatus.data.Details[0].VehicleGroupID == new BusGrouping().HaiceBsus.ToString())
                {
                    BusImages = Resource.Drawable.haice;
                }
                if (PaymentStatus.data.Details[0].VehicleGroupID == new BusGrouping().sienna.ToString())
                {
                    BusImages = Resource.Drawable.sienna2;
                }
                if (PaymentStatus.data.Details[0].VehicleGroupID == new BusGrouping().Luxury.ToString())
                {
                    BusImages = Resource.Drawable.luxury;
                }
                if (PaymentStatus.data.Details[0].VehicleGroupID == new BusGrouping().SprinterBus.ToString())
                {
                    BusImages = Resource.Drawable.sprinter;
                }
                // NormalBound supplies the width and height of both images, so the 400 by 400
                // given to each LayoutParams constructor is replaced. ksbv and isnksbvv give the
                // two images different side margins.
                var NormalBound = new ClassicGlobalLayout().GlobalDirectWidthAndHeightV1(this, 100, 100);
                var Norm = new ClassicGlobalLayout().GlobalDirectMarginPx(this, new int[] { 0, 0, 0, 0 });
                var ksbv= new ClassicGlobalLayout().GlobalDirectMarginPx(this, new int[] { 10, 5, 50, 5 });
                ImageView Mainpassphotograph = new ImageView(this);
                var LinearParams = new LinearLayout.LayoutParams(400, 400);
                LinearParams.SetMargins(ksbv[0], ksbv[1], ksbv[2], ksbv[3]);
                LinearParams.Width = (NormalBound[0]);
                LinearParams.Height = (NormalBound[1]);
                Mainpassphotograph.LayoutParameters = (LinearParams);
                Mainpassphotograph.Id = 221;
                Mainpassphotograph.SetPadding(Norm[0], Norm[1], Norm[2], Norm[3]);
                Mainpassphotograph.SetImageResource(BusImages);
                Vehicles.AddView(Mainpassphotograph);
                var isnksbvv = new ClassicGlobalLayout().GlobalDirectMarginPx(this, new int[] { 40, 5, 10, 5 });
                 // The second image reuses the variable. It gets no drawable resource because its
                 // content comes from the downloaded bytes.
                 Mainpassphotograph = new ImageView(this);
                 LinearParams = new LinearLayout.LayoutParams(400, 400);
                LinearParams.SetMargins(isnksbvv[0], isnksbvv[1], isnksbvv[2], isnksbvv[3]);
                LinearParams.Width = (NormalBound[0]);
                LinearParams.Height = (NormalBound[1]);
                Mainpassphotograph.LayoutParameters = (LinearParams);
                Mainpassphotograph.Id = 221;
                Mainpassphotograph.SetPadding(Norm[0], Norm[1], Norm[2], Norm[3]);
                Vehicles.AddView(Mainpassphotograph);

                // Hands the second image view and the bytes from DownloadImageAsync to
                // MapOutBitmapImage to fill that view.
                new MapOutBitmapImage(this).GetBitmap(Mainpassphotograph, Byte);

                var PassengerList = new LinearLayout(this);
                PassengerList.BaselineAligned = false;
                PassengerList.SetGravity(GravityFlags.Left);
                // Holds the blue Main Passenger heading. The passenger rows follow in their own
                // section.
                MEssages.AddView(new ViewCreator(this).CreateStandardLinearLayout(PassengerList, Orientation.Vertical, weight: 895603,
                        Width: LinearLayout.LayoutParams.MatchParent,
                        Height: LinearLayout.LayoutParams.WrapContent,
                        Margin: new int[] { 0, 0, 0, 0 },
                        Padding: new int[] { 0, 0, 0, 0 },
                        Backgroundcolor: global::Android.Graphics.Color.Transparent,
                        Resourceid: 0
                        ));
                // Light gray fill used as the background of some detail rows, so neighbouring rows
                // are easier to tell apart.
                global::Android.Graphics.Color Gray = global::Android.Graphics.Color.ParseColor("#efefef");
                PassengerList.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this),
                     Resource_Id: 111,
                     Width: LinearLayout.LayoutParams.MatchParent,
                     Height: LinearLayout.LayoutParams.WrapContent,
                     Margins: new int[] { 10, 5, 10, 5 },
                     TextColor: global::Android.Graphics.Color.Blue,
                     Textsize: 13,
                     backcolor: global::Android.Graphics.Color.Transparent,
                     Padding: new int[] { 0, 0, 0, 0 },
                     Text: "Main Passenger",
                     TextAlignment: TextAlignment.Center,
                     Paint: PaintFlags.AntiAlias | PaintFlags.DevKernText,
                     Gravity: GravityFlags.Left
         ));
                var Passenger = new LinearLayout(this);
                Passenger.BaselineAligned = false;
                Passenger.SetGravity(GravityFlags.Left);
                MEssages.AddView(new ViewCreator(this).CreateStandardLinearLayout(Passenger, Orientation.Vertical, weight: 451,
                        Width: LinearLayout.LayoutParams.MatchParent,
                        Height: LinearLayout.LayoutParams.WrapContent,
                        Margin: new int[] { 0, 0, 0, 0 },
                        Padding: new int[] { 0, 0, 0, 0 },
                        Backgroundcolor: global::Android.Graphics.Color.Transparent,
                        Resourceid: 0
                        ));
                // The passenger rows read ordername, orderemail, phonenumber and ordernumber from
                // the same OrderDetails that supplied the response code.
                Passenger.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this),
                     Resource_Id: 24512,
                     Width: LinearLayout.LayoutParams.MatchParent,
                     Height: LinearLayout.LayoutParams.WrapContent,
                     Margins: new int[] { 10, 5, 10, 5 },
                     TextColor: global::Android.Graphics.Color.Black,
                     Textsize: 12,
                     backcolor: Gray,
                     Padding: new int[] { 0, 0, 0, 0 },
                     Text: "Name : " + PaymentStatus.data.Details[0].OrderDetails.ordername,
                     TextAlignment: TextAlignment.Center,
                     Paint: PaintFlags.AntiAlias | PaintFlags.DevKernText,
                     Gravity: GravityFlags.Left
         ));
                Passenger.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this),
                     Resource_Id: 20012,
                     Width: LinearLayout.LayoutParams.MatchParent,
                     Height: LinearLayout.LayoutParams.WrapContent,
                     Margins: new int[] { 10, 5, 10, 5 },
                     TextColor: global::Android.Graphics.Color.Black,
                     Textsize: 12,
                     backcolor: global::Android.Graphics.Color.Transparent,
                     Padding: new int[] { 0, 0, 0, 0 },
                     Text: "Email Address : " + PaymentStatus.data.Details[0].OrderDetails.orderemail,
                     TextAlignment: TextAlignment.Center,
                     Paint: PaintFlags.AntiAlias | PaintFlags.DevKernText,
                     Gravity: GravityFlags.Left
         ));
                Passenger.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this),
                     Resource_Id: 2912,
                     Width: LinearLayout.LayoutParams.MatchParent,
                     Height: LinearLayout.LayoutParams.WrapContent,
                     Margins: new int[] { 10, 5, 10, 5 },
                     TextColor: global::Android.Graphics.Color.Black,
                     Textsize: 12,
                     backcolor: Gray,
                     Padding: new int[] { 0, 0, 0, 0 },
                     Text: "Phone No : " + PaymentStatus.data.Details[0].OrderDetails.phonenumber,
                     TextAlignment: TextAlignment.Center,
                     Paint: PaintFlags.AntiAlias | PaintFlags.DevKernText,
                     Gravity: GravityFlags.Left
         ));
    Passenger.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this),
     Resource_Id: 2912,
     Width: LinearLayout.LayoutParams.MatchParent,
     Height: LinearLayout.LayoutParams.WrapContent,
     Margins: new int[] { 10, 5, 10, 5 },
     TextColor: global::Android.Graphics.Color.Black,
     Textsize: 12,
     backcolor: global::Android.Graphics.Color.Transparent,
     Padding: new int[] { 0, 0, 0, 0 },
     Text: "Transaction Ref : " + PaymentStatus.data.Details[0].OrderDetails.ordernumber,
     TextAlignment: TextAlignment.Center,
     Paint: PaintFlags.AntiAlias | PaintFlags.DevKernText,
     Gravity: GravityFlags.Left
    ));
                // The booking date text is parsed with DateTime.Parse under the current culture
                // and shown as the full month name, a two-digit day and a four-digit year. Text
                // that cannot be parsed throws, and the whole report is replaced by the general
                // notification.
                Passenger.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this),
                     Resource_Id: 2912,
                     Width: LinearLayout.LayoutParams.MatchParent,
                     Height: LinearLayout.LayoutParams.WrapContent,
                     Margins: new int[] { 10, 5, 10, 5 },
                     TextColor: global::Android.Graphics.Color.Black,
                     Textsize: 12,
                     backcolor: Gray,
                     Padding: new int[] { 0, 0, 0, 0 },
                     Text: "Date Booked : " + DateTime.Parse(PaymentStatus.data.Details[0].OrderDetails.orderticketdate).ToString("MMMM dd, yyyy"),
                     TextAlignment: TextAlignment.Center,
                     Paint: PaintFlags.AntiAlias | PaintFlags.DevKernText,
                     Gravity: GravityFlags.Left
         ));

                // Trip Details heading, followed by one small layout per trip row so each row can
                // have its own background.
                var Trip = new LinearLayout(this);
                Trip.BaselineAligned = false;
                Trip.SetGravity(GravityFlags.Left);
                MEssages.AddView(new ViewCreator(this).CreateStandardLinearLayout(Trip, Orientation.Vertical, weight: 11235,
                        Width: LinearLayout.LayoutParams.MatchParent,
                        Height: LinearLayout.LayoutParams.WrapContent,
                        Margin: new int[] { 0, 0, 0, 0 },
                        Padding: new int[] { 0, 0, 0, 0 },
                        Backgroundcolor: global::Android.Graphics.Color.Transparent,
                        Resourceid: 0
                        ));
                Trip.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this),
                     Resource_Id: 6711,
                     Width: LinearLayout.LayoutParams.MatchParent,
                     Height: LinearLayout.LayoutParams.WrapContent,
                     Margins: new int[] { 0, 8, 0, 8 },
                     TextColor: global::Android.Graphics.Color.Blue,
                     Textsize: 13,
                     backcolor: global::Android.Graphics.Color.Transparent,
                     Padding: new int[] { 10, 5, 10, 5 },
                     Text: "Trip Details",
                     TextAlignment: TextAlignment.Center,
                     Paint: PaintFlags.AntiAlias | PaintFlags.DevKernText,
                     Gravity: GravityFlags.Left
         ));

                var TripList = new LinearLayout(this);
                TripList.BaselineAligned = false;
                TripList.SetGravity(GravityFlags.Left);
                MEssages.AddView(new ViewCreator(this).CreateStandardLinearLayout(TripList, Orientation.Vertical, weight: 117,
                        Width: LinearLayout.LayoutParams.MatchParent,
                        Height: LinearLayout.LayoutParams.WrapContent,
                        Margin: new int[] { 0, 0, 0, 0 },
                        Padding: new int[] { 0, 0, 0, 0 },
                        Backgroundcolor: global::Android.Graphics.Color.Transparent,
                        Resourceid: 0
                        ));
                // Shows the loading office and the destination joined by an arrow.
                TripList.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this),
                     Resource_Id: 111,
                     Width: LinearLayout.LayoutParams.MatchParent,
                     Height: LinearLayout.LayoutParams.WrapContent,
                     Margins: new int[] { 10, 5, 10, 5 },
                     TextColor: global::Android.Graphics.Color.Black,
                     Textsize: 12,
                     backcolor: Gray,
                     Padding: new int[] { 0, 0, 0, 0 },
                     Text: "Terminal & Destination : " + PaymentStatus.data.Details[0].Loading_Office+" -> "+ PaymentStatus.data.Details[0].Destination,
                     TextAlignment: TextAlignment.Center,
                     Paint: PaintFlags.AntiAlias | PaintFlags.DevKernText,
                     Gravity: GravityFlags.Left
         ));

                TripList = new LinearLayout(this);
                TripList.BaselineAligned = false;
                TripList.SetGravity(GravityFlags.Left);
                MEssages.AddView(new ViewCreator(this).CreateStandardLinearLayout(TripList, Orientation.Vertical, weight: 119,
                        Width: LinearLayout.LayoutParams.MatchParent,
                        Height: LinearLayout.LayoutParams.WrapContent,
                        Margin: new int[] { 0, 0, 0, 0 },
                        Padding: new int[] { 0, 0, 0, 0 },
                        Backgroundcolor: global::Android.Graphics.Color.Transparent,
                        Resourceid: 0
                        ));
                TripList.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this),
                     Resource_Id: 1199,
                     Width: LinearLayout.LayoutParams.MatchParent,
                     Height: LinearLayout.LayoutParams.WrapContent,
                     Margins: new int[] { 10, 5, 10, 5 },
                     TextColor: global::Android.Graphics.Color.Black,
                     Textsize: 12,
                     backcolor: global::Android.Graphics.Color.Transparent,
                     Padding: new int[] { 0, 0, 0, 0 },
                     Text: "Trip No : " +PaymentStatus.data.Details[0].TripNo,
                     TextAlignment: TextAlignment.Center,
                     Paint: PaintFlags.AntiAlias | PaintFlags.DevKernText,
                     Gravity: GravityFlags.Left
         ));
                TripList = new LinearLayout(this);
                TripList.BaselineAligned = false;
                TripList.SetGravity(GravityFlags.Left);
                MEssages.AddView(new ViewCreator(this).CreateStandardLinearLayout(TripList, Orientation.Vertical, weight: 118,
                        Width: LinearLayout.LayoutParams.MatchParent,
                        Height: LinearLayout.LayoutParams.WrapContent,
                        Margin: new int[] { 0, 0, 0, 0 },
                        Padding: new int[] { 0, 0, 0, 0 },
                        Backgroundcolor: global::Android.Graphics.Color.Transparent,
                        Resourceid: 0
                        ));
                // Departure_Time is parsed the same way as the booking date. It is shown with the
                // month name, day, year, hour, minute and AM or PM marker.
                TripList.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this),
                     Resource_Id: 111,
                     Width: LinearLayout.LayoutParams.MatchParent,
                     Height: LinearLayout.LayoutParams.WrapContent,
                     Margins: new int[] { 10, 5, 10, 5 },
                     TextColor: global::Android.Graphics.Color.Black,
                     Textsize: 12,
                     backcolor: Gray,
                     Padding: new int[] { 0, 0, 0, 0 },
                     Text: "Departure Date & Time: " +DateTime.Parse(PaymentStatus.data.Details[0].Departure_Time).ToString("MMMM dd, yyyy h:m tt"),
                     TextAlignment: TextAlignment.Center,
                     Paint: PaintFlags.AntiAlias | PaintFlags.DevKernText,
                     Gravity: GravityFlags.Left
         ));
                TripList = new LinearLayout(this);
                TripList.BaselineAligned = false;
                TripList.SetGravity(GravityFlags.Left);
                MEssages.AddView(new ViewCreator(this).CreateStandardLinearLayout(TripList, Orientation.Vertical, weight: 44567,
                        Width: LinearLayout.LayoutParams.MatchParent,
                        Height: LinearLayout.LayoutParams.WrapContent,
                        Margin: new int[] { 0, 0, 0, 0 },
                        Padding: new int[] { 0, 0, 0, 0 },
                        Backgroundcolor: global::Android.Graphics.Color.Transparent,
                        Resourceid: 0
                        ));


                // Chooses singular or plural. A parsed value above 1 gives Seats, and one below 2
                // gives Seat; for example, 3 shows Number Of Seats : 3 and 1 shows Number Of Seat
                // : 1. A value that cannot be parsed as a number throws into the catch.
                String ssb = "";
                if(Double.Parse(PaymentStatus.data.Details[0].OrderDetails.ordertotalseat)>1)
                {
                    ssb= "Number Of Seats : " + PaymentStatus.data.Details[0].OrderDetails.ordertotalseat;
                }else if (Double.Parse(PaymentStatus.data.Details[0].OrderDetails.ordertotalseat) < 2)
                {
                    ssb = "Number Of Seat : " + PaymentStatus.data.Details[0].OrderDetails.ordertotalseat;
                }
                TripList.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this),
                     Resource_Id: 123561,
                     Width: LinearLayout.LayoutParams.MatchParent,
                     Height: LinearLayout.LayoutParams.WrapContent,
                     Margins: new int[] { 10, 5, 10, 5 },
                     TextColor: global::Android.Graphics.Color.Black,
                     Textsize: 12,
                     backcolor: global::Android.Graphics.Color.Transparent,
                     Padding: new int[] { 0, 0, 0, 0 },
                     Text: ssb,
                     TextAlignment: TextAlignment.Center,
                     Paint: PaintFlags.AntiAlias | PaintFlags.DevKernText,
                     Gravity: GravityFlags.Left
         ));
                TripList = new LinearLayout(this);
                TripList.BaselineAligned = false;
                TripList.SetGravity(GravityFlags.Left);
                MEssages.AddView(new ViewCreator(this).CreateStandardLinearLayout(TripList, Orientation.Vertical, weight: 91567,
                        Width: LinearLayout.LayoutParams.MatchParent,
                        Height: LinearLayout.LayoutParams.WrapContent,
                        Margin: new int[] { 0, 0, 0, 0 },
                        Padding: new int[] { 0, 0, 0, 0 },
                        Backgroundcolor: global::Android.Graphics.Color.Transparent,
                        Resourceid: 0
                        ));
                // Amount, discount and total each pass their raw field through
                // UIValidation.DsCurrency and are prefixed with the naira sign.
                TripList.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this),
                     Resource_Id: 123561,
                     Width: LinearLayout.LayoutParams.MatchParent,
                     Height: LinearLayout.LayoutParams.WrapContent,
                     Margins: new int[] { 10, 5, 10, 5 },
                     TextColor: global::Android.Graphics.Color.Black,
                     Textsize: 12,
                     backcolor: global::Android.Graphics.Color.Transparent,
                     Padding: new int[] { 0, 0, 0, 0 },
                     Text: "Amount : ₦" + Validation.Droid.UIValidation.DsCurrency(PaymentStatus.data.Details[0].OrderDetails.fareamount),
                     TextAlignment: TextAlignment.Center,
                     Paint: PaintFlags.AntiAlias | PaintFlags.DevKernText,
                     Gravity: GravityFlags.Left
         ));
                TripList = new LinearLayout(this);
                TripList.BaselineAligned = false;
                TripList.SetGravity(GravityFlags.Left);
                MEssages.AddView(new ViewCreator(this).CreateStandardLinearLayout(TripList, Orientation.Vertical, weight: 451,
                        Width: LinearLayout.LayoutParams.MatchParent,
                        Height: LinearLayout.LayoutParams.WrapContent,
                        Margin: new int[] { 0, 0, 0, 0 },
                        Padding: new int[] { 0, 0, 0, 0 },
                        Backgroundcolor: global::Android.Graphics.Color.Transparent,
                        Resourceid: 0
                        ));
                TripList.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this),
                     Resource_Id: 6789,
                     Width: LinearLayout.LayoutParams.MatchParent,
                     Height: LinearLayout.LayoutParams.WrapContent,
                     Margins: new int[] { 10, 5, 10, 5 },
                     TextColor: global::Android.Graphics.Color.Black,
                     Textsize: 12,
                     backcolor: Gray,
                     Padding: new int[] { 0, 0, 0, 0 },
                     Text: "Discount : ₦" + Validation.Droid.UIValidation.DsCurrency(PaymentStatus.data.Details[0].OrderDetails.offerdiscount),
                     TextAlignment: TextAlignment.Center,
                     Paint: PaintFlags.AntiAlias | PaintFlags.DevKernText,
                     Gravity: GravityFlags.Left
         ));
                TripList = new LinearLayout(this);
                TripList.BaselineAligned = false;
                TripList.SetGravity(GravityFlags.Left);
                MEssages.AddView(new ViewCreator(this).CreateStandardLinearLayout(TripList, Orientation.Vertical, weight: 45811,
                        Width: LinearLayout.LayoutParams.MatchParent,
                        Height: LinearLayout.LayoutParams.WrapContent,
                        Margin: new int[] { 0, 0, 0, 0 },
                        Padding: new int[] { 0, 0, 0, 0 },
                        Backgroundcolor: global::Android.Graphics.Color.Transparent,
                        Resourceid: 0
                        ));
                TripList.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this),
                     Resource_Id: 6789,
                     Width: LinearLayout.LayoutParams.MatchParent,
                     Height: LinearLayout.LayoutParams.WrapContent,
                     Margins: new int[] { 10, 5, 10, 5 },
                     TextColor: global::Android.Graphics.Color.Black,
                     Textsize: 12,
                     backcolor: Gray,
                     Padding: new int[] { 0, 0, 0, 0 },
                     Text: "Total Amount : ₦" + Validation.Droid.UIValidation.DsCurrency(PaymentStatus.data.Details[0].OrderDetails.orderamount),
                     TextAlignment: TextAlignment.Center,
                     Paint: PaintFlags.AntiAlias | PaintFlags.DevKernText,
                     Gravity: GravityFlags.Left
         ));
                // Only now is the result area cleared and the finished scroll view attached. A
                // failure anywhere above therefore leaves the loading panel to be replaced by the
                // catch's notification, never a half-built report.
                LinearLayout.RemoveAllViews();
                LinearLayout.Orientation = Orientation.Vertical;
                LinearLayout.BaselineAligned = false;
                LinearLayout.SetBackgroundColor(global::Android.Graphics.Color.White);
           
                LinearLayout.SetGravity(GravityFlags.Left);

                LinearLayout.AddView(_ScrollView);
               
            }
            catch (Exception)
            {
                // The catch uses the _LinearLayout property rather than the parameter. LoadStatus
                // passes that same property, so both name the one result area.
                AddMessage(_LinearLayout, 1);

            }
        }
        /// <summary>
        /// Loading panel shown while LoadStatus waits: a progress bar with a rotating drawable
        /// background and a Loading Trip Status message. It draws directly, without RunOnUiThread,
        /// so it has to be called on the UI thread, as LoadStatus does before its first await.
        /// </summary>
        void AddProgressBar(LinearLayout _LinearLayout, double Interval)
        {
            try
            {
                var NormalBounds = new ClassicGlobalLayout().GlobalDirectMarginPx(this, new int[] { 16, 8, 15, 8 });
                // Removes the previous panel, including an earlier report or notification, before
                // the bar is added.
                _LinearLayout.RemoveAllViews();
                _LinearLayout.BaselineAligned = false;
                _LinearLayout.SetGravity(GravityFlags.Center);
                _LinearLayout.SetBackgroundColor(global::Android.Graphics.Color.White);
                ProgressBar Connectiontimedouts = new ProgressBar(this);
                _LinearLayout.Orientation = Orientation.Vertical;
                // Bounds sets the bar's width and height, and NormalBoundss its margins, with the
                // top margin built from 86.
                var Bounds = new ClassicGlobalLayout().GlobalLayout(this, 60, 60);

                var NormalBoundss = new ClassicGlobalLayout().GlobalDirectMarginPx(this, new int[] { 20, 86, 20, 0 });
                LinearLayout.LayoutParams LinearParams = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.MatchParent);
                LinearParams.Width = Bounds[0];
                LinearParams.Height = Bounds[1];
                LinearParams.SetMargins(NormalBoundss[0], NormalBoundss[1], NormalBoundss[2], NormalBoundss[3]);
                Connectiontimedouts.Id = 67843;
                Connectiontimedouts.LayoutParameters = LinearParams;
                Connectiontimedouts.SetBackgroundResource(Resource.Drawable.progressbarrotation);

                _LinearLayout.AddView(Connectiontimedouts);
                Connectiontimedouts.Animate();
                _LinearLayout.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this),
                     Resource_Id: 7883,
                     Width: LinearLayout.LayoutParams.MatchParent,
                     Height: LinearLayout.LayoutParams.WrapContent,
                     Margins: new int[] { 0, 0, 0, 0 },
                     TextColor: global::Android.Graphics.Color.LightGray,
                     Textsize: 16,
                     backcolor: global::Android.Graphics.Color.Transparent,
                     Padding: new int[] { 20, 5, 20, 5 },
                     Text: "Loading Trip Status Please wait...." ,
                     TextAlignment: TextAlignment.Center,
                     Paint: PaintFlags.LinearText,
                     Gravity: GravityFlags.Center
         ));




            }
            catch (Exception red)
            {
            }
        }

        /// <summary>
        /// Notification panel that shows text supplied by the caller. SearchClick uses it when no
        /// reference code is given or the search fails. Unlike the other notification panels, its
        /// Try again button calls CreateInterface, which rebuilds the whole screen and records a
        /// new result area instead of leaving the activity.
        /// </summary>
        void Messaging(LinearLayout _LinearLayout, string value)
        {
            try
            {
                RunOnUiThread(() =>
                {
                    _LinearLayout.RemoveAllViews();
                    _LinearLayout.Orientation = Orientation.Vertical;
                    _LinearLayout.SetBackgroundColor(global::Android.Graphics.Color.White);
                    _LinearLayout.BaselineAligned = false;
                    _LinearLayout.SetGravity(GravityFlags.Center);
                    var Bounds = new ClassicGlobalLayout().GlobalLayout(this, 60, 60);
                    var NormalBounds = new ClassicGlobalLayout().GlobalDirectMarginPx(this, new int[] { 20, 35, 20, 5 });
                    var uhv = new ClassicGlobalLayout().GlobalDirectMarginPx(this, new int[] { 0, 0, 0, 0 });

                    _LinearLayout.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this),
                            Resource_Id: 3,
                            Width: LinearLayout.LayoutParams.MatchParent,
                            Height: LinearLayout.LayoutParams.WrapContent,
                            Margins: new int[] { 0, NormalBounds[1], 0, 0 },
                            TextColor: global::Android.Graphics.Color.Black,
                            Textsize: 24,
                            backcolor: global::Android.Graphics.Color.Transparent,
                            Padding: new int[] { 20, 15, 20, 5 },
                            Text: "Notification",
                            TextAlignment: TextAlignment.Center,
                            Paint: PaintFlags.LinearText,
                            Gravity: GravityFlags.Center
                ));
                    _LinearLayout.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this),
                         Resource_Id: 3,
                         Width: LinearLayout.LayoutParams.MatchParent,
                         Height: LinearLayout.LayoutParams.WrapContent,
                         Margins: new int[] { 0, 0, 0, 0 },
                         TextColor: global::Android.Graphics.Color.Gray,
                         Textsize: 12,
                         backcolor: global::Android.Graphics.Color.Transparent,
                         Padding: new int[] { 20, 10, 20, 28 },
                         Text: value,
                         TextAlignment: TextAlignment.Center,
                         Paint: PaintFlags.LinearText,
                         Gravity: GravityFlags.Center
             ));


                    GradientDrawable MainLoginBorder = new GradientDrawable();



                    MainLoginBorder.SetColor((int)global::Android.Graphics.Color.White);

                    MainLoginBorder.SetStroke(1, global::Android.Graphics.Color.LightGray);

                    MainLoginBorder = new GradientDrawable();
                    MainLoginBorder.SetColor(global::Android.Graphics.Color.LightGray);
                    //set border width and color
                    MainLoginBorder.SetStroke(1, global::Android.Graphics.Color.Gray);

                    //set border radius
                    MainLoginBorder.SetCornerRadius(3);
                    MainLoginBorder.SetShape(ShapeType.Rectangle);
                    Button LoginButton = new Button(this);
                    _LinearLayout.AddView(new ButtonCreator(this).CreateSubStandardButton(LoginButton, Resource_Id: 9, Width: LinearLayout.LayoutParams.WrapContent,
                                                Height: LinearLayout.LayoutParams.WrapContent,
                                                Margins: new int[] { 20, 23, 20, 40 },
                                                Padding: new int[] { 20, 9, 20, 9 },
                                                Text: "Try again",
                                                 Textsize: 15,
                                                 TextColor: global::Android.Graphics.Color.Black,
                                                BackGroundColor: global::Android.Graphics.Color.Blue,
                                                Right: 0
                                                ));
                    LoginButton.Background = MainLoginBorder;

                    LoginButton.Click += (s, e) =>
                    {

                        // CreateInterface empties this result area first and then sets a new
                        // content view. The user comes back to a search screen with a new, empty
                        // reference field.
                        CreateInterface();
                    };


                });
            }
            catch (Exception)
            {
            }
        }


        #endregion Void


        #region Activity Override
        /// <summary>
        /// Every StartActivity call on this activity, including the one in AddWifi, is followed by
        /// the enter transition. OverridePendingTransition has to come right after starting an
        /// activity or finishing, which is why it follows the base call.
        /// </summary>
        public override void StartActivity(Intent intent)
        {
            base.StartActivity(intent);
            OverridePendingTransitionEnter();
        }

        /// <summary>
        /// Applies the exit transition right after the base Finish.
        /// </summary>
        public override void Finish()
        {
            base.Finish();
            OverridePendingTransitionExit();
        }

        /// <summary>
        /// Used when the system back action reaches this activity. The handlers in this class call
        /// base.OnBackPressed directly and so bypass this override and its transition.
        /// </summary>
        public override void OnBackPressed()
        {
            base.OnBackPressed();
            OverridePendingTransitionExit();
        }
        /// <summary>
        /// Both transition helpers pass the same slide-in-right and slide-out-left pair, so
        /// entering and leaving animate the same way.
        /// </summary>
        protected void OverridePendingTransitionEnter()
        {
            OverridePendingTransition(Resource.Animation.slide_in_right, Resource.Animation.slide_out_left);
        }

        protected void OverridePendingTransitionExit()
        {
            OverridePendingTransition(Resource.Animation.slide_in_right, Resource.Animation.slide_out_left);
        }
        #endregion

    }

}
