/*
 * Shows the buses found for one trip leg and takes the user from a chosen bus to seat selection,
 * then on to passenger entry or return-trip selection. OnCreate copies the search results and trip
 * settings from Intent extras into fields. IntanciateNewDesign then inflates the layout and hands
 * the bus list to BusBinder, which fills the ListItems container, and the popup filter menu
 * rebuilds that container from ListOfBuses by vehicle group. Taps on bus rows, list items or views
 * built by SetDialogInterface1 or SetDialogInterfacea lead to SeatMapping. SeatMapping fetches
 * available and blocked seats together, shows the seat picker and starts the next activity from
 * its events. The image and button tap handlers check and set IsViewSeat so a second tap does not
 * start another lookup while one is pending.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ApiServiceModel.Shared;
using ApiServices.Droid;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Graphics.Drawables;
using System.Net.Http;
using Android.Views.InputMethods;
using Android.Net;
using Android.Net.Wifi;
using Android.Content.PM;
using Newtonsoft.Json;
using System.Threading.Tasks;
using InterfaceCreator.Droid;
using Validation.Droid;
using Validating.Droid;
using DeviceInterface.Droid;
using Android.Graphics;
using System.Timers;
using DialogBox.Droid;
using DialogPicker.Droid;
using Android.Animation;
using Java.Util;

namespace PELVETEC.OnlineBooking.Android
{
    /// <summary>
    /// Locks the screen to portrait and declares locale, keyboard, navigation, orientation and
    /// screen-size changes as handled. Android therefore keeps this instance through those changes
    /// instead of recreating it and rerunning OnCreate with the Intent extras.
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, ConfigurationChanges = global::Android.Content.PM.ConfigChanges.Locale | global::Android.Content.PM.ConfigChanges.Keyboard | global::Android.Content.PM.ConfigChanges.KeyboardHidden | global::Android.Content.PM.ConfigChanges.Navigation | global::Android.Content.PM.ConfigChanges.Orientation | global::Android.Content.PM.ConfigChanges.ScreenSize, Icon = "@drawable/Icon", Theme = "@style/Themes_ActionBarResizexxxx")]
    public class BusDisplay : Activity, IAvailableBusHost
    {
        /// <summary>
        /// Container for the bus rows. It is assigned in IntanciateNewDesign only when ListOfBuses
        /// has at least one bus, and the filter methods reach it only under the same count check,
        /// so it is set whenever they clear and refill it.
        /// </summary>
        LinearLayout ListItems;
        global::Android.Graphics.Color Linecolor = global::Android.Graphics.Color.ParseColor("#efefef");
        /// <summary>
        /// Used by CreateInterface as the background argument for the root layout and the top
        /// header layout.
        /// </summary>
        global::Android.Graphics.Color Textcolor = global::Android.Graphics.Color.ParseColor("#084698");
        /// <summary>
        /// Guard shared by ImageBus_Click, ButtonBus_Click and SeatMapping. The click handlers
        /// ignore taps while it is true and set it true before a lookup. SeatMapping sets it back
        /// to false on a model reply, on a string reply and on an exception, and the picker
        /// callbacks clear it again.
        /// </summary>
        bool IsViewSeat = false;
        ClassUITouchReminder AlertOnSilent;
        DeviceInterface.Droid.DeviceScreen _DeviceInterface;
        /// <summary>
        /// Pairs each bus image view built by SetDialogInterface1 or SetDialogInterfacea with the
        /// bus it shows. ImageBus_Click finds the tapped bus by searching this list for the sender
        /// view.
        /// </summary>
        IList<ClassicFindImageList> DeplayBusesListByImage = new List<ClassicFindImageList>();
        /// <summary>
        /// Pairs each Select Seat control built by the two row builders with its bus, for
        /// ButtonBus_Click to look up by the sender view.
        /// </summary>
        IList<ClassicFindButtonList> DeplayBusesListByButton = new List<ClassicFindButtonList>();
        private Java.Lang.Object BusObj = null;
        private LinearLayout HeaderView;
        private LinearLayout BodyView;
        private RelativeLayout HeaderViewContaner;
        private TextView HeaderTxt;
        private ListView BusPickListView;
        /// <summary>
        /// Outbound search results, replaced by the RootObject extra when present. Code reading it
        /// elsewhere also tests BookingReturn for null before using the bus list.
        /// </summary>
        private ApiServiceModel.Shared.BusAvailableModel ListOfBuses = new ApiServiceModel.Shared.BusAvailableModel();
        /// <summary>
        /// Return-leg results deserialized from the ReturnTripDetails extra when it is present.
        /// </summary>
        private ApiServiceModel.Shared.BusAvailableModel ReturnBuses = new ApiServiceModel.Shared.BusAvailableModel();
        private string HeaderReturnTitle = "";
        /// <summary>
        /// Header text source from the Root extra. It is kept as the raw object and shown through
        /// ToString() in the header date label and in CreateInterface's subheader, so those calls
        /// need the extra to be present.
        /// </summary>
        private object RootAndDate;
        /// <summary>
        /// Child ticket count from RootChildTicket. At 1 or more the row builders show a child
        /// fare, and the value is also passed to BusBinder, the seat picker and Passengers.
        /// </summary>
        private double TotalChild;
        /// <summary>
        /// True for a round trip. It decides whether the seat picker's LeftEvent goes to
        /// ReturnTripBusesActivity or to the coupon dialog and Passengers.
        /// </summary>
        private bool IsRoundTrip;
        /// <summary>
        /// Round-trip booking state from the BookingActivities extra. When present, SeatMapping
        /// writes the chosen outbound bus and seats onto it before forwarding it as JSON to
        /// ReturnTripBusesActivity.
        /// </summary>
        private ApiServiceModel.Shared.ReturnTripBookingAXI ReturnTripBookingAXI;
        /// <summary>
        /// Reads each extra only when its key is present, so a missing key leaves that field at its
        /// default. A value the parsers reject, or Intent.Extras being null, jumps to the catch and
        /// closes the screen before any layout is built.
        /// </summary>
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            try
            {
                // The RootObject extra holds the outbound BusAvailableModel serialized as JSON,
                // and it replaces the default model.
                if (Intent.Extras.ContainsKey("RootObject"))
                {
                    var RootObject = Intent.Extras.Get("RootObject").ToString();
                    this.ListOfBuses = JsonConvert.DeserializeObject<ApiServiceModel.Shared.BusAvailableModel>(RootObject);
                }
                //Load The Header And the Bus Route Was Displayed From Here  
                if (Intent.Extras.ContainsKey("Root"))
                {
                    // Kept as the raw extra object rather than converted to a string;
                    // IntanciateNewDesign calls ToString() on it for the header date.
                    var RootAndDate = Intent.Extras.Get("Root");
                    this.RootAndDate = RootAndDate;
                }
                if (Intent.Extras.ContainsKey("RootDestinationId"))
                {
                    var RootAndDate = Intent.Extras.Get("RootDestinationId").ToString();
                    this.DestinationId = RootAndDate;
                }
                if (Intent.Extras.ContainsKey("RootChildTicket"))
                {
                    var RootAndDate = Intent.Extras.Get("RootChildTicket").ToString();
                    // double.Parse follows the current culture, so text it cannot read throws and
                    // the catch below closes the activity.
                    this.TotalChild = double.Parse(RootAndDate);
                }
                //Determine If Its A One Way Or Round
                if (Intent.Extras.ContainsKey("RootTripType"))
                {
                    var RootAndDate = Intent.Extras.Get("RootTripType").ToString();
                    // bool.Parse accepts only True or False, in any casing and with surrounding
                    // white space; any other text throws into the catch.
                    this.IsRoundTrip = bool.Parse(RootAndDate);
                }
                //Confirm Is A Round Trip If It Is Get the bus Object
                if (Intent.Extras.ContainsKey("ReturnTripDetails"))
                {
                    var RootObject = Intent.Extras.Get("ReturnTripDetails").ToString();
                    this.ReturnBuses = JsonConvert.DeserializeObject<ApiServiceModel.Shared.BusAvailableModel>(RootObject);
                }
                //Load Return Trip Date And  Head r
                if (Intent.Extras.ContainsKey("RootReturn"))
                {
                    var RootObject = Intent.Extras.Get("RootReturn").ToString();
                    this.HeaderReturnTitle = RootObject;
                }
                if (Intent.Extras.ContainsKey("ReturnDestinationID"))
                {
                    var Returnid = Intent.Extras.Get("ReturnDestinationID").ToString();
                    this.ReturnDestinationID = Returnid;
                }
                if (Intent.Extras.ContainsKey("BookingActivities"))
                {
                    var BookingActivities = Intent.Extras.Get("BookingActivities").ToString();
                    // Only deserialized when the extra exists. Otherwise ReturnTripBookingAXI
                    // stays null, and the round-trip branch of SeatMapping starts the next screen
                    // without it.
                    this.ReturnTripBookingAXI = JsonConvert.DeserializeObject<ApiServiceModel.Shared.ReturnTripBookingAXI>(BookingActivities);
                }
                // Clears the shared booking-in-progress flag on entry. The one-way branch of
                // SeatMapping sets it true again once seats are chosen.
                UIValidation.IsBookingProcessing = false;
                // Starts SignOutBooking for this activity with the argument 16.0 before the layout
                // is built.
                new Validating.Droid.SignOutBooking(this,16.0).StartSignOutBooking();
                // Created before IntanciateNewDesign; CreateInterface reads the screen width from
                // it.
                _DeviceInterface = new DeviceInterface.Droid.DeviceScreen(this);
                IntanciateNewDesign();
            }
            catch (Exception)
            {
                // Calls the base implementation directly, so this exit skips the fade transition
                // that the overridden OnBackPressed adds.
                base.OnBackPressed();
            }
        }
        /// <summary>
        /// Destination id from RootDestinationId, forwarded to the seat picker and to Passengers.
        /// </summary>
        private string DestinationId { get; set; }
        private string ReturnDestinationID { get; set; }
        public override void OnLowMemory()
        {
            base.OnLowMemory();
        }
        protected override void OnDestroy()
        {
            base.OnDestroy();
        }

        protected override void OnPause()
        {
            base.OnPause();
        }

        /// <summary>
        /// Builds the screen entirely in code. It creates a top bar with a back image and a filter
        /// button, then a subheader showing RootAndDate, then a white scroll view whose BodyView
        /// SetDialogInterface1 fills with bus cards. It reads ListOfBuses, RootAndDate and
        /// _DeviceInterface, so it needs OnCreate to have loaded them first. Exceptions are caught
        /// and dropped, leaving the previous content view in place.
        /// </summary>
        public void CreateInterface()
        {
            try
            {
                int RowItemHeight=43;
                // RowItemHeight ends at 18, which is used as both the width and the height of the
                // menu button below.
                RowItemHeight = 18;
                this.HeaderView = new LinearLayout(this);
                this.BodyView = new LinearLayout(this);
                LinearLayout linearLayout = new LinearLayout(this);
                ViewCreator ViewObject = new ViewCreator(this);
                ViewObject.CreateStandardLinearLayout(linearLayout, Orientation.Vertical, 1, -1, -1, new int[4], new int[] { 0, 22, 0, 0 }, Textcolor, 0);
                // Lets the root layout pad itself away from system bars such as the status bar
                // once it becomes the content view.
                linearLayout.SetFitsSystemWindows(true);
                //Define Header Layout
                linearLayout.AddView(ViewObject.CreateStandardLinearLayout(HeaderView, Orientation.Horizontal, 1, -1, -2, new int[4], new int[] { 0, 15, 0, 25 }, Textcolor, 0));
                HeaderView.SetBackgroundResource(Resource.Drawable.top_bg);
                ImageButton ImageBack = new ImageButton(this);
                HeaderView.AddView(new ButtonCreator(this).CreateSubStandardImageButton(ImageBack, 2, -2, -2, new int[4], new int[] { 20, 8, 20, 8 }, "", 1, global::Android.Graphics.Color.Transparent, global::Android.Graphics.Color.Transparent, 0, Resource.Drawable.back_btn));
                ImageBack.Click += Back_btn;
                var BackStr = "";
                // Either count branch leaves the top bar label as One-Way, whatever the number of
                // buses.
                if (ListOfBuses.BookingReturn.BusAvailableDetails.Count > 1) BackStr = "One-Way";
                if (ListOfBuses.BookingReturn.BusAvailableDetails.Count < 2) BackStr = "One-Way";

                new ClassicGlobalLayout().GlobalDirectMarginPx(this, new int[] {0,0,40,0});
                var ScreenWith = _DeviceInterface.FScreenWith;
                var MarginValue= new ClassicGlobalLayout().GlobalDirectWidthAndHeightV1(this, ScreenWith, 130)[0];
                HeaderView.AddView(new DisplayCreator(this).SetSubStandardTextViewVi1(HeaderTxt = new TextView(this), 3, 185, -2, new int[4], new int[] { 10, 8, 10, 8 }, Color.White, 19, Color.Transparent, 0, BackStr, TextAlignment.Center, global::Android.Graphics.PaintFlags.LinearText, global::Android.Views.GravityFlags.Left));

                //Menu Item
                Button TapMenu = new Button(this);
                HeaderView.AddView(new ButtonCreator(this).CreateSubStandardButton(TapMenu, 2, RowItemHeight, RowItemHeight, new int[] { 35, -6, 15, 0 }, new int[4], "", 1, global::Android.Graphics.Color.Transparent, global::Android.Graphics.Color.Transparent, Resource.Drawable.Menu));
                TapMenu.Click += TapMenu_Event;
                // The filter button shows only on phones; on tablets it is set to Gone, so it
                // takes no space in the top bar.
                if (!(new ClassicDeviceType(this, this).IsTablet1()))
                {
                    TapMenu.Visibility = global::Android.Views.ViewStates.Visible;
                }
                else
                {
                   TapMenu.Visibility = global::Android.Views.ViewStates.Invisible;
                    TapMenu.Visibility = global::Android.Views.ViewStates.Gone;
                }


                //Under header
                this.HeaderView = new LinearLayout(this, null, Resource.Style.BusaPhoneLayoutheaderIICb);
                linearLayout.AddView(ViewObject.CreateStandardLinearLayout(HeaderView, Orientation.Horizontal, 1, -1, -2, new int[4], new int[4], global::Android.Graphics.Color.Navy, 0));
                HeaderView.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this), 3, -1, -2, new int[4], new int[4] { 0, 5, 0, 5 }, global::Android.Graphics.Color.White, 10, global::Android.Graphics.Color.Transparent, 0, RootAndDate.ToString(), TextAlignment.Center, global::Android.Graphics.PaintFlags.LinearText, global::Android.Views.GravityFlags.Center));


                //A vertical aligned List for The Btn
                ScrollView linearScroll = new ScrollView(this);
                LinearLayout.LayoutParams ParentPl = new LinearLayout.LayoutParams(-1, -1)
                {
                    Height = -1,
                    Width = -1
                };
                ParentPl.SetMargins(0, 0, 0, 0);
                linearScroll.LayoutParameters = ParentPl;
                linearScroll.Id = 4;
                linearScroll.SetBackgroundColor(global::Android.Graphics.Color.White);
                linearScroll.ScrollBy(0, 0);
                linearScroll.ScrollTo(0, 0);
                linearScroll.ScrollBarStyle = ScrollbarStyles.InsideOverlay;

                linearLayout.AddView(linearScroll);
                // BodyView is the scroll view's single direct child, as ScrollView allows only
                // one, and the bus cards are added inside it.
                linearScroll.AddView(ViewObject.CreateStandardLinearLayout(this.BodyView, Orientation.Vertical, 4, -1, -2, new int[4], new int[] { 0, 25, 0, 25 }, global::Android.Graphics.Color.White, 0));
               




                ImageBack.Focusable = false;
                ImageBack.Touch += new EventHandler<View.TouchEventArgs>(Back_btn);
                ImageBack.Click += Back_btn;



                // The cards are built into BodyView before SetContentView, so the whole tree is
                // attached in one step.
                SetDialogInterface1(this.BodyView);
     
             
                SetContentView(linearLayout);

                // Registers this activity in the shared UIValidateAlert.AtivityServices slot;
                // OnResume does the same each time the screen returns.
                UIValidateAlert.AtivityServices = this;
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// One (object, EventArgs) method serves both the click and the touch events of the back
        /// image, since the EventHandler&lt;View.TouchEventArgs&gt; delegate accepts it through
        /// parameter contravariance. It calls the base OnBackPressed, so no fade is applied, and
        /// any exception is caught and discarded.
        /// </summary>
        private void Back_btn(object sender, EventArgs e)
        {
            try
            {
                base.OnBackPressed();
            }
            catch (Exception se)
            {
                var M = se.Message;
            }
        }

        /// <summary>
        /// Shows the filter popup anchored to the menu Button from CreateInterface, with items from
        /// the Layout_point menu resource. The clicked item's title is compared with each
        /// BusGrouping filter label. A match rebuilds the list for that vehicle group id, or for
        /// every bus with FilterAll; a title matching no label does nothing.
        /// </summary>
        private void TapMenu_Event(object sender, EventArgs e)
        {
            ContextThemeWrapper MenuClass = null;
            // The as-cast gives null when the sender is not a Button, and PopupMenu needs a real
            // anchor view.
            Button FilterBtn = sender as Button;
            PopupMenu MenuList = null;

            // Wrapping the activity in a ContextThemeWrapper styles the popup with the PopupMenu
            // style without changing the activity's own theme.
            MenuClass = new ContextThemeWrapper(this, Resource.Style.PopupMenu);
            MenuList = new PopupMenu(MenuClass, FilterBtn);
            MenuList.Inflate(Resource.Layout.Layout_point);

            MenuList.MenuItemClick += (s1, arg1) =>
            {
                // The match is on the displayed title text, so the titles in Layout_point must
                // equal the BusGrouping filter strings exactly, including case.
                var BusIndicator = arg1.Item.TitleFormatted.ToString();

                if (BusIndicator == new BusGrouping().FilterAll)
                {
                    //Get All

                    FilterAll(this.BodyView);

                }
                if (BusIndicator == new BusGrouping().FilterHiace)
                {
                    //Get All Hiace Only

                    FilterByHiace(this.BodyView, new BusGrouping().HaiceBsus);
                }
                if (BusIndicator == new BusGrouping().FilterSienna)
                {
                    //Get SIENNA Only
                    FilterBySienna(this.BodyView, new BusGrouping().sienna);
                }
                if (BusIndicator == new BusGrouping().FilterLuxury)
                {
                    //Get LUXURY Only
                    FilterByLuxury(this.BodyView, new BusGrouping().Luxury);
                }
                if (BusIndicator == new BusGrouping().FilterSprinter)
                {
                    //Get Sprinter Only

                    FilterBySprinterBus(this.BodyView, new BusGrouping().SprinterBus);
                }
            };

            MenuList.Show();
        }

        /// <summary>
        /// Same filter menu as TapMenu_Event, but anchored to the header expand image wired in
        /// IntanciateNewDesign. The two handler bodies must be changed together when a filter is
        /// added.
        /// </summary>
        private void TapMenu_Event2(object sender, EventArgs e)
        {
            ContextThemeWrapper MenuClass = null;
            // Read as an ImageView because IntanciateNewDesign looks up the expand control as an
            // ImageView.
            ImageView FilterBtn = sender as ImageView;
            PopupMenu MenuList = null;

            MenuClass = new ContextThemeWrapper(this, Resource.Style.PopupMenu);
            MenuList = new PopupMenu(MenuClass, FilterBtn);
            MenuList.Inflate(Resource.Layout.Layout_point);

            MenuList.MenuItemClick += (s1, arg1) =>
            {
                var BusIndicator = arg1.Item.TitleFormatted.ToString();

                if (BusIndicator == new BusGrouping().FilterAll)
                {
                    //Get All

                    FilterAll(this.BodyView);

                }
                if (BusIndicator == new BusGrouping().FilterHiace)
                {
                    //Get All Hiace Only

                    FilterByHiace(this.BodyView, new BusGrouping().HaiceBsus);
                }
                if (BusIndicator == new BusGrouping().FilterSienna)
                {
                    //Get SIENNA Only
                    FilterBySienna(this.BodyView, new BusGrouping().sienna);
                }
                if (BusIndicator == new BusGrouping().FilterLuxury)
                {
                    //Get LUXURY Only
                    FilterByLuxury(this.BodyView, new BusGrouping().Luxury);
                }
                if (BusIndicator == new BusGrouping().FilterSprinter)
                {
                    //Get Sprinter Only

                    FilterBySprinterBus(this.BodyView, new BusGrouping().SprinterBus);
                }
            };

            MenuList.Show();
        }

        /// <summary>
        /// Rebuilds ListItems with only the buses whose BusVehicleGroupTagID equals id. For
        /// example, if two of five buses carry the given id, ListItems is cleared and BusBinder
        /// adds those two rows. With no match the list is left empty; with no buses or no
        /// BookingReturn nothing changes. A null id throws on id.Value during ToList, after
        /// ListItems has already been cleared, and the catch ignores it.
        /// </summary>
        private void FilterBySprinterBus(LinearLayout LinearLayout, double? id)
        {
            try
            {
                if (ListOfBuses != null && ListOfBuses.BookingReturn != null)
                {
                    if (ListOfBuses.BookingReturn.BusAvailableDetails.Count >= 1)
                    {
                        LayoutInflater.Inflate(Resource.Layout.Layout_bus, null);
                        ListItems.RemoveAllViews();
                        var FilterByName = ListOfBuses.BookingReturn.BusAvailableDetails
                            .Where(H => H.BusVehicleGroupTagID == id.Value)
                            .ToList();
                        if (FilterByName != null)
                        {
                            if (FilterByName.Count >= 1)
                            {
                                // Passes 0 as the last argument where IntanciateNewDesign passes
                                // TotalChild, so filtered rows are bound with a child count of
                                // zero.
                                new BusBinder(FilterByName, this, ListItems, 0); // Add the bus items here

                            }
                        }
                    }
                }
            }
            catch (Exception xn)
            {
            }
        }


        /// <summary>
        /// Same steps as FilterBySprinterBus; which buses remain depends only on the group id the
        /// menu handler passes in.
        /// </summary>
        private void FilterByLuxury(LinearLayout LinearLayout, double? id)
        {
            try
            {
                if (ListOfBuses != null && ListOfBuses.BookingReturn != null)
                {
                    if (ListOfBuses.BookingReturn.BusAvailableDetails.Count >= 1)
                    {
                        LayoutInflater.Inflate(Resource.Layout.Layout_bus, null);
                        ListItems.RemoveAllViews();
                        var FilterByName = ListOfBuses.BookingReturn.BusAvailableDetails
                            .Where(H => H.BusVehicleGroupTagID == id.Value)
                            .ToList();
                        if (FilterByName != null)
                        {
                            if (FilterByName.Count >= 1)
                            {
                                new BusBinder(FilterByName, this, ListItems, 0); // Add the bus items here

                            }
                        }
                    }
                }
            }
            catch (Exception xn)
            {
            }
        }

        /// <summary>
        /// Same steps as FilterBySprinterBus, used by the menu for the sienna group id.
        /// </summary>
        private void FilterBySienna(LinearLayout LinearLayout, double? id)
        {
            try
            {
                if (ListOfBuses != null && ListOfBuses.BookingReturn != null)
                {
                    if (ListOfBuses.BookingReturn.BusAvailableDetails.Count >= 1)
                    {
                        LayoutInflater.Inflate(Resource.Layout.Layout_bus, null);
                        ListItems.RemoveAllViews();
                        var FilterByName = ListOfBuses.BookingReturn.BusAvailableDetails
                            .Where(H => H.BusVehicleGroupTagID == id.Value)
                            .ToList();
                        if (FilterByName != null)
                        {
                            if (FilterByName.Count >= 1)
                            {
                                new BusBinder(FilterByName, this, ListItems, 0); // Add the bus items here

                            }
                        }
                    }
                }
            }
            catch (Exception xn)
            {
            }
        }


        
        /// <summary>
        /// Same steps as FilterBySprinterBus, used by the menu for the HaiceBsus group id.
        /// </summary>
        private void FilterByHiace(LinearLayout LinearLayout, double? id)
        {
            try
            {
                if (ListOfBuses != null && ListOfBuses.BookingReturn != null)
                {
                    if (ListOfBuses.BookingReturn.BusAvailableDetails.Count >= 1)
                    {
                        LayoutInflater.Inflate(Resource.Layout.Layout_bus, null);
                        ListItems.RemoveAllViews();
                        var FilterByName = ListOfBuses.BookingReturn.BusAvailableDetails
                            .Where(H => H.BusVehicleGroupTagID == id.Value)
                            .ToList();
                        if (FilterByName != null)
                        {
                            if (FilterByName.Count >= 1)
                            {
                                new BusBinder(FilterByName, this, ListItems, 0); // Add the bus items here

                            }
                        }
                    }
                }
            }
            catch (Exception xn)
            {
            }
        }

        /// <summary>
        /// Restores the full list by clearing ListItems and binding every bus in BookingReturn
        /// again, also with a child count of 0. When the bus list is empty the current rows are
        /// left as they are.
        /// </summary>
        private void FilterAll(LinearLayout LinearLayout)
        {
            try
            {
                if (ListOfBuses!=null && ListOfBuses.BookingReturn != null)
                { 
                if (ListOfBuses.BookingReturn.BusAvailableDetails.Count >= 1)
                {
                        LayoutInflater.Inflate(Resource.Layout.Layout_bus, null);
                        ListItems.RemoveAllViews();
                   
                            new BusBinder(ListOfBuses.BookingReturn.BusAvailableDetails, this, ListItems, 0); // Add the bus items here
                    
                }
                }
            }
            catch (Exception xn)
            {

            }
        }
        /// <summary>
        /// Progress dialog kept across SeatMapping calls. It is created on first use and then
        /// reused, so a retry shows the same spinner rather than another one.
        /// </summary>
        private DialogBox.Droid.ClassicProgressDialog _Ring;
        /// <summary>
        /// Handles a tap on a bus image built by SetDialogInterface1 or SetDialogInterfacea. It
        /// clears the shared alert flag and ignores the tap while a lookup is pending. It then
        /// finds the bus whose entry holds this same view instance with the same Id and Tag, and
        /// passes it to SeatMapping.
        /// </summary>
        private void ImageBus_Click(object sender, EventArgs e)
        {
            UIValidateAlert.IsAlertPresented = false;
            if (IsViewSeat == false)
            {
                IsViewSeat = true;
                // Runs ProvideMainBookingDetails.RemoveAllReadClient before SeatMapping issues its
                // two seat requests through the same class.
                ProvideMainBookingDetails.RemoveAllReadClient();
                ImageView image = sender as ImageView;
                // The first condition compares references, so the Id and Tag checks can only
                // differ if the view changed after it was recorded. SingleOrDefault below throws
                // if the same view was recorded twice.
                if (DeplayBusesListByImage.Where(imageview => imageview.ImageIdentifer == image
                    && imageview.ImageIdentifer.Id == image.Id && imageview.ImageIdentifer.Tag.Equals(image.Tag)).Any())
                {
                    var Currenttrip = DeplayBusesListByImage
                                   .Where(imageview => imageview.ImageIdentifer == image
                                   && imageview.ImageIdentifer.Id == image.Id && imageview.ImageIdentifer.Tag.Equals(image.Tag)).SingleOrDefault();
                    var busdetails = Currenttrip.BusImageDetails;
                    SeatMapping(sender, busdetails);
                }

            }


        }

        bool ProcessingBus = false;
        /// <summary>
        /// Fetches the seats for one bus and drives the rest of this booking step. Both requests
        /// start before either is awaited, so they run together, and each returns an object that is
        /// either a RefreshBusAvailableModel or a string. When both are models the spinner closes
        /// and the seat picker opens; when either is a string an alert offers a retry. As async
        /// void, it cannot pass exceptions to callers, so its own catch resets IsViewSeat and
        /// closes the screen.
        /// </summary>
        async void SeatMapping(object sender, BusAvailableDetails busdetails)
        {
            try
            {
                // The first call creates the spinner; later calls dismiss the existing one and
                // then show it again, so repeated or retried lookups reuse one dialog.
                if (_Ring == null)
                {
                    _Ring = new DialogBox.Droid.ClassicProgressDialog(this, "Please wait....");
                }
                else
                {
                    _Ring.DissmissClassicProgressSpriner();
                }
                if (_Ring != null)
                {
                    _Ring.PresentClassicProgressSpriner();
                }
                // Both tasks are created here without await, so the two GET requests overlap and
                // the later awaits only collect their results. The last argument, 2, is passed to
                // both calls as is.
                Task<object> AvailableSeats = new ProvideMainBookingDetails(this).GetAvailableSeats(new ApiClientDevelopmentSettingsUrl().GetAvailableSeatsUrl,
                    busdetails.BusTripID, HttpMethod.Get, 2);


                Task<object> GetBlockedSeats = new ProvideMainBookingDetails(this).GetBlockedSeats(new ApiClientDevelopmentSettingsUrl().GetBlockSeatsUrl,
                    busdetails.BusTripID, HttpMethod.Get, 2);

                // Awaiting a finished task again returns the same result without repeating the
                // request, so the repeated awaits below only re-read the two replies.
                if (await AvailableSeats is string)
                {

                    IsViewSeat = false;
                    await AvailableSeats;
                }
                // Both replies must be models for the picker to open. A model paired with a string
                // reply falls through to the error branch below instead.
                if ((await AvailableSeats is RefreshBusAvailableModel) && (await GetBlockedSeats is RefreshBusAvailableModel))
                {

                    ProcessingBus = false;
                    if (_Ring != null)
                    {
                        _Ring.DissmissClassicProgressSpriner();
                    }

                    var ResponseDataForAvailableSeats = await AvailableSeats as RefreshBusAvailableModel;
                    var ResponseDataForBlockedSeats = await GetBlockedSeats as RefreshBusAvailableModel;


                    IsViewSeat = false;
                    // Each reply's BusAvailableSeat goes to the picker: the first reply's as the
                    // available seats and the second reply's as the blocked seats.
                    var InstanciateAvailableSeats = ResponseDataForAvailableSeats.BusAvailableSeat;
                    var GetBlockedSeats1 = ResponseDataForBlockedSeats.BusAvailableSeat;
                    ClassicSeatPicker seatPicker = new ClassicSeatPicker(this);
                    // Stores the departure time in the static UpcomingTrip.Time before the picker
                    // opens.
                    UpcomingTrip.Time = busdetails.BusDeparture_Time;
                    // WinLaod receives the bus, its group id, both seat lists, the destination id,
                    // the PrivateRefcode from BookingReturn, the child count, false and 0. The
                    // picker is presented only after all the handlers below are attached.
                    seatPicker.WinLaod("Choose your seat below", busdetails, busdetails.BusVehicleGroupTagID, InstanciateAvailableSeats, GetBlockedSeats1, this.DestinationId, ListOfBuses.BookingReturn.PrivateRefcode, this.TotalChild, false, 0);
                    // Shows the picker's OnBusArrivalmsg text in a single-button alert and frees
                    // IsViewSeat.
                    seatPicker.BusArrival += (object sx, EventArgs x) =>
                    {
                        IsViewSeat = false;
                        ClassicSingleAlert show_alert = new ClassicSingleAlert(this);
                        show_alert.Propertices("Notification", seatPicker.OnBusArrivalmsg, "Ok", null);
                        show_alert.PresentClassicDoubleAlert();
                    };

                    // Carries the seat choice out of the picker. Each selected
                    // ClassicSeatPickerModel is copied into a ClassicSeatPickerModelReplacement
                    // holding only SeatId, SeatNumber and SeatTripId, and that trimmed list is
                    // what gets serialized for the next screen.
                    seatPicker.LeftEvent += (object ex, EventArgs bx) =>
                    {
                        if (IsRoundTrip == true)
                        {
                            IsViewSeat = false;
                            List<ApiServiceModel.Shared.ClassicSeatPickerModel> seatSelected = seatPicker.SelectedSeats;
                            List<ApiServiceModel.Shared.ClassicSeatPickerModelReplacement> ReplacementSeats = new List<ApiServiceModel.Shared.ClassicSeatPickerModelReplacement>();
                            foreach (var item in seatSelected)
                            {
                                ApiServiceModel.Shared.ClassicSeatPickerModelReplacement NewItem = new ApiServiceModel.Shared.ClassicSeatPickerModelReplacement();
                                NewItem.SeatId = item.SeatId;
                                NewItem.SeatNumber = item.SeatNumber;
                                NewItem.SeatTripId = item.SeatTripId;
                                ReplacementSeats.Add(NewItem);
                            }
                            // Moves on to choosing the return bus. For example, three selected
                            // seats send TotalSeatSelected as "3" and a three-item JSON array in
                            // OneWaySeatSelected.
                            var activity2 = new Intent(this, typeof(ReturnTripBusesActivity));
                            activity2.PutExtra("TotalSeatSelected", ReplacementSeats.Count.ToString());
                            activity2.PutExtra("OneWaySeatSelected", Newtonsoft.Json.JsonConvert.SerializeObject(ReplacementSeats));
                            // The outbound bus and seats are written into the shared booking
                            // object before it is serialized, so ReturnTripBusesActivity gets the
                            // first leg's choice in one extra.
                            if (ReturnTripBookingAXI != null)
                            {
                                ReturnTripBookingAXI.OneWayBusAvailableDetails = busdetails;
                                ReturnTripBookingAXI.OneWaySelectedSeats = ReplacementSeats;
                                activity2.PutExtra("ReturnTripBookingAXI", Newtonsoft.Json.JsonConvert.SerializeObject(ReturnTripBookingAXI));
                            }
                            this.StartActivity(activity2);
                        }
                        else
                        {
                            IsViewSeat = false;
                            List<ApiServiceModel.Shared.ClassicSeatPickerModel> seatSelected = seatPicker.SelectedSeats;
                            List<ClassicSeatPickerModelReplacement> ReplacementSeats = new List<ClassicSeatPickerModelReplacement>();
                            foreach (var item in seatSelected)
                            {
                                ClassicSeatPickerModelReplacement NewItem = new ClassicSeatPickerModelReplacement();
                                NewItem.SeatId = item.SeatId;
                                NewItem.SeatNumber = item.SeatNumber;
                                NewItem.SeatTripId = item.SeatTripId;
                                ReplacementSeats.Add(NewItem);
                            }
                            // With zero seats selected this branch starts no dialog and no
                            // activity.
                            if (seatSelected.Count > 0)//If seat is not selected dont continue
                            {
                                // Marks a booking as in progress in the shared UIValidation state;
                                // OnCreate clears it when this screen is opened again.
                                UIValidation.IsBookingProcessing = true;
                                // Both dialog buttons start Passengers with the seats, bus, coupon
                                // id, destination, child count and PrivateRefcode. Only CloseRight
                                // also sends CouponDialog.Coupon as CouponCodeObject.
                                ClassicCouponCode CouponDialog = new ClassicCouponCode(this);
                                CouponDialog.Propertices("Notification", "Dear customer Please enter coupon code and try again.", "Continue", "Skip", null);
                                CouponDialog.PresentView();
                                CouponDialog.CloseRight += (object s, EventArgs e) =>
                                {
                                    UIValidateAlert.IsAlertPresented = false;
                                    // Stores the chosen bus in UIValidation.RouteVehicleType as
                                    // well as sending it in the BusObject extra.
                                    UIValidation.RouteVehicleType = busdetails;
                                    Intent activity2 = new Intent(this, typeof(Passengers));
                                    activity2.PutExtra("SeatsObject", Newtonsoft.Json.JsonConvert.SerializeObject(ReplacementSeats));
                                    activity2.PutExtra("BusObject", Newtonsoft.Json.JsonConvert.SerializeObject(busdetails));
                                    // Coupon and CouponId are serialized as JSON, so a string
                                    // value arrives wrapped in quotes and a null arrives as the
                                    // text null.
                                    activity2.PutExtra("CouponCodeObject", Newtonsoft.Json.JsonConvert.SerializeObject((CouponDialog.Coupon)));
                                    activity2.PutExtra("CouponId", Newtonsoft.Json.JsonConvert.SerializeObject((CouponDialog.CouponId)));
                                    activity2.PutExtra("DestinationId", DestinationId);
                                    // TotalChild is a double, so this is stored as a double extra,
                                    // unlike the string extras around it.
                                    activity2.PutExtra("RootChildTicket", this.TotalChild);
                                    activity2.PutExtra("PrivateRefcode", ListOfBuses.BookingReturn.PrivateRefcode);

                                    this.StartActivity(activity2);
                                };
                                // Same as CloseRight except that the CouponCodeObject extra is not
                                // added.
                                CouponDialog.CloseLeft += (object s, EventArgs e) =>
                                {
                                    UIValidateAlert.IsAlertPresented = false;
                                    UIValidation.RouteVehicleType = busdetails;
                                    Intent activity2 = new Intent(this, typeof(Passengers));
                                    activity2.PutExtra("SeatsObject", Newtonsoft.Json.JsonConvert.SerializeObject(ReplacementSeats));
                                    activity2.PutExtra("BusObject", Newtonsoft.Json.JsonConvert.SerializeObject(busdetails));
                                    activity2.PutExtra("CouponId", Newtonsoft.Json.JsonConvert.SerializeObject((CouponDialog.CouponId)));
                                    activity2.PutExtra("DestinationId", DestinationId);
                                    activity2.PutExtra("RootChildTicket", this.TotalChild);
                                    activity2.PutExtra("PrivateRefcode", ListOfBuses.BookingReturn.PrivateRefcode);
                                    this.StartActivity(activity2);
                                };
                            } 
                        }

                    };
                    // Presented last, after every picker event has a subscriber.
                    seatPicker.PresentSeatPicker();
                }

                // Any string reply counts as a failure. Retry calls SeatMapping again with the
                // same bus, which reuses _Ring and issues both requests again.
                if ((await AvailableSeats is string) || (await GetBlockedSeats is string))
                {

                    IsViewSeat = false;
                    ProcessingBus = false;
                    if (_Ring != null)
                    {
                        _Ring.DissmissClassicProgressSpriner();
                    }
                    ClassicDoubleAlert show_alert = new ClassicDoubleAlert(this);
                    show_alert.Propertices("Notification", "An error has occur Please check internet connection is connected and  try again", "Don't", "Retry", null);
                    show_alert.CancelRight += (object e, EventArgs s) =>
                    {
                        UIValidateAlert.IsAlertPresented = false;
                        SeatMapping(sender, busdetails);
                    };
                    show_alert.PresentClassicDoubleAlert();

                }

                //Start And Stop Global Service
                StopService(new Intent(this, typeof(ClassicGlobalServices)));
                // With the StopService call just above, restarts ClassicGlobalServices after every
                // reply handled here, whether the seats loaded or not.
                StartService(new Intent(this, typeof(ClassicGlobalServices)));
            }
            catch (Exception)
            {
                // Reset before leaving so the guard does not stay set; base.OnBackPressed closes
                // the screen without the fade.
                IsViewSeat = false;
                base.OnBackPressed();
            }


        }

        /// <summary>
        /// Button counterpart of ImageBus_Click, searching DeplayBusesListByButton. The sender is
        /// read as a TextView, which covers both the TextView control of SetDialogInterface1 and
        /// the Button of SetDialogInterfacea, since Button derives from TextView.
        /// </summary>
        private void ButtonBus_Click(object sender, EventArgs e)
        {
            UIValidateAlert.IsAlertPresented = false;
            if (IsViewSeat == false)
            {
                ProvideMainBookingDetails.RemoveAllReadClient();
                IsViewSeat = true;
                TextView image = sender as TextView;
                if (DeplayBusesListByButton.Where(Buttonview => Buttonview.ButtonIdentifer == image
                    && Buttonview.ButtonIdentifer.Id == image.Id &&
                    Buttonview.ButtonIdentifer.Tag.Equals(image.Tag)).Any())
                {
                    var Currenttrip = DeplayBusesListByButton
                                   .Where(imageview => imageview.ButtonIdentifer == image
                                   && imageview.ButtonIdentifer.Id == image.Id
                                   && imageview.ButtonIdentifer.Tag.Equals(image.Tag))
                                   .SingleOrDefault();
                    var busdetails = Currenttrip.BusButtonDetails;
                    SeatMapping(sender, busdetails);
                }
            }
        }

        /// <summary>
        /// Builds one horizontal card per bus into the given layout. Each card has the vehicle
        /// image with a seat count under it, a details column with name, A/C tag, route, departure
        /// time and fares, and a column with a hidden progress bar and a Select Seat control. The
        /// image and the control are recorded with their bus so the click handlers can find it. Any
        /// exception stops the loop silently and keeps the cards already added.
        /// </summary>
        private void SetDialogInterface1(LinearLayout LinearLayout)
        {
            try
            {
                // Scaled size for the bus image; index 0 is used as the width and index 1 as the
                // height below.
                var VehicleImg = new ClassicGlobalLayout().GlobalDirectWidthAndHeightV1(this, 105, 90);
                var AddButtonContain = new ClassicGlobalLayout().GlobalLayout(this, 15, 15);
                var BusViewPadding = new ClassicGlobalLayout().GlobalDirectMarginPx(this, new int[] { 0, 0, 0, 0 });
                var BusViewPaddingMagin = new ClassicGlobalLayout().GlobalDirectMarginPx(this, new int[] { 10, 0, 5, 0 });


                var HalfTheScreen = new DeviceInterface.Droid.DeviceScreen(this).FScreenWith / 2;
                int ChangeId = 0;
                int Position = 0;
                var Number = Color.White;
                
                foreach (var busdetails in ListOfBuses.BookingReturn.BusAvailableDetails)
                {
                    // ChangeId grows by 11 per bus and is added to every id in the card. The first
                    // card uses 11, so its frame id is 1010; the second uses 22, giving 1021.
                    ChangeId = ChangeId + 11;


                    LinearLayout BusFame_linear = new LinearLayout(this);
                    BusFame_linear.Id = 999 + ChangeId;
                    BusFame_linear.BaselineAligned = false;
                    BusFame_linear.SetGravity(GravityFlags.Left);
                    BusFame_linear.Tag = "BusFameView";
                    // Number stays Color.White for every card, so every frame background is white.
                    new ViewCreator(this).CreateStandardLinearLayout(BusFame_linear, Orientation.Horizontal, 1 + ChangeId, -1, -2, new int[4], new int[] { 0, 12, 0, 12 }, Number, 0);



                    //This View Contains View And the Seat And Besides it also contains A Button
                    LinearLayout BusView = new LinearLayout(this);
                    BusView.BaselineAligned = false;
                    BusView.SetGravity(GravityFlags.Center);
                    BusView.Tag = "BusView";


                    new ViewCreator(this).CreateStandardLinearLayout(BusView, Orientation.Vertical, 111 + ChangeId, -2, -2, new int[4], new int[4], global::Android.Graphics.Color.Transparent, 0);





                    int WidthForViewAndDetailsAndSeats = -2;//Cant Be Zero Cause The Item Within will not be seen
                    // On phones the details column gets a fixed width scaled from 135; on tablets
                    // it stays at -2, wrap content.
                    if (!(new ClassicDeviceType(this, this).IsTablet1()))
                    {
                        WidthForViewAndDetailsAndSeats = new ClassicGlobalLayout().GlobalLayout(this, 135, 0)[0];
                    }
                    else
                    {
                        WidthForViewAndDetailsAndSeats = -2;
                    }
                    //The Bus view Right
                    LinearLayout BusViewDetails = new LinearLayout(this);
                    BusViewDetails.Tag = "ViewDetails";
                    BusViewDetails.BaselineAligned = false;
                    BusViewDetails.SetGravity(GravityFlags.Left);
                    new ViewCreator(this).CreateStandardLinearLayout(BusViewDetails, Orientation.Vertical, 2134 + ChangeId,
                        WidthForViewAndDetailsAndSeats, -2, new int[4], new int[4], global::Android.Graphics.Color.Transparent, 0);

                    //Bus Seat and Button
                    LinearLayout BusViewSeatsAndButton = new LinearLayout(this);
                    BusViewSeatsAndButton.Tag = "SeatAndButton1";
                    BusViewSeatsAndButton.BaselineAligned = false;
                    BusViewSeatsAndButton.SetGravity(GravityFlags.Left);
                    new ViewCreator(this).CreateStandardLinearLayout(BusViewSeatsAndButton, Orientation.Vertical, 234 + ChangeId, -2, -2, new int[4], new int[4], global::Android.Graphics.Color.Transparent, 0);


                    //The Image View
                    int GetTheImageToHave = 0;
                    // Picks the bus picture by vehicle group. A group matching none of the four
                    // leaves the value at 0.
                    if (busdetails.BusVehicleGroupTagID == new BusGrouping().HaiceBsus)
                    {
                        // GetHashCode on an int returns the int itself, so this gives the same id
                        // as the plain resource constant.
                        GetTheImageToHave = Resource.Drawable.face1.GetHashCode();
                    }
                    if (busdetails.BusVehicleGroupTagID == new BusGrouping().sienna)
                    {
                        GetTheImageToHave = Resource.Drawable.siennabig;
                    }
                    if (busdetails.BusVehicleGroupTagID == new BusGrouping().Luxury)
                    {
                        GetTheImageToHave = Resource.Drawable.face.GetHashCode();
                    }
                    if (busdetails.BusVehicleGroupTagID == new BusGrouping().SprinterBus)
                    {
                        GetTheImageToHave = Resource.Drawable.sprinterbig;
                    }

                    ImageView ViewImage = new ImageView(this);
                    LinearLayout.LayoutParams ViewImagePl = new LinearLayout.LayoutParams(-2, -2);
                    ViewImagePl.SetMargins(BusViewPaddingMagin[0], BusViewPaddingMagin[1], BusViewPaddingMagin[2], BusViewPaddingMagin[3]);
                    ViewImagePl.Width = VehicleImg[0];
                    ViewImagePl.Height = VehicleImg[1];
                    ViewImage.LayoutParameters = ViewImagePl;
                    ViewImage.Id = 113 + ChangeId;
                    ViewImage.SetPadding(BusViewPadding[0], BusViewPadding[1], BusViewPadding[2],BusViewPadding[3]);
                    ViewImage.SetImageResource(GetTheImageToHave);
                    // Taps go to ImageBus_Click, which finds this bus through the list entry added
                    // just below.
                    ViewImage.Click += ImageBus_Click;

                    //Get the image stored in the selection
                    ClassicFindImageList BusFrameSelection = new ClassicFindImageList();
                    BusFrameSelection.ImageIdentifer = ViewImage;
                    BusFrameSelection.BusImageDetails = busdetails;
                    DeplayBusesListByImage.Add(BusFrameSelection);
                    // Adding an int to a string concatenates, so the first card's tag is
                    // "11517777711". It is set after the entry is stored, but the lookup reads Tag
                    // from the same view instance, so it still matches.
                    ViewImage.Tag = 115177777 + ChangeId.ToString();
                    BusView.AddView(ViewImage); //Added

                    //A Linear Layout With No specific Orientation
                    LinearLayout BusViewSeatBtn = new LinearLayout(this);
                    new ViewCreator(this).CreateStandardLinearLayout(BusViewSeatBtn, Orientation.Horizontal, 986 + ChangeId,
                        -1, -2, new int[4], new int[] { 0, 0, 0, 5 }, global::Android.Graphics.Color.Transparent, 0);
                    BusViewSeatBtn.Tag = "SeatOnly";
                    BusView.AddView(BusViewSeatBtn);



                    //The Image View To Show The Seat
                    ViewImage = new ImageView(this);
                    ViewImagePl = new LinearLayout.LayoutParams(30, 30);
                    ViewImagePl.SetMargins(BusViewPaddingMagin[0], 0, 9, 0);
                    ViewImagePl.Width = AddButtonContain[0];
                    ViewImagePl.Height = AddButtonContain[1];
                    ViewImage.LayoutParameters = ViewImagePl;
                    ViewImage.Id = 9821+ChangeId;
                    ViewImage.SetPadding(0, 0, 0, 0);
                    ViewImage.SetImageResource(Resource.Drawable.seat_size);
                    BusViewSeatBtn.AddView(ViewImage);



                    // With fewer than two available seats the raw count is shown, so 1 gives "1
                    // seat available". With two or more, the blocked seats are subtracted: 8
                    // available and 3 blocked give "5 seats available".
                    string SeatMarks = "";
                    if (busdetails.BusAvailableSeat.Length < 2)
                        SeatMarks = busdetails.BusAvailableSeat.Length.ToString() + " seat available";
                    if (busdetails.BusAvailableSeat.Length > 1)
                        SeatMarks = (busdetails.BusAvailableSeat.Length - (busdetails.BusBlockedSeat.Length)).ToString() + " seats available";

                    //The Text Label
                    BusViewSeatBtn.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this), 171 + ChangeId,
                                 -1, -2, new int[4], new int[] { 3, 1, 1, 10 },
                                 global::Android.Graphics.Color.Navy, 8, global::Android.Graphics.Color.White,
                                 0, SeatMarks, TextAlignment.TextStart, global::Android.Graphics.PaintFlags.LinearText, GravityFlags.Left));

                    //Bus View Name
                    LinearLayout BusViewName = new LinearLayout(this);
                    BusViewName.BaselineAligned = false;
                    BusViewName.SetGravity(GravityFlags.Left);

                    new ViewCreator(this).CreateStandardLinearLayout(BusViewName, Orientation.Horizontal, 222 + ChangeId,
                        -1, -2, new int[4], new int[4], global::Android.Graphics.Color.Transparent, 0);
                    BusViewName.Tag = "BusNameView";
                    BusViewName.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this), 75 + ChangeId,
                                -2, -2, new int[4], new int[] { 10, 1, 5, 1 },
                                global::Android.Graphics.Color.ParseColor("#f26522"), 11, global::Android.Graphics.Color.Transparent,
                                0, busdetails.BusVehicleGroupTag_Name + "  - " + busdetails.BusVIN7, TextAlignment.TextStart, global::Android.Graphics.PaintFlags.LinearText, GravityFlags.Left));



                    //The AC Tag
                    GradientDrawable AC_DRAWABLE = new GradientDrawable();
                    AC_DRAWABLE.SetColor((int)global::Android.Graphics.Color.ParseColor("#169700"));
                    AC_DRAWABLE.SetStroke(0, global::Android.Graphics.Color.ParseColor("#169700"));
                    AC_DRAWABLE.SetCornerRadius(20);
                    AC_DRAWABLE.SetShape(ShapeType.Rectangle);
                    //The Text Label
                    TextView ACVIR = new TextView(this);
                    BusViewName.AddView(new DisplayCreator(this).SetSubStandardTextView(ACVIR, 562 + ChangeId,
                                 -2, -2, new int[] { 5, 0, 0, 0 }, new int[] { 6, 1, 6, 1 },
                                 global::Android.Graphics.Color.White, 7, global::Android.Graphics.Color.ParseColor("#169700"),
                                 Resource.Drawable.black_tri, "A/C", TextAlignment.TextStart, global::Android.Graphics.PaintFlags.LinearText, GravityFlags.Center));
                    // Set after SetSubStandardTextView, so this rounded green drawable replaces
                    // the background that call applied.
                    ACVIR.Background = AC_DRAWABLE;



                    BusViewDetails.AddView(BusViewName);

                    //From Lekki Phase one To Ojota Available 3/3 
                    BusViewDetails.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this), 78 + ChangeId,
                                -1, -2, new int[4], new int[] { 10, 1, 10, 1 },
                                global::Android.Graphics.Color.Navy, 10, global::Android.Graphics.Color.Transparent,
                                0, busdetails.BusLoading_Office + "  To  " + busdetails.BusDestination, TextAlignment.TextStart, global::Android.Graphics.PaintFlags.LinearText, GravityFlags.Left));

                    //Bus Departure_time
                    var TimeArray = busdetails.BusDeparture_Time.ToString().Split(new char[] { ',', ' ' });
                    // The departure value is split on commas and spaces and the second piece is
                    // parsed as a time. A second piece of 14:05:00 shows "Departing : 2:5 PM" in
                    // an English culture, since h:m does not pad with zeros. A comma followed by a
                    // space leaves an empty second piece, and no separator leaves none; either
                    // throws and ends the loop.
                    BusViewDetails.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this), 86 + ChangeId,
                                -1, -2, new int[4], new int[] { 10, 1, 10, 1 },
                                global::Android.Graphics.Color.Navy, 10, global::Android.Graphics.Color.Transparent,
                                0, "Departing : " + DateTime.Parse(TimeArray[1]).ToString("h:m tt"), TextAlignment.TextStart, global::Android.Graphics.PaintFlags.LinearText, GravityFlags.Left));




                    LinearLayout BusViewAmountView = new LinearLayout(this);
                    BusViewAmountView.BaselineAligned = false;
                    BusViewAmountView.SetGravity(GravityFlags.Left);
                    new ViewCreator(this).CreateStandardLinearLayout(BusViewAmountView, Orientation.Vertical,
                        41 + ChangeId, -1, -2, new int[4], new int[4], global::Android.Graphics.Color.Transparent, 0);
                        BusViewAmountView.Tag = "AmountView";

                    BusViewDetails.AddView(BusViewAmountView);

                    // Both fare labels are added to the card even when they stay empty because
                    // their condition was not met.
                    string BusFaretextWithDiscount = "";
                    string ChildFaretextWithDiscount = "";
                    try
                    {

                        // The child fare needs at least one child ticket and settings with child
                        // discounts enabled. ChildDiscount is stored as text and read with
                        // double.Parse, and GetDiscount's result is used only when it is a double.
                        if (TotalChild >= 1)
                        {
                            if (UIValidation.Settings != null)
                            {
                                if (UIValidation.Settings.data != null)
                                {
                                    if (UIValidation.Settings.data.enableChildDiscount == ClassicFareDiscounter.HasChildDiscount.ToString())
                                    {
                                        var Result = new Validation.Droid.DiscountCalculation(this, this).GetDiscount(busdetails.BusFareAmount, double.Parse(UIValidation.Settings.data.ChildDiscount));
                                        double ResultToPerform = 0;
                                        if (Result != null)
                                        {
                                            if (Result is double)
                                            {
                                                ResultToPerform = double.Parse(Result.ToString());
                                                ChildFaretextWithDiscount = "Child: ₦" + UIValidation.DsCurrency(ResultToPerform.ToString());
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // With auto discount on and the first coupon marked as percent-based,
                        // GetDiscount applies its Couponpercent. Otherwise GetMainFare applies the
                        // first coupon's Couponvalue, or 0 when there are no coupons. With auto
                        // discount off, the plain BusFareAmount is shown.
                        if (UIValidation.Settings != null && UIValidation.Settings.data != null
                            && UIValidation.Settings.data.enableAutoDiscount == ClassicFareDiscounter.HasAdultDiscount.ToString())
                        {
                            if (UIValidation.CouponSettings != null && UIValidation.CouponSettings.CouponDetails != null
                                && UIValidation.CouponSettings.CouponDetails.Count >= 1
                                && UIValidation.CouponSettings.CouponDetails[0].UsePercent == ClassicFareDiscounter.HasDefaultCouponeCode.ToString())
                            {
                                var MainFare = new Validation.Droid.DiscountCalculation(this, this).GetDiscount(busdetails.BusFareAmount, double.Parse(UIValidation.CouponSettings.CouponDetails[0].Couponpercent));//Estimate the check-in discount fee
                                if (MainFare != null)
                                {
                                    if (MainFare is double)
                                        BusFaretextWithDiscount = "Adult: ₦" + UIValidation.DsCurrency(Double.Parse(MainFare.ToString()));
                                }
                            }
                            else
                            {
                                double MainFare = 0;
                                if (UIValidation.CouponSettings.CouponDetails != null && UIValidation.CouponSettings.CouponDetails.Count > 0)
                                {
                                    MainFare = new Validation.Droid.DiscountCalculation(this, this).GetMainFare(busdetails.BusFareAmount,
                                           double.Parse(UIValidation.CouponSettings.CouponDetails[0].Couponvalue));//Estimate the check-in discount fee
                                    BusFaretextWithDiscount = "Adult: ₦" + UIValidation.DsCurrency(Double.Parse(MainFare.ToString()));
                                }
                                else
                                {
                                    MainFare = new Validation.Droid.DiscountCalculation(this, this).GetMainFare(busdetails.BusFareAmount, 0);//Estimate the check-in discount fee
                                    BusFaretextWithDiscount = "Adult: ₦" + UIValidation.DsCurrency(Double.Parse(MainFare.ToString()));
                                }
                            }
                        }
                        else
                        {
                            BusFaretextWithDiscount = "Adult: ₦" + UIValidation.DsCurrency(busdetails.BusFareAmount.ToString());//Estimate the check-in discount fee
                        }


                    }
                    catch (Exception sx)
                    {
                        // Fare errors appear as a toast and the card is still built, with any
                        // label not yet filled left empty.
                        Validating.Droid.ToastAlert.Load(this, sx.Message, ToastLength.Long, true, Resource.Drawable.error_icon);
                    }
                    TextView BusFareText = new TextView(this);
                    BusFareText.PaintFlags = global::Android.Graphics.PaintFlags.StrikeThruText;
                    BusViewAmountView.AddView(
                        new DisplayCreator(this).SetSubStandardTextView(
                                BusFareText, 34 + ChangeId,-2, -2, new int[4], new int[] { 10, 1, 10, 1 }, global::Android.Graphics.Color.Red, 
                                9, global::Android.Graphics.Color.Transparent,0, "Bus Fare: ₦" + busdetails.BusFareAmount.ToString(), TextAlignment.TextStart, 
                                global::Android.Graphics.PaintFlags.LinearText, GravityFlags.Left));

                    BusViewAmountView.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this), 87+ ChangeId,
                                -1, -2, new int[4], new int[] { 10, 1, 5, 1 },
                                global::Android.Graphics.Color.Navy, 9, global::Android.Graphics.Color.Transparent,
                                0, BusFaretextWithDiscount, TextAlignment.TextStart, global::Android.Graphics.PaintFlags.LinearText, GravityFlags.Left));

                    BusViewAmountView.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this), 981 + ChangeId,
                                -1, -2, new int[4], new int[] { 10, 1, 5, 1 },
                                global::Android.Graphics.Color.Navy, 9, global::Android.Graphics.Color.Transparent,
                                0, ChildFaretextWithDiscount, TextAlignment.TextStart, global::Android.Graphics.PaintFlags.LinearText, GravityFlags.Left));


                    //Add Progress Effect To the Page
                    var v = new ClassicGlobalLayout().GlobalDirectWidthAndHeightV1(this, 25, 25);
                    LinearLayout TheHiddenProgressBar = new LinearLayout(this);
                    TheHiddenProgressBar.BaselineAligned = false;
                    TheHiddenProgressBar.SetGravity(GravityFlags.Center);
                    new ViewCreator(this).CreateStandardLinearLayout(TheHiddenProgressBar, Orientation.Horizontal
                        , 871 + ChangeId, -1, -2, new int[4], new int[] { 0, 5, 0, 5 }, global::Android.Graphics.Color.Transparent, 0);
                    TheHiddenProgressBar.Tag = "ProgressbarOnly";

                    // Each card gets a progress bar that stays invisible and disabled; SeatMapping
                    // shows the shared _Ring dialog instead.
                    ProgressBar progress = new ProgressBar(this);
                    LinearLayout.LayoutParams progressPl = new LinearLayout.LayoutParams(70, 70);
                    progressPl.SetMargins(0, 0, 0, 0);
                    progressPl.Width = v[0];
                    progressPl.Height = v[1];
                    progress.LayoutParameters = progressPl;
                    progress.Id = 121 + ChangeId;
                    progress.SetBackgroundResource(Resource.Drawable.slice3);
                    progress.Tag = "ProgressBar";
                    TheHiddenProgressBar.AddView(progress);
                    progress.Animate();
                    progress.Enabled = false;
                    progress.Visibility = ViewStates.Invisible;
                    BusViewSeatsAndButton.AddView(TheHiddenProgressBar);

                    //Button To Go To Seat Picker
                    LinearLayout RightSideHorizontalAlignment = new LinearLayout(this);
                    RightSideHorizontalAlignment.BaselineAligned = false;
                    RightSideHorizontalAlignment.SetGravity(GravityFlags.Right);
                    new ViewCreator(this).CreateStandardLinearLayout(RightSideHorizontalAlignment, Orientation.Horizontal, 6671 + ChangeId, -1, -2, new int[] { 0, 0, 0, 5 }, new int[4], global::Android.Graphics.Color.Transparent, 0);
                    RightSideHorizontalAlignment.Tag = "ButtonOnly";


                    // The Select Seat control is a TextView with a rounded drawable in the main
                    // header colour. Like the image, it is recorded with its bus for
                    // ButtonBus_Click.
                    GradientDrawable GoSeatBTN = new GradientDrawable();
                    GoSeatBTN.SetColor((int)BusGrouping.PELVETECMainHeaderColor);
                    GoSeatBTN.SetStroke(0, BusGrouping.PELVETECMainHeaderColor);
                    GoSeatBTN.SetCornerRadius(40);
                    GoSeatBTN.SetShape(ShapeType.Rectangle);
                    TextView  ButtonBtn = new TextView(this);
                    
                    RightSideHorizontalAlignment.AddView(new DisplayCreator(this).SetSubStandardTextView(ButtonBtn, 36 + ChangeId,
                                -2, -2, new int[] { 5, 2, 0, 6 }, new int[] { 9, 7, 9, 7 },
                                global::Android.Graphics.Color.White, 12, global::Android.Graphics.Color.Gray, 0,
                                "Select Seat", TextAlignment.Gravity, global::Android.Graphics.PaintFlags.LinearText, GravityFlags.Center));
                    ButtonBtn.Background = GoSeatBTN;

                    ButtonBtn.Visibility = ViewStates.Visible;//Initial View
                    // The tag is "buttonClick" followed by ChangeId, so the first card's control
                    // is tagged buttonClick11.
                    ButtonBtn.Tag = "buttonClick" + ChangeId;
                    ButtonBtn.Click += ButtonBus_Click;


                    ClassicFindButtonList ButtonSelection = new ClassicFindButtonList();
                    ButtonSelection.ButtonIdentifer = ButtonBtn;
                    ButtonSelection.BusButtonDetails = busdetails;
                    DeplayBusesListByButton.Add(ButtonSelection);


                    BusViewSeatsAndButton.AddView(RightSideHorizontalAlignment);


                    //The Actual Bus View
                    BusFame_linear.AddView(BusView);
                    BusFame_linear.AddView(BusViewDetails);
                    BusFame_linear.AddView(BusViewSeatsAndButton);
                    // The finished card is appended to the layout passed in, which is BodyView
                    // when called from CreateInterface.
                    LinearLayout.AddView(BusFame_linear);



                    ButtonBtn.Focusable = false;
                    Position = Position + 900;
                    if (Number == global::Android.Graphics.Color.White)
                    {
                        Number = (Color.White);
                    }
                    else
                    {
                        Number = (Color.White);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Builds one vertical card per bus into the given layout, stacking the image, name, route
        /// with departure time, struck full fare, A/C tag with fare, and a seat count row with a
        /// Select Seat Button. Fares follow the same rules as SetDialogInterface1, except that the
        /// child fare is appended to the adult text in the coupon-value and plain branches. Any
        /// failure shows a Low Memory alert, and closing it leaves the screen.
        /// </summary>
        protected void SetDialogInterfacea(LinearLayout LinearLayout)
        {
            try
            {
                var VehicleImg = new ClassicGlobalLayout().GlobalDirectWidthAndHeightV1(this, 150, 150);
                var AddButtonContain = new ClassicGlobalLayout().GlobalLayout(this, 20, 20);
                var BusViewPadding = new ClassicGlobalLayout().GlobalDirectMarginPx(this, new int[] { 10, 7, 10, 7 });
                var BusViewPaddingMagin = new ClassicGlobalLayout().GlobalDirectMarginPx(this, new int[] { 10, -9, 10, -12 });


                var HalfTheScreen = new DeviceInterface.Droid.DeviceScreen(this).FScreenWith / 2;
                int ChangeId = 0;
                int Position = 0;
                var Number = Color.White;

                foreach (var busdetails in ListOfBuses.BookingReturn.BusAvailableDetails)
                {
                    ChangeId = ChangeId + 11;

                    LinearLayout BusFame_linear = new LinearLayout(this);
                    BusFame_linear.Id = 999 + ChangeId;
                    BusFame_linear.Tag = "BusFameView";
                    new ViewCreator(this).CreateStandardLinearLayout(BusFame_linear, Orientation.Vertical, 1, -1, -2, new int[4], new int[4], Number, 0);

                    //The Bus picture row
                    LinearLayout BusView = new LinearLayout(this);
                    BusView.BaselineAligned = false;
                    BusView.SetGravity(GravityFlags.Left);
                    BusView.Tag = "BusView";
                    new ViewCreator(this).CreateStandardLinearLayout(BusView, Orientation.Horizontal, 111 + ChangeId, -1, -2, new int[4], new int[4], global::Android.Graphics.Color.Transparent, 0);

                    //The Image View
                    int GetTheImageToHave = 0;
                    if (busdetails.BusVehicleGroupTagID == new BusGrouping().HaiceBsus)
                    {
                        GetTheImageToHave = Resource.Drawable.face1;
                    }
                    if (busdetails.BusVehicleGroupTagID == new BusGrouping().sienna)
                    {
                        GetTheImageToHave = Resource.Drawable.siennabig;
                    }
                    if (busdetails.BusVehicleGroupTagID == new BusGrouping().Luxury)
                    {
                        GetTheImageToHave = Resource.Drawable.face;
                    }
                    if (busdetails.BusVehicleGroupTagID == new BusGrouping().SprinterBus)
                    {
                        GetTheImageToHave = Resource.Drawable.sprinterbig;
                    }

                    ImageView ViewImage = new ImageView(this);
                    LinearLayout.LayoutParams ViewImagePl = new LinearLayout.LayoutParams(200, 200);
                    ViewImagePl.SetMargins(BusViewPaddingMagin[0], BusViewPaddingMagin[1], BusViewPaddingMagin[2], BusViewPaddingMagin[3]);
                    ViewImagePl.Width = VehicleImg[0];
                    ViewImagePl.Height = VehicleImg[1];
                    ViewImage.LayoutParameters = ViewImagePl;
                    // Here ChangeId is added as a number, giving 115177788 for the first card,
                    // while the tag below concatenates it as text into "11517777711". The lookup
                    // compares both on the same view, so they still match.
                    ViewImage.Id = 115177777 + ChangeId;
                    ViewImage.SetPadding(BusViewPadding[0], BusViewPadding[1], BusViewPadding[2], BusViewPadding[3]);
                    ViewImage.SetImageResource(GetTheImageToHave);
                    ViewImage.Click += ImageBus_Click;

                    //Get the image stored in the selection
                    ClassicFindImageList BusFrameSelection = new ClassicFindImageList();
                    BusFrameSelection.ImageIdentifer = ViewImage;
                    BusFrameSelection.BusImageDetails = busdetails;
                    DeplayBusesListByImage.Add(BusFrameSelection);
                    ViewImage.Tag = 115177777 + ChangeId.ToString();
                    BusView.AddView(ViewImage);
                    BusFame_linear.AddView(BusView);

                    //Bus View Name
                    LinearLayout BusViewName = new LinearLayout(this);
                    new ViewCreator(this).CreateStandardLinearLayout(BusViewName, Orientation.Horizontal, 222 + ChangeId,
                        -1, -2, new int[4], new int[4], global::Android.Graphics.Color.Transparent, 0);
                    BusViewName.Tag = "BusNameView";
                    BusViewName.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this), 88888 + ChangeId,
                                -1, -2, new int[4], new int[] { 10, 1, 10, 1 },
                                global::Android.Graphics.Color.Navy, 17, global::Android.Graphics.Color.Transparent,
                                0, busdetails.BusVehicleGroupTag_Name + "  - " + busdetails.BusVIN7, TextAlignment.TextStart, global::Android.Graphics.PaintFlags.LinearText, GravityFlags.Left));
                    BusFame_linear.AddView(BusViewName);

                    //Route And Departure Time
                    LinearLayout BusRouteAndDate = new LinearLayout(this);
                    new ViewCreator(this).CreateStandardLinearLayout(BusRouteAndDate, Orientation.Horizontal, 333 + ChangeId,
                        -1, -2, new int[4], new int[4], global::Android.Graphics.Color.Transparent, 0);
                    BusRouteAndDate.Tag = "BusRoutAndDate";
                    BusRouteAndDate.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this), 8888 + ChangeId,
                                -2, -2, new int[4], new int[] { 10, 1, 10, 1 },
                                global::Android.Graphics.Color.Navy, 12, global::Android.Graphics.Color.Transparent,
                                0, busdetails.BusLoading_Office + "  To  " + busdetails.BusDestination, TextAlignment.TextStart, global::Android.Graphics.PaintFlags.LinearText, GravityFlags.Left));

                    var TimeArray = busdetails.BusDeparture_Time.ToString().Split(new char[] { ',', ' ' });
                    BusRouteAndDate.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this), 888 + ChangeId,
                                -1, -2, new int[4], new int[] { 10, 1, 10, 1 },
                                global::Android.Graphics.Color.Navy, 12, global::Android.Graphics.Color.Transparent,
                                0, "Departing : " + DateTime.Parse(TimeArray[1]).ToString("h:m tt"), TextAlignment.TextStart, global::Android.Graphics.PaintFlags.LinearText, GravityFlags.Right));
                    BusFame_linear.AddView(BusRouteAndDate);

                    //A/C Tag And Price
                    LinearLayout AcAndPrice = new LinearLayout(this);
                    new ViewCreator(this).CreateStandardLinearLayout(AcAndPrice, Orientation.Horizontal, 4444 + ChangeId,
                        -1, -2, new int[4], new int[4], global::Android.Graphics.Color.Transparent, 0);
                    AcAndPrice.Tag = "AcAndPric";

                    LinearLayout AdultAndChild = new LinearLayout(this);
                    new ViewCreator(this).CreateStandardLinearLayout(AdultAndChild, Orientation.Horizontal, 88444 + ChangeId,
                        -1, -2, new int[4], new int[4], global::Android.Graphics.Color.Transparent, 0);
                    AdultAndChild.Tag = "AdultAndChile";

                    AcAndPrice.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this), 7777 + ChangeId,
                                -2, -2, new int[] { 10, 0, 0, 0 }, new int[] { 10, 1, 10, 1 },
                                global::Android.Graphics.Color.White, 12, BusGrouping.PELVETECMainHeaderColor,
                                Resource.Drawable.black_tri, "A/C", TextAlignment.TextStart, global::Android.Graphics.PaintFlags.LinearText, GravityFlags.Left));

                    string BusFaretextWithDiscount = "";
                    string ChildFaretextWithDiscount = "";

                    // Requires TotalChild of at least 1 and loaded settings with child discount
                    // enabled; the result is used only when GetDiscount returns a double.
                    if (TotalChild >= 1 && UIValidation.Settings != null && UIValidation.Settings.data != null)
                    {
                        if (UIValidation.Settings.data.enableChildDiscount == ClassicFareDiscounter.HasChildDiscount.ToString())
                        {
                            var Result = new Validation.Droid.DiscountCalculation(this, this).GetDiscount(busdetails.BusFareAmount, double.Parse(UIValidation.Settings.data.ChildDiscount));
                            double ResultToPerform = 0;
                            if (Result != null && Result is double)
                            {
                                ResultToPerform = double.Parse(Result.ToString());
                                // The leading comma lets this text follow the adult fare directly
                                // in one label.
                                ChildFaretextWithDiscount = ", Child: ₦" + UIValidation.DsCurrency(ResultToPerform.ToString());
                            }
                        }
                    }

                    if (UIValidation.Settings != null && UIValidation.Settings.data != null
                        && UIValidation.Settings.data.enableAutoDiscount == ClassicFareDiscounter.HasAdultDiscount.ToString())
                    {
                        if (UIValidation.CouponSettings != null && UIValidation.CouponSettings.CouponDetails != null
                            && UIValidation.CouponSettings.CouponDetails.Count >= 1
                            && UIValidation.CouponSettings.CouponDetails[0].UsePercent == ClassicFareDiscounter.HasDefaultCouponeCode.ToString())
                        {
                            var MainFare = new Validation.Droid.DiscountCalculation(this, this).GetDiscount(busdetails.BusFareAmount, double.Parse(UIValidation.CouponSettings.CouponDetails[0].Couponpercent));
                            if (MainFare != null && MainFare is double)
                                BusFaretextWithDiscount = "Adult: ₦" + UIValidation.DsCurrency(Double.Parse(MainFare.ToString()));
                        }
                        else
                        {
                            double MainFare = new Validation.Droid.DiscountCalculation(this, this).GetMainFare(busdetails.BusFareAmount,
                                   double.Parse(UIValidation.CouponSettings.CouponDetails[0].Couponvalue));
                            // Here and in the plain-fare branch the child text is appended; the
                            // percent branch above shows the adult fare alone.
                            BusFaretextWithDiscount = "Adult: ₦" + UIValidation.DsCurrency(Double.Parse(MainFare.ToString())) + ChildFaretextWithDiscount;
                        }
                    }
                    else
                    {
                        BusFaretextWithDiscount = "Adult: ₦" + UIValidation.DsCurrency(busdetails.BusFareAmount.ToString()) + ChildFaretextWithDiscount;
                    }

                    TextView BusFareText = new TextView(this);
                    BusFareText.PaintFlags = global::Android.Graphics.PaintFlags.StrikeThruText;
                    AdultAndChild.AddView(new DisplayCreator(this).SetSubStandardTextView(BusFareText, 7097 + ChangeId,
                                -1, -2, new int[4], new int[] { 10, 1, 10, 1 },
                                global::Android.Graphics.Color.Blue, 11, global::Android.Graphics.Color.Transparent,
                                0, "Bus Fare: ₦" + busdetails.BusFareAmount.ToString(), TextAlignment.TextStart, global::Android.Graphics.PaintFlags.LinearText, GravityFlags.Right));
                    // The struck full-fare row is added before the A/C and fare row, so it appears
                    // above it.
                    BusFame_linear.AddView(AdultAndChild);

                    AcAndPrice.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this), 777 + ChangeId,
                                -1, -2, new int[4], new int[] { 10, 1, 10, 1 },
                                global::Android.Graphics.Color.Red, 11, global::Android.Graphics.Color.Transparent,
                                0, BusFaretextWithDiscount, TextAlignment.TextStart, global::Android.Graphics.PaintFlags.LinearText, GravityFlags.Right));
                    BusFame_linear.AddView(AcAndPrice);

                    //Bus Seat and Button
                    LinearLayout BusViewSeatsAndButton = new LinearLayout(this);
                    new ViewCreator(this).CreateStandardLinearLayout(BusViewSeatsAndButton, Orientation.Horizontal, 555555 + ChangeId,
                        -1, -2, new int[4], new int[] { 0, 1, 0, 1 }, global::Android.Graphics.Color.Transparent, 0);
                    BusViewSeatsAndButton.Tag = "SeatAndButton1";

                    LinearLayout BusViewSeatBtn = new LinearLayout(this);
                    new ViewCreator(this).CreateStandardLinearLayout(BusViewSeatBtn, Orientation.Horizontal, 555777 + ChangeId,
                        -2, -2, new int[4], new int[] { 0, 12, 0, 12 }, global::Android.Graphics.Color.Transparent, 0);
                    BusViewSeatBtn.Tag = "SeatOnly";

                    //The Image View To Show The Seat
                    ViewImage = new ImageView(this);
                    ViewImagePl = new LinearLayout.LayoutParams(50, 50);
                    ViewImagePl.SetMargins(BusViewPaddingMagin[0], 0, 9, 0);
                    ViewImagePl.Width = AddButtonContain[0];
                    ViewImagePl.Height = AddButtonContain[1];
                    ViewImage.LayoutParameters = ViewImagePl;
                    ViewImage.Id = 555733 + ChangeId;
                    ViewImage.SetPadding(0, 0, 0, 0);
                    ViewImage.SetImageResource(Resource.Drawable.seat_size);
                    BusViewSeatBtn.AddView(ViewImage);

                    string SeatMarks = "";
                    if (busdetails.BusAvailableSeat.Length < 2)
                        SeatMarks = busdetails.BusAvailableSeat.Length.ToString() + " seat available";
                    if (busdetails.BusAvailableSeat.Length > 1)
                        SeatMarks = (busdetails.BusAvailableSeat.Length - (busdetails.BusBlockedSeat.Length)).ToString() + " seats available";

                    BusViewSeatBtn.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this), 66666 + ChangeId,
                                 -1, -2, new int[] { 4, 0, 0, 0 }, new int[] { 5, 1, 5, 1 },
                                 global::Android.Graphics.Color.Navy, 12, global::Android.Graphics.Color.White,
                                 0, SeatMarks, TextAlignment.TextStart, global::Android.Graphics.PaintFlags.LinearText, GravityFlags.Left));
                    BusViewSeatsAndButton.AddView(BusViewSeatBtn);

                    //Add Progress Effect To the Page
                    var v = new ClassicGlobalLayout().GlobalDirectWidthAndHeightV1(this, 30, 30);
                    LinearLayout TheHiddenProgressBar = new LinearLayout(this);
                    TheHiddenProgressBar.BaselineAligned = false;
                    TheHiddenProgressBar.SetGravity(GravityFlags.Right);
                    new ViewCreator(this).CreateStandardLinearLayout(TheHiddenProgressBar, Orientation.Horizontal
                        , 555222222 + ChangeId, -2, -2, new int[4], new int[] { 10, 1, 10, 1 }, global::Android.Graphics.Color.Transparent, 0);
                    TheHiddenProgressBar.Tag = "ProgressbarOnly";

                    ProgressBar progress = new ProgressBar(this);
                    LinearLayout.LayoutParams progressPl = new LinearLayout.LayoutParams(70, 70);
                    progressPl.SetMargins(0, 0, 0, 0);
                    progressPl.Width = v[0];
                    progressPl.Height = v[1];
                    progress.LayoutParameters = progressPl;
                    progress.Id = 999999999 + ChangeId;
                    progress.SetBackgroundResource(Resource.Drawable.slice3);
                    progress.Tag = "ProgressBar";
                    TheHiddenProgressBar.AddView(progress);
                    progress.Animate();
                    progress.Enabled = false;
                    progress.Visibility = ViewStates.Invisible;
                    BusViewSeatsAndButton.AddView(TheHiddenProgressBar);

                    //Button To Go To Seat Picker
                    LinearLayout RightSideHorizontalAlignment = new LinearLayout(this);
                    RightSideHorizontalAlignment.BaselineAligned = false;
                    RightSideHorizontalAlignment.SetGravity(GravityFlags.Right);
                    new ViewCreator(this).CreateStandardLinearLayout(RightSideHorizontalAlignment, Orientation.Horizontal, 5554444 + ChangeId, -1, -2, new int[4], new int[4], global::Android.Graphics.Color.Transparent, 0);
                    RightSideHorizontalAlignment.Tag = "ButtonOnly";

                    // A real Button here, restyled with the select_seat_btn drawable after
                    // creation; its Click goes to ButtonBus_Click, which reads it as a TextView.
                    Button ButtonBtn = new Button(this);
                    ButtonBtn.Tag = "buttonClick" + ChangeId;
                    RightSideHorizontalAlignment.AddView(new ButtonCreator(this).CreateSubStandardButton(ButtonBtn, 151515 + ChangeId,
                                -2, -2, new int[] { 10, 0, 10, 0 }, new int[] { 20, 0, 20, 0 },
                                "Select Seat", 12, global::Android.Graphics.Color.White, BusGrouping.PELVETECMainHeaderColor, 0));

                    ClassicFindButtonList ButtonSelection = new ClassicFindButtonList();
                    ButtonSelection.ButtonIdentifer = ButtonBtn;
                    ButtonSelection.BusButtonDetails = busdetails;
                    DeplayBusesListByButton.Add(ButtonSelection);

                    ButtonBtn.SetBackgroundResource(Resource.Drawable.select_seat_btn);
                    ButtonBtn.Focusable = false;
                    ButtonBtn.Click += ButtonBus_Click;
                    BusViewSeatsAndButton.AddView(RightSideHorizontalAlignment);

                    BusFame_linear.AddView(BusViewSeatsAndButton);
                    LinearLayout.AddView(BusFame_linear);

                    Position = Position + 900;
                    if (Number == global::Android.Graphics.Color.White)
                    {
                        Number = (Color.White);
                    }
                    else
                    {
                        Number = (Color.White);
                    }
                }
            }
            catch (Exception se)
            {
                // Any failure while building, including a parse error in the fare settings or
                // departure time, ends in this alert.
                var M = se.Message;
                ClassicSingleAlert show_alert = new ClassicSingleAlert(this);
                show_alert.Propertices("Low Memory", "Your device required more memory space", "Ok", null);
                show_alert.CancelRight += (object e, EventArgs m) =>
                {
                    // Closing the alert calls the base OnBackPressed, leaving without the fade
                    // transition.
                    base.OnBackPressed();
                };
                show_alert.PresentClassicDoubleAlert();
            }
        }

        private void ViewSeat_Event(object sender, EventArgs e)
        {

        }

        public override bool OnTouchEvent(MotionEvent e)
        {
            return base.OnTouchEvent(e);
        }

        protected override void OnResume()
        {
            // Points the shared UIValidateAlert.AtivityServices slot at this activity before the
            // base resume, each time the screen comes back to the front.
            UIValidateAlert.AtivityServices = this;
            base.OnResume();
        }


        //Method To Transition Page
        public override void StartActivity(Intent intent)
        {
            // Every StartActivity call on this screen, including those in SeatMapping, gets the
            // fade animation. OverridePendingTransition must come right after the start call to
            // apply to it.
            base.StartActivity(intent);
            OverridePendingTransitionEnter();
        }
        public override void Finish()
        {
            // The transition follows Finish for the same reason.
            base.Finish();
            OverridePendingTransitionExit();
        }
        public override void OnBackPressed()
        {
            base.OnBackPressed(); // You must call the original OnBackPressed method
            // Callers that use base.OnBackPressed directly, such as Back_btn and the catch blocks,
            // do not get this fade.
            OverridePendingTransitionExit();
        }
        protected void OverridePendingTransitionEnter()
        {
            OverridePendingTransition(Resource.Animation.abc_fade_in, Resource.Animation.abc_fade_out);
        }

        /// <summary>
        /// Entering and leaving use the same fade-in and fade-out pair.
        /// </summary>
        protected void OverridePendingTransitionExit()
        {
            OverridePendingTransition(Resource.Animation.abc_fade_in, Resource.Animation.abc_fade_out);
        }

        /// <summary>
        /// Builds the screen from layout resources: Layout_bus_header becomes the content view,
        /// Layout_bus is inflated into its layout_frame, the back and expand controls are wired,
        /// and the date label is filled from RootAndDate. ListItems is looked up only when there is
        /// at least one bus, and BusBinder fills it using TotalChild. Exceptions are swallowed, so
        /// a missing Root extra stops the build at the date label and leaves the list empty.
        /// </summary>
        public void IntanciateNewDesign()
        {
            try
            {
                SetContentView(Resource.Layout.Layout_bus_header);
                LinearLayout mainLayout = FindViewById<LinearLayout>(Resource.Id.layout_frame);
                // Inflated with a null parent, so the root's own layout attributes are not
                // applied. It is then added to layout_frame, which is why ListItems can later be
                // found through the activity.
                var LayoutHeader = LayoutInflater.Inflate(Resource.Layout.Layout_bus, null);
                mainLayout.AddView(LayoutHeader);
                ImageButton headerbackBtn = LayoutHeader.FindViewById<ImageButton>(Resource.Id.head_back);
                ImageView headergoBtn = LayoutHeader.FindViewById<ImageView>(Resource.Id.head_expand);
                TextView headerbackBtnLable = LayoutHeader.FindViewById<TextView>(Resource.Id.back_lable);
                TextView headerbackBtnDate = LayoutHeader.FindViewById<TextView>(Resource.Id.go_date);

                // Goes through the overridden OnBackPressed, so this back button gets the fade.
                headerbackBtn.Click += new EventHandler((object c, EventArgs e) =>
                {
                OnBackPressed();
                });

                // The expand image opens the filter menu through TapMenu_Event2.
                headergoBtn.Click += TapMenu_Event2;

                headerbackBtnLable.Text = "Trip";
                headerbackBtnDate.Text = this.RootAndDate.ToString();

                Typeface tf = Typeface.CreateFromAsset(this.Assets, "fonts/Roboto-Regular.ttf");

                // int.Parse(12.ToString()) is just 12, applied in the unit ViewCreator.FontX()
                // returns; the font and size affect only the date label.
                headerbackBtnDate.SetTextSize(ViewCreator.FontX(), int.Parse(12.ToString()));

                headerbackBtnDate.SetTypeface(tf, TypefaceStyle.Normal);
                if (ListOfBuses != null && ListOfBuses.BookingReturn != null)
                {
                     if (ListOfBuses.BookingReturn.BusAvailableDetails.Count >= 1)
                     {
                          // ListItems is assigned only here, which is why the filter methods check
                          // for a non-empty list before touching it.
                          ListItems = FindViewById<LinearLayout>(Resource.Id.home_listitems);
                          ListItems.RemoveAllViews();
                          // BusBinder receives this activity, which implements IAvailableBusHost,
                          // along with the container and the child count.
                          new BusBinder(ListOfBuses.BookingReturn.BusAvailableDetails, this, ListItems, this.TotalChild); // Add the bus items here
                     }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Public handler for a tapped bus row whose ContentDescription holds the bus serialized as
        /// JSON. It deserializes that text and calls SeatMapping without checking or setting
        /// IsViewSeat.
        /// </summary>
        public void AvailableBusFrame(object sender, EventArgs er)
        {
            // The sender must be a LinearLayout; for any other view the as-cast gives null and
            // reading ContentDescription throws.
            var busdetails01 = Newtonsoft.Json.JsonConvert.DeserializeObject<BusAvailableDetails>(((View)(sender as LinearLayout)).ContentDescription);
            SeatMapping(sender, busdetails01);
        }

        /// <summary>
        /// Same as AvailableBusFrame, for an ImageButton whose ContentDescription carries the same
        /// JSON.
        /// </summary>
        public void AvailableBusGoButton(object sender, EventArgs er)
        {
            var busdetails01 = Newtonsoft.Json.JsonConvert.DeserializeObject<BusAvailableDetails>(((View)(sender as ImageButton)).ContentDescription);
            SeatMapping(sender, busdetails01);
        }

        /// <summary>
        /// Shows a toast, takes the bus at the clicked position in
        /// BookingReturn.BusAvailableDetails and starts SeatMapping, so the list order must match
        /// that collection. An out-of-range position ends in the catch, which shows the same toast.
        /// </summary>
        private void OnItemPicked(object sender, AdapterView.ItemClickEventArgs e)
        {
            try
            {
                Validating.Droid.ToastAlert.Load(this, "Mean", ToastLength.Long, false, 0);
                var busdetailsObj = ListOfBuses.BookingReturn.BusAvailableDetails[e.Position];
                if (busdetailsObj != null)
                {
                    SeatMapping(sender, busdetailsObj);
                }
            }
            catch (Exception)
            {
                Validating.Droid.ToastAlert.Load(this, "Mean", ToastLength.Long, false, 0);
            }
        }
    }
}
