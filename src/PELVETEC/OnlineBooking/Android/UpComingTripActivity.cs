/*
 * Builds, entirely in code, a portrait screen where the user picks a state, a departing terminal,
 * a destination terminal and a travel date, then stores them as an upcoming trip. The pickers form
 * a cascade: choosing a state fills the departure list, and choosing a departure fills the
 * destination list. Each step clears the fields and lists below it. Each list comes from the
 * shared UIValidation.AllTerminalsAndRouteModels data when that is loaded and non-empty, and
 * otherwise from a web request through ProvideMainBookingDetails behind a progress dialog. Every
 * input EditText shows a label in Text and keeps the chosen item's Id in PrivateImeOptions, and
 * SaveTrip requires both before handing the values to UIValidation.SaveUpcomingTrip.
 */
using System;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;

using static Android.Widget.TextView;

using Android.Graphics;
using Android.Views.Animations;
using DialogBox.Droid;
using DialogPicker.Droid;
using ObjectEvents.Droid;
using System.Collections.Generic;
using System.Linq;
using Model.Droid;
using ApiServiceModel.Shared;
using System.Net.Http;
using ApiServices.Droid;
using Validation.Droid;
using static Android.Views.View;
using Android.OS.Storage;
using Android.Text;
using Validating.Droid;
using DeviceInterface.Droid;
using InterfaceCreator.Droid;

namespace PELVETEC.OnlineBooking.Android
{
    /// <summary>
    /// The listed configuration changes are handled by the activity itself, so rotating the device,
    /// sliding out a keyboard or a navigation change does not recreate it and wipe the picked
    /// values. The screen is also locked to portrait.
    /// </summary>
    [Activity(ConfigurationChanges = global::Android.Content.PM.ConfigChanges.Orientation | global::Android.Content.PM.ConfigChanges.ScreenSize | global::Android.Content.PM.ConfigChanges.Keyboard | global::Android.Content.PM.ConfigChanges.KeyboardHidden | global::Android.Content.PM.ConfigChanges.Navigation, Icon = "@drawable/Icon", Theme = "@style/Themes_ActionBarResize", ScreenOrientation = global::Android.Content.PM.ScreenOrientation.Portrait)]
    public class UpComingTripActivity : Activity
    {
        global::Android.Graphics.Color Linecolor = global::Android.Graphics.Color.ParseColor("#efefef");
        /// <summary>
        /// Brand colour used for the header background, the input text, the hints and the Save
        /// button fill.
        /// </summary>
        global::Android.Graphics.Color Textcolor = global::Android.Graphics.Color.ParseColor("#084698");
        /// <summary>
        /// Supplies the endpoint URLs passed to _MainService for states, departure terminals and
        /// destination terminals.
        /// </summary>
        ApiClientDevelopmentSettingsUrl url = new ApiClientDevelopmentSettingsUrl();
        /// <summary>
        /// Ticket entries; this list is cleared alongside the other picker lists whenever an
        /// upstream field changes.
        /// </summary>
        List<ItemPickModel> _ItemPickModel = new List<ItemPickModel>();
        /// <summary>
        /// Choices for the State picker, filled by LoadState; Id holds the state id as a string and
        /// Name holds the label.
        /// </summary>
        List<ItemPickModel> _StateItemPickModel = new List<ItemPickModel>();
        /// <summary>
        /// Choices for the departing terminal picker, filled by LoadDeparture for the state id
        /// currently stored in State.PrivateImeOptions.
        /// </summary>
        List<ItemPickModel> _DeparturePickModel = new List<ItemPickModel>();
        /// <summary>
        /// Choices for the destination picker, filled by LoadDestination for the departure id
        /// currently stored in Departure.PrivateImeOptions.
        /// </summary>
        List<ItemPickModel> _DestinationPickModel = new List<ItemPickModel>();

        /// <summary>
        /// Holds the last date picker shown by DateTouch_Event.
        /// </summary>
        DatePickerFragment frag;
        /// <summary>
        /// The four inputs. Text carries the visible label and PrivateImeOptions carries the
        /// selected Id; for Date it carries the same date string. Other methods read the id from
        /// PrivateImeOptions instead of parsing the label.
        /// </summary>
        global::Android.Widget.EditText Departure, Destination, Date, State;
        /// <summary>
        /// Performs the network fetches when the cached route data is missing. It must be assigned
        /// before CreateInterface runs, because LoadState may use it straight away.
        /// </summary>
        ApiServices.Droid.ProvideMainBookingDetails _MainService;
        DeviceScreen _DeviceInterface;
        SingleViewDialogBox _SingleViewDialogBox;
        public override void OnLowMemory()
        {
            base.OnLowMemory();
        }
        protected override void OnDestroy()
        {
            base.OnDestroy();
        }

