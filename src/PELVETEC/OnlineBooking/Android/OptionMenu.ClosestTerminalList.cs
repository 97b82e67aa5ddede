/*
 * Builds a list of the closest departure terminals inside a given layout and loads booking data
 * from the server. BindCloestTerminal clears the layout and adds a header with the current
 * location and a Skip button that opens the Booking activity. It then adds one bordered row per
 * terminal with a "View Routes" button that calls PullAllRoutes for that terminal. On an empty
 * list it resets the search flags and calls RefreshClosestTerminal, then it saves the coordinates
 * and hides pbuttonSkip. LoadBookingTrips downloads and stores all terminals and routes, then runs
 * GetAppSettings, which stores the general settings and the discount for the default coupon code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ApiServices.Droid;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Support.V7.App;
using Validation.Droid;
using ApiServiceModel.Shared;
using InterfaceCreator.Droid;
using Android.Util;
using Android.Text;
using Android.Views.Animations;
using Java.Text;

namespace PELVETEC.OnlineBooking.Android
{
    public partial class OptionMenu:AppCompatActivity
    {
        /// <summary>
        /// Returns true once the rows are built, the location is saved and pbuttonSkip is hidden.
        /// Any exception returns false, and because BodyLayout is cleared near the start, a failure
        /// can leave it empty or only partly filled.
        /// </summary>
        async Task<bool> BindCloestTerminal(LinearLayout BodyLayout, List<DepartingLocationModel> DepartingTerminals)
        {
            try
            {
                // The keyboard is dismissed before the list is rebuilt; both handler arguments are
                // passed as null.
                OnHideKeyBoard(null, null);
                // Clearing first means repeated calls replace the old list instead of adding a
                // second copy below it.
                BodyLayout.RemoveAllViews();
                BodyLayout.Orientation = Orientation.Vertical;
                // MessageTrip is only recoloured when it exists, so the method also works before
                // that view has been created.
                if(MessageTrip != null)
                {
                    MessageTrip.SetTextColor(Color.DarkOrange);
                }
                // InitMasterLayout is the single root that receives the header and every terminal
                // row; it is attached to BodyLayout with id 60900.
                var InitMasterLayout = new LinearLayout(this);
                InitMasterLayout.BaselineAligned = false;
                InitMasterLayout.SetGravity(GravityFlags.Left);
                #region BookNow_MasterMenu_Header  
                //--------------------------------60900---------------------Master Booking Header---------------------------
                BodyLayout.AddView(new ViewCreator(this).CreateStandardLinearLayout(InitMasterLayout, Orientation.Vertical, 60900, LinearLayout.LayoutParams.MatchParent
                 , LinearLayout.LayoutParams.WrapContent, new int[4], new int[4], Color.Transparent));
                var BookingHeader = new LinearLayout(this);
                BookingHeader.BaselineAligned = false;
                BookingHeader.SetGravity(GravityFlags.Left);
                //--------------------------------9084---------------------Booking Header---------------------------
                InitMasterLayout.AddView(new ViewCreator(this).CreateStandardLinearLayout(BookingHeader, Orientation.Horizontal, 9084, LinearLayout.LayoutParams.MatchParent
                , LinearLayout.LayoutParams.WrapContent, new int[4] { 20, 0, 20, 0 }, new int[4], Color.Transparent));
                #endregion
                #region Current_Location
                TextView TitleVescription = new TextView(this);
                //--------------------------------9084---------------------Booking Header---------------------------
                var Choice_ColumnFirst = new LinearLayout(this);
                Choice_ColumnFirst.BaselineAligned = false;
                Choice_ColumnFirst.SetGravity(GravityFlags.Left);
                // Both header columns get id 9084, the same id as BookingHeader itself.
                BookingHeader.AddView(new ViewCreator(this).CreateStandardLinearLayout(Choice_ColumnFirst, Orientation.Vertical, 9084,
                    LinearLayout.LayoutParams.WrapContent, LinearLayout.LayoutParams.WrapContent,
                    new int[4], new int[4], Color.Transparent));
                var Choice_ColumnSecond = new LinearLayout(this);
                Choice_ColumnSecond.BaselineAligned = false;
                Choice_ColumnSecond.SetGravity(GravityFlags.Right);
                BookingHeader.AddView(new ViewCreator(this).CreateStandardLinearLayout(Choice_ColumnSecond, Orientation.Horizontal, 9084, LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.WrapContent, new int[4], new int[4], Color.Transparent));
                // If CurrentState is null, string concatenation leaves just "Current Location : ".
                Choice_ColumnFirst.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this), 906, LinearLayout.LayoutParams.WrapContent, LinearLayout.LayoutParams.WrapContent,
                   new int[] { 0, 10, 0,0 }, new int[4] { 0, 6,5, 6 }, Color.ParseColor("#f26522"),
                   18, Color.Transparent, 0, "Current Location : " + CurrentState, TextAlignment.Gravity, PaintFlags.LinearText,GravityFlags.Left));
                #endregion

                // Pill-shaped dark blue background: corner radius 40 and a zero-width stroke in
                // the fill colour.
                GradientDrawable SkipBackground_Trans = new GradientDrawable();
                SkipBackground_Trans.SetColor(Color.ParseColor("#0b4976"));
                SkipBackground_Trans.SetStroke(0, Color.ParseColor("#0b4976"));
                SkipBackground_Trans.SetCornerRadius(40);
                SkipBackground_Trans.SetShape(global::Android.Graphics.Drawables.ShapeType.Rectangle);
                var SkipButton_Trans = new TextView(this);
                Choice_ColumnSecond.AddView(new DisplayCreator(this).SetSubStandardTextView(SkipButton_Trans, 36, LinearLayout.LayoutParams.WrapContent, LinearLayout.LayoutParams.WrapContent,
               new int[] { 0, 13, 0, 0 }, new int[4] {20,8,20,8}, Color.White,
              12, Color.Gray, 0, "Skip", TextAlignment.Gravity, PaintFlags.LinearText, GravityFlags.Center));
                // The drawable is assigned after the helper has configured the view, so this is
                // the background the Skip button ends up with.
                SkipButton_Trans.Background = SkipBackground_Trans;
                // Skip opens the Booking activity directly; an exception from StartActivity is
                // discarded and the screen stays as it is.
                SkipButton_Trans.Click += delegate
                {
                    try
                    {
                        StartActivity(typeof(Booking));
                    }
                    catch(Exception)
                    {
                        
                    }
                    
                };
                SkipButton_Trans.Visibility = ViewStates.Visible;
                #region BookNow_MasterMenu_Selection
                // TerminalID counts rows from 1 and is added to base ids so each row's views get
                // distinct ids; for the third terminal the row gets id 3, its columns 90 (87+3)
                // and 986 (983+3), and its name label 25 (22+3).
                int TerminalID = 0;
                int Topmargin = 0;
                foreach (DepartingLocationModel RowData in DepartingTerminals)
                {
                    TerminalID++;
                    // Only the first row gets a top margin of 20, which separates the list from
                    // the header; later rows get 0 and stack directly under each other.
                    if (TerminalID <= 1)
                        Topmargin = 20;
                    else
                        Topmargin = 0;
                    // Each row gets its own drawable, filled with BackColor, with a 1-pixel light
                    // gray border and square corners.
                    GradientDrawable WrapSelection_Trans = new GradientDrawable();
                    WrapSelection_Trans.SetColor(BackColor);
                    WrapSelection_Trans.SetStroke(1, Color.LightGray);
                    WrapSelection_Trans.SetCornerRadius(0);
                    WrapSelection_Trans.SetShape(global::Android.Graphics.Drawables.ShapeType.Rectangle);
                    //--------------------------------9972JP5e--------------------------Wrapping whole menu and selection together----------------
                    var WrapSelectionMain = new LinearLayout(this);
                    InitMasterLayout.AddView(new ViewCreator(this).CreateStandardLinearLayout(WrapSelectionMain,
                  Orientation.Horizontal, TerminalID, LinearLayout.LayoutParams.MatchParent,
                  LinearLayout.LayoutParams.WrapContent, new int[] { 0, Topmargin, 0, 0 }, new int[4] { 10, 5, 10, 5 }, BackColor));
                    WrapSelectionMain.Background = WrapSelection_Trans;
                    #region BookNow_MasterMenu_Menu_Info
                    //--------------------------------9972JP5--------------------------Splite menu and selection into two column----------------
                    var SpliteMenuColumnFirst = new LinearLayout(this);
                    SpliteMenuColumnFirst.BaselineAligned = false;
                    SpliteMenuColumnFirst.SetGravity(GravityFlags.Left);
                    WrapSelectionMain.AddView(new ViewCreator(this).CreateStandardLinearLayout(SpliteMenuColumnFirst,
                    Orientation.Vertical, 87 + TerminalID, LinearLayout.LayoutParams.WrapContent,
                    LinearLayout.LayoutParams.WrapContent, new int[4], new int[4], Color.Transparent));
                    //--------------------------------9972JP5--------------------------Splite menu and selection into two column----------------
                    var SpliteMenuColumnSecond = new LinearLayout(this);
                    SpliteMenuColumnSecond.BaselineAligned = false;
                    SpliteMenuColumnSecond.SetGravity(GravityFlags.Left);
                    WrapSelectionMain.AddView(new ViewCreator(this).CreateStandardLinearLayout(SpliteMenuColumnSecond,
                    Orientation.Vertical, 983 + TerminalID, LinearLayout.LayoutParams.MatchParent,
                    LinearLayout.LayoutParams.WrapContent, new int[4], new int[4], Color.Transparent));
                    //--------------------------------12--------------------------Booking Menu----------------
                    var MenuInfoHeader = new LinearLayout(this);
                    MenuInfoHeader.BaselineAligned = false;
                    MenuInfoHeader.SetGravity(GravityFlags.Left);
                    SpliteMenuColumnFirst.AddView(new ViewCreator(this).CreateStandardLinearLayout(MenuInfoHeader,
                    Orientation.Vertical, 12 + TerminalID, LinearLayout.LayoutParams.WrapContent,
                    LinearLayout.LayoutParams.WrapContent, new int[4], new int[4], Color.Transparent));

                    // The first element returned for the arguments 215 and 0 is used as the width
                    // of the terminal name label.
                    var GlobalLayoutValidationSettings = new ClassicGlobalLayout().GlobalLayout(this, 215, 0);

                    MenuInfoHeader.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this), 22 + TerminalID, GlobalLayoutValidationSettings[0],
                    LinearLayout.LayoutParams.WrapContent, new int[4], new int[4] { 10, 3, 10, 3 }, Color.ParseColor("#0c7dce"),
                    15, Color.Transparent, 0, "Loading Terminal : " + RowData.DepartingName, TextAlignment.Gravity, PaintFlags.LinearText, GravityFlags.Left));
                    // Reassigning MenuInfoHeader does not detach the previous container, which is
                    // already attached to SpliteMenuColumnFirst; the variable is reused for the
                    // distance line and again for the time line.
                    MenuInfoHeader = new LinearLayout(this);
                    MenuInfoHeader.BaselineAligned = false;
                    MenuInfoHeader.SetGravity(GravityFlags.Left);
                    SpliteMenuColumnFirst.AddView(new ViewCreator(this).CreateStandardLinearLayout(MenuInfoHeader,
                    Orientation.Vertical, 85512 + TerminalID, LinearLayout.LayoutParams.MatchParent,
                    LinearLayout.LayoutParams.WrapContent, new int[4], new int[4], Color.Transparent));
                    // KilometerDisplay is shown exactly as the model supplies it, with no
                    // formatting here.
                    MenuInfoHeader.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this), 85511 + TerminalID, LinearLayout.LayoutParams.WrapContent,
                    LinearLayout.LayoutParams.WrapContent, new int[4], new int[4] { 10, 3, 10, 3 }, Color.Gray,
                    12, Color.Transparent, 0, RowData.KilometerDisplay, TextAlignment.Gravity, PaintFlags.LinearText, GravityFlags.Left));

                    //------------------------------511332--------------------------Booking Time----------------
                    MenuInfoHeader = new LinearLayout(this);
                    MenuInfoHeader.BaselineAligned = false;
                    MenuInfoHeader.SetGravity(GravityFlags.Left);
                    SpliteMenuColumnFirst.AddView(new ViewCreator(this).CreateStandardLinearLayout(MenuInfoHeader,
                    Orientation.Horizontal, 511332 + TerminalID, LinearLayout.LayoutParams.MatchParent,
                    LinearLayout.LayoutParams.WrapContent, new int[4], new int[4], Color.Transparent));
                    MenuInfoHeader.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this), 776511 + TerminalID, LinearLayout.LayoutParams.WrapContent,
                    LinearLayout.LayoutParams.WrapContent, new int[4], new int[4] { 10, 3, 10, 3 }, Color.Gray,
                    12, Color.Transparent, 0, RowData.Time, TextAlignment.Gravity, PaintFlags.LinearText, GravityFlags.Left));
                    #endregion

                    #region BookNow_MasterMenu_View_Route
                    //--------------------------------9972JPT3--------------------------Route----------------
                    var MenuInfoRoute = new LinearLayout(this);
                    MenuInfoRoute.BaselineAligned = false;
                    MenuInfoRoute.SetGravity(GravityFlags.Right);
                    SpliteMenuColumnSecond.AddView(new ViewCreator(this).CreateStandardLinearLayout(MenuInfoRoute,
                    Orientation.Vertical, 17772 + TerminalID, LinearLayout.LayoutParams.MatchParent,
                    LinearLayout.LayoutParams.WrapContent, new int[4] { 0, 0, 0, 0 }, new int[4], Color.Transparent));
                    GradientDrawable MoreBackground_Trans = new GradientDrawable();
                    MoreBackground_Trans.SetColor(Color.ParseColor("#0b4976"));
                    MoreBackground_Trans.SetStroke(0, Color.ParseColor("#0b4976"));
                    MoreBackground_Trans.SetCornerRadius(40);
                    MoreBackground_Trans.SetShape(global::Android.Graphics.Drawables.ShapeType.Rectangle);
                    var MoreButton_Trans = new TextView(this);
                    MenuInfoRoute.AddView(new DisplayCreator(this).SetSubStandardTextView(MoreButton_Trans, 367883 + TerminalID, LinearLayout.LayoutParams.WrapContent,
                    LinearLayout.LayoutParams.WrapContent, new int[] { 0, 25, 10, 0 }, new int[4] { 10, 8, 10, 8 }, Color.White,
                    10, Color.Gray, 0, "View Routes", TextAlignment.Gravity,PaintFlags.LinearText , GravityFlags.Center));
                    MoreButton_Trans.Background = MoreBackground_Trans;
                    // The terminal name is stored in PrivateImeOptions and the id in Tag, and the
                    // click handler reads both back from the clicked view instead of from RowData.
                    MoreButton_Trans.PrivateImeOptions = RowData.DepartingName;
                    MoreButton_Trans.Tag = RowData.DepartingId;
                    MoreButton_Trans.Click += async delegate (object sender, EventArgs args)
                    {
                        try
                        {
                            var SentOb = sender as TextView;
                            // DepartingId is parsed with int.Parse further down, so its text form
                            // must be an integer; a non-numeric Tag throws, the exception is
                            // swallowed and no routes load.
                            string DepartingName = SentOb.PrivateImeOptions.ToString(), DepartingId = SentOb.Tag.ToString();
                            // Routes are only requested when both name and id are non-blank; the
                            // IsNullOrWhiteSpace checks already reject the empty, null and
                            // single-space cases.
                            if (!DepartingName.Equals(" ") && !DepartingId.Equals(" ") && !string.IsNullOrEmpty(DepartingName) && 
                            !string.IsNullOrWhiteSpace(DepartingName) && !string.IsNullOrEmpty(DepartingId) && !string.IsNullOrWhiteSpace(DepartingId))
                            {
                                // TerminalID here is the method-level counter captured by the
                                // handler, so this resets the same variable the loop used. The
                                // loop runs without awaiting on the UI thread, so it has always
                                // finished before a click is handled. IsMeasuringDistances is
                                // cleared before the routes are pulled.
                                IsMeasuringDistances = false; TerminalID = 0;
                                await PullAllRoutes(DepartingName, int.Parse(DepartingId));
                            }
                        }
                        catch(Exception)
                        {

                        }

                    };
                    MoreButton_Trans.Visibility = ViewStates.Visible;                                   
                    #endregion
                    // PastTransacBackColor is toggled between white and #f0efef once per terminal;
                    // starting from white with three terminals it goes #f0efef, white, #f0efef.
                    if (PastTransacBackColor == Color.White)
                        PastTransacBackColor = Color.ParseColor("#f0efef");
                    else
                        PastTransacBackColor = Color.White;
                }
                #endregion
                #region No_Data_Display
                // With no terminals the loop added nothing, so the search, push and transport
                // flags are cleared and RefreshClosestTerminal is called on ChildLayoutBody with 9
                // instead of on BodyLayout.
                if (DepartingTerminals.Count <= 0)
                {
                    SeachingStates = false; IsAllowPush = false; Transport = false;
                    IsAllowPush = false;
                    RefreshClosestTerminal(ChildLayoutBody, 9);
                }
                #endregion
                // Runs for both empty and non-empty lists; the coordinates are stored as a
                // two-element array, latitude first and longitude second.
                await new UIValidation().SaveAppLocationSettings(this, new double[] { CurrentFoundLatitude1, CurrentFoundLongitude1 });
                // pbuttonSkip is hidden only once the list, or the empty-state refresh, is in
                // place; a null field is skipped.
                if (pbuttonSkip != null)
                {
                    pbuttonSkip.Visibility = ViewStates.Invisible;
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// Returns true only if every step succeeds: settings text non-blank, deserialized
        /// non-null, saved, then coupon response non-blank and saved. Each failing step returns
        /// false, and exceptions from the request or parsing also give false.
        /// </summary>
        public async Task<bool> GetAppSettings()
        {
            try
            {
                var GetAppSettings1 = await new ProvideMainBookingDetails(this).GetGeneralSettings(new ApiClientDevelopmentSettingsUrl().GeneralSettingUri, System.Net.Http.HttpMethod.Get, 0);
                // The IsNullOrWhiteSpace check alone already rejects null and empty strings.
                if (GetAppSettings1 != null && !string.IsNullOrEmpty(GetAppSettings1) && !string.IsNullOrWhiteSpace(GetAppSettings1))
                {
                    try
                    {
                        // Deserializing happens before anything is saved, so malformed JSON
                        // reaches the inner catch and returns false with nothing stored.
                        ClassicGeneralSettingsModel RouteResult = Newtonsoft.Json.JsonConvert.DeserializeObject<ClassicGeneralSettingsModel>(GetAppSettings1);
                        var ResultSessionBooking1 = await new UIValidation().SaveAppSettings(this, GetAppSettings1);
                        // The finalizing settings are saved here whether or not SaveAppSettings
                        // succeeded, and saved again at the end once the coupon is stored.
                        await new UIValidation().SaveAppFinalizingSettings(this, DialogPicker.Droid.PELVETECDatabaseFile.AppFinaliziSettings1);
                        if (ResultSessionBooking1 && RouteResult != null)
                        {   
                            // The coupon code is appended directly to the base discount URL with
                            // no separator or encoding, so the base must already end where the
                            // code belongs. A null data object throws here and makes the method
                            // return false.
                            var DiscountAmountUrl = await new ProvideMainBookingDetails(this).AdvanceCoupon(new ApiClientDevelopmentSettingsUrl().GetDiscountAmountUrl +
                         RouteResult.data.DefaultCouponCode, System.Net.Http.HttpMethod.Post, 1);
                            if (DiscountAmountUrl != null && !string.IsNullOrEmpty(DiscountAmountUrl) && !string.IsNullOrWhiteSpace(DiscountAmountUrl))
                            {
                                // The raw discount response is stored as returned; only its
                                // non-blank check is done before saving.
                                bool ResultSessionBooking2 = await new UIValidation().SaveAppCouponSettings(this, DiscountAmountUrl);
                                if (ResultSessionBooking2)
                                {
                                    await new UIValidation().SaveAppFinalizingSettings(this, DialogPicker.Droid.PELVETECDatabaseFile.AppFinaliziSettings1);
                                    // The booking-ready step runs only after the coupon has been
                                    // saved; when LoadBookingTrips reaches GetAppSettings it has
                                    // already run once.
                                    new Validation.Droid.BookingSettingReady(this).LoadBookingReady();
                                    return true;
                                }
                                return false;
                            }
                            return false;
                        }
                        return false;
                    }
                    catch (Exception)
                    {
                        return false;
                    }
                }
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// Being async void, callers cannot await this method or see whether it failed; every
        /// exception is caught inside, so failures leave stored data unchanged and give no signal.
        /// </summary>
        public async void LoadBookingTrips()
        {
            try
            {
                var GetHomeDepartingArrivalTerminals1 = await new ProvideMainBookingDetails(this).GetUniverserl(new ApiClientDevelopmentSettingsUrl().AllTerminalAndRoutesUri, System.Net.Http.HttpMethod.Get);
                // The response is turned into a string with ToString before the blank checks and
                // before saving, so whatever GetUniverserl returns must render as the stored text.
                if (GetHomeDepartingArrivalTerminals1 != null && !string.IsNullOrWhiteSpace(GetHomeDepartingArrivalTerminals1.ToString()) && !string.IsNullOrEmpty(GetHomeDepartingArrivalTerminals1.ToString()))
                {
                    var ResultSessionBooking1 = await new UIValidation().SaveAppBookingSettings(this, GetHomeDepartingArrivalTerminals1.ToString());
                    if (ResultSessionBooking1)
                    {
                        // Booking-ready is signalled as soon as the terminals are saved, before
                        // the general settings load. The result of GetAppSettings is ignored, so a
                        // settings or coupon failure does not undo this step.
                        new Validation.Droid.BookingSettingReady(this).LoadBookingReady();
                        await GetAppSettings();
                    }
                }
            }
            catch (Exception)
            {

            }
        }
    }
}
