/*
 * Shows the buses available for the return leg of a booking and takes the user from choosing a
 * bus, through a seat picker and a coupon dialog, to the Passengers activity. OnCreate decodes the
 * intent extras, including a JSON booking object whose ReturnTripDetails string is decoded again
 * into ListOfBuses. IntanciateNewDesign then inflates the page and binds the list through
 * ReturnBusBinderAdapter. Bus taps reach SeatMapping from AvailableBusFrame, AvailableBusGoButton
 * or the image and button handlers, and SeatMapping fetches seat data, opens the picker and
 * forwards the updated booking. IsViewSeat, ListItems and static UIValidation flags are shared
 * across these steps.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

using DialogBox.Droid;

using DialogPicker.Droid;

using Validation.Droid;


using Validating.Droid;

using ApiServices.Droid;

using ApiServiceModel.Shared;

using Newtonsoft.Json;

using InterfaceCreator.Droid;

using DeviceInterface.Droid;
using Android.Net;
using Android.Graphics;
using Android.Graphics.Drawables;

namespace PELVETEC.OnlineBooking.Android
{
		[Activity (
		ConfigurationChanges = global::Android.Content.PM.ConfigChanges.Orientation | global::Android.Content.PM.ConfigChanges.KeyboardHidden | global::Android.Content.PM.ConfigChanges.ScreenSize | global::Android.Content.PM.ConfigChanges.Keyboard | global::Android.Content.PM.ConfigChanges.Navigation | global::Android.Content.PM.ConfigChanges.Locale, ScreenOrientation = global::Android.Content.PM.ScreenOrientation.Portrait,
        Theme = "@style/Themes_ActionBarResizexxxx",
		Icon = "@drawable/Icon")]
	public class ReturnTripBusesActivity : Activity, IAvailableBusHost
	{
        /// <summary>
        /// Target container for the bus rows. IntanciateNewDesign fills it from
        /// Resource.Id.listbusview, and only when at least one bus exists. The filter methods clear
        /// and refill it, so they depend on that assignment having happened. Before it,
        /// RemoveAllViews throws and the filter's catch leaves the screen as it was.
        /// </summary>
        LinearLayout ListItems;

        private Color Linecolor = Color.ParseColor("#efefef");
    
		/// <summary>
		/// Dark blue passed as the background argument for the outer and header layouts built by
		/// CreateInterface.
		/// </summary>
		private Color Textcolor = Color.ParseColor("#084698");

   /// <summary>
   /// Maps each bus ImageView built by SetDialogInterface1 or SetDialogInterfacea to the
   /// BusAvailableDetails it shows. ImageBus_Click finds the tapped view here by reference, Id and
   /// Tag. Entries are only appended in this class, one per bus per build.
   /// </summary>
   private IList<ClassicFindImageList> DeplayBusesListByImage = new List<ClassicFindImageList>();

   /// <summary>
   /// Same pairing for the Select Seat views, which are a TextView in SetDialogInterface1 and a
   /// Button in SetDialogInterfacea. ButtonBus_Click searches this list.
   /// </summary>
   private IList<ClassicFindButtonList> DeplayBusesListByButton = new List<ClassicFindButtonList>();

        /// <summary>
        /// Keeps the image and button handlers to one seat lookup at a time. They skip the tap
        /// while it is true and set it true before calling SeatMapping. SeatMapping sets it back to
        /// false when the lookups return, in the picker events and in its catch.
        /// </summary>
        bool IsViewSeat;

        ClassUITouchReminder AlertOnSilent;



        /// <summary>
        /// Created in OnCreate before the UI is built; CreateInterface reads its FScreenWith.
        /// </summary>
        DeviceScreen _DeviceInterface;


        Java.Lang.Object BusObj;

		/// <summary>
		/// Return-leg bus list, decoded in OnCreate from ReturnTripBookingAXI.ReturnTripDetails. It
		/// starts as a new empty model, and readers check both it and BookingReturn before touching
		/// BusAvailableDetails.
		/// </summary>
		BusAvailableModel ListOfBuses { get; set; } = new BusAvailableModel();

		string HeaderReturnTitle = "";


        /// <summary>
        /// CreateInterface builds HeaderView and later reassigns it to a second header row.
        /// BodyView receives the rows from SetDialogInterface1 and is what the filter menus pass to
        /// the filter methods.
        /// </summary>
        LinearLayout HeaderView, BodyView;

        RelativeLayout HeaderViewContaner;

        /// <summary>
        /// Set inside CreateInterface as the title text view of the first header row.
        /// </summary>
        TextView HeaderTxt;

        ListView BusPickListView;

        bool ProcessingBus;

        double TotalSeatSelected;


        /// <summary>
        /// Seats picked on the one-way leg, decoded from the OneWaySeatSelected extra. It stays an
        /// empty list when the extra is absent.
        /// </summary>
        List<ClassicSeatPickerModelReplacement> OneWaySeats = new List<ClassicSeatPickerModelReplacement>();

        /// <summary>
        /// Booking state carried between screens. SeatMapping writes the return-leg bus and seats
        /// into it before serialising it into the next Intent, so the same instance accumulates
        /// both legs.
        /// </summary>
        ReturnTripBookingAXI ReturnTripBookingAXI;

        /// <summary>
        /// Progress dialog created on the first SeatMapping call and reused by later calls,
        /// including Retry.
        /// </summary>
        DialogBox.Droid.ClassicProgressDialog _Ring;

        public override void OnLowMemory ()
		{
			base.OnLowMemory ();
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
        /// Order matters here. Extras are decoded first because IntanciateNewDesign reads
        /// ReturnTripBookingAXI and ListOfBuses, and _DeviceInterface is created before the UI. Any
        /// exception in the block, including a missing Extras bundle or a value that fails to
        /// parse, ends in base.OnBackPressed. The user then returns to the previous screen instead
        /// of seeing a half-built page.
        /// </summary>
        protected override void OnCreate (Bundle savedInstanceState)
		{
          
            try
            {
                base.OnCreate(savedInstanceState);

                // Applies the slide animation pair to the transition that brought this activity
                // up.
                OverridePendingTransitionEnter();

                // Intent.Extras is null when the starting Intent carried no extras; the resulting
                // exception goes to the catch below.
                if (Intent.Extras.ContainsKey("TotalSeatSelected"))
                {
                    string seat = Intent.Extras.Get("TotalSeatSelected").ToString();

                    // The extra is read as an object and converted through its string form, so
                    // both numeric and text extras work; for example "2" becomes 2.0. double.Parse
                    // follows the current culture, and a non-numeric value throws into the catch.
                    TotalSeatSelected = double.Parse(seat);
                }

                if (Intent.Extras.ContainsKey("OneWaySeatSelected"))
                {
                    string obj= Intent.Extras.Get("OneWaySeatSelected").ToString();

                    // The extra is a JSON array of seat records, and Newtonsoft.Json maps each
                    // element onto ClassicSeatPickerModelReplacement.
                    OneWaySeats = JsonConvert.DeserializeObject<List<ClassicSeatPickerModelReplacement>>(obj);
                }

                if (Intent.Extras.ContainsKey("ReturnTripBookingAXI"))
                {
                    // Decoding takes two stages. The extra is the JSON of the whole booking
                    // object, and its ReturnTripDetails property is itself a JSON string, decoded
                    // separately into BusAvailableModel.
                    var obj = Intent.Extras.Get("ReturnTripBookingAXI").ToString();

                    ReturnTripBookingAXI = JsonConvert.DeserializeObject<ReturnTripBookingAXI>(obj);

                    if(ReturnTripBookingAXI!=null)
                        ListOfBuses = JsonConvert.DeserializeObject<BusAvailableModel>(ReturnTripBookingAXI.ReturnTripDetails);
                    else
                    {
                        // OnBackPressed does not leave OnCreate, so the remaining setup below
                        // still runs with ReturnTripBookingAXI null.
                        this.OnBackPressed();
                    }
                }


                

                // Resets the shared static flag when this screen opens. SeatMapping sets it to
                // true again once the user has chosen at least one seat.
                UIValidation.IsBookingProcessing = false;

                #region COunt down timer
                // Starts the booking countdown object for this activity with the value 16d. It is
                // created and started here and not kept in a field.
                Validating.Droid.SignOutBooking SignOutBooking = new SignOutBooking(this, 16d);
                SignOutBooking.StartSignOutBooking();
                #endregion

                // Must exist before any interface builder runs, because CreateInterface reads the
                // screen width from it.
                _DeviceInterface = new DeviceScreen(this);


                // Builds the screen from layout resources and binds the bus list. It must run
                // after the booking and bus list above are decoded.
                IntanciateNewDesign();

            }
            catch (Exception ex)
            {
               // The exception itself is dropped, and the user is sent back to the previous
               // screen.
               base.OnBackPressed();
            }

        }


        /// <summary>
        /// Back handler for the header back button built by CreateInterface, attached there to both
        /// Click and Touch. Any exception from navigating back is read into a local and otherwise
        /// ignored, so the handler does not throw to its caller.
        /// </summary>
        void Back_btn(object sender, EventArgs e)
        {
            try
            {
                base.OnBackPressed();

            }
            catch (Exception ex)
            {

                var qs = ex.Message;
            }


        }

        /// <summary>
        /// Shows the grouping popup menu anchored to the header menu button of CreateInterface.
        /// Items are matched by their displayed title against the label strings of BusGrouping, so
        /// titles in Resource.Menu.grouping must equal those strings exactly. A title matching none
        /// of them does nothing. Each branch passes the matching group id to its filter.
        /// </summary>
        private void TapMenu_Event(object sender, EventArgs e)
        {
            // Wraps the activity in the action-bar style so the popup is drawn with that theme.
            var context = new ContextThemeWrapper(this, Resource.Style.WELVINOBusOnlineBookingTembedActionBarStyleScrollbarThumb);

            var button = sender as Button;

            PopupMenu menu = new PopupMenu(context, button);

            menu.Inflate(Resource.Menu.grouping);

            menu.MenuItemClick += (s1, arg1) =>
            {
                var title = arg1.Item.TitleFormatted.ToString();


                // These checks are separate ifs, not else-ifs. Should two labels be equal, both
                // filters run and the later one decides what ListItems shows.
                if (title == (new BusGrouping().FilterAll))
                {
                    FilterAll(BodyView);
                }

                if (title == (new BusGrouping().FilterHiace))
                {
                    FilterByHiace(BodyView, new BusGrouping().HaiceBsus);
                }

                if (title == (new BusGrouping().FilterSienna))
                {
                    FilterBySienna(BodyView, new BusGrouping().sienna);
                }

                if (title == (new BusGrouping().FilterLuxury))
                {
                    FilterByLuxury(BodyView, new BusGrouping().Luxury);
                }


                if (title == (new BusGrouping().FilterSprinter))
                {

                    FilterBySprinterBus(BodyView, new BusGrouping().SprinterBus);
                }

            };

            menu.Show();
        }






        /// <summary>
        /// Shows only the buses whose BusVehicleGroupTagID equals id. When the full list has at
        /// least one bus, ListItems is cleared first and then refilled. If no bus matches, nothing
        /// is bound and the list stays empty. If the full list is empty, the current rows are left
        /// untouched. The other group filters repeat this shape.
        /// </summary>
        private void FilterBySprinterBus(LinearLayout LinearLayout, double? id)
        {
            try
            {

                if (ListOfBuses != null && ListOfBuses.BookingReturn!=null && ListOfBuses.BookingReturn.BusAvailableDetails.Count >= 1)
                {
                    View view = LayoutInflater.Inflate(Resource.Layout.MainModernBookingLayout, null);

                    // Clearing happens before the query. An exception in the query, such as a null
                    // id making id.Value throw, therefore also leaves the list empty.
                    ListItems.RemoveAllViews();


                    // Matching is exact equality on doubles, e.g. a tag of 3.0 matches id 3.0.
                    // ToList is where id.Value is actually evaluated.
                    var getPerBusGroup = ListOfBuses.BookingReturn.BusAvailableDetails.Where(H => H.BusVehicleGroupTagID == id.Value).ToList();



                    if (getPerBusGroup != null && getPerBusGroup.Count >= 1)
                    { 
               
                        // The adapter receives ListItems as its target and is not stored. The last
                        // argument is 0 here, whereas IntanciateNewDesign passes the parsed
                        // RootChildTicket.
                        new ReturnBusBinderAdapter(getPerBusGroup, this, ListItems, 0);
                    }
                }
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Same clear-then-bind filter as FilterBySprinterBus, for the group id the menu passes
        /// with the FilterLuxury label.
        /// </summary>
        private void FilterByLuxury(LinearLayout LinearLayout, double? id)
        {
            try
            {
                if (ListOfBuses != null && ListOfBuses.BookingReturn != null && ListOfBuses.BookingReturn.BusAvailableDetails.Count >= 1)
                {
                    View view = LayoutInflater.Inflate(Resource.Layout.MainModernBookingLayout, null);



                    ListItems.RemoveAllViews();

                    // Only rows in this group are handed to the adapter; with none, the list
                    // remains cleared.
                    var getPerBusGroup = ListOfBuses.BookingReturn.BusAvailableDetails.Where(H => H.BusVehicleGroupTagID == id.Value).ToList();



                    if (getPerBusGroup != null && getPerBusGroup.Count >= 1)
                    {
                        new ReturnBusBinderAdapter(getPerBusGroup, this, ListItems, 0);

                    }



                }
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Same clear-then-bind filter, for the group id the menu passes with the FilterSienna
        /// label.
        /// </summary>
        private void FilterBySienna(LinearLayout LinearLayout, double? id)
        {
            try
            {
                if (ListOfBuses != null && ListOfBuses.BookingReturn != null && ListOfBuses.BookingReturn.BusAvailableDetails.Count >= 1)
                {
                    View view = LayoutInflater.Inflate(Resource.Layout.MainModernBookingLayout, null);



                    ListItems.RemoveAllViews();

                    // Exact double comparison against the id the menu supplied; an empty result
                    // leaves ListItems cleared.
                    var getPerBusGroup = ListOfBuses.BookingReturn.BusAvailableDetails.Where(H => H.BusVehicleGroupTagID == id.Value).ToList();



                    if (getPerBusGroup != null && getPerBusGroup.Count >= 1)
                    {
                        new ReturnBusBinderAdapter(getPerBusGroup, this, ListItems, 0);

                    }



                }
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Same clear-then-bind filter, for the group id the menu passes with the FilterHiace
        /// label.
        /// </summary>
        private void FilterByHiace(LinearLayout LinearLayout, double? id)
        {
            try
            {
                if (ListOfBuses != null && ListOfBuses.BookingReturn != null && ListOfBuses.BookingReturn.BusAvailableDetails.Count >= 1)
                {
                    View view = LayoutInflater.Inflate(Resource.Layout.MainModernBookingLayout, null);



                    ListItems.RemoveAllViews();

                    // Exact double comparison against the id the menu supplied; an empty result
                    // leaves ListItems cleared.
                    var getPerBusGroup = ListOfBuses.BookingReturn.BusAvailableDetails.Where(H => H.BusVehicleGroupTagID == id.Value).ToList();



                    if (getPerBusGroup != null && getPerBusGroup.Count >= 1)
                    {
                        new ReturnBusBinderAdapter(getPerBusGroup, this, ListItems, 0);

                    }



                }
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Rebuilds ListItems with every return bus. The guard means an empty bus list leaves the
        /// current rows in place instead of clearing them.
        /// </summary>
        private void FilterAll(LinearLayout LinearLayout)
        {
            try
            {
                if (ListOfBuses != null && ListOfBuses.BookingReturn != null && ListOfBuses.BookingReturn.BusAvailableDetails.Count >= 1)
                {
                    View view = LayoutInflater.Inflate(Resource.Layout.MainModernBookingLayout, null);



                    ListItems.RemoveAllViews();


                    // Passes the full BusAvailableDetails list itself, with 0 as the last argument
                    // like the group filters.
                    new ReturnBusBinderAdapter(ListOfBuses.BookingReturn.BusAvailableDetails, this, ListItems, 0);


                }
            }
            catch (Exception ex)
            {

            }
        }




        /// <summary>
        /// Builds the whole page in code instead of from a layout resource. It creates a header row
        /// with back button, title and menu button, then a second row showing RootReturn, then a
        /// white ScrollView holding BodyView, which SetDialogInterface1 fills. That tree becomes
        /// the content view, and this activity is registered with UIValidateAlert. Any exception is
        /// caught and ignored, so a failure before SetContentView leaves the previous content on
        /// screen.
        /// </summary>
        public void CreateInterface ()
		{
            try
            {
                int IconHeightWidth = 43;

                // 18 is the value in effect when the menu button is sized below, where it is
                // passed as both width and height.
                IconHeightWidth = 18;

                ViewCreator view = new ViewCreator(this);

                HeaderView = new LinearLayout(this);



                BodyView = new LinearLayout(this);


                // The helper configures the new layout and returns it, and that layout becomes the
                // root of the page.
                LinearLayout CreateBodyView = (view.CreateStandardLinearLayout(new LinearLayout(this), Orientation.Vertical, 1, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent, new int[4], new int[] { 0, 22, 0, 0 }, Textcolor, 0));

                // Lets the root layout fit system windows, so the system window insets are applied
                // to it as padding.
                CreateBodyView.SetFitsSystemWindows(true);

                CreateBodyView.AddView(view.CreateStandardLinearLayout(this.HeaderView, Orientation.Horizontal, 1, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, new int[4], new int[] { 0, 15, 0, 25 }, Textcolor, 0));

                HeaderView.SetBackgroundResource(Resource.Color.PELVETECMainHeaderColor);






                ImageButton mbackitem = new ImageButton(this);

                // The back button is an ImageButton drawn from backiconV2 with a transparent
                // background. The helper returns it so it can be added in place.
                HeaderView.AddView(new ButtonCreator(this).CreateSubStandardImageButton(mbackitem, 2, ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent, new int[4], new int[] { 20, 8, 20, 8 }, "", 1, Color.Transparent, Color.Transparent, 0, Resource.Drawable.backiconV2));



                mbackitem.Click += Back_btn;




                string ttitle = "";

               
                // Both branches set the same title, so any bus count gives "Return Trip". Reading
                // BusAvailableDetails here throws when BookingReturn is null, and the method's
                // catch then stops the build.
                if (ListOfBuses.BookingReturn.BusAvailableDetails.Count > 1)
                {
                    ttitle = "Return Trip";
                }

                if (ListOfBuses.BookingReturn.BusAvailableDetails.Count < 2)
                {
                    ttitle = "Return Trip";
                }


                int[] margin = new ClassicGlobalLayout().GlobalDirectMarginPx(this, new int[] { 0, 0, 40, 0 });

                int FScreenWith = _DeviceInterface.FScreenWith;

                var xIconHeightWidth = new ClassicGlobalLayout().GlobalDirectWidthAndHeightV1(this, FScreenWith, 130)[0];

                // HeaderTxt is assigned inside the argument list, so the field refers to the title
                // view added here.
                HeaderView.AddView(new DisplayCreator(this).SetSubStandardTextViewVi1(HeaderTxt = new TextView(this), 3, 185, -2, new int[4], new int[] { 10, 8, 10, 8 }, Color.White, 16, Color.Transparent, 0, ttitle, global::Android.Views.TextAlignment.Center, global::Android.Graphics.PaintFlags.LinearText, GravityFlags.Left));



                {
                    Button menuButton = new Button(this);

                    HeaderView.AddView(new ButtonCreator(this).CreateSubStandardButton(menuButton, 2, IconHeightWidth, IconHeightWidth, new int[4] {35, -6, 15, 0 }, new int[] { 0, 0, 0, 0 }, "", 1, Color.Transparent, Color.Transparent, Resource.Drawable.MenuIconV1));

                    menuButton.Click += new EventHandler(TapMenu_Event);


                    // Phones, where IsTablet1 returns false, show the menu button. On tablets the
                    // later assignment replaces Invisible with Gone, which also removes the
                    // button's space from the row.
                    if (!new ClassicDeviceType(this, this).IsTablet1())
                    {
                        menuButton.Visibility = ViewStates.Visible;
                    }
                    else
                    {
                        menuButton.Visibility = ViewStates.Invisible;

                        menuButton.Visibility = ViewStates.Gone;
                    }
                }



                // From here on, HeaderView refers to a new second row. The first header row stays
                // in the tree but can no longer be reached through the field.
                this.HeaderView = new LinearLayout(this, null, Resource.Style.WELVINOBusOnlineBookingTembedActionBarStyleScrollbarThumb);

                CreateBodyView.AddView(view.CreateStandardLinearLayout(this.HeaderView, Orientation.Horizontal, 1, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, new int[4], new int[4], Color.Navy, 0));



                // The second row shows the route text from ReturnTripBookingAXI.RootReturn,
                // centred in white.
                this.HeaderView.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this), 3, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, new int[4], new int[] { 0, 5, 0, 5 }, Color.White, 10, Color.Transparent, 0, ReturnTripBookingAXI.RootReturn, global::Android.Views.TextAlignment.Center, global::Android.Graphics.PaintFlags.LinearText, GravityFlags.Center));







                // The body scrolls. The ScrollView fills the rest of the page and holds BodyView,
                // whose height is WrapContent so it can grow past the screen as rows are added.
                ScrollView ScroolView = new ScrollView(this);
                LinearLayout.LayoutParams ScroolViewLayout = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);

                ScroolViewLayout.Height = ViewGroup.LayoutParams.MatchParent;
                ScroolViewLayout.Width = ViewGroup.LayoutParams.MatchParent;

                ViewGroup.MarginLayoutParams mlpsr = ScroolViewLayout;
                mlpsr.SetMargins(0, 0, 0, 0);

                ScroolView.LayoutParameters = ScroolViewLayout;
                ScroolView.Id = 4;
                ScroolView.SetBackgroundColor(global::Android.Graphics.Color.White);
                ScroolView.ScrollBy(0, 0);

                ScroolView.ScrollTo(0, 0);

                // 0 is View.SCROLLBARS_INSIDE_OVERLAY, which draws the scrollbar over the content.
                ScroolView.ScrollBarStyle = 0;

                CreateBodyView.AddView(ScroolView);


                // Rows go into BodyView, so the filter menu and SetDialogInterface1 both reach
                // this view through the field.
                ScroolView.AddView(view.CreateStandardLinearLayout(BodyView, Orientation.Vertical, 4, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, new int[4], new int[] { 0, 25, 0, 25 }, global::Android.Graphics.Color.White, 0));



                mbackitem.Focusable = false;


                // Touch passes every touch event on the back button to Back_btn, in addition to
                // the Click subscriptions.
                mbackitem.Touch += Back_btn;
                mbackitem.Click += Back_btn;



                // Rows are added before SetContentView, so the page appears with its bus list
                // already in place.
                SetDialogInterface1(BodyView);







                SetContentView(CreateBodyView);

                #region UIValidateAlert

                // Registers this activity as the static target used by UIValidateAlert; OnResume
                // registers it again.
                UIValidateAlert.AtivityServices = this;


                #endregion

            }
            catch (Exception ex)
            {
                

            }
		}
        /// <summary>
        /// Opens the seat picker for a tapped bus image. The IsViewSeat check drops taps while a
        /// lookup is running. The tapped ImageView is matched against DeplayBusesListByImage by
        /// reference, Id and Tag. The paired BusAvailableDetails is then handed to SeatMapping with
        /// the original sender.
        /// </summary>
        void ImageBus_Click(object sender, EventArgs e)
        {
            UIValidateAlert.IsAlertPresented = false;

            if (IsViewSeat == false)
            {
                IsViewSeat = true;

                // Runs before the seat requests start in SeatMapping; ButtonBus_Click calls it
                // too.
                ProvideMainBookingDetails.RemoveAllReadClient();

                var image = sender as ImageView;

                if (DeplayBusesListByImage.Where(imageview => imageview.ImageIdentifer == image && imageview.ImageIdentifer.Id == image.Id && imageview.ImageIdentifer.Tag == image.Tag).Any())
                {
                    // The same query runs a second time to fetch the entry. SingleOrDefault throws
                    // if the view is registered more than once.
                    var file = DeplayBusesListByImage.Where(imageview => imageview.ImageIdentifer == image && imageview.ImageIdentifer.Id == image.Id && imageview.ImageIdentifer.Tag == image.Tag).SingleOrDefault().BusImageDetails;


                    SeatMapping(sender, file);
                }

            }

        }




        /// <summary>
        /// Loads seat data for one bus and drives the rest of the booking step. Both requests start
        /// before either is awaited, so they run concurrently, and each later await reads the
        /// result of those same calls. A string result marks a failed request, while two
        /// RefreshBusAvailableModel results open the seat picker. The method is async void, so
        /// callers get no task back, and any exception sends the user back via the catch.
        /// </summary>
        private async void SeatMapping(object sender,BusAvailableDetails busdetails)
        {
            try
            {
                // The dialog is created once. On later calls it is dismissed first and then shown
                // again, so Retry does not stack a second spinner.
                if (_Ring == null) { _Ring = new DialogBox.Droid.ClassicProgressDialog(this, "Please wait...."); }
                else { _Ring.DissmissClassicProgressSpriner(); }
                if (_Ring != null) { _Ring.PresentClassicProgressSpriner(); }



                // The URL comes from ApiClientDevelopmentSettingsUrl, and the request is a GET
                // keyed by BusTripID. The final 2 is passed through as given.
                var AvailableSeats = new ProvideMainBookingDetails(this).GetAvailableSeats(new ApiClientDevelopmentSettingsUrl().GetAvailableSeatsUrl, busdetails.BusTripID, System.Net.Http.HttpMethod.Get, 2);

                var GetBlockedSeats = new ProvideMainBookingDetails(this).GetBlockedSeats(new ApiClientDevelopmentSettingsUrl().GetBlockSeatsUrl, busdetails.BusTripID, System.Net.Http.HttpMethod.Get, 2);




                // A string from the available-seats call means that request failed. IsViewSeat is
                // released here, and the check further down raises the error alert.
                if ((await AvailableSeats is string))
                {
                    IsViewSeat = false;

                    var x1 = await AvailableSeats;
                }

                // Both calls must return seat models; a string from either skips the picker.
                if ((await AvailableSeats is RefreshBusAvailableModel) && (await GetBlockedSeats is RefreshBusAvailableModel))
                {
                    ProcessingBus = false;

                    if (_Ring != null) { _Ring.DissmissClassicProgressSpriner(); }

                    var x1 = await AvailableSeats;
                    RefreshBusAvailableModel InstanciateAvailableSeats = x1 as RefreshBusAvailableModel;


                    var RefreshGetBlockedSeats = await GetBlockedSeats as RefreshBusAvailableModel;


                    IsViewSeat = false;


                    // A new picker is built for each lookup, so its handlers below capture this
                    // call's busdetails and seat lists.
                    DialogPicker.Droid.ClassicSeatPicker seatPicker = new DialogPicker.Droid.ClassicSeatPicker(this);

                    #region
                    // The picker receives the bus and its group tag, the available and blocked
                    // seats, and the destination id. It also gets the return booking's
                    // PrivateRefcode, the child ticket count and the number of seats already
                    // picked on the one-way leg. RootChildTicket is parsed as a double here, and a
                    // non-numeric value throws into the catch.
                    seatPicker.WinLaod("Choose your seat below", busdetails, busdetails.BusVehicleGroupTagID, InstanciateAvailableSeats.BusAvailableSeat, RefreshGetBlockedSeats.BusAvailableSeat, ReturnTripBookingAXI.RootDestinationId, ListOfBuses.BookingReturn.PrivateRefcode, double.Parse(ReturnTripBookingAXI.RootChildTicket), true, ReturnTripBookingAXI.OneWaySelectedSeats.Count);


                    // When the picker raises BusArrival, its OnBusArrivalmsg text is shown in a
                    // single-button alert and the guard is released.
                    seatPicker.BusArrival += (sx, x) =>
                    {
                        IsViewSeat = false;


                        DialogBox.Droid.ClassicSingleAlert d = new DialogBox.Droid.ClassicSingleAlert(this);
                        d.Propertices("Notification", seatPicker.OnBusArrivalmsg, "Ok", null);
                        d.PresentClassicDoubleAlert();
                    };


                    // Raised when the picker closes with a selection. When RootTripType is true,
                    // the return-leg bus and seats are stored into ReturnTripBookingAXI, and the
                    // one-way leg is forwarded as SeatsObject and BusObject. Otherwise this bus
                    // and its seats are forwarded directly. In both branches an empty selection
                    // does nothing further.
                    seatPicker.LeftEvent += (ex, bx) =>
                    {
                        if (ReturnTripBookingAXI != null && ReturnTripBookingAXI.RootTripType)
                        {
                            IsViewSeat = false;


                        // Copies SeatId, SeatNumber and SeatTripId of each picked seat into the
                        // replacement model used in the Intents. No other field of the picker
                        // model is set on the copy.
                        List<ClassicSeatPickerModel> RecordSeat = seatPicker.SelectedSeats;


                            List<ClassicSeatPickerModelReplacement> ReplacementSeats = new List<ClassicSeatPickerModelReplacement>();

                            foreach (var m in RecordSeat)
                            {
                                var SeatObject = new ClassicSeatPickerModelReplacement();

                                SeatObject.SeatId = m.SeatId;
                                SeatObject.SeatNumber = m.SeatNumber;
                                SeatObject.SeatTripId = m.SeatTripId;

                                ReplacementSeats.Add(SeatObject);
                            }

                            if (RecordSeat.Count > 0)
                            {

								// Marks a booking as in progress in the shared UIValidation state
								// before the coupon dialog appears.
								Validation.Droid.UIValidation.IsBookingProcessing = true;

								ClassicCouponCode CouponDialog = new ClassicCouponCode(this);

                                // CloseRight and CloseLeft each start Passengers; they differ only
                                // in the coupon extras they send.
                                CouponDialog.Propertices("Notification", "Dear customer Please enter coupon code and try again.", "Continue", "Skip", null);
                                CouponDialog.PresentView();



                                CouponDialog.CloseRight += (object s, EventArgs e) =>
                                {
                                    UIValidateAlert.IsAlertPresented = false;

                                    // In this round-trip branch, RouteVehicleType is the one-way
                                    // bus, not the bus picked here.
                                    Validation.Droid.UIValidation.RouteVehicleType = ReturnTripBookingAXI.OneWayBusAvailableDetails;

                                    if (ReturnTripBookingAXI != null)
                                    {
                                        var BookingIntent = new Intent(this, typeof(Passengers));

                                        // The shared booking object is updated before it is
                                        // serialised, so the ReturnTripBookingAXI extra carries
                                        // both legs.
                                        ReturnTripBookingAXI.RoundTripBusAvailableDetails = busdetails;
                                        ReturnTripBookingAXI.RoundTripSelectedSeats = ReplacementSeats;

                                    BookingIntent.PutExtra("ReturnTripBookingAXI", JsonConvert.SerializeObject(ReturnTripBookingAXI));

                                        BookingIntent.PutExtra("DestinationId", ReturnTripBookingAXI.RootDestinationId);
                                        BookingIntent.PutExtra("RootChildTicket", ReturnTripBookingAXI.RootChildTicket);
                                        // PrivateRefcode here comes from the root booking, because
                                        // RootObject is decoded from JSON again and its
                                        // BookingReturn is read instead of ListOfBuses.
                                        BookingIntent.PutExtra("PrivateRefcode", JsonConvert.DeserializeObject<BusAvailableModel>(ReturnTripBookingAXI.RootObject).BookingReturn.PrivateRefcode);


                                        // SeatsObject and BusObject carry the one-way leg in this
                                        // branch; the return leg travels inside the booking
                                        // object.
                                        BookingIntent.PutExtra("SeatsObject", JsonConvert.SerializeObject(ReturnTripBookingAXI.OneWaySelectedSeats));

                                        BookingIntent.PutExtra("BusObject", JsonConvert.SerializeObject(ReturnTripBookingAXI.OneWayBusAvailableDetails));

                                        // Both coupon values are JSON-encoded. If CouponId is a
                                        // string, the extra therefore holds it with quotes, e.g.
                                        // abc arrives as "abc" including the quote marks.
                                        BookingIntent.PutExtra("CouponCodeObject", JsonConvert.SerializeObject(CouponDialog.Coupon));
                                        BookingIntent.PutExtra("CouponId", JsonConvert.SerializeObject(CouponDialog.CouponId));



                                        StartActivity(BookingIntent);
                                    }
                                };

                                // Left close in the round-trip branch. It builds the same Intent
                                // as the right close, but CouponId is a plain empty string and no
                                // CouponCodeObject extra is added.
                                CouponDialog.CloseLeft += (object s, EventArgs e) =>
                                {
                                    UIValidateAlert.IsAlertPresented = false;


                                    Validation.Droid.UIValidation.RouteVehicleType = ReturnTripBookingAXI.OneWayBusAvailableDetails;

                                    if (ReturnTripBookingAXI != null)
                                    {

                                        var BookingIntent = new Intent(this, typeof(Passengers));


                                        ReturnTripBookingAXI.RoundTripBusAvailableDetails = busdetails;
                                        ReturnTripBookingAXI.RoundTripSelectedSeats = ReplacementSeats;


                                        BookingIntent.PutExtra("ReturnTripBookingAXI", JsonConvert.SerializeObject(ReturnTripBookingAXI));
                                        BookingIntent.PutExtra("SeatsObject", JsonConvert.SerializeObject(ReturnTripBookingAXI.OneWaySelectedSeats));

                                        BookingIntent.PutExtra("BusObject", JsonConvert.SerializeObject(ReturnTripBookingAXI.OneWayBusAvailableDetails));



                                        BookingIntent.PutExtra("CouponId", "");

                                        BookingIntent.PutExtra("DestinationId", ReturnTripBookingAXI.RootDestinationId);
                                        BookingIntent.PutExtra("RootChildTicket", ReturnTripBookingAXI.RootChildTicket);

                                        BookingIntent.PutExtra("PrivateRefcode", JsonConvert.DeserializeObject<BusAvailableModel>(ReturnTripBookingAXI.RootObject).BookingReturn.PrivateRefcode);




                                        StartActivity(BookingIntent);
                                    }
                                };

                            }

                        }
                        else
                        {
                            // Branch for RootTripType false. The bus and seats picked here are
                            // sent directly, and PrivateRefcode is read from ListOfBuses.
                            IsViewSeat = false;


                            List<ClassicSeatPickerModel> RecordSeat = seatPicker.SelectedSeats;


                            List<ClassicSeatPickerModelReplacement> ReplacementSeats = new List<ClassicSeatPickerModelReplacement>();

                            foreach (var m in RecordSeat)
                            {
                                var SeatObject = new ClassicSeatPickerModelReplacement();

                                SeatObject.SeatId = m.SeatId;
                                SeatObject.SeatNumber = m.SeatNumber;
                                SeatObject.SeatTripId = m.SeatTripId;

                                ReplacementSeats.Add(SeatObject);
                            }

                            if (RecordSeat.Count > 0)
                            {

								Validation.Droid.UIValidation.IsBookingProcessing = true;

								ClassicCouponCode CouponDialog = new ClassicCouponCode(this);

                                CouponDialog.Propertices("Notification", "Dear customer Please enter coupon code and try again.", "Continue", "Skip", null);
                                CouponDialog.PresentView();



                                CouponDialog.CloseRight += (object s, EventArgs e) =>
                        {
                                    UIValidateAlert.IsAlertPresented = false;

                                    // Here RouteVehicleType is the bus just picked.
                                    Validation.Droid.UIValidation.RouteVehicleType = busdetails;

                                    if (ReturnTripBookingAXI != null)
                                    {

                                        var nextAct2 = new Intent(this, typeof(Passengers));

                                        // SeatsObject and BusObject describe this bus and its
                                        // picked seats.
                                        nextAct2.PutExtra("SeatsObject", JsonConvert.SerializeObject(ReplacementSeats));

                                        nextAct2.PutExtra("BusObject", JsonConvert.SerializeObject(busdetails));


                                        nextAct2.PutExtra("CouponCodeObject", JsonConvert.SerializeObject(CouponDialog.Coupon));
                                        nextAct2.PutExtra("CouponId", JsonConvert.SerializeObject(CouponDialog.CouponId));


                                        nextAct2.PutExtra("DestinationId", ReturnTripBookingAXI.RootDestinationId);
                                        nextAct2.PutExtra("RootChildTicket", ReturnTripBookingAXI.RootChildTicket);




                                        // Uses the ref code from the return-leg bus list, not from
                                        // RootObject.
                                        nextAct2.PutExtra("PrivateRefcode", ListOfBuses.BookingReturn.PrivateRefcode);




                                        StartActivity(nextAct2);
                                    }

                        };

                                // Left close in this branch. It adds no CouponCodeObject extra,
                                // but CouponId is still JSON-encoded from the dialog, unlike the
                                // round-trip left close.
                                CouponDialog.CloseLeft += (object s, EventArgs e) =>
                                {
                                    UIValidateAlert.IsAlertPresented = false;


                                    Validation.Droid.UIValidation.RouteVehicleType = busdetails;

                                    if (ReturnTripBookingAXI != null)
                                    {

                                        var nextAct2 = new Intent(this, typeof(Passengers));

                                        nextAct2.PutExtra("SeatsObject", JsonConvert.SerializeObject(ReplacementSeats));

                                        nextAct2.PutExtra("BusObject", JsonConvert.SerializeObject(busdetails));


                                        nextAct2.PutExtra("CouponId", JsonConvert.SerializeObject(CouponDialog.CouponId));


                                        nextAct2.PutExtra("DestinationId", ReturnTripBookingAXI.RootDestinationId);
                                        nextAct2.PutExtra("RootChildTicket", ReturnTripBookingAXI.RootChildTicket);




                                        nextAct2.PutExtra("PrivateRefcode", ListOfBuses.BookingReturn.PrivateRefcode);




                                        StartActivity(nextAct2);
                                    }

                                };

                            }

                        }

                    };
                    #endregion


                    // The handlers are attached before the picker is shown, so events raised while
                    // it is open reach them.
                    seatPicker.PresentSeatPicker();

                    

                }

                
                // Error path, reached when either call returned a string; it also runs when the
                // first check above already matched. The alert offers Retry, whose handler calls
                // SeatMapping again with the same sender and bus. No handler is attached for the
                // other button.
                if ((await AvailableSeats is string) || (await GetBlockedSeats is string))
                    {
                        //This may occur when the device internet connection goes bad

                        IsViewSeat = false;


                        ProcessingBus = false;

                        if (_Ring != null) { _Ring.DissmissClassicProgressSpriner(); }

                        DialogBox.Droid.ClassicDoubleAlert d = new DialogBox.Droid.ClassicDoubleAlert(this);
                        d.Propertices("Notification", "An error has occur Please check internet connection is connected and  try again", "Don't", "Retry", null);
                        d.CancelRight += (object e, EventArgs s) =>
                        {
                            UIValidateAlert.IsAlertPresented = false;
                            SeatMapping(sender, busdetails);
                        };
                        d.PresentClassicDoubleAlert();
                    }

                // Stops and then starts ClassicGlobalServices, restarting it after each lookup
                // that ends without an exception.
                StopService(new Intent(this, typeof(ClassicGlobalServices)));
                StartService(new Intent(this, typeof(ClassicGlobalServices)));

            }
            catch (Exception ex)
            {
                // Releases the guard so a later tap can start a lookup, then leaves the screen.
                IsViewSeat = false;

                base.OnBackPressed();
            }
        }



        /// <summary>
        /// Same flow as ImageBus_Click, for the Select Seat views. The sender is cast to TextView,
        /// which matches both the TextView used in SetDialogInterface1 and the Button used in
        /// SetDialogInterfacea, since Button derives from TextView.
        /// </summary>
        private void ButtonBus_Click(object sender, EventArgs e)
        {
            UIValidateAlert.IsAlertPresented = false;

            

            if (IsViewSeat == false)
            {

                ProvideMainBookingDetails.RemoveAllReadClient();

                IsViewSeat = true;

                var image = sender as TextView;


                if (DeplayBusesListByButton.Where(Buttonview => Buttonview.ButtonIdentifer == image && Buttonview.ButtonIdentifer.Id == image.Id && Buttonview.ButtonIdentifer.Tag == image.Tag).Any())
                {
                    // Fetches the matching entry a second time; SingleOrDefault throws if the same
                    // view is registered twice.
                    var file = DeplayBusesListByButton.Where(imageview => imageview.ButtonIdentifer == image && imageview.ButtonIdentifer.Id == image.Id && imageview.ButtonIdentifer.Tag == image.Tag).SingleOrDefault().BusButtonDetails;



                    SeatMapping(sender, file);
                }
            }
        }




        #region Other  methods and event

        /// <summary>
        /// Builds one horizontal card per return bus into the given layout. The left column holds
        /// the vehicle image and seat count, the middle holds name, route, departure time and
        /// fares, and the right holds a hidden progress bar and a Select Seat view. The image and
        /// the Select Seat view are registered in the lookup lists so taps can find their bus. An
        /// exception stops the loop, keeping the cards already added.
        /// </summary>
        protected void SetDialogInterface1(LinearLayout LinearLayout)
        {
            try
            {

                // The ClassicGlobalLayout helpers convert the given numbers into sizes for this
                // device. ImgIconMargin supplies the left and right image margins.
                int[] ImgBusHeightWidth = new ClassicGlobalLayout().GlobalDirectWidthAndHeightV1(this, 105, 90);

                int[] ImgIconHeightWidth = new ClassicGlobalLayout().GlobalLayout(this, 15f, 15f);

                int[] ImgMargin = new ClassicGlobalLayout().GlobalDirectMarginPx(this, new int[] { 0, 0, 0, 0 });
                int[] ImgIconMargin = new ClassicGlobalLayout().GlobalDirectMarginPx(this, new int[] { 10, 0, 5, 0 });


                // Advanced by 11 per bus and added to fixed bases to give each card's views their
                // Ids. For example, the first bus gets row Id 999 + 11 = 1010 and image Id 113 +
                // 11 = 124, and the second gets 1021 and 135.
                int mIndexNumber = 0;


                int OrientationWithC = new DeviceScreen(this).FScreenWith / 2;

                int MesumentH = 0, widdth_Count = 0;
                Color color = Color.White;


                foreach (var p in ListOfBuses.BookingReturn.BusAvailableDetails)
                {
                    mIndexNumber += 11;


                    LinearLayout MainMainBusOriented = new LinearLayout(this);
                    MainMainBusOriented.Id = 999 + mIndexNumber;
                    MainMainBusOriented.BaselineAligned = false;
                    MainMainBusOriented.SetGravity(GravityFlags.Left);
                    MainMainBusOriented.Tag = "BusFameView";

                    new ViewCreator(this).CreateStandardLinearLayout(MainMainBusOriented, Orientation.Horizontal, 1 + mIndexNumber, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, new int[4], new int[] { 0, 12, 0, 12 }, color, 0);

                    LinearLayout MainViewLayout = new LinearLayout(this);
                    MainViewLayout.BaselineAligned = false;
                    MainViewLayout.SetGravity(GravityFlags.Center);

                    MainViewLayout.Tag = "BusView";

                    new ViewCreator(this).CreateStandardLinearLayout(MainViewLayout, Orientation.Vertical, 111 + mIndexNumber, ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent, new int[4], new int[4], Color.Transparent, 0);


                    // On phones the details column gets a fixed size from GlobalLayout(135, 0); on
                    // tablets it wraps its content.
                    int vHeight = ViewGroup.LayoutParams.WrapContent;
                    if (!new ClassicDeviceType(this, this).IsTablet1())
                    {
                        vHeight = new ClassicGlobalLayout().GlobalLayout(this, 135f, 0f)[0];
                    }
                    else
                    {
                        vHeight = ViewGroup.LayoutParams.WrapContent;
                    }
                    LinearLayout DetailsLayoutView = new LinearLayout(this);

                    DetailsLayoutView.Tag = "ViewDetails";
                    DetailsLayoutView.BaselineAligned = false;
                    DetailsLayoutView.SetGravity(GravityFlags.Left);

                    new ViewCreator(this).CreateStandardLinearLayout(DetailsLayoutView, Orientation.Vertical, 2134 + mIndexNumber, vHeight, ViewGroup.LayoutParams.WrapContent, new int[4], new int[4], Color.Transparent, 0);

                    LinearLayout DetailsButtonLayout = new LinearLayout(this);

                    DetailsButtonLayout.Tag = "SeatAndButton1";
                    DetailsButtonLayout.BaselineAligned = false;
                    DetailsButtonLayout.SetGravity(GravityFlags.Left);

                    new ViewCreator(this).CreateStandardLinearLayout(DetailsButtonLayout, Orientation.Vertical, 234 + mIndexNumber, ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent, new int[4], new int[] { 0, 0, 0, 0 }, Color.Transparent, 0);





                    int BusImageId = 0;


                    // Chooses the card image from the bus group. The checks are independent, and a
                    // tag matching none of the four groups leaves BusImageId at 0.
                    if (p.BusVehicleGroupTagID == new BusGrouping().HaiceBsus)
                    {
                        BusImageId = Resource.Drawable.HiaceBusLocalThird;
                    }

                    if (p.BusVehicleGroupTagID == new BusGrouping().sienna)
                    {
                        BusImageId = Resource.Drawable.SienaBusLocalThird;
                    }

                    if (p.BusVehicleGroupTagID == new BusGrouping().Luxury)
                    {
                        BusImageId = Resource.Drawable.LuxuryBusLocalThird;
                    }

                    if (p.BusVehicleGroupTagID == new BusGrouping().SprinterBus)
                    {
                        BusImageId = Resource.Drawable.MercedesBusLocalThird;
                    }

                    ImageView ImageBus = new ImageView(this);


                    ViewGroup.MarginLayoutParams mlp = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);

                    mlp.SetMargins(ImgIconMargin[0], ImgIconMargin[1], ImgIconMargin[2], ImgIconMargin[3]);

                    mlp.Width = ImgBusHeightWidth[0];
                    mlp.Height = ImgBusHeightWidth[1];

                    ImageBus.LayoutParameters = mlp;

                    ImageBus.Id = 113 + mIndexNumber;



                    ImageBus.SetPadding(ImgMargin[0], ImgMargin[1], ImgMargin[2], ImgMargin[3]);

                    ImageBus.SetImageResource(BusImageId);




                    ImageBus.Click += ImageBus_Click;



                    ClassicFindImageList ClassicFindImageList = new ClassicFindImageList();

                    // The entry holds the view itself, so ImageBus_Click can later match it by
                    // reference.
                    ClassicFindImageList.ImageIdentifer = ImageBus;

                    ClassicFindImageList.BusImageDetails = p;

                    DeplayBusesListByImage.Add(ClassicFindImageList);

                    // Tag is an int plus a string, which C# concatenates. For the first bus it is
                    // the string "11517777711", not a sum.
                    ImageBus.Tag = 115177777 + mIndexNumber.ToString();



                    string sBuscount = "";

                    // Fewer than two available seats shows the raw count, e.g. 1 gives "1 seat
                    // available". Otherwise blocked seats are subtracted, e.g. 5 available and 2
                    // blocked gives "3 seats available".
                    if (p.BusAvailableSeat.Length < 2)
                    {
                        sBuscount = p.BusAvailableSeat.Length + " seat available";
                    }
                    else
                    {

                        sBuscount = (p.BusAvailableSeat.Length - p.BusBlockedSeat.Length) + " seats available";

                    }

                    {

                        MainViewLayout.AddView(ImageBus);

                        LinearLayout LiaBusName = new LinearLayout(this);

                        new ViewCreator(this).CreateStandardLinearLayout(LiaBusName, Orientation.Horizontal, 986 + mIndexNumber, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, new int[4], new int[] { 0, 0, 0, 5 }, Color.Transparent, 0);


                        LiaBusName.Tag = "SeatOnly";


                        MainViewLayout.AddView(LiaBusName);


                        ///--------------------------Bus available sits

                        ImageBus = new ImageView(this);



                        // The 30 × 30 size is replaced right below by the ImgIconHeightWidth
                        // values.
                        mlp = new LinearLayout.LayoutParams(30, 30);

                        mlp.SetMargins(ImgIconMargin[0], 0, 9, 0);

                        mlp.Width = ImgIconHeightWidth[0];
                        mlp.Height = ImgIconHeightWidth[1];

                        ImageBus.LayoutParameters = mlp;

                        ImageBus.Id = 9821 + mIndexNumber;



                        ImageBus.SetPadding(0, 0, 0, 0);

                        int imgIcon = 0;


                        imgIcon = Resource.Drawable.seatsimple;

                        ImageBus.SetImageResource(imgIcon);


                        LiaBusName.AddView(ImageBus);




                        LiaBusName.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this), 171 + mIndexNumber, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, new int[4], new int[] { 3, 1, 1, 10 }, Color.Navy, 8, Color.White, 0, sBuscount, global::Android.Views.TextAlignment.TextStart, global::Android.Graphics.PaintFlags.LinearText, GravityFlags.Left));



                        ///Seat availbe end---------------------------------------------------


                        LinearLayout LinearBusNameContainer = new LinearLayout(this);

                        LinearBusNameContainer.BaselineAligned = false;


                        LinearBusNameContainer.SetGravity(GravityFlags.Left);

                        new ViewCreator(this).CreateStandardLinearLayout(LinearBusNameContainer, Orientation.Horizontal, 222 + mIndexNumber, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, new int[4], new int[4], Color.Transparent, 0);

                        LinearBusNameContainer.Tag = "BusNameView";



                        // Shows the group name and BusVIN7 joined by "  - " in orange.
                        LinearBusNameContainer.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this), 75 + mIndexNumber, ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent, new int[4], new int[] { 10, 1, 5, 1 }, Color.ParseColor("#f26522"), 11, Color.Transparent, 0, p.BusVehicleGroupTag_Name+"  - "+p.BusVIN7, global::Android.Views.TextAlignment.TextStart, global::Android.Graphics.PaintFlags.LinearText, GravityFlags.Left));


						// Green rounded-rectangle background for the A/C badge. It is assigned
						// after the helper call, so it is the background in effect.
						GradientDrawable shape = new GradientDrawable();

						shape.SetColor((int)Color.ParseColor("#169700"));
						shape.SetStroke(0, Color.ParseColor("#169700"));
						shape.SetCornerRadius(20);
						shape.SetShape(ShapeType.Rectangle);


                            TextView PromotionTextView = new TextView(this);

                            LinearBusNameContainer.AddView(new DisplayCreator(this).SetSubStandardTextView(PromotionTextView, 562 + mIndexNumber, ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent, new int[] { 5, 0, 0, 0 }, new int[] { 6, 1, 6, 1 }, Color.White, 7, Color.ParseColor("#169700"), Resource.Drawable.acicon, "A/C", global::Android.Views.TextAlignment.TextStart, global::Android.Graphics.PaintFlags.LinearText, GravityFlags.Center));

                            PromotionTextView.Background = shape;


                        DetailsLayoutView.AddView(LinearBusNameContainer);
                        #region Amount  


                        DetailsLayoutView.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this), 78 + mIndexNumber, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, new int[4], new int[] { 10, 1, 10, 1}, Color.Navy, 10, Color.Transparent, 0, p.BusLoading_Office + "  To  " + p.BusDestination, global::Android.Views.TextAlignment.TextStart, global::Android.Graphics.PaintFlags.LinearText, GravityFlags.Left));


                        char[] delimiters2 = new char[] { ',', ' ' };

                        // BusDeparture_Time is split on commas and spaces, and token 1 is parsed
                        // as the time. A comma followed by a space yields an empty token between
                        // them, since Split keeps empty entries. A token that is not a time throws
                        // and ends the loop.
                        string[] StringList2 = p.BusDeparture_Time.ToString().Split(delimiters2);






                        DateTime _DateEnter2 = DateTime.Parse(StringList2[1]);


                        // The "h:m tt" format drops leading zeros, so in an English culture a
                        // parsed 14:05 shows as "2:5 PM".
                        DetailsLayoutView.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this), 86 + mIndexNumber, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, new int[4], new int[] { 10, 1, 10, 1 }, Color.Navy, 10, Color.Transparent, 0, "Departing : " + _DateEnter2.ToString("h:m tt"), global::Android.Views.TextAlignment.TextStart, global::Android.Graphics.PaintFlags.LinearText, GravityFlags.Left));


                        var BusFareAmountContainer = new LinearLayout(this);

                        BusFareAmountContainer.BaselineAligned = false;

                        BusFareAmountContainer.SetGravity(GravityFlags.Left);

                        new ViewCreator(this).CreateStandardLinearLayout(BusFareAmountContainer, Orientation.Vertical, 41 + mIndexNumber, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, new int[4], new int[] { 0, 0, 0, 0 }, Color.Transparent, 0);

                        BusFareAmountContainer.Tag = "AmountView";


                        DetailsLayoutView.AddView(BusFareAmountContainer);


                        TextView addPrice = new TextView(this);
                        // The full fare is drawn with strike-through; the discounted adult and
                        // child prices follow below it.
                        addPrice.PaintFlags = PaintFlags.StrikeThruText;

                        BusFareAmountContainer.AddView(new DisplayCreator(this).SetSubStandardTextView(addPrice, 34 + mIndexNumber, ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent, new int[4], new int[] { 10, 1, 10, 1 }, Color.Red, 9, Color.Transparent, 0, "Bus Fare: ₦" + p.BusFareAmount.ToString(), global::Android.Views.TextAlignment.TextStart, global::Android.Graphics.PaintFlags.LinearText, GravityFlags.Left));





						string str = "";
						string childstr = "";

						// Price texts are computed in their own try, so a bad setting only loses
						// the prices. The exception message is shown as a long toast, and the card
						// is still built with whatever strings were set.
						try
						{

							// A child price appears only when RootChildTicket parses to 1 or more
							// and the settings enable the child discount. The amount comes from
							// GetDiscount with the ChildDiscount setting, e.g. a result of 2500
							// gives "Child: ₦2500.00".
							if (double.Parse(ReturnTripBookingAXI.RootChildTicket) >= 1 && UIValidation.Settings!=null && UIValidation.Settings.data!=null)
							{
								if (UIValidation.Settings.data.enableChildDiscount == ClassicFareDiscounter.HasChildDiscount.ToString())
								{
									var x = new DiscountCalculation(this, this).GetDiscount(p.BusFareAmount, double.Parse(UIValidation.Settings.data.ChildDiscount));

									double y = 0;

									// The result is used only when it is a double; any other
									// result leaves childstr empty.
									if (x != null && x is double)
									{
										y = double.Parse(x.ToString());

										childstr = "Child: ₦" + y.ToString() + ".00";
									}

								}
							}

							// Adult price with automatic discount on: a first coupon whose
							// UsePercent equals HasDefaultCouponeCode is applied through
							// GetDiscount with Couponpercent. Otherwise GetMainFare uses the first
							// coupon's Couponvalue, or 0 when there is no coupon. With automatic
							// discount off, the plain fare is shown.
							if (UIValidation.Settings!=null && UIValidation.Settings.data!=null && UIValidation.Settings.data.enableAutoDiscount == ClassicFareDiscounter.HasAdultDiscount.ToString())
							{
								if (UIValidation.CouponSettings != null && UIValidation.CouponSettings.CouponDetails != null && UIValidation.CouponSettings.CouponDetails.Count >= 1 && UIValidation.CouponSettings.CouponDetails[0].UsePercent == ClassicFareDiscounter.HasDefaultCouponeCode.ToString())
								{
									var x = new DiscountCalculation(this, this).GetDiscount(p.BusFareAmount, double.Parse(UIValidation.CouponSettings.CouponDetails[0].Couponpercent));

									if (x != null && x is double)
									{
										double y = double.Parse(x.ToString());

										str = "Adult: ₦" + y.ToString() + ".00";
									}
								}
								else
								{
									double s = 0;

									if (UIValidation.CouponSettings != null && UIValidation.CouponSettings.CouponDetails != null && UIValidation.CouponSettings.CouponDetails.Count > 0)
									{
										s = new DiscountCalculation(this, this).GetMainFare(p.BusFareAmount, double.Parse(UIValidation.CouponSettings.CouponDetails[0].Couponvalue));
									}
									else
									{
										s = new DiscountCalculation(this, this).GetMainFare(p.BusFareAmount,0);
									}

									// ".00" is appended to the number's text, e.g. a fare of 4800
									// shows as "Adult: ₦4800.00".
									str = "Adult: ₦" + double.Parse(s.ToString()) + ".00";
								}
							}
							else
							{

								str = "Adult: ₦" + p.BusFareAmount + ".00";

							}
						}
						catch (Exception ex)
						{
							ToastAlert.Load(this,ex.Message,ToastLength.Long,true);
						}

						BusFareAmountContainer.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this), 87 + mIndexNumber, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, new int[4], new int[] { 10, 1, 5, 1 }, Color.Navy, 9, Color.Transparent, 0, str, global::Android.Views.TextAlignment.TextStart, global::Android.Graphics.PaintFlags.LinearText, GravityFlags.Left));

						// This view is added even when childstr is empty, and in that case it
						// shows no text.
						BusFareAmountContainer.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this), 981 + mIndexNumber, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, new int[4], new int[] { 10, 1, 5, 1 }, Color.Navy, 9, Color.Transparent, 0, childstr, global::Android.Views.TextAlignment.TextStart, global::Android.Graphics.PaintFlags.LinearText,  GravityFlags.Left));



                        ImgBusHeightWidth = new ClassicGlobalLayout().GlobalDirectWidthAndHeightV1(this, 25, 25);

                        var loaderlayout = new LinearLayout(this);

                        loaderlayout.BaselineAligned = false;


                        loaderlayout.SetGravity(GravityFlags.Center);

                        new ViewCreator(this).CreateStandardLinearLayout(loaderlayout, Orientation.Horizontal, 871 + mIndexNumber, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, new int[4], new int[] { 0, 5, 0, 5 }, Color.Transparent, 0);

                        loaderlayout.Tag = "ProgressbarOnly";

                        // A progress bar sized from the 25 × 25 values, added invisible and
                        // disabled.
                        ProgressBar progressBar = new ProgressBar(this);

                        ViewGroup.MarginLayoutParams Progressmlp2 = new LinearLayout.LayoutParams(70, 70);

                        Progressmlp2.SetMargins(0, 0, 0, 0);

                        Progressmlp2.Width = ImgBusHeightWidth[0];
                        Progressmlp2.Height = ImgBusHeightWidth[1];

                        progressBar.LayoutParameters = Progressmlp2;


                        progressBar.Id = 121 + mIndexNumber;

                        progressBar.SetBackgroundResource(Resource.Color.PELVETECMainHeaderColor);

                        progressBar.Tag = "ProgressBar";

                        loaderlayout.AddView(progressBar);



                        progressBar.Animate();

                        progressBar.Enabled = false;

                        progressBar.Visibility = ViewStates.Invisible;


                        DetailsButtonLayout.AddView(loaderlayout);


                        var seatbuttonlayout = new LinearLayout(this);

                        seatbuttonlayout.BaselineAligned = false;


                        seatbuttonlayout.SetGravity(GravityFlags.Right);

                        new ViewCreator(this).CreateStandardLinearLayout(seatbuttonlayout, Orientation.Horizontal, 6671 + mIndexNumber, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, new int[] { 0, 0, 0, 5 }, new int[4], Color.Transparent, 0);

                        seatbuttonlayout.Tag = "ButtonOnly";

                        // Rounded background in the header colour for the Select Seat text.
                        shape = new GradientDrawable();

                        shape.SetColor((int)BusGrouping.PELVETECMainHeaderColor);
                        shape.SetStroke(0, BusGrouping.PELVETECMainHeaderColor);
                        shape.SetCornerRadius(40);
                        shape.SetShape(ShapeType.Rectangle);


                        TextView SeatTextView = new TextView(this);


                        seatbuttonlayout.AddView(new DisplayCreator(this).SetSubStandardTextView(SeatTextView, 36 + mIndexNumber, ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent, new int[] { 5, 2, 0, 6 }, new int[] { 9, 7, 9, 7 }, Color.White, 12, Color.Gray, 0, "Select Seat", global::Android.Views.TextAlignment.Gravity, global::Android.Graphics.PaintFlags.LinearText, GravityFlags.Center));




                        #region button selct seat

                        SeatTextView.Background = shape;

                        SeatTextView.Visibility = ViewStates.Visible;

                        // Tag is "buttonClick" plus the index, e.g. "buttonClick11" for the first
                        // bus. ButtonBus_Click compares it by reference along with the view.
                        SeatTextView.Tag = "buttonClick" + mIndexNumber.ToString();

                        SeatTextView.Click += ButtonBus_Click;

                        ClassicFindButtonList classicFindButtonList = new ClassicFindButtonList();

                        classicFindButtonList.ButtonIdentifer = SeatTextView;

                        classicFindButtonList.BusButtonDetails = p;

                        DeplayBusesListByButton.Add(classicFindButtonList);

                        #endregion

                        #endregion

                        DetailsButtonLayout.AddView(seatbuttonlayout);

                        SeatTextView.Focusable = false;

                        // Columns are added left to right: image, details, then the progress and
                        // Select Seat column. The card then joins the target layout.
                        MainMainBusOriented.AddView(MainViewLayout);
                        MainMainBusOriented.AddView(DetailsLayoutView);
                        MainMainBusOriented.AddView(DetailsButtonLayout);

                        LinearLayout.AddView(MainMainBusOriented);




                        MesumentH += 900;


                        if (color == Color.White)
                        {
                            color = Color.White;
                        }
                        else
                        {
                            color = Color.White;
                        }
                    }

                }
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Alternative vertical card builder. Each card stacks the image, then name, route with
        /// departure time, the crossed-out fare, the A/C badge with adult and child prices on one
        /// line, and finally a row with seat count, hidden progress bar and a Select Seat Button.
        /// Prices are computed without an inner try, so any exception in a card lands in the catch.
        /// That catch shows a memory alert whose button goes back.
        /// </summary>
        protected void SetDialogInterfacea(LinearLayout LinearLayout)
        {
            try
            {

                int[] ImgBusHeightWidth = new ClassicGlobalLayout().GlobalDirectWidthAndHeightV1(this, 150, 150);

                int[] ImgIconHeightWidth = new ClassicGlobalLayout().GlobalLayout(this, 20f, 20f);

                // Sizes are larger than in SetDialogInterface1, and the negative top and bottom
                // values in ImgIconMargin pull the image toward its neighbours.
                int[] ImgMargin = new ClassicGlobalLayout().GlobalDirectMarginPx(this, new int[] { 10, 7, 10, 7 });
                int[] ImgIconMargin = new ClassicGlobalLayout().GlobalDirectMarginPx(this, new int[] { 10, -9, 10, -12 });


                int mIndexNumber = 0;


                int OrientationWithC = new DeviceScreen(this).FScreenWith / 2;

                int MesumentH = 0, widdth_Count = 0;
                Color color = Color.White;


                foreach (var p in ListOfBuses.BookingReturn.BusAvailableDetails)
                {
                    mIndexNumber += 11;


                    LinearLayout MainMainBusOriented = new LinearLayout(this);

                    MainMainBusOriented.Id = 999 + mIndexNumber;
                    MainMainBusOriented.Tag = "BusFameView";

                  


                    new ViewCreator(this).CreateStandardLinearLayout(MainMainBusOriented, Orientation.Vertical, 1, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, new int[4], new int[4], color, 0);



                    LinearLayout MainViewLayout = new LinearLayout(this);
                    MainViewLayout.BaselineAligned = false;
                    MainViewLayout.SetGravity(GravityFlags.Left);

                    MainViewLayout.Tag = "BusView";

                    new ViewCreator(this).CreateStandardLinearLayout(MainViewLayout, Orientation.Horizontal, 111 + mIndexNumber, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, new int[4], new int[4], Color.Transparent, 0);





                    int BusImageId = 0;


                    if (p.BusVehicleGroupTagID == new BusGrouping().HaiceBsus)
                    {
                        BusImageId = Resource.Drawable.HiaceBusLocalThird;
                    }

                    if (p.BusVehicleGroupTagID == new BusGrouping().sienna)
                    {
                        BusImageId = Resource.Drawable.SienaBusLocalThird;
                    }

                    if (p.BusVehicleGroupTagID == new BusGrouping().Luxury)
                    {
                        BusImageId = Resource.Drawable.LuxuryBusLocalThird;
                    }

                    if (p.BusVehicleGroupTagID == new BusGrouping().SprinterBus)
                    {
                        BusImageId = Resource.Drawable.MercedesBusLocalThird;
                    }

                    ImageView ImageBus = new ImageView(this);

                    

                    // The 200 × 200 initial size is replaced right below by the ImgBusHeightWidth
                    // values.
                    ViewGroup.MarginLayoutParams mlp = new LinearLayout.LayoutParams(200, 200);

                    mlp.SetMargins(ImgIconMargin[0], ImgIconMargin[1], ImgIconMargin[2], ImgIconMargin[3]);

                    mlp.Width = ImgBusHeightWidth[0];
                    mlp.Height = ImgBusHeightWidth[1];

                    

                    ImageBus.LayoutParameters = mlp;





                    // Id and Tag use the same parts differently. The Id is an int sum, 115177777 +
                    // 11 = 115177788 for the first bus, while the Tag below concatenates to the
                    // string "11517777711".
                    ImageBus.Id = 115177777 + mIndexNumber;



                    ImageBus.SetPadding(ImgMargin[0], ImgMargin[1], ImgMargin[2], ImgMargin[3]);

                    ImageBus.SetImageResource(BusImageId);

                    ImageBus.Click += ImageBus_Click;



                    ClassicFindImageList ClassicFindImageList = new ClassicFindImageList();

                    ClassicFindImageList.ImageIdentifer = ImageBus;

                    ClassicFindImageList.BusImageDetails = p;

                    DeplayBusesListByImage.Add(ClassicFindImageList);

                    ImageBus.Tag = 115177777 + mIndexNumber.ToString();




                    {

                        MainViewLayout.AddView(ImageBus);

                        MainMainBusOriented.AddView(MainViewLayout);



                        LinearLayout LinearBusNameContainer = new LinearLayout(this);

                        new ViewCreator(this).CreateStandardLinearLayout(LinearBusNameContainer, Orientation.Horizontal, 222 + mIndexNumber, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, new int[4], new int[4], Color.Transparent, 0);

                        LinearBusNameContainer.Tag = "BusNameView";



                        LinearBusNameContainer.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this), 88888 + mIndexNumber, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, new int[4], new int[] { 10, 1, 10, 1 }, Color.Navy, 17, Color.Transparent, 0, p.BusVehicleGroupTag_Name+"  - "+p.BusVIN7, global::Android.Views.TextAlignment.TextStart, global::Android.Graphics.PaintFlags.LinearText, GravityFlags.Left));
						MainMainBusOriented.AddView(LinearBusNameContainer);


						LinearLayout LinearLowerCarSignal = new LinearLayout(this);

                        new ViewCreator(this).CreateStandardLinearLayout(LinearLowerCarSignal, Orientation.Horizontal, 333 + mIndexNumber, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, new int[4], new int[4], Color.Transparent, 0);

                        LinearLowerCarSignal.Tag = "BusRoutAndDate";


                        LinearLowerCarSignal.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this), 8888 + mIndexNumber, ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent, new int[4], new int[] { 10, 1, 10, 1 }, Color.Navy, 12, Color.Transparent, 0, p.BusLoading_Office + "  To  " + p.BusDestination, global::Android.Views.TextAlignment.TextStart, global::Android.Graphics.PaintFlags.LinearText, GravityFlags.Left));



                        char[] delimiters2 = new char[] { ',', ' ' };

                        string[] StringList2 = p.BusDeparture_Time.ToString().Split(delimiters2);






                        DateTime _DateEnter2 = DateTime.Parse(StringList2[1]);


                        LinearLowerCarSignal.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this), 888 + mIndexNumber, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, new int[4], new int[] { 10, 1, 10, 1 }, Color.Navy, 12, Color.Transparent, 0, "Departing : " + _DateEnter2.ToString("h:m tt"), global::Android.Views.TextAlignment.TextStart, global::Android.Graphics.PaintFlags.LinearText, GravityFlags.Right));




                        MainMainBusOriented.AddView(LinearLowerCarSignal);
                        #region Amount


                        var ContainerAmountView = new LinearLayout(this);

                        new ViewCreator(this).CreateStandardLinearLayout(ContainerAmountView, Orientation.Horizontal, 4444 + mIndexNumber, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, new int[4], new int[4], Color.Transparent, 0);

                        ContainerAmountView.Tag = "AcAndPric";


						var ContainerAdultAndChild = new LinearLayout(this);

						new ViewCreator(this).CreateStandardLinearLayout(ContainerAdultAndChild, Orientation.Horizontal, 88444 + mIndexNumber, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, new int[4], new int[4], Color.Transparent, 0);

						ContainerAdultAndChild.Tag = "AdultAndChile";

						ContainerAmountView.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this), 7777 + mIndexNumber, ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent, new int[] { 10,0,0,0 }, new int[] { 10, 1, 10, 1 }, Color.White, 12, BusGrouping.PELVETECMainHeaderColor, Resource.Drawable.acicon, "A/C", global::Android.Views.TextAlignment.TextStart, global::Android.Graphics.PaintFlags.LinearText, GravityFlags.Left));


						TextView addPrice = new TextView(this);
                        addPrice.PaintFlags = PaintFlags.StrikeThruText;

                        ContainerAdultAndChild.AddView(new DisplayCreator(this).SetSubStandardTextView(addPrice, 7097 + mIndexNumber, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, new int[4], new int[] { 10, 1, 10, 1 }, Color.Blue, 11, Color.Transparent, 0, "Bus Fare: ₦" + p.BusFareAmount.ToString(), global::Android.Views.TextAlignment.TextStart, global::Android.Graphics.PaintFlags.LinearText, GravityFlags.Right));


						string str = "";
						string childstr = "";

						// Same child rule as SetDialogInterface1, but childstr starts with ", " so
						// it joins the adult text on one line, e.g. "Adult: ₦5000.00, Child:
						// ₦2500.00".
						if (double.Parse(ReturnTripBookingAXI.RootChildTicket) >= 1 && UIValidation.Settings != null && UIValidation.Settings.data != null)
						{
							if (UIValidation.Settings.data.enableChildDiscount == ClassicFareDiscounter.HasChildDiscount.ToString())
							{
								var childDiscount = new DiscountCalculation(this, this).GetDiscount(p.BusFareAmount, double.Parse(UIValidation.Settings.data.ChildDiscount));

								double y = 0;

								if (childDiscount != null && childDiscount is double)
								{
									y = double.Parse(childDiscount.ToString());
									childstr = ", Child: ₦" + y.ToString() + ".00";
								}

							}
						}

						if (UIValidation.Settings != null && UIValidation.Settings.data != null && UIValidation.Settings.data.enableAutoDiscount == ClassicFareDiscounter.HasAdultDiscount.ToString())
						{
							if (UIValidation.CouponSettings != null && UIValidation.CouponSettings.CouponDetails != null && UIValidation.CouponSettings.CouponDetails.Count >= 1 && UIValidation.CouponSettings.CouponDetails[0].UsePercent == ClassicFareDiscounter.HasDefaultCouponeCode.ToString())
							{
								var adultDiscount = new DiscountCalculation(this, this).GetDiscount(p.BusFareAmount, double.Parse(UIValidation.CouponSettings.CouponDetails[0].Couponpercent));

								if (adultDiscount != null && adultDiscount is double)
								{
									double y = double.Parse(adultDiscount.ToString());

									str = "Adult: ₦" + y.ToString() + ".00" + childstr;
								}
							}
							else
							{

								// This path reads CouponSettings.CouponDetails[0] with no null or
								// count check, so missing coupon settings throw into the method's
								// catch.
								var x = new DiscountCalculation(this, this).GetMainFare(p.BusFareAmount, double.Parse(UIValidation.CouponSettings.CouponDetails[0].Couponvalue));

								str = "Adult: ₦" + double.Parse(x.ToString()) + ".00" + childstr;
							}
						}
						else
						{

							str = "Adult: ₦" + p.BusFareAmount + ".00"+childstr;

						}

						ContainerAmountView.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this), 777 + mIndexNumber, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, new int[4], new int[] { 10, 1, 10, 1 }, Color.Red, 11, Color.Transparent, 0, str, global::Android.Views.TextAlignment.TextStart, global::Android.Graphics.PaintFlags.LinearText, GravityFlags.Right));


						// The crossed-out fare row is added before the A/C and price row.
						MainMainBusOriented.AddView(ContainerAdultAndChild);

						MainMainBusOriented.AddView(ContainerAmountView);

						#endregion

						#region button selct seat


						LinearLayout SeatAndButton = new LinearLayout(this);

						new ViewCreator(this).CreateStandardLinearLayout(SeatAndButton, Orientation.Horizontal, 555555 + mIndexNumber, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, new int[4], new int[] { 0, 1, 0, 1 }, Color.Transparent, 0);

						SeatAndButton.Tag = "SeatAndButton1";




						LinearLayout SeatOnly = new LinearLayout(this);

						new ViewCreator(this).CreateStandardLinearLayout(SeatOnly, Orientation.Horizontal, 555777 + mIndexNumber, ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent, new int[4], new int[] {0, 12, 0, 12 }, Color.Transparent, 0);


						SeatOnly.Tag = "SeatOnly";


						ImageBus = new ImageView(this);



						mlp = new LinearLayout.LayoutParams(50, 50);

						mlp.SetMargins(ImgIconMargin[0], 0, 9, 0);

						mlp.Width = ImgIconHeightWidth[0];
						mlp.Height = ImgIconHeightWidth[1];

						ImageBus.LayoutParameters = mlp;

						ImageBus.Id = 555733 + mIndexNumber;



						ImageBus.SetPadding(0, 0, 0, 0);

						int imgIcon = 0;






						imgIcon = Resource.Drawable.seatsimple;

						ImageBus.SetImageResource(imgIcon);


						SeatOnly.AddView(ImageBus);




						// Same seat-count rule as SetDialogInterface1: below two, the raw
						// available count; otherwise available minus blocked.
						string sBuscount = "";

						if (p.BusAvailableSeat.Length < 2)
						{
							sBuscount = p.BusAvailableSeat.Length + " seat available";
						}
						else
						{

							sBuscount = (p.BusAvailableSeat.Length - p.BusBlockedSeat.Length) + " seats available";


						}


						SeatOnly.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this), 66666 + mIndexNumber, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, new int[] { 4, 0, 0, 0 }, new int[] { 5, 1, 5, 1 }, Color.Navy, 12, Color.White, 0, sBuscount, global::Android.Views.TextAlignment.TextStart, global::Android.Graphics.PaintFlags.LinearText, GravityFlags.Left));

						SeatAndButton.AddView(SeatOnly);



						ImgBusHeightWidth = new ClassicGlobalLayout().GlobalDirectWidthAndHeightV1(this, 30, 30);

						var loaderlayout = new LinearLayout(this);

						loaderlayout.BaselineAligned = false;


						loaderlayout.SetGravity(GravityFlags.Right);

						new ViewCreator(this).CreateStandardLinearLayout(loaderlayout, Orientation.Horizontal, 555222222 + mIndexNumber, ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent, new int[4], new int[] { 10, 1, 10, 1 }, Color.Transparent, 0);

						loaderlayout.Tag = "ProgressbarOnly";

						ProgressBar progressBar = new ProgressBar(this);

						ViewGroup.MarginLayoutParams Progressmlp2 = new LinearLayout.LayoutParams(70, 70);

						Progressmlp2.SetMargins(0, 0, 0, 0);

						Progressmlp2.Width = ImgBusHeightWidth[0];
						Progressmlp2.Height = ImgBusHeightWidth[1];

						progressBar.LayoutParameters = Progressmlp2;


						progressBar.Id = 999999999 + mIndexNumber;

						progressBar.SetBackgroundResource(Resource.Color.PELVETECMainHeaderColor);

						progressBar.Tag = "ProgressBar";

						loaderlayout.AddView(progressBar);


						progressBar.Animate();

						progressBar.Enabled = false;

						progressBar.Visibility = ViewStates.Invisible;


						SeatAndButton.AddView(loaderlayout);






						var seatbuttonlayout = new LinearLayout(this);

						seatbuttonlayout.BaselineAligned = false;


						seatbuttonlayout.SetGravity(GravityFlags.Right);

						new ViewCreator(this).CreateStandardLinearLayout(seatbuttonlayout, Orientation.Horizontal, 5554444 + mIndexNumber, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, new int[4], new int[4], Color.Transparent, 0);

						seatbuttonlayout.Tag = "ButtonOnly";


						Button ChildTextView = new Button(this);
						// Tag follows the same "buttonClick" plus index pattern as the TextView in
						// SetDialogInterface1.
						ChildTextView.Tag = "buttonClick" + mIndexNumber.ToString();

						seatbuttonlayout.AddView(new ButtonCreator(this).CreateSubStandardButton(ChildTextView, 151515 + mIndexNumber, ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent, new int[] { 10, 0, 10, 0 }, new int[] { 20, 0, 20, 0 }, "Select Seat", 12, Color.White, BusGrouping.PELVETECMainHeaderColor, 0));

						ClassicFindButtonList classicFindButtonList = new ClassicFindButtonList();
						classicFindButtonList.ButtonIdentifer = ChildTextView;
						classicFindButtonList.BusButtonDetails = p;
						DeplayBusesListByButton.Add(classicFindButtonList);

						// The rectangle drawable is set after the helper call, so it is the
						// background shown.
						ChildTextView.SetBackgroundResource(Resource.Drawable.rectangle);

						ChildTextView.Focusable = false;

						ChildTextView.Click += ButtonBus_Click;




						SeatAndButton.AddView(seatbuttonlayout);

                        #endregion
						MainMainBusOriented.AddView(SeatAndButton);
						
						

						LinearLayout.AddView(MainMainBusOriented);



                        MesumentH += 900;


                        if (color == Color.White)
                        {
                            color = Color.White;
                        }
                        else
                        {
                            color = Color.White;
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                // The message is only read into a local, and the alert text is fixed whatever the
                // exception. Closing it through CancelRight goes back to the previous screen.
                var xs = ex.Message;

                DialogBox.Droid.ClassicSingleAlert sm = new DialogBox.Droid.ClassicSingleAlert(this);

                sm.Propertices("Low Memory", "Your device required more memory space", "Ok", null);


                sm.CancelRight += (object e, EventArgs m) =>
                {
                    base.OnBackPressed();
                };

                sm.PresentClassicDoubleAlert();
            }

            }





		void ViewSeat_Event(object sender, EventArgs e)
		{
		}

		#endregion


		public override bool OnTouchEvent(MotionEvent e)
		{
			return base.OnTouchEvent(e);
		}

		/// <summary>
		/// Re-registers this activity with UIValidateAlert before base.OnResume, so returning from
		/// another screen makes this the target again.
		/// </summary>
		protected override void OnResume()
		{

            Validation.Droid.UIValidateAlert.AtivityServices = this;

            base.OnResume();
		}





        /// <summary>
        /// Every StartActivity from this activity, including the Passengers Intents, plays the
        /// slide animation. OverridePendingTransition has to follow the start call to apply to that
        /// transition.
        /// </summary>
        public override void StartActivity(Intent intent)
        {
            base.StartActivity(intent);


            OverridePendingTransitionEnter();
        }
        /// <summary>
        /// Applies the exit animation to the finish transition, which is why it comes after
        /// base.Finish.
        /// </summary>
        public override void Finish()
        {
            base.Finish();

            OverridePendingTransitionExit();
        }

        /// <summary>
        /// Back navigation through this override plays the exit animation. The base.OnBackPressed
        /// calls elsewhere in the class do not pass through this override.
        /// </summary>
        public override void OnBackPressed()
        {

            base.OnBackPressed();

            OverridePendingTransitionExit();
        }
        /// <summary>
        /// Enter and exit both use slide_in_right2 with slide_out_left, so forward and back
        /// transitions look the same.
        /// </summary>
        protected void OverridePendingTransitionEnter()
        {
            OverridePendingTransition(Resource.Animation.slide_in_right2, Resource.Animation.slide_out_left);
        }

        protected void OverridePendingTransitionExit()
        {
            OverridePendingTransition(Resource.Animation.slide_in_right2, Resource.Animation.slide_out_left);
        }

		#region New Interface 

		/// <summary>
		/// Same menu and filter mapping as TapMenu_Event, but anchored to the TripDropDown
		/// ImageView from the inflated header.
		/// </summary>
		private void TapMenu_Event2(object sender, EventArgs e)
		{
			var context = new ContextThemeWrapper(this, Resource.Style.WELVINOBusOnlineBookingTembedActionBarStyleScrollbarThumb);

			var button = sender as ImageView;

			PopupMenu menu = new PopupMenu(context, button);

			menu.Inflate(Resource.Menu.grouping);
			menu.MenuItemClick += (s1, arg1) =>
			{
				var title = arg1.Item.TitleFormatted.ToString();


				if (title == (new BusGrouping().FilterAll))
				{
					FilterAll(BodyView);
				}

				if (title == (new BusGrouping().FilterHiace))
				{
					FilterByHiace(BodyView, new BusGrouping().HaiceBsus);
				}

				if (title == (new BusGrouping().FilterSienna))
				{
					FilterBySienna(BodyView, new BusGrouping().sienna);
				}

				if (title == (new BusGrouping().FilterLuxury))
				{
					FilterByLuxury(BodyView, new BusGrouping().Luxury);
				}


				if (title == (new BusGrouping().FilterSprinter))
				{

					FilterBySprinterBus(BodyView, new BusGrouping().SprinterBus);
				}

			};

			menu.Show();
		}

		/// <summary>
		/// Page builder called from OnCreate. It loads ReturnBusLayout, adds the
		/// TripManagementPageLayout header into mainreturntripbuswidget, wires the back and
		/// dropdown controls, sets the title and route text, then finds ListItems and binds the
		/// return buses through ReturnBusBinderAdapter. All steps run in order inside one try with
		/// an empty catch. A failure in an earlier step, such as a null RootReturn or a missing
		/// font asset, leaves the list unbound.
		/// </summary>
		public void IntanciateNewDesign()
		{
			try
			{

				SetContentView(Resource.Layout.ReturnBusLayout);

				var View = FindViewById<LinearLayout>(Resource.Id.mainreturntripbuswidget);

				global::Android.Views.View PageHeaderComponent = LayoutInflater.Inflate(Resource.Layout.TripManagementPageLayout, null);


				View.AddView(PageHeaderComponent);

				var ButtonImage = PageHeaderComponent.FindViewById<ImageButton>(Resource.Id.ButtonImageBtn);
				var TripDropDown = PageHeaderComponent.FindViewById<ImageView>(Resource.Id.TripDropDown);

				var TripPageTitle = PageHeaderComponent.FindViewById<TextView>(Resource.Id.TripPageTitle);

				var TripPageLocation = PageHeaderComponent.FindViewById<TextView>(Resource.Id.TripPageLocation);

				// Goes through the OnBackPressed override, so the exit animation plays.
				ButtonImage.Click += delegate
				{
					this.OnBackPressed();
				};



				TripDropDown.Click += TapMenu_Event2;

				TripPageTitle.Text = "Return Trip";


				TripPageLocation.Text = ReturnTripBookingAXI.RootReturn.ToString();


				// Typeface.CreateFromAsset throws when the asset path does not exist, which skips
				// everything after it, including list binding.
				Typeface tf = Typeface.CreateFromAsset(this.Assets, "fonts/Roboto-Regular.ttf");




				// int.Parse(12.ToString()) is just 12, and the unit comes from
				// ViewCreator.FontX().
				TripPageLocation.SetTextSize(ViewCreator.FontX(), int.Parse(12.ToString()));
				TripPageLocation.SetTypeface(tf, TypefaceStyle.Normal);





				if (ListOfBuses != null && ListOfBuses.BookingReturn != null && ListOfBuses.BookingReturn.BusAvailableDetails.Count >= 1)
				{

					// ListItems is assigned only here and only when there is at least one bus.
					// With an empty list it stays null, and the filters, guarded by the same count
					// check, do not touch it.
					ListItems = FindViewById<LinearLayout>(Resource.Id.listbusview);

					ListItems.RemoveAllViews();


					// RootChildTicket is parsed to a double for the adapter; the filter methods
					// later rebuild with 0 instead.
					new ReturnBusBinderAdapter(ListOfBuses.BookingReturn.BusAvailableDetails, this, ListItems, double.Parse(ReturnTripBookingAXI.RootChildTicket));


				}
			}
			catch (Exception ex)
			{

			}
		}


		#endregion


		/// <summary>
		/// Handler for a bus card layout whose ContentDescription holds the bus as JSON. The text
		/// is decoded into BusAvailableDetails and passed to SeatMapping. Unlike the image and
		/// button handlers, it neither checks nor sets IsViewSeat.
		/// </summary>
		public void AvailableBusFrame(object sender, EventArgs er)
        {
            #region

            LinearLayout LinearLayout = sender as LinearLayout;

            string BusDetailsObjParse = LinearLayout.ContentDescription;

            var BusDetailsObj_ = JsonConvert.DeserializeObject<BusAvailableDetails>(BusDetailsObjParse);



            SeatMapping(sender, BusDetailsObj_);

            #endregion




        }
        /// <summary>
        /// Same as AvailableBusFrame, for an ImageButton sender whose ContentDescription holds the
        /// bus JSON.
        /// </summary>
        public void AvailableBusGoButton(object sender, EventArgs er)
        {
            #region

            ImageButton LinearLayout = sender as ImageButton;

            string BusDetailsObjParse = LinearLayout.ContentDescription;

            var BusDetailsObj_ = JsonConvert.DeserializeObject<BusAvailableDetails>(BusDetailsObjParse);



            SeatMapping(sender, BusDetailsObj_);


            #endregion




        }
    }
}
