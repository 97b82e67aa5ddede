/*
 * Builds, entirely in code, a portrait screen that lists the signed-in customer's trips and lets
 * the user page through them. OnCreate calls CreateInterface, which lays out a header row, a
 * fixed-height scroll frame and a bottom bar, then starts CreateEditFeild. CreateEditFeild checks
 * connectivity, fetches the trip history from the server and hands it to DisplayAlltrips, which
 * draws one card per acknowledged trip and loads a route map for the first card. Tapping a card's
 * "View Details" label runs ScanQR, which fetches payment status and an image and opens
 * MyTripDetails. A separate paging path (Viewmore, Preview, DisplayAlltrip) moves TripsAds items
 * in batches of up to three through MaxViewMore, sharing the LinearLayout property, PreviewCount
 * and the IsBindAll/IsPreview flags.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Content;
using Android.Media;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Locations;
using PELVETEC.OnlineBooking.Android;
using Newtonsoft.Json;
using System.Net.Http;
using ApiServices.Droid;
using System.Threading.Tasks;
using Android.Provider;
using System.Linq;
using System.Security.Cryptography;
using Android.Support.V4.Widget;
using Android.Support.V4.Content;
using Android.Preferences;
using Android.Net;
using DialogBox.Droid;
using Android.Gms.Maps.Model;
using Android.Text.Method;
using Android.Hardware.Usb;
using Android.Text;
using Android.Webkit;
using ApiServiceModel.Shared;
using DialogPicker.Droid;
using Validation.Droid;
using NetworkConnections.Droid;

namespace PELVETEC.OnlineBooking.Android
{
    /// <summary>
    /// Portrait is locked, and the listed configuration changes are handled by the activity itself,
    /// so rotation, keyboard or locale changes do not restart it and its hand-built views and
    /// paging state are kept.
    /// </summary>
    [Activity(Icon = "@drawable/Icon", Theme = "@style/Themes_ActionBarResize", ConfigurationChanges = global::Android.Content.PM.ConfigChanges.ScreenSize | global::Android.Content.PM.ConfigChanges.Orientation | global::Android.Content.PM.ConfigChanges.Navigation | global::Android.Content.PM.ConfigChanges.KeyboardHidden | global::Android.Content.PM.ConfigChanges.Keyboard | global::Android.Content.PM.ConfigChanges.Locale, ScreenOrientation = global::Android.Content.PM.ScreenOrientation.Portrait)]
    public class MyTripsActivity : Activity
    {
        #region Variables
        global::Android.Graphics.Color Linecolor = global::Android.Graphics.Color.ParseColor("#efefef");
        /// <summary>
        /// Passed as the colour argument when the root layout and the header row are created.
        /// </summary>
        global::Android.Graphics.Color Textcolor = global::Android.Graphics.Color.ParseColor("#084698");
        /// <summary>
        /// Every item shown by Viewmore during the current forward pass. The header counter reads
        /// its count, and when it reaches Next.Count the pass ends: the list is cleared, View More
        /// is hidden and Preview is shown.
        /// </summary>
        List<TripsAds> NextEnd = new List<TripsAds>();
        /// <summary>
        /// Items DisplayAlltrip has rendered while IsPreview was false. Preview walks back through
        /// it by index, and Viewmore uses it through CheckPreview to skip items already shown, so
        /// each View More click moves on to the next batch.
        /// </summary>
        List<TripsAds> Previews = new List<TripsAds>();
        /// <summary>
        /// Full source list for View More paging; Viewmore takes its batches from it in list order
        /// and the header counter shows totals against its count.
        /// </summary>
        List<TripsAds> Next = new List<TripsAds>();
        /// <summary>
        /// Batch handed to DisplayAlltrip. Both paging handlers stop adding once it holds three
        /// items, and DisplayAlltrip empties it after a render that finishes, so each call starts
        /// from an empty batch.
        /// </summary>
        public List<TripsAds> MaxViewMore = new List<TripsAds>();

        /// <summary>
        /// Set false by Viewmore just before rendering and back to true by DisplayAlltrip once it
        /// has drawn every card, so after a render that finishes, the checks on it in the handlers
        /// see true and clear the batch.
        /// </summary>
        bool IsBindAll = true;
        
        /// <summary>
        /// Scroll frame holding the trip container; its height is fixed from the layout helper, and
        /// the bottom bar sits below it.
        /// </summary>
        ScrollView ScrollFrame1;
        public FragmentManager fragmentManager;

        /// <summary>
        /// Preview and View More buttons both start invisible; the paging handlers show one of them
        /// as the other's list runs out.
        /// </summary>
        Button preview;
        Button nextView;
        /// <summary>
        /// Header counter, shown as "shown/total" by Viewmore and "remaining/total" by Preview.
        /// </summary>
        TextView Mark;
        SingleViewDialogBox _SingleViewDialogBox;
        /// <summary>
        /// True while Preview drives a render, so DisplayAlltrip does not add those items back into
        /// Previews.
        /// </summary>
        bool IsPreview;
        /// <summary>
        /// Set for the length of a Viewmore run, and a second call that arrives while it is set
        /// does nothing.
        /// </summary>
        bool IsProcessing;

        /// <summary>
        /// Index of the next Previews item RoundPreview will return. It climbs by one per item
        /// taken and goes back to zero once every preview has been taken.
        /// </summary>
        int PreviewCount = 0;

        /// <summary>
        /// The WebView most recently created by DisplayAlltrips. Only the one made for the first
        /// rendered card is sized, attached and loaded with a map.
        /// </summary>
        WebView localWebView = null;


        #endregion

        public override void OnLowMemory()
        {
            base.OnLowMemory();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }
        #region AssemblyDelaration
        LinearLayout _LinearLayout { get; set; }
        /// <summary>
        /// The container DisplayAlltrip last filled. It holds null until DisplayAlltrip has
        /// finished a non-empty batch; the paging handlers pass it back for every redraw, and a
        /// null value ends the redraw in DisplayAlltrip's catch without drawing anything.
        /// </summary>
        LinearLayout LinearLayout { get; set; }
        #endregion

        /// <summary>
        /// The dialog box is created before the interface, and CreateInterface also starts the
        /// asynchronous trip load, so loading begins as soon as the activity is created.
        /// </summary>
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            _SingleViewDialogBox = new SingleViewDialogBox(this, false);
            CreateInterface();
        }


        /// <summary>
        /// Builds the view tree: a vertical root holding the header row (back button, "My Trips"
        /// title, counter), the scroll frame with an inner vertical trip container, and a bottom
        /// bar with the Preview and View More buttons. It then sets the root as the content view
        /// and starts loading trips into the inner container. Any exception is swallowed, which
        /// leaves whatever part of the screen was already built.
        /// </summary>
        public void CreateInterface()
        {
            try
            {
                
                this.fragmentManager = FragmentManager;
                LinearLayout LinearLayoutMA = new LinearLayout(this);
                LinearLayout SubContainerLayou = new LinearLayout(this);
                LinearLayout ParentLayou = new LinearLayout(this);

                //Create Layout Properties
                new InterfaceCreator.Droid.ViewCreator(this).CreateStandardLinearLayout(ParentLayou, global::Android.Widget.Orientation.Vertical, 1, -1, -1, new int[] { 0, 0, 0, 0 }, new int[] { 0, 22, 0, 0 }, Textcolor, 0);

                // Lets the root pad itself for the system bars so the header is not drawn under
                // the status bar.
                ParentLayou.SetFitsSystemWindows(true);

                //Add to parent view controller layout
                ParentLayou.AddView(new InterfaceCreator.Droid.ViewCreator(this).CreateStandardLinearLayout(LinearLayoutMA, Orientation.Horizontal, 1, -1, -2, new int[] { 0, 0, 0, 0 }, new int[] { 0, 15, 0, 25 }, Textcolor, 0));
                // Replaces the header row's plain background colour with a rounded-edge drawable
                // resource.
                LinearLayoutMA.SetBackgroundResource(Resource.Drawable.RoundEdgeCurve);



                ImageButton btn = new ImageButton(this);
                // Back image button with view id 2, transparent background, and the back_d
                // drawable as its image.
                LinearLayoutMA.AddView(new InterfaceCreator.Droid.ButtonCreator(this).CreateSubStandardImageButton(btn, 2, -2, -2, new int[] { 0, 0, 0, 0 }, new int[] { 20, 8, 20, 8 }, "", 1, global::Android.Graphics.Color.Transparent, global::Android.Graphics.Color.Transparent, 0, (Resource.Drawable.back_d)));
                btn.Click += Back_btn;
                btn.Focusable = false;
                btn.Touch += Back_btn;
                btn.Click += Back_btn;


                GradientDrawable border = new GradientDrawable();
                border.SetColor(global::Android.Graphics.Color.White);
                border.SetStroke(1, global::Android.Graphics.Color.LightGray);
                border.SetCornerRadius(8);
                border.SetShape(ShapeType.Rectangle);//or Rectangle, line ring
                int[] CenterForTextView = new Validation.Droid.ClassicGlobalLayout().GlobalLayout(this, 220, 50);
                int[] _edgeMarginTxt = new Validation.Droid.ClassicGlobalLayout().GlobalDirectMarginPx(this, new int[] { 10, 0, 0, 0 });
                int[] _edgeMarginread = new Validation.Droid.ClassicGlobalLayout().GlobalDirectMarginPx(this, new int[] { 10, 5, 10, 5 });

                // Fixed "My Trips" title in white, left of the counter.
                LinearLayoutMA.AddView(new InterfaceCreator.Droid.DisplayCreator(this).SetSubStandardTextView(new TextView(this), 3, -2, -2, new int[] { 0, 0, 0, 0 }, new int[] { 40, 8, 10, 8 }, global::Android.Graphics.Color.White, 20, global::Android.Graphics.Color.Transparent, 0, "My Trips", global::Android.Views.TextAlignment.Center, global::Android.Graphics.PaintFlags.LinearText, global::Android.Views.GravityFlags.Left));

                // Mark is assigned inside the call so the field refers to the same TextView that
                // is added to the header; it fills the rest of the row and is right-aligned,
                // starting with empty text.
                LinearLayoutMA.AddView(new InterfaceCreator.Droid.DisplayCreator(this).SetSubStandardTextView(Mark= new TextView(this), 3, -1, -2, new int[] { 0, 0, 0, 0 }, new int[] { 0, 8, 20, 8},  global::Android.Graphics.Color.White, 20, global::Android.Graphics.Color.Transparent, 0, "", global::Android.Views.TextAlignment.Center, global::Android.Graphics.PaintFlags.LinearText, global::Android.Views.GravityFlags.Right));

                // The second element of the helper's result becomes the scroll frame's height in
                // pixels, so the list area has a fixed height and the bottom bar takes what is
                // left below it.
                CenterForTextView = new Validation.Droid.ClassicGlobalLayout().GlobalLayout(this, 100, 370);

                //Define a scroll frame
                ScrollFrame1 = new ScrollView(this);
                // -1 is MatchParent; the height is then replaced with the computed value and the
                // width stays MatchParent.
                LinearLayout.LayoutParams Layt = new LinearLayout.LayoutParams(-1, -1);
                Layt.Height = CenterForTextView[1];
                Layt.Width = -1;
                Layt.SetMargins(0, 0, 0, 0);
                ScrollFrame1.LayoutParameters = Layt;
                ScrollFrame1.Id = 4;
                ScrollFrame1.SetBackgroundColor(global::Android.Graphics.Color.White);
                // Starts the frame scrolled to the top.
                ScrollFrame1.ScrollBy(0, 0);
                ScrollFrame1.ScrollTo(0, 0);

                // Scrollbars are drawn over the content inside the padding and do not take up
                // width.
                ScrollFrame1.ScrollBarStyle = ScrollbarStyles.InsideOverlay;
                ParentLayou.AddView(ScrollFrame1);

                LinearLayout LinearLayoutArent = new LinearLayout(this);

                // Inner container with MatchParent width and WrapContent height (-2), so it grows
                // with the trip cards and the scroll frame scrolls it; every trip view is added
                // here.
                ScrollFrame1.AddView(new InterfaceCreator.Droid.ViewCreator(this).CreateStandardLinearLayout(LinearLayoutArent, Orientation.Vertical, 4, -1, -2, new int[] { 0, 0, 0, 0 }, new int[] { 0, 0, 0, 0 }, global::Android.Graphics.Color.Transparent, 0));

                // Fresh white drawable with a light gray stroke, used as the bottom bar's
                // background.
                border = new GradientDrawable();
                border.SetColor(global::Android.Graphics.Color.White);
                border.SetStroke(1, global::Android.Graphics.Color.LightGray);
           
                // Bottom bar row, with view id 105 and MatchParent in both directions, added after
                // the scroll frame so it fills the space under it.
                LinearLayout LAyout = new LinearLayout(this); LAyout.BaselineAligned = false; 
                LAyout.SetGravity(GravityFlags.Left);

                ParentLayou.AddView(
                new InterfaceCreator.Droid.ViewCreator(this).CreateStandardLinearLayout(LAyout, global::Android.Widget.Orientation.Horizontal, 105, -1, -1, new int[] { 0, 0, 0, 0 }, new int[] { 0, 10, 0, 10 }, Color.White, 0));
                LAyout.Background = border;


                int width = WindowManager.DefaultDisplay.Width / 3;
                preview = new Button(this);
                // Preview button with view id 7899 and WrapContent width, sitting at the left end
                // of the bar.
                LAyout.AddView(new InterfaceCreator.Droid.ButtonCreator(this).CreateSubStandardButtonv1(
                    preview, 7899, -2, -2, 
                    new int[] { 0, 0, 0, 0 }, new int[] { 20, 0, 20, 0 }, "Preview", 14, global::Android.Graphics.Color.Black, global::Android.Graphics.Color.Transparent, 0,GravityFlags.NoGravity));
                // Hidden until Viewmore reaches the end of Next and shows it.
                preview.Visibility = ViewStates.Invisible;
                preview.Gravity = GravityFlags.Left;

                preview.Click += Preview;

                nextView = new Button(this);
                // View More button with view id 9019 and MatchParent width, taking the rest of the
                // bar; right gravity puts its text at the bar's right edge.
                LAyout.AddView(new InterfaceCreator.Droid.ButtonCreator(this).CreateSubStandardButtonv1(
                    nextView, 9019, -1, -2,
                    new int[] { 0, 0, 0, 0 }, new int[] { 20, 0, 20, 0 }, "View More", 14, global::Android.Graphics.Color.Black, global::Android.Graphics.Color.Transparent, 0, GravityFlags.NoGravity));
                // Hidden at start; Preview shows it once every preview has been taken.
                nextView.Visibility = ViewStates.Invisible;
                nextView.Gravity = GravityFlags.Right;
                nextView.Click += Viewmore;

                // The content view is set before loading starts, so the spinner that
                // CreateEditFeild puts into the container is visible straight away.
                SetContentView(ParentLayou);
                // CreateEditFeild is async void and is not awaited, so CreateInterface returns
                // while the connectivity check and trip request are still running.
                CreateEditFeild(LinearLayoutArent);
            }
            catch (Exception ex) { }
        }

      
        /// <summary>
        /// Steps back through Previews: each call takes the item at PreviewCount and adds it to
        /// MaxViewMore, recursing while at least three items remain and the batch is not full, then
        /// renders the batch. Example with five previews and PreviewCount 0: three nested calls
        /// take items 0, 1 and 2, and the innermost one renders them and sets the counter to "2/n".
        /// The outer frames then find the batch already cleared and draw nothing. The next click
        /// takes item 3 alone, and the one after takes item 4 and ends the backward pass.
        /// </summary>
        void Preview(object sender, EventArgs e)
        {
            // RoundPreview returns null once PreviewCount is past the end, so nothing is added in
            // that case.
            if (Previews != null && Previews.Count > 0)
            {
               var NewPreview = RoundPreview(Next,  Previews);
                if (NewPreview != null && MaxViewMore.Count != 3)
                {
                    MaxViewMore.Add(NewPreview);
                }
            }

            // Recursion stops when fewer than three items are left past PreviewCount or the batch
            // already holds three.
            if ((Previews.Count - PreviewCount) >= 3 && MaxViewMore.Count != 3)
            {
                Preview( sender, e);
            }


            // Remaining-items counter: with 5 previews and PreviewCount 3 it shows "2/" followed
            // by Next's count.
            Mark.Text = (Previews.Count - PreviewCount) + "/" + Next.Count.ToString();
            if (MaxViewMore.Count > 0)
            {
                // IsPreview is set before the render so DisplayAlltrip does not add these same
                // items back into Previews.
                IsPreview = true;
                DisplayAlltrip(LinearLayout, MaxViewMore);

                // DisplayAlltrip sets IsBindAll true after drawing every card, so this clears the
                // batch for the next call.
                if (IsBindAll)
                {
                    MaxViewMore.Clear();
                   
                }

                // Zero once PreviewCount has reached Previews.Count, meaning every preview has
                // been taken.
                int LenthDifference = PreviewCount - Previews.Count;

                // End of the backward pass: Previews is emptied and the index reset, so a later
                // Viewmore sees no items as already shown; Preview is hidden and View More is made
                // visible again.
                if (LenthDifference == 0)
                {
                    if (PreviewCount == Previews.Count){ Previews.Clear();}
                    PreviewCount = 0;
                    preview.Visibility = ViewStates.Invisible;
                    if (nextView.Visibility == ViewStates.Invisible)
                    {
                        nextView.Visibility = ViewStates.Visible;
                    }
                }
             
            }
        }

        /// <summary>
        /// Returns the item at PreviewCount and advances the index. An index past the end throws
        /// ArgumentOutOfRangeException, which is caught and turned into null with PreviewCount left
        /// unchanged; for example, five items with PreviewCount 5 give null.
        /// </summary>
        TripsAds RoundPreview(List<TripsAds> Nexto, List<TripsAds> Previews1)
        {
            try
            {
                var Value = Previews1[PreviewCount];
                PreviewCount++;
                return Value;
            }
            catch (Exception ex)
            {
                return null;
            }
          
        }

        /// <summary>
        /// Forward paging. It walks Next in order and adds items that CheckPreview does not find in
        /// Previews until the batch holds three, then renders them. DisplayAlltrip adds each
        /// rendered item to Previews, so the next click skips them. Example with seven items in
        /// Next: the first click shows 0–2 ("3/7"), the second 3–5 ("6/7"), and the third shows 6
        /// ("7/7"), then ends the pass.
        /// </summary>
        void Viewmore(object sender, EventArgs e)
        {
            if (Next != null && Next.Count > 0 && IsProcessing ==false)
            {
                IsProcessing = true;
                foreach (var item in Next)
                {
                    // True is passed, so the search is made in Previews, which holds the items
                    // already rendered forward.
                    if (CheckPreview(item, true) == false && MaxViewMore.Count != 3)
                    {
                        MaxViewMore.Add(item);
                    }
                }

                

                if (MaxViewMore.Count >0)
                {
                    // A forward render, so DisplayAlltrip records the rendered items in Previews.
                    IsPreview = false;
                    // NextEnd is filled before the render; its count drives both the counter and
                    // the end-of-list check.
                    NextEnd.AddRange(MaxViewMore);
                    // DisplayAlltrip contains no await, so it runs to completion before this
                    // method goes on and has already set IsBindAll back to true by the next check.
                    IsBindAll = false;
                    DisplayAlltrip(LinearLayout, MaxViewMore);
                    Mark.Text = (NextEnd.Count).ToString() + "/" + Next.Count.ToString();
                    if (IsBindAll) { MaxViewMore.Clear(); }

                    // Every item of Next has now been shown, so the forward pass is reset and
                    // Preview becomes the available action.
                    if (NextEnd.Count == Next.Count)
                    {
                        NextEnd.Clear();
                        nextView.Visibility = ViewStates.Invisible;
                        if (preview.Visibility == ViewStates.Invisible)
                        {
                            preview.Visibility = ViewStates.Visible;
                        }
                    }
                }
                IsProcessing = false;
            }
        }

        /// <summary>
        /// Reports whether Maptrip matches an entry by TripsAdsId and by its Trips value compared
        /// with ==. The entry is looked up in Previews when the flag is true and in Next when it is
        /// false. A null or empty list gives false. DisplayAlltrip stores the same TripsAds
        /// instance it rendered, so items rendered forward match here.
        /// </summary>
        bool CheckPreview(TripsAds Maptrip, bool IsNextOrPreview)
        {
            if (IsNextOrPreview == true && Previews != null && Previews.Count > 0)
            {
                foreach (var item in Previews)
                {
                    // Null entries are skipped rather than compared.
                    if (item != null && item.TripsAdsId == Maptrip.TripsAdsId && item.Trips == Maptrip.Trips) { return true; }
                }
                return false;
            }
            else if (IsNextOrPreview == false && Next != null && Next.Count > 0)
            {
         
                foreach (var item in Next)
                {
                    if (item != null && item.TripsAdsId == Maptrip.TripsAdsId && item.Trips == Maptrip.Trips) { return true; }
                }
                return false;
            }
            else
            {
                return false;
            }
        }

        public void onTouchEvent(global::Android.Gms.Maps.MapView mapView, View.TouchEventArgs e)
        {
        }

        /// <summary>
        /// Loads the customer's trips into the given container. It acts only when IsTripEmpty
        /// returns false: it shows a spinner, checks connectivity (falling back to a host ping)
        /// and, if online, requests the history with GET using element 4 of the stored profile as
        /// the id. A non-empty result goes to DisplayAlltrips; otherwise, or when offline, the
        /// notice with a reload button replaces the spinner. When IsTripEmpty returns true the
        /// container is left as it was.
        /// </summary>
        async void CreateEditFeild(LinearLayout _LinearLayout)
        {
            if (new UIValidation().IsTripEmpty(this) == false)
            {
                // The spinner replaces whatever the container held, including an earlier notice
                // when this runs from the Reload button.
                AddProgressBar(_LinearLayout, 2);

                bool IsDataPass = await new Connections(this).IsConnectionSuccess();
                if (IsDataPass == false)
                {
                    // The ping check runs only when the first check reports failure.
                    IsDataPass = await new Connections(this).IsConnectionSuccessPingHost();
                }

                if (IsDataPass)
                {
                    var GetSeachDetails = new UIValidation().RetriveUserProfile();
                    // Element 4 of the stored profile array is the value sent to the history
                    // endpoint.
                    var GetId = GetSeachDetails[4];

                    object GetUserDetails = await new ProvideMainBookingDetails(this).GetAllTrips(new ApiClientDevelopmentSettingsUrl().CustomerHistoryUrl, GetId, System.Net.Http.HttpMethod.Get);
                    // Only a ClassicCustomerTrips result with non-null, non-empty data is drawn;
                    // any other result, including another response type, ends with the notice.
                    if (GetUserDetails != null && GetUserDetails is ApiServiceModel.Shared.ClassicCustomerTrips && (GetUserDetails as ApiServiceModel.Shared.ClassicCustomerTrips).data != null && (GetUserDetails as ApiServiceModel.Shared.ClassicCustomerTrips).data.Count > 0)
                    {
                        DisplayAlltrips(_LinearLayout, GetUserDetails);
                    }
                    else
                    {
                        AddNotices(_LinearLayout);
                    }

                }
                else
                {
                    AddNotices(_LinearLayout);
                }
            }
        }


        /// <summary>
        /// Forwards the trips to UIValidation.SaveTrip and returns its result.
        /// </summary>
        async Task<bool> SaveTrips(ApiServiceModel.Shared.ClassicCustomerTrips Trips)
        {
            return await new UIValidation().SaveTrip(Trips);
        }

        /// <summary>
        /// Draws locally stored trips instead of fetched ones. It shows the notice when IsTripEmpty
        /// returns false; otherwise it renders GetAllTrip's result when that is non-empty, and
        /// shows the notice when it is not. Exceptions are swallowed.
        /// </summary>
        void Displayrips(LinearLayout _LinearLayout)
        {
            try
            {
                if (new Validation.Droid.UIValidation().IsTripEmpty(this) == false)
                {
                    AddNotices(_LinearLayout);
                }
                else
                {
                    var GetInProgressDetails = new Validation.Droid.UIValidation().GetAllTrip();
                    if (GetInProgressDetails != null && GetInProgressDetails.Count > 0)
                    {
                        DisplayAlltrips(_LinearLayout, GetInProgressDetails);
                    }
                    else
                    {
                        AddNotices(_LinearLayout);
                    }
                }
            }
            catch (Exception ex) { }
        }

        /// <summary>
        /// Replaces the container's contents with one card per trip whose AckStatus begins with
        /// "1", going from the last list entry to the first. Each card shows the ticketer, route, a
        /// View Details or "terminal booking" label, date, trip number, vehicle, ticket number,
        /// fare and seats. The first card drawn also gets a WebView, and its route map is requested
        /// before the loop continues. An exception anywhere outside the map block replaces the
        /// whole container with the empty-trips notice.
        /// </summary>
        async void DisplayAlltrips(LinearLayout _LinearLayout, object AllTrips)
        {
            try
            {
                ClassicProgressDialog _Ring = new ClassicProgressDialog(this, "Loading Trips. Please wait....");

                _LinearLayout.BaselineAligned = false; _LinearLayout.SetGravity(GravityFlags.Left);
                _LinearLayout.Orientation = Orientation.Vertical;
                // Cards are rebuilt from scratch, so the spinner or notice added earlier is
                // removed first.
                _LinearLayout.RemoveAllViews();
                // Counts only the trips actually drawn. It offsets every view id in the card (the
                // first card's outer layout gets 4507 + 1 = 4508) and marks the first card, the
                // only one that gets a map.
                int id = 0;


                // CreateEditFeild has already checked that data is non-null and non-empty before
                // calling this.
                if (AllTrips != null && AllTrips is ApiServiceModel.Shared.ClassicCustomerTrips && (AllTrips as ApiServiceModel.Shared.ClassicCustomerTrips).data.Count >= 1)
                {
                    List<ApiServiceModel.Shared.Trips> Itms = (AllTrips as ApiServiceModel.Shared.ClassicCustomerTrips).data;

                    // Reverse walk: with four entries the columns go 3, 2, 1, 0, so the last entry
                    // in the list is drawn at the top and gets the map.
                    for (int col = Itms.Count - 1; col >= 0; col--)
                    {                    
                        // Trips whose AckStatus does not begin with "1" are skipped and do not
                        // advance id; a null AckStatus throws, and the outer catch shows the
                        // notice.
                        if (Itms[col].AckStatus.StartsWith("1") || Itms[col].AckStatus.Equals("1", StringComparison.Ordinal))
                        {
         
                        id += 1;

                        // A WebView is created for every drawn trip, but only the first one (id 1)
                        // is configured here and attached to its card.
                        localWebView = new WebView(this);

                        if (id <= 1)
                        {
                            // JavaScript is enabled because the route map is delivered as HTML
                            // loaded into this view.
                            localWebView.Settings.JavaScriptEnabled = true;
                            localWebView.SetBackgroundColor(global::Android.Graphics.Color.White);

                            localWebView.Id = 67807 + id;
                            // The second element of the helper's result is the map's height in
                            // pixels; the width is MatchParent.
                            int[] LayoutProptiesWv = new Validation.Droid.ClassicGlobalLayout().GlobalLayout(this, 100, 100);

                            LinearLayout.LayoutParams LayoutPropertiesTextViewWv = new LinearLayout.LayoutParams(-1, LayoutProptiesWv[1]);

                            localWebView.LayoutParameters = LayoutPropertiesTextViewWv;

                        }

                        TextView LabelShowResult1 = new TextView(this);
                            GradientDrawable LabelshowBorderView1 = new GradientDrawable();
                            LabelshowBorderView1.SetColor(global::Android.Graphics.Color.DarkRed);
                            LabelshowBorderView1.SetStroke(0, global::Android.Graphics.Color.DarkRed);
                            LabelshowBorderView1.SetCornerRadius(30);
                            LabelshowBorderView1.SetShape(ShapeType.Rectangle);//or Rectangle, line ring

                            string display = "";
                        // Trips without a RefNumber are labelled as terminal bookings and get no
                        // click handler below.
                        if (Itms[col].RefNumber == null)
                        {
                            display = "terminal booking";
                        }
                        else
                        {
                            display = "View Details";
                        }


                            // The static flag on UIValidation is true only while this one label is
                            // being built and is reset right after its click wiring.
                            UIValidation.IsalignLayoutRight = true;
                        LabelShowResult1 = new InterfaceCreator.Droid.DisplayCreator(this).SetSubStandardTextView(LabelShowResult1, 1450 + id, -2, -2, new int[] { 125, 0, 0, 0 }, new int[] { 5, 5, 5, 5 },
                        global::Android.Graphics.Color.White, 9, global::Android.Graphics.Color.DarkRed, 0, display, global::Android.Views.TextAlignment.Center, global::Android.Graphics.PaintFlags.LinearText, global::Android.Views.GravityFlags.Right);
                        LabelShowResult1.Background = LabelshowBorderView1;
                        // The whole trip is stored as JSON in the label's PrivateImeOptions so
                        // that ScanQR can rebuild it from the tapped view without any list lookup.
                        LabelShowResult1.PrivateImeOptions = JsonConvert.SerializeObject(Itms[col]);

                        // Only labels for trips with a reference number open the details flow.
                        if (Itms[col].RefNumber != null)
                        {
                            LabelShowResult1.Click += ScanQR;
                        }
                        
                        UIValidation.IsalignLayoutRight = false;

                        GradientDrawable MysingleItemBorder = new GradientDrawable();
                        MysingleItemBorder.SetColor(global::Android.Graphics.Color.White);
                        MysingleItemBorder.SetStroke(1, global::Android.Graphics.Color.LightGray);
                        MysingleItemBorder.SetCornerRadius(0);
                        MysingleItemBorder.SetShape(ShapeType.Rectangle);//or Rectangle, line ring

                        LinearLayout MyScrollLayout = new LinearLayout(this);
                        _LinearLayout.AddView(
                        new InterfaceCreator.Droid.ViewCreator(this).CreateStandardLinearLayout(MyScrollLayout, global::Android.Widget.Orientation.Vertical, 4507 + id, -1, -2
                        , new int[] { 0, 0, 0, 0 }, new int[] { 10, 0, 10, 0 }, Color.Transparent, 0));
                        // Tag 99999 marks each card's outer layout; DisplayAlltrip's child scan
                        // looks for this tag prefix.
                        MyScrollLayout.Tag = 99999;
                        MyScrollLayout.Background = MysingleItemBorder;

                        //Add Sub Layout
                        LinearLayout LinearLayout = new LinearLayout(this);

                        // The first card alone gets an inner vertical layout tagged 888888 that
                        // holds the map WebView, placed above the text rows.
                        if (id <= 1)
                        {
                            LinearLayout.BaselineAligned = false; LinearLayout.SetGravity(GravityFlags.Left);
                            MyScrollLayout.AddView(
                                new InterfaceCreator.Droid.ViewCreator(this).CreateStandardLinearLayout(LinearLayout, global::Android.Widget.Orientation.Vertical, 4053 + id, -1, -2
                            , new int[] { 0, 0, 0, 0 }, new int[] { 0, 0, 0, 0 }, Color.Transparent, 0));
                                LinearLayout.Tag = 888888;

                            LinearLayout.AddView(localWebView);

                        }

                        // First text row: ticketer on the left, status column beside it.
                        LinearLayout = new LinearLayout(this); LinearLayout.BaselineAligned = false;
                        LinearLayout.SetGravity(GravityFlags.Left);
                        MyScrollLayout.AddView(
                            new InterfaceCreator.Droid.ViewCreator(this).CreateStandardLinearLayout(LinearLayout, global::Android.Widget.Orientation.Horizontal, 4456 + id, -1, -2
                        , new int[] { 0, 0, 0, 0 }, new int[] { 0, 0, 0, 0 }, Color.Transparent, 0));


                        LinearLayout LinearLayout_Rect_shape_property_mytrip = new LinearLayout(this); LinearLayout_Rect_shape_property_mytrip.BaselineAligned = false;
                        LinearLayout_Rect_shape_property_mytrip.SetGravity(GravityFlags.Left);
                        LinearLayout.AddView(
                            new InterfaceCreator.Droid.ViewCreator(this).CreateStandardLinearLayout(LinearLayout_Rect_shape_property_mytrip, global::Android.Widget.Orientation.Vertical, 4654 + id, -2, -2
                        , new int[] { 0, 5, 0, 0 }, new int[] { 0, 0, 0, 0 }, Color.Transparent, 0));
                        LinearLayout_Rect_shape_property_mytrip.AddView(new InterfaceCreator.Droid.DisplayCreator(this).SetSubStandardTextView(new TextView(this), 452 + id, -2, -2, new int[] { 0, 0, 0, 0 }, new int[] { 10, 3, 10, 3 },
                        global::Android.Graphics.Color.Black, 11, global::Android.Graphics.Color.Transparent, 0, "Ticketer : " + Itms[col].Ticketer, global::Android.Views.TextAlignment.Center, global::Android.Graphics.PaintFlags.LinearText, global::Android.Views.GravityFlags.Left));


                        //Display my trip status 

                        LinearLayout_Rect_shape_property_mytrip = new LinearLayout(this); LinearLayout_Rect_shape_property_mytrip.BaselineAligned = false;
                        LinearLayout_Rect_shape_property_mytrip.SetGravity(GravityFlags.Left);
                        LinearLayout.AddView(
                             new InterfaceCreator.Droid.ViewCreator(this).CreateStandardLinearLayout(LinearLayout_Rect_shape_property_mytrip, global::Android.Widget.Orientation.Vertical, 4251 + id, -1, -2
                             , new int[] { 0, 0, 0, 0 }, new int[] { 0, 0, 0, 0 }, Color.Transparent, 0));


                        TextView LabelShowResult = new TextView(this);
                        // Inside this loop AckStatus begins with "1", so the "Completed" branch is
                        // the one taken here; the "Cancel" branch applies to AckStatus values
                        // beginning with "0".
                        if (Itms[col].AckStatus.StartsWith("0"))
                        {

                            GradientDrawable LabelshowBorder = new GradientDrawable();
                            LabelshowBorder.SetColor(global::Android.Graphics.Color.Red);
                            LabelshowBorder.SetStroke(0, global::Android.Graphics.Color.Red);
                            LabelshowBorder.SetCornerRadius(4);
                            LabelshowBorder.SetShape(ShapeType.Rectangle);//or Rectangle, line ring
                            
                            //Display my trip cancel label

                            LinearLayout_Rect_shape_property_mytrip.AddView(new InterfaceCreator.Droid.DisplayCreator(this).SetSubStandardTextView(LabelShowResult, 1450 + id, -2, -2, new int[] { 0, 0, 0, 0 }, new int[] { 10, 3, 10, 3 },
                            global::Android.Graphics.Color.White, 5, global::Android.Graphics.Color.OrangeRed, 0, "Cancel", global::Android.Views.TextAlignment.Center, global::Android.Graphics.PaintFlags.LinearText, global::Android.Views.GravityFlags.Left));
                            LabelShowResult.Background = LabelshowBorder;
                        }
                        else
                        {

                            GradientDrawable LabelshowBorder = new GradientDrawable();
                            LabelshowBorder.SetColor(global::Android.Graphics.Color.DarkGreen);
                            LabelshowBorder.SetStroke(0, global::Android.Graphics.Color.DarkGreen);
                            LabelshowBorder.SetCornerRadius(4);
                            LabelshowBorder.SetShape(ShapeType.Rectangle);//or Rectangle, line ring
                            
                            //Display my trip complete tab label

                            LinearLayout_Rect_shape_property_mytrip.AddView(new InterfaceCreator.Droid.DisplayCreator(this)
                                .SetSubStandardTextView(LabelShowResult, 3449 + id, -2, -2, new int[] { 0, 0, 0, 0 }, new int[] { 10, 3, 10, 3 }, global::Android.Graphics.Color.Black, 5, global::Android.Graphics.Color.Gray, 0, "Completed", global::Android.Views.TextAlignment.Center, global::Android.Graphics.PaintFlags.LinearText, global::Android.Views.GravityFlags.Left));
                            LabelShowResult.Background = LabelshowBorder;
                        }
                        // Invisible rather than Gone, so the status label still takes up its space
                        // in the row.
                        LabelShowResult.Visibility = ViewStates.Invisible;

                        LinearLayout_Rect_shape_property_mytrip = new LinearLayout(this); LinearLayout_Rect_shape_property_mytrip.BaselineAligned = false;
                        LinearLayout_Rect_shape_property_mytrip.SetGravity(GravityFlags.Left);
                        MyScrollLayout.AddView(
                             new InterfaceCreator.Droid.ViewCreator(this).CreateStandardLinearLayout(LinearLayout_Rect_shape_property_mytrip, global::Android.Widget.Orientation.Horizontal, 6448 + id, -1, -2
                             , new int[] { 0, 0, 0, 0 }, new int[] { 0, 0, 0, 0 }, Color.Transparent, 0));
                        // Route line reads "loading office -> destination", with the View Details
                        // label added after it on the same row.
                        LinearLayout_Rect_shape_property_mytrip.AddView(new InterfaceCreator.Droid.DisplayCreator(this).SetSubStandardTextView(new TextView(this), 8447 + id, -2, -2, new int[] { 0, 0, 0, 0 }, new int[] { 10, 3, 10, 3 },
                        global::Android.Graphics.Color.Black, 9, global::Android.Graphics.Color.Transparent, 0, Itms[col].Loading_Office + " -> " + Itms[col].Destination,
                        global::Android.Views.TextAlignment.Center, global::Android.Graphics.PaintFlags.LinearText, global::Android.Views.GravityFlags.Left));
                        LinearLayout_Rect_shape_property_mytrip.AddView(LabelShowResult1);

                        //Go to new line
                        LinearLayout = new LinearLayout(this); LinearLayout.BaselineAligned = false;
                        LinearLayout.SetGravity(GravityFlags.Left);
                        MyScrollLayout.AddView(
                            new InterfaceCreator.Droid.ViewCreator(this).CreateStandardLinearLayout(LinearLayout, global::Android.Widget.Orientation.Horizontal, 9446 + id, -1, -2
                        , new int[] { 0, 0, 0, 0 }, new int[] { 0, 0, 0, 0 }, Color.Transparent, 0));


                        //Second inner sub cortainer
                        LinearLayout_Rect_shape_property_mytrip = new LinearLayout(this); LinearLayout_Rect_shape_property_mytrip.BaselineAligned = false; LinearLayout_Rect_shape_property_mytrip.SetGravity(GravityFlags.Left);
                        LinearLayout.AddView(
                        new InterfaceCreator.Droid.ViewCreator(this).CreateStandardLinearLayout(LinearLayout_Rect_shape_property_mytrip, global::Android.Widget.Orientation.Vertical, 445 + id, -2, -2
                        , new int[] { 0, 0, 0, 0 }, new int[] { 0, 0, 0, 0 }, Color.Transparent, 0));

                        // DateTime.Parse uses the current culture, and a TicketDate that cannot be
                        // parsed throws, which sends the whole list to the notice.
                        LinearLayout_Rect_shape_property_mytrip.AddView(new InterfaceCreator.Droid.DisplayCreator(this).SetSubStandardTextView
                            (new TextView(this), 2444 + id, -2, -2, new int[] { 0, 0, 0, 0 }, new int[] { 10, 3, 10, 3 }, global::Android.Graphics.Color.Gray, 10, 
                            global::Android.Graphics.Color.Transparent, 0, 
                            DateTime.Parse(Itms[col].TicketDate).ToShortDateString(), global::Android.Views.TextAlignment.Center, global::Android.Graphics.PaintFlags.LinearText, global::Android.Views.GravityFlags.Left));

                        LinearLayout_Rect_shape_property_mytrip = new LinearLayout(this); LinearLayout_Rect_shape_property_mytrip.BaselineAligned = false;
                        LinearLayout_Rect_shape_property_mytrip.SetGravity(GravityFlags.Right);
                        LinearLayout.AddView(new InterfaceCreator.Droid.ViewCreator(this).CreateStandardLinearLayout(LinearLayout_Rect_shape_property_mytrip, global::Android.Widget.Orientation.Horizontal, 57443 + id, -1, -2
                        , new int[] { 0, 0, 0, 0 }, new int[] { 0, 0, 0, 0 }, Color.Transparent, 0));

                        TextView LabelShow = new TextView(this);
                        // Trip number, right-aligned in the same row as the date.
                        LinearLayout_Rect_shape_property_mytrip.AddView(new InterfaceCreator.Droid.DisplayCreator(this).SetSubStandardTextView(LabelShow, 8442 + id, -2, -2, new int[] { 0, 0, 0, 0 }, new int[] { 5, 3, 5, 3 },
                        global::Android.Graphics.Color.Black, 10, global::Android.Graphics.Color.Transparent, 0, "Trip No : " + Itms[col].TripNo, global::Android.Views.TextAlignment.Center, global::Android.Graphics.PaintFlags.LinearText, global::Android.Views.GravityFlags.Center));


                        //Go to new line
                        LinearLayout = new LinearLayout(this); LinearLayout.BaselineAligned = false;
                        LinearLayout.SetGravity(GravityFlags.Left);
                        MyScrollLayout.AddView(
                        new InterfaceCreator.Droid.ViewCreator(this).CreateStandardLinearLayout(LinearLayout, global::Android.Widget.Orientation.Horizontal, 4401 + id, -1, -2
                                , new int[] { 0, 0, 0, 0 }, new int[] { 0, 0, 0, 0 }, Color.Transparent, 0));

                       

                        LinearLayout_Rect_shape_property_mytrip = new LinearLayout(this); LinearLayout_Rect_shape_property_mytrip.BaselineAligned = false; LinearLayout_Rect_shape_property_mytrip.SetGravity(GravityFlags.Left);
                        LinearLayout.AddView(
                            new InterfaceCreator.Droid.ViewCreator(this).CreateStandardLinearLayout(LinearLayout_Rect_shape_property_mytrip, global::Android.Widget.Orientation.Vertical, 3400 + id, -2, -2
                        , new int[] { 0, 0, 0, 0 }, new int[] { 0, 0, 0, 0 }, Color.Transparent, 0));

                        LinearLayout_Rect_shape_property_mytrip.AddView(new InterfaceCreator.Droid.DisplayCreator(this).SetSubStandardTextView(new TextView(this), 6339 + id, -2, -2, new int[] { 0, 0, 0, 0 }, new int[] { 10, 3, 10, 3 },
                        global::Android.Graphics.Color.Gray, 10, global::Android.Graphics.Color.Transparent, 0, "Vehicle : " + Itms[col].Vehicle, global::Android.Views.TextAlignment.Center, global::Android.Graphics.PaintFlags.LinearText, global::Android.Views.GravityFlags.Left));

                        LinearLayout_Rect_shape_property_mytrip = new LinearLayout(this); LinearLayout_Rect_shape_property_mytrip.BaselineAligned = false;
                        LinearLayout_Rect_shape_property_mytrip.SetGravity(GravityFlags.Right);
                        LinearLayout.AddView(new InterfaceCreator.Droid.ViewCreator(this).CreateStandardLinearLayout(LinearLayout_Rect_shape_property_mytrip, global::Android.Widget.Orientation.Horizontal, 7338 + id, -1, -2
                        , new int[] { 0, 0, 0, 0 }, new int[] { 0, 0, 0, 0 }, Color.Transparent, 0));

                        LabelShow = new TextView(this);
                        LinearLayout_Rect_shape_property_mytrip.AddView(new InterfaceCreator.Droid.DisplayCreator(this).SetSubStandardTextView(LabelShow, 7337 + id, -2, -2, new int[] { 4, 0, 0, 0 }, new int[] { 5, 3, 5, 3 },
                        global::Android.Graphics.Color.Black, 10, global::Android.Graphics.Color.Transparent, 0, "Ticket No : " + Itms[col].TicketNo, global::Android.Views.TextAlignment.Center, global::Android.Graphics.PaintFlags.LinearText, GravityFlags.Center));


                        //Go to new line
                        LinearLayout = new LinearLayout(this); LinearLayout.BaselineAligned = false;
                        LinearLayout.SetGravity(GravityFlags.Left);
                        MyScrollLayout.AddView(
                        new InterfaceCreator.Droid.ViewCreator(this).CreateStandardLinearLayout(LinearLayout, global::Android.Widget.Orientation.Horizontal, 7336 + id, -1, -2
                                , new int[] { 0, 0, 0, 0 }, new int[] { 0, 0, 0, 0 }, Color.Transparent, 0));

                            // Touching the vehicle/ticket row marks the outer scroll frame as a
                            // scroll container.
                            LinearLayout.Touch += ((object v, View.TouchEventArgs b) =>
                            {
                                ScrollFrame1.SetScrollContainer(true);

                            });


                        //Second inner sub cortainer
                        LinearLayout_Rect_shape_property_mytrip = new LinearLayout(this); LinearLayout_Rect_shape_property_mytrip.BaselineAligned = false;
                                LinearLayout_Rect_shape_property_mytrip.SetGravity(GravityFlags.Left);
                        LinearLayout.AddView(
                            new InterfaceCreator.Droid.ViewCreator(this).CreateStandardLinearLayout(LinearLayout_Rect_shape_property_mytrip, global::Android.Widget.Orientation.Vertical, 335 + id, -2, -2
                        , new int[] { 0, 0, 0, 0 }, new int[] { 0, 0, 0, 0 }, Color.Transparent, 0));

                        // Fare amount with a currency sign in front, on the last row beside the
                        // seat icon.
                        LinearLayout_Rect_shape_property_mytrip.AddView(new InterfaceCreator.Droid.DisplayCreator(this).SetSubStandardTextView(new TextView(this), 5334 + id, -2, -2, new int[] { 0, 0, 0, 0 }, new int[] { 10, 3, 10, 3 },
                        global::Android.Graphics.Color.Black, 10, global::Android.Graphics.Color.Transparent, 0, "₦" + (Itms[col].FareAmount), global::Android.Views.TextAlignment.Center, global::Android.Graphics.PaintFlags.LinearText, global::Android.Views.GravityFlags.Left));

                        LinearLayout_Rect_shape_property_mytrip = new LinearLayout(this); LinearLayout_Rect_shape_property_mytrip.BaselineAligned = false; LinearLayout_Rect_shape_property_mytrip.SetGravity(GravityFlags.Right);
                        LinearLayout.AddView(
                            new InterfaceCreator.Droid.ViewCreator(this).CreateStandardLinearLayout(LinearLayout_Rect_shape_property_mytrip, global::Android.Widget.Orientation.Horizontal, 8333 + id, -1, -2
                        , new int[] { 0, 0, 0, 0 }, new int[] { 0, 0, 0, 0 }, Color.Transparent, 0));


                        // The icon's 50×50 size is replaced by the helper's scaled 20×20 size;
                        // only the first element of the converted margins is used, as the left
                        // margin.
                        int[] _iconSize1 = new Validation.Droid.ClassicGlobalLayout().GlobalLayout(this, 20, 20);
                        int[] _edgeMargin = new Validation.Droid.ClassicGlobalLayout().GlobalDirectMarginPx(this, new int[] { 8, -9, 10, -12 });
                        var img1 = new ImageView(this);
                        LinearLayout.LayoutParams LayoutPropertiesIt = new LinearLayout.LayoutParams(50, 50);
                        LayoutPropertiesIt.SetMargins(_edgeMargin[0], 0, 9, 0);
                        LayoutPropertiesIt.Width = _iconSize1[0]; LayoutPropertiesIt.Height = _iconSize1[1];
                        img1.LayoutParameters = LayoutPropertiesIt;
                        img1.Id = 7332 + id;
                        img1.SetPadding(0, 0, 0, 0);
                        img1.SetImageResource(Resource.Drawable.ticketpresent);
                        LinearLayout_Rect_shape_property_mytrip.AddView(img1);


                        LabelShow = new TextView(this);
                        // Seat list text shown next to the ticket icon.
                        LinearLayout_Rect_shape_property_mytrip.AddView(new InterfaceCreator.Droid.DisplayCreator(this).SetSubStandardTextView(LabelShow, 77331 + id, -2, -2, new int[] { 3, 0, 0, 0 }, new int[] { 3, 3, 3, 3 },
                        global::Android.Graphics.Color.Black, 13, global::Android.Graphics.Color.Transparent, 0, Itms[col].SelectedSeats, global::Android.Views.TextAlignment.Center, global::Android.Graphics.PaintFlags.LinearText, GravityFlags.Center));

                        //Draw the route of the first trip on the map
                        try
                        {
                            // Map only for the first drawn card. This await runs inside the loop,
                            // so the remaining cards are built only after the directions request
                            // returns.
                            if (id <= 1 && localWebView != null)
                            {
                                // The directions URL is built from the loading office and
                                // destination names, with "+Nigeria" appended to each place.
                                ClassicDirectionModel Direction = await new ProvideMainBookingDetails(this).GetCurrentPostionFromGoogleApiDirection(new ApiClientDevelopmentSettingsUrl().GoogleApiMapDirectionsUrlByPlace(Itms[col].Loading_Office + "+Nigeria", Itms[col].Destination + "+Nigeria"));
                                // The map is drawn only when the status equals the expected OK
                                // constant and at least one route is present; otherwise the
                                // WebView stays blank.
                                if (Direction != null && Direction.status.Equals(DialogPicker.Droid.StatusCode.GoogleMapOk) && Direction.routes != null && Direction.routes.Count >= 1 && Direction.routes[0] != null)
                                {
                                    // The map is centred between the first route's north-east and
                                    // south-west bound corners.
                                    LatLng MidPoint = new UIValidation().FindMidPoint(Direction.routes[0].bounds.northeast.lat, Direction.routes[0].bounds.northeast.lng, Direction.routes[0].bounds.southwest.lat, Direction.routes[0].bounds.southwest.lng);
                                    List<LatLng> RoutePoints = new ClassGoogleMapExtratLocation(this).RoutePoints(Direction);
                                    ClassicHtmlMappingAskers MapHtml = new ClassicHtmlMappingAskers(this, "My Trips", RoutePoints, MidPoint);
                                    if (MapHtml.CanRespondHtml)
                                    {
                                        // LoadData with a null encoding loads the generated HTML
                                        // string directly into the first card's WebView.
                                        localWebView.LoadData(MapHtml.RouteMapHtml, "text/html", null);
                                    }
                                }
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                    }
                }
                else
                {
                    // No usable trips were passed, so the notice is shown instead of cards.
                    AddNotices(_LinearLayout);
                }
            }
            catch (Exception ex)
            {
                var Message = ex.Message;
                // Any failure while building cards clears the container and shows the notice with
                // its Reload button.
                AddNotices(_LinearLayout);
            }
        }

        protected override void OnResume()
        {
            base.OnResume();
        }

        /// <summary>
        /// Redraws the container with one card per TripsAds item in the batch, replacing what was
        /// there. It contains no await, so it finishes before returning to Preview or Viewmore. On
        /// a forward render (IsPreview false) it adds each item to Previews. After a batch has been
        /// drawn in full it sets IsBindAll, clears MaxViewMore and stores the container in the
        /// LinearLayout property. An exception stops drawing, keeps the cards built so far and
        /// dismisses the spinner.
        /// </summary>
        private async  void DisplayAlltrip(LinearLayout _LinearLayout, List<TripsAds> AllTrips)
        {
            ClassicProgressDialog _Ring = null;
            try
            {
                if (_LinearLayout != null)
                {

                    for (int child = 0;  child <= _LinearLayout.ChildCount; child++)
                    {
                        View parent = _LinearLayout.GetChildAt(child);
                        if (parent != null && parent is global::Android.Widget.LinearLayout
                            && ((View)parent as global::Android.Widget.LinearLayout).Tag != null && ((View)parent as global::Android.Widget.LinearLayout).Tag.ToString().StartsWith("99999"))
                        {
                            
                            for (int child1 = 0; child1 <= (parent as global::Android.Widget.LinearLayout).ChildCount; child1++)
                            {
                                View children = (parent as global::Android.Widget.LinearLayout).GetChildAt(child1);
                                if (children != null && children is global::Android.Widget.LinearLayout
                                && ((View)children as global::Android.Widget.LinearLayout).Tag != null && ((View)children as global::Android.Widget.LinearLayout).Tag.ToString().StartsWith("888888"))
                                {

                                    for (int item_1 = 0; item_1 <= (children as global::Android.Widget.LinearLayout).ChildCount; item_1++)
                                    {
                                    }
                                }
                            }
                        }
                    }
                }
                // The dialog is only presented when the batch is non-empty, and the catch
                // dismisses it only when it exists.
                _Ring = new ClassicProgressDialog(this, "Loading Trips. Please wait....");

                _LinearLayout.BaselineAligned = false; _LinearLayout.SetGravity(GravityFlags.Left);
                _LinearLayout.Orientation = Orientation.Vertical;
                // The container is cleared even for an empty batch, which leaves it blank and the
                // shared flags unchanged.
                _LinearLayout.RemoveAllViews();
                int id = 0;
            
                if (AllTrips != null && AllTrips.Count > 0)
                {
                    _Ring.PresentClassicProgressSpriner();

                    foreach (var Trip in AllTrips)
                    {
                        id +=1;
                        // The four coordinates are parsed with double.Parse; a null or non-numeric
                        // value throws and ends the batch in the catch with the cards drawn so
                        // far.
                        new UIValidation().FindMidPoint(double.Parse(Trip.Trips.Latitude), double.Parse(Trip.Trips.Longitude), double.Parse(Trip.Trips.DestinationLatitude), double.Parse(Trip.Trips.DestinationLongitude));

                        int[] _iconSize1 = new Validation.Droid.ClassicGlobalLayout().GlobalLayout(this, 100, 140);
                        LinearLayout.LayoutParams LayoutPropertiesTextView = new LinearLayout.LayoutParams(-1, _iconSize1[1]);

                        GradientDrawable MysingleItemBorder = new GradientDrawable();
                        MysingleItemBorder.SetColor(global::Android.Graphics.Color.White);
                        MysingleItemBorder.SetStroke(1, global::Android.Graphics.Color.LightGray);
                        MysingleItemBorder.SetCornerRadius(0);
                        MysingleItemBorder.SetShape(ShapeType.Rectangle);//or Rectangle, line ring

                        LinearLayout MyScrollLayout = new LinearLayout(this);
                        _LinearLayout.AddView(
                        new InterfaceCreator.Droid.ViewCreator(this).CreateStandardLinearLayout(MyScrollLayout, global::Android.Widget.Orientation.Vertical, 4507 + id, -1, -2
                        , new int[] { 0, 0, 0, 0 }, new int[] { 10, 0, 10, 0 }, Color.Transparent, 0));
                        MyScrollLayout.Background = MysingleItemBorder;
                        // Same 99999 tag as the cards DisplayAlltrips draws, so the child scan at
                        // the top of this method finds cards from either source.
                        MyScrollLayout.Tag = 99999;

                        //Add Sub Layout
                        LinearLayout LinearLayout = new LinearLayout(this);
                        LinearLayout = new LinearLayout(this); LinearLayout.BaselineAligned = false;
                        LinearLayout.SetGravity(GravityFlags.Left);
                        MyScrollLayout.AddView(
                            new InterfaceCreator.Droid.ViewCreator(this).CreateStandardLinearLayout(LinearLayout, global::Android.Widget.Orientation.Horizontal, 4456 + id, -1, -2
                        , new int[] { 0, 0, 0, 0 }, new int[] { 0, 0, 0, 0 }, Color.Transparent, 0));


                        //Second inner sub cortainer
                        LinearLayout LinearLayout_Rect_shape_property_mytrip = new LinearLayout(this); LinearLayout_Rect_shape_property_mytrip.BaselineAligned = false;
                                LinearLayout_Rect_shape_property_mytrip.SetGravity(GravityFlags.Left);
                        LinearLayout.AddView(
                            new InterfaceCreator.Droid.ViewCreator(this).CreateStandardLinearLayout(LinearLayout_Rect_shape_property_mytrip, global::Android.Widget.Orientation.Vertical, 4654 + id, -2, -2
                        , new int[] { 0, 5, 0, 0 }, new int[] { 0, 0, 0, 0 }, Color.Transparent, 0));
                        LinearLayout_Rect_shape_property_mytrip.AddView(new InterfaceCreator.Droid.DisplayCreator(this).SetSubStandardTextView(new TextView(this), 452 + id, -2, -2, new int[] { 0, 0, 0, 0 }, new int[] { 10, 3, 10, 3 },
                        global::Android.Graphics.Color.Black, 16, global::Android.Graphics.Color.Transparent, 0, "Ticketer : " + Trip.Trips.Ticketer, global::Android.Views.TextAlignment.Center, global::Android.Graphics.PaintFlags.LinearText, global::Android.Views.GravityFlags.Left));


                        //Display my trip status 

                        LinearLayout_Rect_shape_property_mytrip = new LinearLayout(this); LinearLayout_Rect_shape_property_mytrip.BaselineAligned = false;
                                LinearLayout_Rect_shape_property_mytrip.SetGravity(GravityFlags.Left);
                        LinearLayout.AddView(
                             new InterfaceCreator.Droid.ViewCreator(this).CreateStandardLinearLayout(LinearLayout_Rect_shape_property_mytrip, global::Android.Widget.Orientation.Vertical, 4251 + id, -1, -2
                             , new int[] { 0, 0, 0, 0 }, new int[] { 0, 0, 0, 0 }, Color.Transparent, 0));


                        TextView LabelShowResult = new TextView(this);
                        // Items here are not filtered by AckStatus, so either label can appear;
                        // unlike in DisplayAlltrips, the label stays visible.
                        if (Trip.Trips.AckStatus.StartsWith("0"))
                        {

                            GradientDrawable LabelshowBorder = new GradientDrawable();
                            LabelshowBorder.SetColor(global::Android.Graphics.Color.Red);
                            LabelshowBorder.SetStroke(0, global::Android.Graphics.Color.Red);
                            LabelshowBorder.SetCornerRadius(4);
                            LabelshowBorder.SetShape(ShapeType.Rectangle);//or Rectangle, line ring
                            
                            //Display my trip cancel label

                            LinearLayout_Rect_shape_property_mytrip.AddView(new InterfaceCreator.Droid.DisplayCreator(this).SetSubStandardTextView(LabelShowResult, 1450 + id, -2, -2, new int[] { 0, 0, 0, 0 }, new int[] { 10, 3, 10, 3 },
                            global::Android.Graphics.Color.White, 5, global::Android.Graphics.Color.OrangeRed, 0, "Cancel", global::Android.Views.TextAlignment.Center, global::Android.Graphics.PaintFlags.LinearText, global::Android.Views.GravityFlags.Left));
                            LabelShowResult.Background = LabelshowBorder;
                        }
                        else
                        {

                            GradientDrawable LabelshowBorder = new GradientDrawable();
                            LabelshowBorder.SetColor(global::Android.Graphics.Color.DarkGreen);
                            LabelshowBorder.SetStroke(0, global::Android.Graphics.Color.DarkGreen);
                            LabelshowBorder.SetCornerRadius(4);
                            LabelshowBorder.SetShape(ShapeType.Rectangle);//or Rectangle, line ring
                            
                            //Display my trip complete tab label

                            LinearLayout_Rect_shape_property_mytrip.AddView(new InterfaceCreator.Droid.DisplayCreator(this).SetSubStandardTextView(LabelShowResult, 3449 + id, -2, -2, new int[] { 0, 0, 0, 0 }, new int[] { 10, 3, 10, 3 }, global::Android.Graphics.Color.Black, 5, global::Android.Graphics.Color.Gray, 0, "Completed", global::Android.Views.TextAlignment.Center, global::Android.Graphics.PaintFlags.LinearText, global::Android.Views.GravityFlags.Left));
                            LabelShowResult.Background = LabelshowBorder;
                        }


                        LinearLayout_Rect_shape_property_mytrip = new LinearLayout(this); LinearLayout_Rect_shape_property_mytrip.BaselineAligned = false;
                                LinearLayout_Rect_shape_property_mytrip.SetGravity(GravityFlags.Left);
                        MyScrollLayout.AddView(
                             new InterfaceCreator.Droid.ViewCreator(this).CreateStandardLinearLayout(LinearLayout_Rect_shape_property_mytrip, global::Android.Widget.Orientation.Vertical, 6448 + id, -2, -2
                             , new int[] { 0, 0, 0, 0 }, new int[] { 0, 0, 0, 0 }, Color.Transparent, 0));
                        // Route line in a larger font than the history view uses, and without the
                        // View Details label.
                        LinearLayout_Rect_shape_property_mytrip.AddView(new InterfaceCreator.Droid.DisplayCreator(this).SetSubStandardTextView(new TextView(this), 8447 + id, -2, -2, new int[] { 0, 0, 0, 0 }, new int[] { 10, 3, 10, 3 },
                        global::Android.Graphics.Color.Black, 15, global::Android.Graphics.Color.Transparent, 0, Trip.Trips.Loading_Office + " -> " + Trip.Trips.Destination,
                        global::Android.Views.TextAlignment.Center, global::Android.Graphics.PaintFlags.LinearText, global::Android.Views.GravityFlags.Left));

                        //Go to new line
                        LinearLayout = new LinearLayout(this); LinearLayout.BaselineAligned = false;
                                LinearLayout.SetGravity(GravityFlags.Left);
                        MyScrollLayout.AddView(
                        new InterfaceCreator.Droid.ViewCreator(this).CreateStandardLinearLayout(LinearLayout, global::Android.Widget.Orientation.Horizontal, 9446 + id, -1, -2
                                , new int[] { 0, 0, 0, 0 }, new int[] { 0, 0, 0, 0 }, Color.Transparent, 0));


                        //Second inner sub cortainer
                        LinearLayout_Rect_shape_property_mytrip = new LinearLayout(this); LinearLayout_Rect_shape_property_mytrip.BaselineAligned = false; LinearLayout_Rect_shape_property_mytrip.SetGravity(GravityFlags.Left);
                        LinearLayout.AddView(
                        new InterfaceCreator.Droid.ViewCreator(this).CreateStandardLinearLayout(LinearLayout_Rect_shape_property_mytrip, global::Android.Widget.Orientation.Vertical, 445 + id, -2, -2
                        , new int[] { 0, 0, 0, 0 }, new int[] { 0, 0, 0, 0 }, Color.Transparent, 0));

                        LinearLayout_Rect_shape_property_mytrip.AddView(new InterfaceCreator.Droid.DisplayCreator(this).SetSubStandardTextView
                            (new TextView(this), 2444 + id, -2, -2, new int[] { 0, 0, 0, 0 }, new int[] { 10, 3, 10, 3 }, global::Android.Graphics.Color.Gray, 15, 
                            global::Android.Graphics.Color.Transparent, 0, 
                            DateTime.Parse(Trip.Trips.TicketDate).ToShortDateString(), global::Android.Views.TextAlignment.Center, global::Android.Graphics.PaintFlags.LinearText, global::Android.Views.GravityFlags.Left));

                        LinearLayout_Rect_shape_property_mytrip = new LinearLayout(this); LinearLayout_Rect_shape_property_mytrip.BaselineAligned = false;
                                LinearLayout_Rect_shape_property_mytrip.SetGravity(GravityFlags.Right);
                        LinearLayout.AddView(new InterfaceCreator.Droid.ViewCreator(this).CreateStandardLinearLayout(LinearLayout_Rect_shape_property_mytrip, global::Android.Widget.Orientation.Horizontal, 57443 + id, -1, -2
                        , new int[] { 0, 0, 0, 0 }, new int[] { 0, 0, 0, 0 }, Color.Transparent, 0));

                        TextView LabelShow = new TextView(this);
                        LinearLayout_Rect_shape_property_mytrip.AddView(new InterfaceCreator.Droid.DisplayCreator(this).SetSubStandardTextView(LabelShow, 8442 + id, -2, -2, new int[] { 0, 0, 0, 0 }, new int[] { 5, 3, 5, 3 },
                        global::Android.Graphics.Color.Black, 13, global::Android.Graphics.Color.Transparent, 0, "Trip No : " + Trip.Trips.TripNo, global::Android.Views.TextAlignment.Center, global::Android.Graphics.PaintFlags.LinearText, global::Android.Views.GravityFlags.Center));


                        //Go to new line
                        LinearLayout = new LinearLayout(this); LinearLayout.BaselineAligned = false;
                                LinearLayout.SetGravity(GravityFlags.Left);
                        MyScrollLayout.AddView(
                        new InterfaceCreator.Droid.ViewCreator(this).CreateStandardLinearLayout(LinearLayout, global::Android.Widget.Orientation.Horizontal, 4401 + id, -1, -2
                                , new int[] { 0, 0, 0, 0 }, new int[] { 0, 0, 0, 0 }, Color.Transparent, 0));

                        //Second inner sub cortainer
                        LinearLayout_Rect_shape_property_mytrip = new LinearLayout(this); LinearLayout_Rect_shape_property_mytrip.BaselineAligned = false; LinearLayout_Rect_shape_property_mytrip.SetGravity(GravityFlags.Left);
                        LinearLayout.AddView(
                            new InterfaceCreator.Droid.ViewCreator(this).CreateStandardLinearLayout(LinearLayout_Rect_shape_property_mytrip, global::Android.Widget.Orientation.Vertical, 3400 + id, -2, -2
                        , new int[] { 0, 0, 0, 0 }, new int[] { 0, 0, 0, 0 }, Color.Transparent, 0));

                        LinearLayout_Rect_shape_property_mytrip.AddView(new InterfaceCreator.Droid.DisplayCreator(this).SetSubStandardTextView(new TextView(this), 6339 + id, -2, -2, new int[] { 0, 0, 0, 0 }, new int[] { 10, 3, 10, 3 },
                        global::Android.Graphics.Color.Gray, 12, global::Android.Graphics.Color.Transparent, 0, "Vehicle : " + Trip.Trips.Vehicle, global::Android.Views.TextAlignment.Center, global::Android.Graphics.PaintFlags.LinearText, global::Android.Views.GravityFlags.Left));

                        LinearLayout_Rect_shape_property_mytrip = new LinearLayout(this); LinearLayout_Rect_shape_property_mytrip.BaselineAligned = false;
                                LinearLayout_Rect_shape_property_mytrip.SetGravity(GravityFlags.Right);
                        LinearLayout.AddView(new InterfaceCreator.Droid.ViewCreator(this).CreateStandardLinearLayout(LinearLayout_Rect_shape_property_mytrip, global::Android.Widget.Orientation.Horizontal, 7338 + id, -1, -2
                        , new int[] { 0, 0, 0, 0 }, new int[] { 0, 0, 0, 0 }, Color.Transparent, 0));

                        LabelShow = new TextView(this);
                        LinearLayout_Rect_shape_property_mytrip.AddView(new InterfaceCreator.Droid.DisplayCreator(this).SetSubStandardTextView(LabelShow, 7337 + id, -2, -2, new int[] { 4, 0, 0, 0 }, new int[] { 5, 3, 5, 3 },
                        global::Android.Graphics.Color.Black, 13, global::Android.Graphics.Color.Transparent, 0, "Ticket No : " + Trip.Trips.TicketNo, global::Android.Views.TextAlignment.Center, global::Android.Graphics.PaintFlags.LinearText, GravityFlags.Center));


                        //Go to new line
                        LinearLayout = new LinearLayout(this); LinearLayout.BaselineAligned = false;
                                LinearLayout.SetGravity(GravityFlags.Left);
                        MyScrollLayout.AddView(
                        new InterfaceCreator.Droid.ViewCreator(this).CreateStandardLinearLayout(LinearLayout, global::Android.Widget.Orientation.Horizontal, 7336 + id, -1, -2
                                , new int[] { 0, 0, 0, 0 }, new int[] { 0, 0, 0, 0 }, Color.Transparent, 0));

                        //Second inner sub cortainer
                        LinearLayout_Rect_shape_property_mytrip = new LinearLayout(this); LinearLayout_Rect_shape_property_mytrip.BaselineAligned = false;
                                LinearLayout_Rect_shape_property_mytrip.SetGravity(GravityFlags.Left);
                        LinearLayout.AddView(
                            new InterfaceCreator.Droid.ViewCreator(this).CreateStandardLinearLayout(LinearLayout_Rect_shape_property_mytrip, global::Android.Widget.Orientation.Vertical, 335 + id, -2, -2
                        , new int[] { 0, 0, 0, 0 }, new int[] { 0, 0, 0, 0 }, Color.Transparent, 0));

                        LinearLayout_Rect_shape_property_mytrip.AddView(new InterfaceCreator.Droid.DisplayCreator(this).SetSubStandardTextView(new TextView(this), 5334 + id, -2, -2, new int[] { 0, 0, 0, 0 }, new int[] { 10, 3, 10, 3 },
                        global::Android.Graphics.Color.Black, 15, global::Android.Graphics.Color.Transparent, 0, "₦" + (Trip.Trips.FareAmount), global::Android.Views.TextAlignment.Center, global::Android.Graphics.PaintFlags.LinearText, global::Android.Views.GravityFlags.Left));

                        LinearLayout_Rect_shape_property_mytrip = new LinearLayout(this); LinearLayout_Rect_shape_property_mytrip.BaselineAligned = false;
                                LinearLayout_Rect_shape_property_mytrip.SetGravity(GravityFlags.Right);
                        LinearLayout.AddView(
                            new InterfaceCreator.Droid.ViewCreator(this).CreateStandardLinearLayout(LinearLayout_Rect_shape_property_mytrip, global::Android.Widget.Orientation.Horizontal, 8333 + id, -1, -2
                        , new int[] { 0, 0, 0, 0 }, new int[] { 0, 0, 0, 0 }, Color.Transparent, 0));


                        _iconSize1 = new Validation.Droid.ClassicGlobalLayout().GlobalLayout(this, 20, 20);
                        int[] _edgeMargin = new Validation.Droid.ClassicGlobalLayout().GlobalDirectMarginPx(this, new int[] { 8, -9, 10, -12 });
                        var img1 = new ImageView(this);
                        LinearLayout.LayoutParams LayoutPropertiesIt = new LinearLayout.LayoutParams(50, 50);
                        LayoutPropertiesIt.SetMargins(_edgeMargin[0], 0, 9, 0);
                        LayoutPropertiesIt.Width = _iconSize1[0]; LayoutPropertiesIt.Height = _iconSize1[1];
                        img1.LayoutParameters = LayoutPropertiesIt;
                        img1.Id = 7332 + id;
                        img1.SetPadding(0, 0, 0, 0);
                        img1.SetImageResource(Resource.Drawable.ticketpresent);
                        LinearLayout_Rect_shape_property_mytrip.AddView(img1);


                        LabelShow = new TextView(this);
                        LinearLayout_Rect_shape_property_mytrip.AddView(new InterfaceCreator.Droid.DisplayCreator(this).SetSubStandardTextView(LabelShow, 77331 + id, -2, -2, new int[] { 3, 0, 0, 0 }, new int[] { 3, 3, 3, 3 },
                        global::Android.Graphics.Color.Black, 16, global::Android.Graphics.Color.Transparent, 0, Trip.Trips.SelectedSeats, global::Android.Views.TextAlignment.Center, global::Android.Graphics.PaintFlags.LinearText, GravityFlags.Center));

                        // Only forward renders record items. The instance added is the same object
                        // that was rendered, which keeps the CheckPreview matching in Viewmore
                        // working.
                        if (IsPreview == false)
                        {
                            TripsAds TP = new TripsAds();
                            TP = Trip;
                            Previews.Add(TP);
                        }
                    }
                   

                    // Reached only after every item is drawn: the flag tells the paging handlers
                    // the render finished, the batch is emptied for the next click, and this
                    // container becomes the target for later redraws.
                    IsBindAll = true;
                    MaxViewMore.Clear();
                    LinearLayout = _LinearLayout;

                    _Ring.DissmissClassicProgressSpriner();
                }
            }
            catch (Exception ex)
            {
                var Message = ex.Message;
                if (_Ring != null) { _Ring.DissmissClassicProgressSpriner(); }
            }
        }


        protected override void OnPause()
        {
            base.OnPause();
        }
        #region Add and remove layout

        #region Default override modules
        /// <summary>
        /// Clears the read clients through a static call before the default back handling closes
        /// the screen.
        /// </summary>
        public override void OnBackPressed()
        {
            ProvideMainBookingDetails.RemoveAllReadClient();
            base.OnBackPressed();
        }
        #endregion

        #region Normal Module
        /// <summary>
        /// Replaces the container's contents with a "Your Trips" title, an empty-trips message and
        /// a Reload button. The button reruns CreateEditFeild on the same container. Each call
        /// builds a new button, so handlers do not pile up on one button. Exceptions are swallowed.
        /// </summary>
        void AddNotices(LinearLayout _LinearLayout)
        {
            try
            {
                _LinearLayout.RemoveAllViews();
                _LinearLayout.BaselineAligned = false; _LinearLayout.SetGravity(GravityFlags.Center);
                int[] _diviconSizese1 = new Validation.Droid.ClassicGlobalLayout().GlobalLayout(this, 60, 60);
                // Only the second converted margin is used: plus 15, it becomes the title's top
                // margin.
                int[] _diedgeMargin = new Validation.Droid.ClassicGlobalLayout().GlobalDirectMarginPx(this, new int[] { 20, 70, 20, 5 });
                int[] _edgeMargin = new Validation.Droid.ClassicGlobalLayout().GlobalDirectMarginPx(this, new int[] { 0, 0, 0, 0 });

                _LinearLayout.AddView(new InterfaceCreator.Droid.DisplayCreator(this).SetSubStandardTextView(new TextView(this), 3, -1, -2, new int[] { 0, 0, 0, 0 }, new int[] { 20, _diedgeMargin[1] + 15, 20, 5 },
                    global::Android.Graphics.Color.Black, 24, global::Android.Graphics.Color.Transparent, 0, "Your Trips", global::Android.Views.TextAlignment.Center, global::Android.Graphics.PaintFlags.LinearText, global::Android.Views.GravityFlags.Center));

                _LinearLayout.AddView(new InterfaceCreator.Droid.DisplayCreator(this).SetSubStandardTextView(new TextView(this), 3, -1, -2, new int[] { 0, 0, 0, 0 }, new int[] { 20, 10, 20, 28 },
                    global::Android.Graphics.Color.Gray, 14, global::Android.Graphics.Color.Transparent, 0, "Dear customer your trip is empty",
                    global::Android.Views.TextAlignment.Center, global::Android.Graphics.PaintFlags.LinearText, global::Android.Views.GravityFlags.Center));


                GradientDrawable Nodetials = new GradientDrawable();
                Nodetials.SetColor(global::Android.Graphics.Color.White);
                Nodetials.SetStroke(1, global::Android.Graphics.Color.LightGray);

                // Light gray rounded background with a gray stroke, applied to the Reload button
                // after it is created.
                GradientDrawable NodetialsSp = new GradientDrawable();
                NodetialsSp.SetColor(global::Android.Graphics.Color.LightGray);
                NodetialsSp.SetStroke(1, global::Android.Graphics.Color.Gray);
                NodetialsSp.SetCornerRadius(3);
                NodetialsSp.SetShape(ShapeType.Rectangle);

                Button btn = new Button(this);
                _LinearLayout.AddView(new InterfaceCreator.Droid.ButtonCreator(this).CreateSubStandardButton(btn, 9, -2, -2, new int[] { 20, 27, 20, 40 }, new int[] { 20, 9, 20, 9 }, "Reload again", 15, global::Android.Graphics.Color.Black, global::Android.Graphics.Color.Blue, 0));
                btn.Background = NodetialsSp;
                btn.Click += (s, e) =>
                {
                    // Reload starts the full load again, beginning with the spinner and
                    // connectivity check.
                    CreateEditFeild(_LinearLayout);
                };

            }
            catch (Exception ex)
            {
            }

        }

        /// <summary>
        /// Replaces the container's contents with a 60×60 spinner and "Please wait...." text while
        /// trips load; the second number is not used in the body. Exceptions are swallowed.
        /// </summary>
        void AddProgressBar(LinearLayout _LinearLayout, double Interval)
        {
            try
            {
                _LinearLayout.RemoveAllViews();
                _LinearLayout.BaselineAligned = false; _LinearLayout.SetGravity(GravityFlags.Center);

                global::Android.Widget.ProgressBar imgBtn = new global::Android.Widget.ProgressBar(this);
                _LinearLayout.Orientation = Orientation.Vertical;
                int[] _iconSizese1 = new Validation.Droid.ClassicGlobalLayout().GlobalLayout(this, 60, 60);
                // Converted margins give the spinner a large top offset so it sits well below the
                // header.
                int[] _iedgeMargin = new Validation.Droid.ClassicGlobalLayout().GlobalDirectMarginPx(this, new int[] { 20, 200, 20, 0 });

                LinearLayout.LayoutParams LayoutPropertiesIt = new LinearLayout.LayoutParams(-1, -1);
                LayoutPropertiesIt.Width = _iconSizese1[0]; LayoutPropertiesIt.Height = _iconSizese1[1];
                LayoutPropertiesIt.SetMargins(_iedgeMargin[0], _iedgeMargin[1], _iedgeMargin[2], _iedgeMargin[3]);
                // Fixed view id 67843 for the spinner.
                imgBtn.Id = 67843;
                imgBtn.LayoutParameters = LayoutPropertiesIt;
                imgBtn.SetBackgroundResource(Resource.Drawable.preogress);
                _LinearLayout.AddView(imgBtn);
                imgBtn.Animate();

                _LinearLayout.AddView(new InterfaceCreator.Droid.DisplayCreator(this).SetSubStandardTextView(new TextView(this), 7883, -1, -2, new int[] { 0, 0, 0, 0 }, new int[] { 20, 5, 20, 5 },
                    global::Android.Graphics.Color.LightGray, 16, global::Android.Graphics.Color.Transparent, 0, "Please wait....", global::Android.Views.TextAlignment.Center, global::Android.Graphics.PaintFlags.LinearText, global::Android.Views.GravityFlags.Center));
            }
            catch (Exception ex)
            {

            }

        }

        /// <summary>
        /// Calls the base back handling directly rather than this class's OnBackPressed, so
        /// RemoveAllReadClient is not called on this path. Exceptions are caught and only their
        /// message is read.
        /// </summary>
        private void Back_btn(object sender, EventArgs e)
        {
            try
            {
                base.OnBackPressed();
            }
            catch (Exception ex)
            {
                var Message = ex.Message;
            }

        }

        /// <summary>
        /// Handles a tap on a View Details label. It rebuilds the trip from the label's stored
        /// JSON, shows a spinner, requests the payment status by RefNumber and Phone with POST,
        /// then downloads a 180×180 image for the same RefNumber. If the status has one of the two
        /// expected types and image bytes came back, it opens MyTripDetails; otherwise it shows a
        /// notification alert. Any exception dismisses the spinner and shows an alert with a
        /// support number.
        /// </summary>
        private  async void ScanQR(object sender, EventArgs er)
        {
            ClassicProgressDialog _Ring = null;
            try
            {
                bool IsAble = false;
                bool IsAble1 = false;
                // The sender must be the TextView that DisplayAlltrips filled with the trip JSON;
                // any other sender throws and ends in the catch alert.
                var Trips = JsonConvert.DeserializeObject<ApiServiceModel.Shared.Trips>((sender as TextView).PrivateImeOptions);
                _Ring = new ClassicProgressDialog(this, "Please wait....");
                _Ring.PresentClassicProgressSpriner();

                 object GetInterSwitchPost= await new ProvideMainBookingDetails(this).GetUniverserlPaymentStatus(new ApiClientDevelopmentSettingsUrl().CurrentOnlinePaymentStatusUrl
                     ,Trips.RefNumber, Trips.Phone, HttpMethod.Post);

                // The image request runs only after the payment-status request has finished.
                byte[] Byte = await new ProvideMainBookingDetails(this).DownloadImageAsync(Trips.RefNumber, 180, 180);


                // The spinner is closed before the results are checked, so it is gone whether the
                // details screen or the alert follows.
                _Ring.DissmissClassicProgressSpriner();

                // Either of the two payment status models counts as a successful status response;
                // any other object, or null, does not.
                if (GetInterSwitchPost is RootClassicPaymentStatusModel || GetInterSwitchPost is PayStackResponcesStatus)
                {
                    IsAble = true;
                }

                if (Byte != null && Byte != null)
                {
                    IsAble1 = true;
                }


                if (IsAble1 & IsAble)
                {
                // The status object travels as JSON and RefNumber as a string extra, while the
                // image bytes go through the static UIValidation.fileBytes field for MyTripDetails
                // to read.
                RunOnUiThread(() =>
                {
                    Intent Activity = new Intent(this, typeof(MyTripDetails));
                    Activity.PutExtra("GetInterSwitchPost", JsonConvert.SerializeObject(GetInterSwitchPost));
                    Activity.PutExtra("RefNumber", Trips.RefNumber);
                    UIValidation.fileBytes = Byte;
                    StartActivity(Activity);
                });
                // Returns so that the failure alert below is shown only when one of the two checks
                // failed.
                return;
                }

                    // Reached when either the status response has neither expected type or no
                    // image bytes came back.
                    ClassicSingleAlert AlertHotLine = new ClassicSingleAlert(this);
                AlertHotLine.Propertices("Notification", "An error has occur. Check internet connection and try again", "Ok", null);
                AlertHotLine.PresentClassicDoubleAlert();
            }
            catch (Exception ex)
            {
                // The spinner may not exist yet if deserializing the trip threw, hence the null
                // check before dismissing it.
                if (_Ring != null) { _Ring.DissmissClassicProgressSpriner(); }
                ClassicSingleAlert AlertHotLine = new ClassicSingleAlert(this);
                AlertHotLine.Propertices("Notification", "An error has occur. Please call our support desk on 07000000000 for further assistance.", "Ok", null);
                AlertHotLine.PresentClassicDoubleAlert(); ;
            }
        }


        #endregion

        #endregion
    }
}