        /// <summary>
        /// Order matters here. The booking settings loaders run and _MainService is created before
        /// CreateInterface, because CreateInterface ends in CreateEditFeild. That calls LoadState,
        /// which may read the shared route data or call _MainService at once.
        /// </summary>
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            _DeviceInterface = new DeviceScreen(this);
            new BookingSettingReady(this).LoadBookingReady();
            new LoadSettings(this).LoadBookingTrips();
            _SingleViewDialogBox = new SingleViewDialogBox(this, false);
            _MainService = new ProvideMainBookingDetails(this);
            CreateInterface();
        }
        /// <summary>
        /// Builds the view tree ContainerLayout → HeadLayout (back button and title) and
        /// ContainerLayout → ScrollView → _LayersLayout. It sets that tree as the content view and
        /// then lets CreateEditFeild fill _LayersLayout with the inputs.
        /// </summary>
        public void CreateInterface()
        {
            try
            {
                LinearLayout HeadLayout = new LinearLayout(this), _LayersLayout = new LinearLayout(this), ContainerLayout;
                ImageButton BackIconBtn;
                //------------------------------------------HEADER----------------------------------------
                HeadLayout = new LinearLayout(this);
                _LayersLayout = new LinearLayout(this);
                ContainerLayout = new LinearLayout(this);
                // ContainerLayout is the root view; its top padding and Textcolor background sit
                // behind the header.
                new ViewCreator(this).CreateStandardLinearLayout(ContainerLayout, orientation: global::Android.Widget.Orientation.Vertical, id: 1, width: ViewGroup.LayoutParams.MatchParent, height: ViewGroup.LayoutParams.MatchParent, margin: new[] { 0, 0, 0, 0 }, padding: new[] { 0, 22, 0, 0 }, color: Textcolor, weight: 0);
                ContainerLayout.AddView(new ViewCreator(this).CreateStandardLinearLayout(HeadLayout, orientation: global::Android.Widget.Orientation.Horizontal, id: 1, width: ViewGroup.LayoutParams.MatchParent, height: ViewGroup.LayoutParams.WrapContent, margin: new[] { 0, 0, 0, 0 }, padding: new[] { 0, 15, 0, 25 }, color: Textcolor, weight: 0));
                HeadLayout.SetBackgroundResource(Resource.Mipmap.headerBackground);
                BackIconBtn = new ImageButton(this);
                PELVETECTheme.ButtonBackAnimation(BackIconBtn);
                // Back button on the left of the header; its Touch and Click events are wired to
                // Back_btn further down.
                HeadLayout.AddView(new ButtonCreator(this).CreateSubStandardImageButtonV1(BackIconBtn, 2, ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent, new[] { 0, 0, 0, 0 }, new[] { 20, 8, 20, 8 }, "", 1, Color.Transparent, Color.Transparent, 0, Resource.Drawable.scarletBackIcon));
                // Header title text, white on a transparent background so the header image set
                // above shows through.
                HeadLayout.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this), 3, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, new[] { 0, 0, 0, 0 }, new[] { 18, 8, BackIconBtn.LayoutParameters.Width, 8 }, Textcolor : Color.White, TextSize:19, color:Color.Transparent, Weight : 0, "UPCOMING TRIP", TextAlignment : global::Android.Views.TextAlignment.Gravity, paint : PaintFlags.LinearText, gravity : GravityFlags.Left));

                //---------------------------------------------INPUT-------------------------------------------
                new Validation.Droid.ClassicGlobalLayout().GlobalLayout(this, 100, 350);
                // Wrapping the inputs in a ScrollView lets the form scroll when it is taller than
                // the visible area.
                ScrollView vscroll_1 = new ScrollView(this);
                LinearLayout.LayoutParams param = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
                param.Height = global::Android.Views.ViewGroup.LayoutParams.MatchParent;
                param.Width = global::Android.Views.ViewGroup.LayoutParams.MatchParent;
                (param as ViewGroup.MarginLayoutParams).SetMargins(0, 0, 0, 0);
                vscroll_1.LayoutParameters = param;
                vscroll_1.Id = 4;
                vscroll_1.SetBackgroundColor(global::Android.Graphics.Color.White);
                vscroll_1.ScrollBy(0, 0);
                vscroll_1.ScrollTo(0, 0);
                vscroll_1.ScrollBarStyle = global::Android.Views.ScrollbarStyles.InsideOverlay;
                ContainerLayout.AddView(vscroll_1);
                // _LayersLayout is the vertical column that CreateEditFeild fills; it wraps its
                // content height so the ScrollView has something to scroll.
                vscroll_1.AddView(new ViewCreator(this).CreateStandardLinearLayout(_LayersLayout, orientation: global::Android.Widget.Orientation.Vertical, id: 4, width: ViewGroup.LayoutParams.MatchParent, height: ViewGroup.LayoutParams.WrapContent, margin: new[] { 0, 0, 0, 0 }, padding: new[] { 0, 0, 0, 10 }, color: global::Android.Graphics.Color.White, weight: 0));

                BackIconBtn.Focusable = false;
                BackIconBtn.Touch += Back_btn;
                BackIconBtn.Click += Back_btn;
                // The content view is set before CreateEditFeild runs, so the input rows are added
                // to a layout that is already attached.
                SetContentView(ContainerLayout);
                CreateEditFeild(_LayersLayout);
            }
            catch (Exception ex)
            {
                var message = ex.Message;
            }
        }
        /// <summary>
        /// Adds one row per input (State, Departure, Destination, Date) and a row for the Save
        /// button to the given layout. It wires each input's Click to its picker handler, loads the
        /// state list and sets Date to tomorrow as its default.
        /// </summary>
        void CreateEditFeild(LinearLayout LinearLayout)
        {
            try
            {
                int fontsize = 30, screenWidth;

                screenWidth = new Validation.Droid.ClassicGlobalLayout().GlobalLayout(this, 100, 30)[1];

                fontsize = 16;
                State = new EditText(this);
                Departure = new EditText(this);
                Destination = new EditText(this);
                Date = new EditText(this);
                Button button = new Button(this);

                GradientDrawable gradientDrawable_ = new GradientDrawable();
                gradientDrawable_.SetColor(global::Android.Graphics.Color.White);
                gradientDrawable_.SetStroke(3, Color.LightGray);
                gradientDrawable_.SetCornerRadius(6);
                gradientDrawable_.SetShape(ShapeType.Rectangle);
                // An empty TextView placed above the first input row.
                LinearLayout.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this), 3, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent, new[] { 0, 0, 0, 0 }, new[] { 15, 0, 15, 0 }, Textcolor: Color.Gray, TextSize: 18, color: Color.Transparent, Weight: 0, "", TextAlignment: global::Android.Views.TextAlignment.Gravity, paint: PaintFlags.LinearText, gravity: GravityFlags.Center));
                //**********************************************************************************

                LinearLayout stateLine = new LinearLayout(this) { BaselineAligned = false };
                stateLine.SetGravity(GravityFlags.Left);
                // Each input sits in its own vertical row layout; the State row has a larger top
                // margin than the rows after it.
                LinearLayout.AddView(new ViewCreator(this).CreateStandardLinearLayout(stateLine, orientation: global::Android.Widget.Orientation.Vertical, id: 11, width: ViewGroup.LayoutParams.MatchParent, height: ViewGroup.LayoutParams.WrapContent, margin: new[] { 15, 40, 15, 10 }, padding: new[] { 0, 0, 0, 0 }, color: Color.Transparent, weight: 0));

                // The hint "Select State" shows until a state is picked. The label written on a
                // pick ends in "  State" (two spaces).
                stateLine.AddView(new InputTextCreator(this).SetInputText(State, 7654, new[] { ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent }, new[] { 0, 3, 0, 0 }, "", global::Android.Views.TextAlignment.TextStart, Textcolor: Textcolor, Fsize: fontsize, new[] { 10, 13, 10, 13 }, new[] { ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent }, false, color: Color.Transparent, TextSize: fontsize, Hint: "Select State", HintTextColor: Textcolor, MaxLines: 1, MinLines: 14, BackGroundColor: Color.Transparent, Style: TypefaceStyle.Normal, SecondaryColor: Color.Transparent, BackIconColor: Color.Transparent));
                // InputType and the background are assigned after SetInputText, so they take the
                // place of whatever the creator set on the field.
                State.InputType = new UIValidation().NoSuggestions();
                State.SetBackgroundResource(Resource.Drawable.EditTextTheme);
                //**********************************************************************************
                LinearLayout DepartureLine = new LinearLayout(this) { BaselineAligned = false };
                DepartureLine.SetGravity(GravityFlags.Left);
                LinearLayout.AddView(new ViewCreator(this).CreateStandardLinearLayout(DepartureLine, orientation: global::Android.Widget.Orientation.Vertical, id: 12, width: ViewGroup.LayoutParams.MatchParent, height: ViewGroup.LayoutParams.WrapContent, margin: new[] { 15, 5, 15, 10 }, padding: new[] { 0, 0, 0, 0 }, color: Color.Transparent, weight: 0));

                // Departure input; its label after a pick ends in "  Terminal" (two spaces).
                DepartureLine.AddView(new InputTextCreator(this).SetInputText(Departure, 7654, new[] { ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent }, new[] { 0, 3, 0, 0 }, "", global::Android.Views.TextAlignment.TextStart, Textcolor: Textcolor, Fsize: fontsize, new[] { 10, 13, 10, 13 }, new[] { ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent }, false, color: Color.Transparent, TextSize: fontsize, Hint: "Select Terminal", HintTextColor: Textcolor, MaxLines: 1, MinLines: 14, BackGroundColor: Color.Transparent, Style: TypefaceStyle.Normal, SecondaryColor: Color.Transparent, BackIconColor: Color.Transparent));
                Departure.InputType = new UIValidation().NoSuggestions();
                Departure.SetBackgroundResource(Resource.Drawable.EditTextTheme);

                //**********************************************************************************
                LinearLayout DestinationLine = new LinearLayout(this) { BaselineAligned = false };
                DestinationLine.SetGravity(GravityFlags.Left);
                LinearLayout.AddView(new ViewCreator(this).CreateStandardLinearLayout(DestinationLine, orientation: global::Android.Widget.Orientation.Vertical, id: 13, width: ViewGroup.LayoutParams.MatchParent, height: ViewGroup.LayoutParams.WrapContent, margin: new[] { 15, 5, 15, 10 }, padding: new[] { 0, 0, 0, 0 }, color: Color.Transparent, weight: 0));

                // Destination input; its label after a pick ends in " Terminal" with a single
                // space, which is the word SaveTrip looks for.
                DestinationLine.AddView(new InputTextCreator(this).SetInputText(Destination, 7654, new[] { ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent }, new[] { 0, 3, 0, 0 }, "", global::Android.Views.TextAlignment.TextStart, Textcolor: Textcolor, Fsize: fontsize, new[] { 10, 13, 10, 13 }, new[] { ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent }, false, color: Color.Transparent, TextSize: fontsize, Hint: "Select Destination", HintTextColor: Textcolor, MaxLines: 1, MinLines: 14, BackGroundColor: Color.Transparent, Style: TypefaceStyle.Normal, SecondaryColor: Color.Transparent, BackIconColor: Color.Transparent));
                Destination.InputType = new UIValidation().NoSuggestions();
                Destination.SetBackgroundResource(Resource.Drawable.EditTextTheme);

                LinearLayout DateLine = new LinearLayout(this) { BaselineAligned = false };
                DateLine.SetGravity(GravityFlags.Left);
                LinearLayout.AddView(new ViewCreator(this).CreateStandardLinearLayout(DateLine, orientation: global::Android.Widget.Orientation.Vertical, id: 13, width: ViewGroup.LayoutParams.MatchParent, height: ViewGroup.LayoutParams.WrapContent, margin: new[] { 15, 5, 15, 10 }, padding: new[] { 0, 0, 0, 0 }, color: Color.Transparent, weight: 0));

                // Date input; it is filled with tomorrow's date further below and changed only
                // through the date picker.
                DateLine.AddView(new InputTextCreator(this).SetInputText(Date, 7654, new[] { ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent }, new[] { 0, 3, 0, 0 }, "", global::Android.Views.TextAlignment.TextStart, Textcolor: Textcolor, Fsize: fontsize, new[] { 10, 13, 10, 13 }, new[] { ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent }, false, color: Color.Transparent, TextSize: fontsize, Hint: "Select Date", HintTextColor: Textcolor, MaxLines: 1, MinLines: 14, BackGroundColor: Color.Transparent, Style: TypefaceStyle.Normal, SecondaryColor: Color.Transparent, BackIconColor: Color.Transparent));
                Date.InputType = new UIValidation().NoSuggestions();
                Date.SetBackgroundResource(Resource.Drawable.EditTextTheme);


                LinearLayout cardLine = new LinearLayout(this) { BaselineAligned = false };
                cardLine.SetGravity(GravityFlags.Left);
                // Row holding the Save button, with a larger top margin than the input rows.
                LinearLayout.AddView(new ViewCreator(this).CreateStandardLinearLayout(cardLine, orientation: global::Android.Widget.Orientation.Vertical, id: 13, width: ViewGroup.LayoutParams.MatchParent, height: ViewGroup.LayoutParams.WrapContent, margin: new[] { 10, 33, 10, 10 }, padding: new[] { 0, 0, 0, 0 }, color: Color.Transparent, weight: 0));


                int[] margin = new int[] { 10, 5, 10, 5 };
                // The margin array goes through GlobalDirectMarginPx before use, so the values
                // applied to buttonParam are the converted ones, not the raw 10/5/10/5.
                margin = new Validation.Droid.ClassicGlobalLayout().GlobalDirectMarginPx(this, margin);
                LinearLayout.LayoutParams buttonParam = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
                buttonParam.Height = ViewGroup.LayoutParams.WrapContent;
                buttonParam.Width = ViewGroup.LayoutParams.MatchParent;
                (buttonParam as ViewGroup.MarginLayoutParams).SetMargins(margin[0], margin[1], margin[2], margin[3]);
                // A second drawable, rounded and filled with Textcolor, is built here for the Save
                // button's background.
                gradientDrawable_ = new GradientDrawable();
                gradientDrawable_.SetColor(Textcolor);
                gradientDrawable_.SetStroke(0, Textcolor);
                gradientDrawable_.SetCornerRadius(60);
                Button bookBtn = new Button(this);
                cardLine.AddView(new ButtonCreator(this).CreateSubStandardButton(bookBtn, id: 9, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, new[] { 0, 10, 0, 0 }, new[] { 10, 10, 10, 10 }, "Save", 16, Color.White,Color.Transparent, 0));
                // Background and LayoutParameters are assigned after CreateSubStandardButton, so
                // they take the place of whatever that creator set.
                bookBtn.Background = gradientDrawable_;
                bookBtn.Visibility = ViewStates.Visible;

                // Save runs SaveTrip, which checks all four inputs before storing anything.
                bookBtn.Click += SaveTrip;
                bookBtn.LayoutParameters = buttonParam;
                
                Departure.Click += DepartureTouch_Event;
                // State is made non-focusable so tapping it raises Click and opens the picker,
                // rather than taking text focus for typing.
                State.Focusable = false;
                State.Click += StateTouch_Event;
                Destination.Click += DestinationTouch_Event;
                Date.Click += DateTouch_Event;
                // LoadState resets every field, including Date, so it runs before Date gets its
                // default value below.
                LoadState();
                // The default date is tomorrow, written in "MMMM dd, yyyy" form to both Text and
                // PrivateImeOptions. Both are written because SaveTrip parses both and rejects the
                // save if either fails to parse.
                Date.Text = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");
                Date.PrivateImeOptions = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");
                // Stores this activity in a static member of UIValidateAlert for that helper to
                // use.
                UIValidateAlert.AtivityServices = this;
            }catch(Exception ex)
            {
                string msg = ex.Message;
            }
        }
        /// <summary>
        /// Opens a date picker seeded with the date in the tapped field and with the settings'
        /// StartDate. The callback accepts only dates from tomorrow onward; otherwise it restores
        /// tomorrow's date and shows a notice.
        /// </summary>
        public void DateTouch_Event(object sender, System.EventArgs e)
        {
            try
            {
               EditText _EditText = sender as EditText;
                frag = DatePickerFragment.NewInstance(delegate (DateTime time)
                {
                    DateTime currentTime = DateTime.Now.Date;
                    // The time of day is dropped so the comparison below works by calendar day
                    // only.
                    time = time.Date;
                    DateTime LoadTime = DateTime.Parse(time.ToLongDateString());
                // With today as day D, a pick of D+1 or later passes and a pick of D or earlier
                // fails. For example, picking D itself gives LoadTime.Date == D, which is below
                // D+1, so the else branch runs.
                if (LoadTime.Date >= currentTime.AddDays(1) && LoadTime.Date > currentTime)
                {
                    // Accepted dates are written with ToLongDateString, so the text can differ
                    // from the "MMMM dd, yyyy" default; SaveTrip parses it with DateTime.TryParse
                    // either way.
                    _EditText.Text = time.ToLongDateString();
                    _EditText.PrivateImeOptions = time.ToLongDateString();
                }
                else
                {
                    _EditText.Text = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");
                    _EditText.PrivateImeOptions = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");

                    // The notice appears after the field has already been reset to tomorrow's
                    // date.
                    ClassicSingleAlert SingleAlert = new ClassicSingleAlert(this);
                    SingleAlert.Propertices("Notification", "Upcoming trips date are not cannot be your previous or current date.", "Close", null);
                    SingleAlert.PresentClassicDoubleAlert();
                }
                }, 1d, DateTime.Parse(Validation.Droid.UIValidation.Settings.data.StartDate), DateTime.Parse(_EditText.Text));
                frag.Show(FragmentManager, DatePickerFragment.TAG);
            }
            catch (Exception ex)
            {
                ToastAlert.Load(this, "Error has occour. try again.", ToastLength.Long, true, Resource.Drawable.errorIcon);
            }
        }
        /// <summary>
        /// Handles a tap on State. It first clears Departure and Destination and resets Date, then
        /// shows the state list. When that list is empty it clears everything and calls LoadState,
        /// so the list is filled for a later tap.
        /// </summary>
        public void StateTouch_Event(object sender, System.EventArgs e)
        {
            try
            {
                EditText _EditText = sender as EditText;
                Departure.Text = "";
                Departure.PrivateImeOptions = "";
                Date.Text = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");
                Date.PrivateImeOptions = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");
                Destination.Text = "";
                Destination.PrivateImeOptions = "";
                // _StateItemPickModel is empty when LoadState has not yet added states, or after
                // DepartureTouch_Event or DestinationTouch_Event cleared it.
                if (_StateItemPickModel.Count > 0)
                {
                    ItemPicker statePicker = new ItemPicker(this, "DEPARTING STATES");
                    statePicker.SetPickerItems(_StateItemPickModel);
                    try
                    {
                        statePicker.PresentPicker();
                        statePicker.PickerPickItem += delegate (object s, EventArgs ee)
                        {

                            // The label gets the suffix "  State" and the id goes to
                            // PrivateImeOptions. For example, item { Id "7", Name "North" } gives
                            // Text "North  State" and PrivateImeOptions "7".
                            _EditText.Text = statePicker.ItemPick.Name+"  State";
                            _EditText.PrivateImeOptions = statePicker.ItemPick.Id;
                            // LoadDeparture runs only after the id is stored, because it reads
                            // State.PrivateImeOptions to choose the terminals.
                            LoadDeparture();

                        };
                        statePicker.ClosePicker += delegate (object s, EventArgs ee)
                        {
                            _EditText.Text = _EditText.Text;
                            _EditText.PrivateImeOptions = _EditText.PrivateImeOptions;

                        };
                    }
                    catch (Exception ex)
                    {
                        string message = ex.Message;
                    }
                }
                else
                {
                    // With no states to offer, every field and list is reset and LoadState fetches
                    // the states again, so the picker can open on the next tap.
                    State.Text = "";
                    State.PrivateImeOptions = "";
                    Departure.Text = "";
                    Departure.PrivateImeOptions = "";
                    Date.Text = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");
                    Date.PrivateImeOptions = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");
                    Destination.Text = "";
                    Destination.PrivateImeOptions = "";
                    _StateItemPickModel.Clear();
                    _DeparturePickModel.Clear();
                    _DestinationPickModel.Clear();
                    _StateItemPickModel.Clear();
                    LoadState();

                }
            }
            catch (Exception ex)
            {

            }

        }
        /// <summary>
        /// Handles a tap on Departure. It shows the terminals loaded for the chosen state and, on a
        /// pick, stores the terminal id and calls LoadDestination.
        /// </summary>
        public void DepartureTouch_Event(object sender, System.EventArgs e)
        {
            try
            {
                EditText _EditText = sender as EditText;
                if (_DeparturePickModel.Count > 0)
                {
                    ItemPicker DeparturePicker = new ItemPicker(this, "DEPARTING TERMINALS");
                    DeparturePicker.SetPickerItems(_DeparturePickModel);
                    // A new departure makes any chosen destination and date stale, so both are
                    // reset before the picker opens.
                    Date.Text = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");
                    Date.PrivateImeOptions = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");
                    Destination.Text = "";
                    Destination.PrivateImeOptions = "";
                    try
                    {
                        DeparturePicker.PresentPicker();
                        DeparturePicker.PickerPickItem += delegate (object s, EventArgs ee)
                        {

                            // For example, item { Id "3", Name "Central" } gives Text "Central
                            // Terminal" and PrivateImeOptions "3". LoadDestination then uses "3"
                            // to find destinations.
                            _EditText.Text = DeparturePicker.ItemPick.Name + "  Terminal";
                            _EditText.PrivateImeOptions = DeparturePicker.ItemPick.Id;
                            LoadDestination();
                        };
                        DeparturePicker.ClosePicker += delegate (object s, EventArgs ee)
                        {
                            _EditText.Text = _EditText.Text;
                            _EditText.PrivateImeOptions = _EditText.PrivateImeOptions;

                        };
                    }
                    catch (Exception ex)
                    {
                        string message = ex.Message;
                    }
                }
                else
                {
                    // With no terminals loaded, the whole form is reset and a toast asks for a
                    // state. Clearing _StateItemPickModel here means the next State tap takes its
                    // empty branch and reloads the states through LoadState.
                    State.Text = "";
                    State.PrivateImeOptions = "";
                    Departure.Text = "";
                    Departure.PrivateImeOptions = "";
                    Date.Text = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");
                    Date.PrivateImeOptions = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");
                    Destination.Text = "";
                    Destination.PrivateImeOptions = "";
                    _DeparturePickModel.Clear();
                    _DestinationPickModel.Clear();
                    _StateItemPickModel.Clear();
                    ToastAlert.Load(this, "Select state to load Departure Terminals.", ToastLength.Long, true, Resource.Drawable.errorIcon);

                }
            }
            catch (Exception ex)
            {

            }

        }
        /// <summary>
        /// Handles a tap on Destination. It shows destinations for the chosen departure and, on a
        /// pick, stores the id and continues only when both label and id are set.
        /// </summary>
        public void DestinationTouch_Event(object sender, System.EventArgs e)
        {
            try
            {
                EditText _EditText = sender as EditText;
                if (_DestinationPickModel.Count > 0)
                {
                    ItemPicker DestinationPicker = new ItemPicker(this, "DESTINATION");
                    DestinationPicker.SetPickerItems(_DestinationPickModel);
                    Date.Text = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");
                    Date.PrivateImeOptions = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");
                    try
                    {
                        DestinationPicker.PresentPicker();
                        DestinationPicker.PickerPickItem += delegate (object s, EventArgs ee)
                        {

                            // A single space is used before "Terminal" here, unlike the two used
                            // for Departure; SaveTrip only checks that "Terminal" appears.
                            _EditText.Text = DestinationPicker.ItemPick.Name + " Terminal";
                            _EditText.PrivateImeOptions = DestinationPicker.ItemPick.Id;
                            // Both label and id must be non-empty to proceed; otherwise the
                            // Destination field is cleared, so SaveTrip's checks will fail.
                            if(!string.IsNullOrEmpty(_EditText.Text) && !string.IsNullOrEmpty(_EditText.PrivateImeOptions))
                            {
                                LoadTickets();
                            }
                            else
                            {
                                Destination.Text = "";
                                Destination.PrivateImeOptions = "";
                            }

                        };
                        DestinationPicker.ClosePicker += delegate (object s, EventArgs ee)
                        {
                            _EditText.Text = _EditText.Text;
                            _EditText.PrivateImeOptions = _EditText.PrivateImeOptions;

                        };
                    }
                    catch (Exception ex)
                    {
                        string message = ex.Message;
                    }
                }
                else
                {
                    // With an empty destination list, Destination and Date are reset and all three
                    // picker lists are cleared. The State and Departure labels stay as they were.
                    Date.Text = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");
                    Date.PrivateImeOptions = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");
                    Destination.Text = "";
                    Destination.PrivateImeOptions = "";
                    _DeparturePickModel.Clear();
                    _DestinationPickModel.Clear();
                    _StateItemPickModel.Clear();
                    ToastAlert.Load(this, "Select Departure Terminal to load Destination Terminals.", ToastLength.Long, true, Resource.Drawable.errorIcon);

                }
            }
            catch (Exception ex)
            {

            }

        }
        public void TicketTouch_Event(object sender, System.EventArgs e)
        {
            try
            {
                global::Android.Widget.EditText _EditText = sender as global::Android.Widget.EditText;
                if (_ItemPickModel.Count > 0)
                {
                    ItemPicker _ItemPicker = new ItemPicker(this, "Choose Ticket");
                    _ItemPicker.SetPickerItems(_ItemPickModel);
                    try
                    {
                        _ItemPicker.PresentPicker();
                        _ItemPicker.PickerPickItem += delegate (object s, EventArgs ee)
                        {
                            _EditText.Text = _ItemPicker.ItemPick.Name;
                            _EditText.PrivateImeOptions = _ItemPicker.ItemPick.Id;
                        };
                        _ItemPicker.ClosePicker += delegate (object s, EventArgs ee)
                        {
                            _EditText.Text = _EditText.Text;
                            _EditText.PrivateImeOptions = _EditText.PrivateImeOptions;

                        };
                    }
                    catch (Exception ex)
                    {
                        string message = ex.Message;
                    }
                }
                else
                {
                    Destination.Text = "";
                    Destination.PrivateImeOptions = "";
                    ClassicSingleAlert SingleAlert = new ClassicSingleAlert(this);
                    SingleAlert.Propertices("Notification", "Please select Destination Terminal to load available tickets.", "Close", null);
                    SingleAlert.PresentClassicDoubleAlert();
                }
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Fills _StateItemPickModel. When the shared route data holds states, they are copied
        /// straight from it; otherwise they are requested from the server behind a progress dialog.
        /// Both branches first reset every field and list, so a call wipes any selection in
        /// progress. Because the method is async void, callers continue before a request finishes,
        /// and the list can still be empty if State is tapped early.
        /// </summary>
        async void LoadState()
        {
            try
            {
                // The null check comes first so that .data is read only when the cached object
                // exists. A null data or States value would throw here and be swallowed by the
                // catch below.
                if (Validation.Droid.UIValidation.AllTerminalsAndRouteModels != null && Validation.Droid.UIValidation.AllTerminalsAndRouteModels.data.States.Count > 0)
                {
                    State.Text = "";
                    State.PrivateImeOptions = "";
                    Departure.Text = "";
                    Departure.PrivateImeOptions = "";
                    Date.Text = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");
                    Date.PrivateImeOptions = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");
                    Destination.Text = "";
                    Destination.PrivateImeOptions = "";
                    _StateItemPickModel.Clear();
                    _DeparturePickModel.Clear();
                    _DestinationPickModel.Clear();
                    _ItemPickModel.Clear();
                    foreach (var _Depatures in Validation.Droid.UIValidation.AllTerminalsAndRouteModels.data.States)
                    {
                        // Cached states use StateID and StateName, while the server response below
                        // uses Id and Name; both end up as the same ItemPickModel shape.
                        _StateItemPickModel.Add(new ItemPickModel()
                        {
                            Id = _Depatures.StateID.ToString(),
                            Name = _Depatures.StateName,
                        });
                    }
                }
                else
                {
                    State.Text = "";
                    State.PrivateImeOptions = "";
                    Departure.Text = "";
                    Departure.PrivateImeOptions = "";
                    Date.Text = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");
                    Date.PrivateImeOptions = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");
                    Destination.Text = "";
                    Destination.PrivateImeOptions = "";
                    _StateItemPickModel.Clear();
                    _DeparturePickModel.Clear();
                    _DestinationPickModel.Clear();
                    _ItemPickModel.Clear();
                    ClassicProgressDialog _Ring = new ClassicProgressDialog(this, "Getting States. Please wait....");
                    // The progress dialog covers the await and is dismissed even if the call
                    // throws.
                    _Ring.PresentClassicProgressSpriner();
                    object response;
                    try
                    {
                        response = await _MainService.GetAllStates(url.GetBookingStatesUrl, HttpMethod.Get);
                    }
                    finally
                    {
                        _Ring.DissmissClassicProgressSpriner();
                    }
                    // A response that is not a Response object leaves the lists empty and the form
                    // reset.
                    if (response is Response)
                    {
                        foreach (var _Depatures in (response as Response).StateDetails)
                        {
                            _StateItemPickModel.Add(new ItemPickModel()
                            {
                                Id = _Depatures.Id.ToString(),
                                Name = _Depatures.Name,
                            });
                        }
                    }
                    else
                    {
                        State.Text = "";
                        State.PrivateImeOptions = "";
                        Departure.Text = "";
                        Departure.PrivateImeOptions = "";
                        Date.Text = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");
                        Date.PrivateImeOptions = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");
                        Destination.Text = "";
                        Destination.PrivateImeOptions = "";
                        _StateItemPickModel.Clear();
                        _DeparturePickModel.Clear();
                        _DestinationPickModel.Clear();
                        _ItemPickModel.Clear();
                    }

                }
            }
            catch (Exception ex)
            {

            }
        }
        //--------------------------Departure Terminals
        protected async void LoadDeparture()
        {
            try
            {
                // Builds _DeparturePickModel for the state id held in State.PrivateImeOptions.
                // Cached data is used only when it has both states and terminals; otherwise the
                // terminals come from the server. In both branches, Departure, Destination and
                // Date and the departure, destination and ticket lists are reset first.
                if (Validation.Droid.UIValidation.AllTerminalsAndRouteModels != null && Validation.Droid.UIValidation.AllTerminalsAndRouteModels.data.States.Count > 0 && Validation.Droid.UIValidation.AllTerminalsAndRouteModels.data.Terminals.Count > 0)
                {

                    Departure.Text = "";
                    Departure.PrivateImeOptions = "";
                    Date.Text = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");
                    Date.PrivateImeOptions = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");
                    Destination.Text = "";
                    Destination.PrivateImeOptions = "";
                    _DeparturePickModel.Clear();
                    _DestinationPickModel.Clear();
                    _ItemPickModel.Clear();
                    if (!string.IsNullOrEmpty(State.Text) && !string.IsNullOrEmpty($"{State.PrivateImeOptions}") && !string.IsNullOrWhiteSpace(State.Text) && !string.IsNullOrWhiteSpace($"{State.PrivateImeOptions}"))
                    {
                        // Terminals are matched by comparing their StateID string with the stored
                        // id; for example, id "7" keeps only terminals whose StateID is exactly
                        // "7". The ids come from LoadinID, which LoadDestination later matches
                        // against the routes' LoadinID.
                        foreach (var _Depatures in Validation.Droid.UIValidation.AllTerminalsAndRouteModels.data.Terminals.Where(t => t.StateID == $"{State.PrivateImeOptions}").ToList())
                        {
                            _DeparturePickModel.Add(new ItemPickModel()
                            {
                                Id = _Depatures.LoadinID.ToString(),
                                Name = _Depatures.Loading_Office,
                            });
                        }
                    }
                    else
                    {
                        // Without a stored state, the state list is cleared too, so the next State
                        // tap reloads it.
                        Departure.Text = "";
                        Departure.PrivateImeOptions = "";
                        Date.Text = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");
                        Date.PrivateImeOptions = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");
                        Destination.Text = "";
                        Destination.PrivateImeOptions = "";
                        _StateItemPickModel.Clear();
                        _DeparturePickModel.Clear();
                        _DestinationPickModel.Clear();
                        _ItemPickModel.Clear();
                    }

                }
                else
                {
                    Departure.Text = "";
                    Departure.PrivateImeOptions = "";
                    Date.Text = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");
                    Date.PrivateImeOptions = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");
                    Destination.Text = "";
                    Destination.PrivateImeOptions = "";
                    _DeparturePickModel.Clear();
                    _DestinationPickModel.Clear();
                    _ItemPickModel.Clear();
                    // This branch checks only for empty values, not whitespace. The stored id must
                    // also be numeric, since int.Parse below throws otherwise; the outer catch
                    // then ends the method with the lists still empty.
                    if (!string.IsNullOrEmpty(State.Text) && !string.IsNullOrEmpty($"{State.PrivateImeOptions}") )
                    {
                        ClassicProgressDialog _Ring = new ClassicProgressDialog(this, "Getting Departing Terminals. Please wait....");
                        _Ring.PresentClassicProgressSpriner();
                        object response;
                        try
                        {
                            response = await _MainService.GetAllDepartureTerminalsByStateId(url.GetBookingDepartureUrl, int.Parse(State.PrivateImeOptions), HttpMethod.Get);
                        }
                        finally
                        {
                            _Ring.DissmissClassicProgressSpriner();
                        }
                        // A response of any other type adds nothing and leaves the departure list
                        // empty; a later Departure tap then resets the form.
                        if (response is DepatureTerminalModel)
                        {
                            foreach (var _Depatures in (response as DepatureTerminalModel).DptTerminalDetails)
                            {
                                _DeparturePickModel.Add(new ItemPickModel()
                                {
                                    Id = _Depatures.Id.ToString(),
                                    Name = _Depatures.Name,
                                });
                            }
                        }
                    }
                    else
                    {
                        Departure.Text = "";
                        Departure.PrivateImeOptions = "";
                        Date.Text = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");
                        Date.PrivateImeOptions = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");
                        Destination.Text = "";
                        Destination.PrivateImeOptions = "";
                        _StateItemPickModel.Clear();
                        _DeparturePickModel.Clear();
                        _DestinationPickModel.Clear();
                        _ItemPickModel.Clear();
                    }

                }
            }
            catch (Exception ex)
            {

            }
        }
        public void LoadTickets()
        {
            try
            {
            }
            catch (Exception ex)
            {

            }
        }
        protected async void LoadDestination()
        {
            try
            {
                // Builds _DestinationPickModel for the departure id in
                // Departure.PrivateImeOptions. The cached path requires non-empty states,
                // terminals and destinations and uses the route table; otherwise the list comes
                // from the server. Destination, Date and the destination and ticket lists are
                // reset first, while State and Departure stay.
                if (Validation.Droid.UIValidation.AllTerminalsAndRouteModels != null && Validation.Droid.UIValidation.AllTerminalsAndRouteModels.data.States.Count > 0 && Validation.Droid.UIValidation.AllTerminalsAndRouteModels.data.Terminals.Count > 0 && Validation.Droid.UIValidation.AllTerminalsAndRouteModels.data.Destinations.Count > 0)
                {
                    Date.Text = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");
                    Date.PrivateImeOptions = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");
                    Destination.Text = "";
                    Destination.PrivateImeOptions = "";
                    _DestinationPickModel.Clear();
                    _ItemPickModel.Clear();
                    if (!string.IsNullOrEmpty(State.Text) && !string.IsNullOrEmpty($"{State.PrivateImeOptions}")&& 
                        !string.IsNullOrEmpty(Departure.Text) && !string.IsNullOrEmpty($"{Departure.PrivateImeOptions}") &&
                        !string.IsNullOrWhiteSpace(State.Text) && !string.IsNullOrWhiteSpace($"{State.PrivateImeOptions}") &&
                        !string.IsNullOrWhiteSpace(Departure.Text) && !string.IsNullOrWhiteSpace($"{Departure.PrivateImeOptions}"))
                    {
                        // Joins destinations to routes by DestinationID and keeps those whose
                        // route starts at the chosen LoadinID, giving one entry per matching
                        // route. For example, routes (LoadinID "3", DestinationID "9") and
                        // (LoadinID "4", DestinationID "9") with Departure id "3" yield
                        // destination 9 once.
                        var item = (from dt in Validation.Droid.UIValidation.AllTerminalsAndRouteModels.data.Destinations
                                    join dr in Validation.Droid.UIValidation.AllTerminalsAndRouteModels.data.Routes on dt.DestinationID equals dr.DestinationID
                                    where dr.LoadinID == $"{Departure.PrivateImeOptions}"
                                    select dt).ToList();
                        foreach (var _Destinations in item)
                        {
                            _DestinationPickModel.Add(new ItemPickModel()
                            {
                                Id = _Destinations.DestinationID.ToString(),
                                Name = _Destinations.Destination,
                            });
                        }
                    }
                    else
                    {
                        // When State or Departure is missing, Departure is cleared as well, so a
                        // terminal has to be picked again.
                        Departure.Text = "";
                        Departure.PrivateImeOptions = "";
                        Date.Text = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");
                        Date.PrivateImeOptions = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");
                        Destination.Text = "";
                        Destination.PrivateImeOptions = "";
                        _DestinationPickModel.Clear();
                        _ItemPickModel.Clear();
                    }

                }
                else
                {
                    Date.Text = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");
                    Date.PrivateImeOptions = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");
                    Destination.Text = "";
                    Destination.PrivateImeOptions = "";
                    _DestinationPickModel.Clear();
                    _ItemPickModel.Clear();
                    if (!string.IsNullOrEmpty(State.Text) && !string.IsNullOrEmpty($"{State.PrivateImeOptions}") && !string.IsNullOrEmpty(Departure.Text) && !string.IsNullOrEmpty($"{Departure.PrivateImeOptions}"))
                    {
                        ClassicProgressDialog _Ring = new ClassicProgressDialog(this, "Getting Destination Terminals. Please wait....");
                        _Ring.PresentClassicProgressSpriner();
                        object response;
                        try
                        {
                            // The departure id is parsed as an int for the request. A non-numeric
                            // id throws, and the outer catch leaves the destination list empty.
                            response = await _MainService.GetAllDestinationTerminalsByStateId(url.GetBookingDestinationUrl, int.Parse(Departure.PrivateImeOptions), HttpMethod.Get);
                        }
                        finally
                        {
                            _Ring.DissmissClassicProgressSpriner();
                        }
                        if (response is DestinationTerminalModel)
                        {
                            foreach (var _Destinations in (response as DestinationTerminalModel).DestinationDetails)
                            {
                                _DestinationPickModel.Add(new ItemPickModel()
                                {
                                    Id = _Destinations.Id.ToString(),
                                    Name = _Destinations.Name,
                                });
                            }
                        }
                    }
                    else
                    {
                        Departure.Text = "";
                        Departure.PrivateImeOptions = "";
                        Date.Text = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");
                        Date.PrivateImeOptions = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");
                        Destination.Text = "";
                        Destination.PrivateImeOptions = "";
                        _DestinationPickModel.Clear();
                        _ItemPickModel.Clear();
                    }

                }
            }
            catch (Exception ex)
            {

            }
        }
        //---------------------------------- SAVE TRIP -----------------------------------------
        private void SaveTrip(object sender, EventArgs e)
        {
            try
            {
                // Saves the trip only when all four inputs carry both a label and an id, both date
                // strings parse, and UIValidation.ValidOldTrip accepts the combination. Each
                // failure shows its own toast and nothing is saved.
                DateTime dateTs;
                bool DepartTime = DateTime.TryParse(Date.Text, out dateTs);
                // Both TryParse calls write to dateTs, so only their success flags are used; the
                // date passed on is parsed again from Date.Text.
                bool DepartMilSec = DateTime.TryParse(Date.PrivateImeOptions, out dateTs);
                // Adds " Terminal" when it is missing; for example, a blank Destination becomes "
                // Terminal". That label is no longer empty, but the check below still fails
                // because Destination.PrivateImeOptions stays empty.
                if (!Destination.Text.Contains("Terminal"))
                {
                    Destination.Text = Destination.Text + " Terminal";
                }
                // The $"{...}" wrapping turns a null PrivateImeOptions into an empty string, so an
                // unset id counts as blank instead of throwing.
                if (!string.IsNullOrEmpty(State.Text) && !string.IsNullOrEmpty($"{State.PrivateImeOptions}") && !string.IsNullOrEmpty(Departure.Text) && !string.IsNullOrEmpty($"{Departure.PrivateImeOptions}") && !string.IsNullOrEmpty(Destination.Text) && !string.IsNullOrEmpty($"{Destination.PrivateImeOptions}") && !string.IsNullOrEmpty(Date.Text) && !string.IsNullOrEmpty($"{Date.PrivateImeOptions}"))
                {
                    if (!DepartTime || !DepartMilSec)
                    {
                        ToastAlert.Load(this, "Incorrect date selected", ToastLength.Long, true, Resource.Drawable.errorIcon);
                    }
                    else
                    {
                        // A false result refuses the save; the toast tells the user that an
                        // uncompleted trip matches the same date.
                        if (new UIValidation().ValidOldTrip(State.Text, Departure.Text, Destination.Text, DateTime.Parse(Date.Text)) == false)
                        {
                            ToastAlert.Load(this, "Your trip cannot save because you have uncompleted trip that matches the same date", ToastLength.Long, true, Resource.Drawable.errorIcon);
                        }
                        else
                        {
                            // The array has ten slots, of which six are filled, so slots 6 to 9
                            // stay null. Label and id are joined with no separator; for example,
                            // "North  State" and "7" become "North  State7".
                            string[] content = new string[10];
                            content[0] = State.Text + $"{State.PrivateImeOptions}";
                            content[1] = Departure.Text + $"{Departure.PrivateImeOptions}";
                            content[2] = Destination.Text + $"{Destination.PrivateImeOptions}";
                            // Slot 3 records when the trip was saved, slot 4 the travel date text
                            // and slot 5 the status "Active".
                            content[3] = DateTime.Now.ToString();
                            content[4] = Date.Text;
                            content[5] = "Active";
                            if (new UIValidation().SaveUpcomingTrip(this, content))
                            {
                                // Leaves the screen first, then shows the confirmation toast.
                                base.OnBackPressed();
                                ToastAlert.Load(this, "Your upcoming trip has been saved.", ToastLength.Long, true, Resource.Drawable.errorIcon);
                            }
                            else
                            {
                                ToastAlert.Load(this, "Your upcoming trip have not been save.", ToastLength.Long, true, Resource.Drawable.errorIcon);
                            }
                        }
                    }
                }
                else
                {
                    ToastAlert.Load(this, "Please fill the blank space and try again.", ToastLength.Long, true, Resource.Drawable.errorIcon);
                }
            }
            catch (Exception ex)
            {
                // Any exception during the checks or the save is reported with the same message
                // used for empty fields.
                ToastAlert.Load(this, "Please fill the blank space and try again.", ToastLength.Long, true, Resource.Drawable.errorIcon);
            }
        }
        //------------------------Back button

        private void Back_btn(object sender, EventArgs e)
        {
            try
            {
                // Calls the base implementation directly, so the OnBackPressed override below,
                // with its transition call, is not run from here.
                base.OnBackPressed();
            }
            catch (Exception ex)
            {
                var s = ex.Message;
            }
        }
        /// <summary>
        /// Back navigation through this override plays the slide transition after the base call.
        /// </summary>
        public override void OnBackPressed()
        {
            base.OnBackPressed();
            OverridePendingTransitionExit();
        }
        /// <summary>
        /// OverridePendingTransition applies to the transition just started, so each of these
        /// overrides calls it right after the base StartActivity, Finish or OnBackPressed.
        /// </summary>
        public override void StartActivity(Intent intent)
        {
            base.StartActivity(intent);
            OverridePendingTransitionEnter();
        }
        public override void Finish()
        {
            base.Finish();
            OverridePendingTransitionExit();
        }

        /// <summary>
        /// The enter and exit helpers pass the same two animation resources.
        /// </summary>
        protected void OverridePendingTransitionEnter()
        {
            OverridePendingTransition(Resource.Animation.slide_left_in, Resource.Animation.slide_left_out);
        }

        protected void OverridePendingTransitionExit()
        {
            OverridePendingTransition(Resource.Animation.slide_left_in, Resource.Animation.slide_left_out);
        }
    }
}
