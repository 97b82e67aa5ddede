/*
 * Builds and runs the route-selection screen of the booking activity. PullAllRoutes loads the
 * routes for one departing terminal, retrying every second until CompareRoutes accepts them, then
 * lays out a hidden filter field, a date field set to tomorrow and a back button, and starts
 * RouteTimer; SetView builds the same layout without loading anything. Each RouteTimer tick passes
 * the shared RoutesForLocationBooking list to IsRoundMap, which lists every route on the UI
 * thread; when the list is empty, the tick switches back to StartTimer. book_Event, a click
 * handler whose TextView carries a route as JSON, fetches buses, terminals and a map distance for
 * the chosen date and opens either the map screen or the bus list.
 */
using System;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Support.V7.App;
using Android.Views;
using DialogBox.Droid;
using System.Net.Http;
using ApiClientDevelopmentSettingsUrl = ApiServices.Droid.ApiClientDevelopmentSettingsUrl;
using ApiServiceModel.Shared;
using ObjectEvents.Droid;
using DialogPicker.Droid;
using System.Collections.Generic;
using Android.Widget;
using Android.Graphics;
using ApiServices.Droid;
using Android.Text;
using Newtonsoft.Json;
using Android.Graphics.Drawables;
using Validating.Droid;
using LocalSession.Droid;
using Validation.Droid;
using Android.Views.InputMethods;
using Xamarin.Auth;
using Android.Locations;
using System.Threading.Tasks;
using System.Timers;

namespace PELVETEC.OnlineBooking.Android
{
    public partial class OptionMenu : AppCompatActivity
    {
        /// <summary>
        /// Fills the route list for one departing terminal, then builds the filter row, the date
        /// field and the back button, and starts the one-second route timer. If loading fails, or
        /// CompareRoutes rejects the result, it waits one second and, unless the activity is
        /// finishing, calls itself again with the same arguments. It returns true only after such a retry chain ends, and false if an exception
        /// escapes.
        /// </summary>
        private async Task<bool> PullAllRoutes(string SingleDepartingTerminal, int Id)
        {
            try
            {
                // The previous route list is cleared before loading, so a failed load cannot leave
                // stale routes for the timer tick to list. The null-conditional skips this when
                // the list has not been created yet.
                RoutesForLocationBooking?.Clear();
                // A progress indicator fills viewBody while LoadRoute runs. It is only removed
                // when CompareRoutes accepts the result and RemoveAllViews rebuilds the body, so
                // during retries the indicator stays on screen.
                AddProgressBarDestinations(viewBody, 3.0);
                // LoadRoute reports only success or failure. On false, the else branch at the end
                // waits one second and calls this method again with the same terminal and id.
                bool Renturns = await LoadRoute(SingleDepartingTerminal, Id);
                if (Renturns)
                {
                    // The screen is built only when CompareRoutes accepts the loaded destination
                    // picks against TerminalLocation. Otherwise the same one-second retry as a
                    // failed load applies.
                    if (CompareRoutes(_DestinationPickModel, TerminalLocation))
                    {
                        // Clearing viewBody removes the progress indicator and any earlier route
                        // layout. inforFrame and inforFrame1 are then recreated as fresh instances
                        // and stored in the shared fields, replacing the old ones.
                        viewBody.RemoveAllViews();
                        viewBody.Orientation = Orientation.Vertical;
                        inforFrame = new LinearLayout(this);
                        inforFrame.BaselineAligned = false;
                        inforFrame.SetGravity(GravityFlags.Left);
                        viewBody.AddView(new InterfaceCreator.Droid.ViewCreator(this).CreateStandardLinearLayout(inforFrame, Orientation.Vertical, AppointmentConstant.InforFrame, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, new int[] { 0, 0, 0, 0 }, new int[] { 0, 0, 0, 0 }, Color.Transparent, 0));
                        // Tapping any empty area of the containers hides the soft keyboard through
                        // OnHideKeyBoard. For that reason the same handler is attached to
                        // viewBody, inforFrame, dataFrame and inforFrame1.
                        inforFrame.Click += OnHideKeyBoard;
                        viewBody.Click += OnHideKeyBoard;
                        // MainRoutesForLocationBooking is emptied here. RoutesForLocationBooking,
                        // which the timer reads, was already cleared before LoadRoute filled it.
                        MainRoutesForLocationBooking?.Clear();

                        // The orange message line first shows a searching notice. It is kept in
                        // the MessageTrip field so that other code can reach it.
                        string textMessage = "Searching Routes...";
                        MessageTrip = new TextView(this);
                        inforFrame.AddView(new InterfaceCreator.Droid.DisplayCreator(this).SetSubStandardTextView(MessageTrip, 1112, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, new int[] { 0, 0, 0, 0 }, new int[] { 20, 8, 20, 8 }, Color.ParseColor("#f26522"), 16, Color.Transparent, 0, textMessage, TextAlignment.Center, PaintFlags.LinearText, GravityFlags.Left));

                        // dataFrame is a horizontal row that holds the filter field and the date
                        // field side by side.
                        LinearLayout dataFrame = new LinearLayout(this);
                        dataFrame.BaselineAligned = false;
                        dataFrame.SetGravity(GravityFlags.Left);
                        inforFrame.AddView(new InterfaceCreator.Droid.ViewCreator(this).CreateStandardLinearLayout(dataFrame, Orientation.Horizontal, AppointmentConstant.DataFrame, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, new int[] { 0, 0, 0, 0 }, new int[] { 0, 0, 0, 0 }, Color.Transparent, 0));
                        dataFrame.Click += OnHideKeyBoard;

                        // inforFrame1 is a second vertical container below inforFrame. It is
                        // stored in a field and left empty here.
                        inforFrame1 = new LinearLayout(this);
                        inforFrame1.BaselineAligned = false;
                        inforFrame1.SetGravity(GravityFlags.Left);
                        viewBody.AddView(new InterfaceCreator.Droid.ViewCreator(this).CreateStandardLinearLayout(inforFrame1, Orientation.Vertical, AppointmentConstant.DataFrame, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, new int[] { 0, 0, 0, 0 }, new int[] { 0, 0, 0, 0 }, Color.Transparent, 0));

                        inforFrame1.Click += OnHideKeyBoard;

                        // One rounded white drawable with a light-grey border is shared as the
                        // background of both the date field and the filter field.
                        GradientDrawable gw = new GradientDrawable();
                        gw.SetColor(Color.White);
                        gw.SetStroke(1, Color.LightGray);
                        gw.SetCornerRadius(8);
                        gw.SetShape(ShapeType.Rectangle);

                        // The filter field is created with a fixed width of 380 and a "Filter
                        // Routes" hint. It is hidden with Gone at once, so it takes no space and
                        // only the date field shows in the row.
                        RefrenceCode = new EditText(this);
                        dataFrame.AddView(new InterfaceCreator.Droid.InputTextCreator(this).SetInputText(RefrenceCode, AppointmentConstant.EntryforReferenceID, new int[] { 380, ViewGroup.LayoutParams.WrapContent }, new int[] { 20, 4, 5, 5 }, "", global::Android.Views.TextAlignment.TextStart, Color.Gray, 13, new int[] { 10, 10, 10, 10 }, new int[] { 380, ViewGroup.LayoutParams.WrapContent }, true, Color.Transparent, 13, "Filter Routes", Color.Gray, Select.Default, 13, Color.Transparent, TypefaceStyle.Normal, Color.Transparent, Color.Transparent));

                        RefrenceCode.Visibility = ViewStates.Gone; RefrenceCode.Gravity = GravityFlags.Center;
                        Datepicker = new EditText(this);
                        dataFrame.AddView(new InterfaceCreator.Droid.InputTextCreator(this).SetInputText(Datepicker, AppointmentConstant.EntryforReferenceID, new int[] { ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent }, new int[] { 5, 4, 20, 5 }, "", global::Android.Views.TextAlignment.TextStart, Color.Gray, 13, new int[] { 10, 10, 10, 10 }, new int[] { ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent }, false, Color.Transparent, 13, "Select Date", Color.Red, Select.Default, 13, Color.Transparent, TypefaceStyle.Normal, Color.Transparent, Color.Transparent));

                        // The date field starts at tomorrow in "MMMM dd, yyyy" form, meaning full
                        // month name, two-digit day, a comma and a four-digit year. The same text
                        // is copied into PrivateImeOptions, so the field holds the date in two
                        // places, and DateTouch_Event keeps both in step.
                        Datepicker.Visibility = ViewStates.Visible; Datepicker.Text = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy"); Datepicker.PrivateImeOptions = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");

                        // Tapping the date field opens the range-limited picker in DateTouch_Event
                        // instead of the keyboard; NoSuggestions sets the input type for this
                        // field.
                        Datepicker.Click += DateTouch_Event;
                        Datepicker.InputType = new UIValidation().NoSuggestions();

                        Datepicker.Background = gw;
                        Datepicker.Gravity = GravityFlags.Center; Datepicker.SetTextColor(Color.Red);

                        RefrenceCode.Background = gw;
                        // The filter field's keyboard action is labelled "Ok" with the Done
                        // action. SetView uses Search instead for the same field.
                        RefrenceCode.SetImeActionLabel("Ok", ImeAction.Done);
                        RefrenceCode.ImeOptions = global::Android.Views.InputMethods.ImeAction.Done;
                        RefrenceCode.Enabled = true;


                        RefrenceCode.TextChanged += delegate (object sender, TextChangedEventArgs e) { };

                        RefrenceCode.FocusChange +=
                            delegate (object sender, View.FocusChangeEventArgs e)
                            {
                            };
                        
                        RefrenceCode.EditorAction += delegate (object v, TextView.EditorActionEventArgs actionId)
                        {
                        };

                        RefrenceCode.SetTextColor(Color.Red);

                        // gw is replaced with a blue pill-shaped drawable with corner radius 35
                        // and no visible stroke. It is only used for the back button.
                        gw = new GradientDrawable();
                        gw.SetColor(Color.ParseColor("#0c7dce"));
                        gw.SetStroke(0, Color.ParseColor("#0c7dce"));
                        gw.SetCornerRadius(35);
                        gw.SetShape(ShapeType.Rectangle);

                        TextView textView;
                        // The back button is a white, centred TextView placed in inforFrame under
                        // the date row.
                        textMessage = "Back To Terminals";
                        textView = new TextView(this);
                        inforFrame.AddView(new InterfaceCreator.Droid.DisplayCreator(this).SetSubStandardTextView(textView, AppointmentConstant.BackTerminals, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, new int[] { 20, 10, 20, 0 }, new int[] { 20, 3, 20, 3 }, Color.White, 13, Color.White, 0, textMessage, TextAlignment.Gravity, PaintFlags.LinearText, GravityFlags.Center));

                        // Going back stops RouteTimer and resets id before the terminal list is
                        // rebuilt, so no timer tick can redraw routes over it. With no departure
                        // terminals the body is left empty.
                        textView.Click += (bk, eb) =>
                        {
                            OnHideKeyBoard(bk, eb);
                            viewBody.RemoveAllViews();
                            viewBody.Orientation = Orientation.Vertical;
                            RouteTimer.Stop(); id = 0;
                            if (CurrentDeparturePickModel.Count >= 1) BindCloestTerminal(viewBody, CurrentDeparturePickModel);

                        };

                        textView.Background = gw;

                        // The GPS service is created only once per activity, the first time a
                        // route screen is built. Later rebuilds reuse the running instance, which
                        // has its Minutes value set to 3.
                        if (Gps == null)
                        {
                            Gps = new ClassicGPSServices(this, savedInstanceState);
                            Gps.Minutes = 3;
                            Gps.Start(DateTime.Now);
                        }

                        // TerminalSearchTimer is given a one-second interval but is stopped; only RouteTimer runs
                        // while routes are shown.
                        TerminalSearchTimer.Interval = DialogSetting.RouteTimerInterval; TerminalSearchTimer.Stop();
                        // A new RouteTimer is created on every rebuild; the back button stops the
                        // current one.
                        RouteTimer = new Timer();
                        // System.Timers.Timer raises Elapsed on a thread-pool thread, not the UI
                        // thread. That is why the routes themselves are listed inside
                        // RunOnUiThread in IsRoundMap.
                        RouteTimer.Interval = DialogSetting.RouteTimerInterval;
                        RouteTimer.Elapsed += Dispatcher_Tick;
                        RouteTimer.Start();
                    }
                    else { await Task.Delay(1000); if (!IsFinishing) await PullAllRoutes(SingleDepartingTerminal, Id); }
                }
                else { await Task.Delay(1000); if (!IsFinishing) await PullAllRoutes(SingleDepartingTerminal, Id); }
                // This line is also reached after a retry branch once its recursive call has
                // returned. A nested call that fails is caught inside that call, so it does not
                // change the result returned here.
                return true;
            }
            catch (Exception ex)
            {
                // Any exception while building the screen is swallowed. The layout may then be
                // left partly built and no route timer is started.
                return false;
            }
        }

        /// <summary>
        /// Hides the soft keyboard for the whole activity with the NotAlways flag. It is used as
        /// the click handler on the containers and is called first by the other handlers. Any error
        /// is ignored, so a tap never fails because of the keyboard.
        /// </summary>
        public void OnHideKeyBoard(object sender, EventArgs e)
        {
            try
            {
                new ObjectEvents.Droid.HiddenKeyboard(this).HideKeybyActivity(HideSoftInputFlags.NotAlways);
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Opens a date picker limited to the booking window from UIValidation.Settings and writes
        /// the chosen date back into the tapped EditText. If the settings are missing or a date
        /// fails to parse, the exception is caught and only an error toast is shown.
        /// </summary>
        private void DateTouch_Event(object sender, EventArgs e)
        {
            try
            {
                DateTime dt;
                OnHideKeyBoard(sender, e);
                // The start and end dates are parsed before the picker is created because they set
                // its selectable range. If Settings or its data is null, or a date string is
                // invalid, this throws and the catch below shows the toast.
                DateTime startDate = DateTime.Parse(UIValidation.Settings.data.StartDate);
                DateTime endDate = DateTime.Parse(UIValidation.Settings.data.EndDate);
                // The target field comes from the sender, so the handler writes into whichever
                // EditText was tapped rather than a fixed field.
                EditText _EditText = sender as EditText;

                DatePickerFragment frag = DatePickerFragment.NewInstance(delegate (DateTime time)
                {
                    DateTime.Parse(time.ToLongDateString());
                    // The settings are checked again when a date is picked, since they may have
                    // changed while the dialog was open. dt serves only as the required out target
                    // for TryParse.
                    if (UIValidation.Settings != null && UIValidation.Settings.data != null && DateTime.TryParse(UIValidation.Settings.data.StartDate, out dt) && DateTime.TryParse(UIValidation.Settings.data.EndDate, out dt))
                    {
                        startDate = DateTime.Parse(UIValidation.Settings.data.StartDate);
                        endDate = DateTime.Parse(UIValidation.Settings.data.EndDate);
                        // The field shows the picked date (the picker has already made its month one-based).
                        _EditText.Text = time.ToString("MMMM dd, yyyy");
                        // PrivateImeOptions gets the same formatted date as Text, keeping the two
                        // copies of the date equal.
                        _EditText.PrivateImeOptions = time.ToString("MMMM dd, yyyy");
                    }
                    else
                    {
                        // If the settings are no longer usable, the field falls back to tomorrow's
                        // date. The user is shown a toast, and LoadBookingReady is asked to load
                        // the booking settings again.
                        _EditText.Text = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");
                        _EditText.PrivateImeOptions = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");
                        ToastAlert.Load(this, "Invalid date selected try again.", ToastLength.Long, true, 2130837724);
                        new BookingSettingReady(this).LoadBookingReady();
                    }
                }, startDate, endDate);
                // The picker is shown through the activity's FragmentManager under the fragment's
                // TAG.
                frag.Show(this.FragmentManager, DatePickerFragment.TAG);
            }
            catch (Exception ex)
            {
                ToastAlert.Load(this, "Invalid date selected try again.", ToastLength.Long, true, 2130837724);
            }
        }

        /// <summary>
        /// Runs on every RouteTimer tick. While the shared route list has entries, each tick lists
        /// them again through IsRoundMap. Once the list is empty, it clears the destination picks,
        /// starts the other timer path through StartTimer and stops RouteTimer, so the route
        /// screen's polling ends.
        /// </summary>
        private async void Dispatcher_Tick(object sender, EventArgs e)
        {
            try
            {
                // The count is read twice, before and after the await, so a list emptied while
                // IsRoundMap was running is handled in the same tick.
                if (RoutesForLocationBooking.Count > 0)
                {
                    bool scan = await IsRoundMap(RoutesForLocationBooking);
                    if (!scan) { }
                }
                if (RoutesForLocationBooking.Count <= 0)
                {
                    _DestinationPickModel.Clear();
                    // StartTimer is called before RouteTimer.Stop. Any exception in these steps is
                    // swallowed by the catch below, and the timer then keeps running.
                    StartTimer();
                    RouteTimer.Stop();
                }
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Lists each route by building a "country name" string for its departure and destination
        /// and passing both to ListRouteOnce. The routes are handled one after another on the UI
        /// thread because the calls touch views.
        /// </summary>
        private async Task<bool> IsRoundMap(List<RouteForCurrentBookingLocation> RoutesForLocationBooking)
        {
            bool IsCompleted = false;
            try
            {
                this.RunOnUiThread(async () =>
                {
                    foreach (var Location in RoutesForLocationBooking)
                    {
                        // Country and name are joined with a space and then trimmed, so an empty
                        // country does not leave a leading space. For example, an empty
                        // DepartingCountry and a DepartingName of "East" give " East", which
                        // becomes "East".
                        string SourceAddress = Location.DepartingCountry + " " + Location.DepartingName;
                        string DestinationRoute = Location.DestinationCountry + " " + Location.DestinationName;
                        // Each ListRouteOnce call is awaited before the next route starts, so
                        // routes are listed in list order.
                        await ListRouteOnce(SourceAddress.Trim(), DestinationRoute.Trim()); IsCompleted = true;
                    }
                });
            }
            catch (Exception) { }
            return IsCompleted;
        }

        /// <summary>
        /// Rebuilds the same route screen as PullAllRoutes without loading routes or showing the
        /// searching message: it creates the filter and date row and the back button, then starts a
        /// new RouteTimer. It returns false only if building the layout throws.
        /// </summary>
        private async Task<bool> SetView(List<RouteForCurrentBookingLocation> MainRoutesForLocationBooking)
        {
            try
            {
                viewBody.RemoveAllViews();
                viewBody.Orientation = Orientation.Vertical;
                inforFrame = new LinearLayout(this);
                inforFrame.BaselineAligned = false;
                inforFrame.SetGravity(GravityFlags.Left);
                viewBody.AddView(new InterfaceCreator.Droid.ViewCreator(this).CreateStandardLinearLayout(inforFrame, Orientation.Vertical, AppointmentConstant.InforFrame, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, new int[] { 0, 0, 0, 0 }, new int[] { 0, 0, 0, 0 }, Color.Transparent, 0));
                inforFrame.Click += OnHideKeyBoard;
                viewBody.Click += OnHideKeyBoard;

                LinearLayout dataFrame = new LinearLayout(this);
                dataFrame.BaselineAligned = false;
                dataFrame.SetGravity(GravityFlags.Left);
                inforFrame.AddView(new InterfaceCreator.Droid.ViewCreator(this).CreateStandardLinearLayout(dataFrame, Orientation.Horizontal, AppointmentConstant.DataFrame, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, new int[] { 0, 0, 0, 0 }, new int[] { 0, 0, 0, 0 }, Color.Transparent, 0));
                dataFrame.Click += OnHideKeyBoard;

                inforFrame1 = new LinearLayout(this);
                inforFrame1.BaselineAligned = false;
                inforFrame1.SetGravity(GravityFlags.Left);
                viewBody.AddView(new InterfaceCreator.Droid.ViewCreator(this).CreateStandardLinearLayout(inforFrame1, Orientation.Vertical, AppointmentConstant.DataFrame, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, new int[] { 0, 0, 0, 0 }, new int[] { 0, 0, 0, 0 }, Color.Transparent, 0));

                inforFrame1.Click += OnHideKeyBoard;

                GradientDrawable gw = new GradientDrawable();
                gw.SetColor(Color.White);
                gw.SetStroke(1, Color.LightGray);
                gw.SetCornerRadius(8);
                gw.SetShape(ShapeType.Rectangle);

                RefrenceCode = new EditText(this);
                // This version takes its hint and labels from AppointmentConstant and
                // DialogSetting rather than literal text, and places its text with
                // TextAlignment.Gravity.
                dataFrame.AddView(new InterfaceCreator.Droid.InputTextCreator(this).SetInputText(RefrenceCode, AppointmentConstant.EntryforReferenceID, new int[] { 380, ViewGroup.LayoutParams.WrapContent }, new int[] { 20, 4, 5, 5 }, "", global::Android.Views.TextAlignment.Gravity, Color.Gray, 13, new int[] { 10, 10, 10, 10 }, new int[] { 380, ViewGroup.LayoutParams.WrapContent }, true, Color.Transparent, 13, AppointmentConstant.FilterforReference, Color.Gray, Select.Default, 13, Color.Transparent, TypefaceStyle.Normal, Color.Transparent, Color.Transparent));

                // As in PullAllRoutes, the filter field is hidden with Gone, so only the date
                // field is visible.
                RefrenceCode.Visibility = ViewStates.Gone; RefrenceCode.Gravity = GravityFlags.CenterVertical;
                Datepicker = new EditText(this);
                dataFrame.AddView(new InterfaceCreator.Droid.InputTextCreator(this).SetInputText(Datepicker, AppointmentConstant.EntryforReferenceID, new int[] { ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent }, new int[] { 20, 4, 5, 5 }, "", global::Android.Views.TextAlignment.Gravity, Color.Gray, 13, new int[] { 10, 10, 10, 10 }, new int[] { ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent }, false, Color.Transparent, 13, AppointmentConstant.SelectDate, Color.Red, Select.Default, 13, Color.Transparent, TypefaceStyle.Normal, Color.Transparent, Color.Transparent));

                Datepicker.Visibility = ViewStates.Visible;

                // The date defaults to tomorrow, with the same text copied into PrivateImeOptions
                // as in PullAllRoutes.
                Datepicker.Text = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy"); Datepicker.PrivateImeOptions = DateTime.Now.AddDays(1).ToString("MMMM dd, yyyy");


                Datepicker.Click += DateTouch_Event;
                Datepicker.InputType = new UIValidation().NoSuggestions();

                Datepicker.Background = gw; Datepicker.Gravity = GravityFlags.CenterVertical; Datepicker.SetTextColor(Color.Red);
                // The filter field's keyboard action here is Search with an "Ok" label.
                RefrenceCode.Background = gw; RefrenceCode.SetImeActionLabel("Ok", ImeAction.Search);
                RefrenceCode.ImeOptions = global::Android.Views.InputMethods.ImeAction.Search; RefrenceCode.Enabled = true;
                RefrenceCode.TextChanged += delegate (object sender, TextChangedEventArgs e)
                { };
                RefrenceCode.FocusChange += async delegate (object sender, View.FocusChangeEventArgs e)
                {
                };
                RefrenceCode.EditorAction += async delegate (object v, TextView.EditorActionEventArgs actionId)
                {
                };

                RefrenceCode.SetTextColor(Color.Red);

                gw = new GradientDrawable();
                gw.SetColor(Color.ParseColor("#0c7dce"));
                gw.SetStroke(0, Color.ParseColor("#0c7dce"));
                gw.SetCornerRadius(35);
                gw.SetShape(ShapeType.Rectangle);

                TextView textView;
                textView = new TextView(this);
                // The back label is drawn underlined and centred horizontally, which differs from
                // the PullAllRoutes version.
                inforFrame.AddView(new InterfaceCreator.Droid.DisplayCreator(this).SetSubStandardTextView(textView, AppointmentConstant.BackTerminals, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, new int[] { 20, 10, 20, 0 }, new int[] { 20, 3, 20, 3 }, Color.White, 13, Color.White, 0, DialogSetting.BackToTerminalsLabel, TextAlignment.Center, PaintFlags.UnderlineText, GravityFlags.CenterHorizontal));

                // The back click does the same as in PullAllRoutes: it hides the keyboard, clears
                // the body, stops the current RouteTimer and resets id before redrawing the
                // terminals.
                textView.Click += (bk, eb) =>
                {
                    OnHideKeyBoard(bk, eb);
                    viewBody.RemoveAllViews();
                    viewBody.Orientation = Orientation.Vertical;
                    RouteTimer.Stop(); id = 0;
                    if (CurrentDeparturePickModel.Count >= 1) BindCloestTerminal(viewBody, CurrentDeparturePickModel);

                };
                textView.Background = gw;
                // The GPS service is started only if no earlier screen build has created it.
                if (Gps == null)
                {
                    Gps = new ClassicGPSServices(this, savedInstanceState);
                    Gps.Minutes = 3;
                    Gps.Start(DateTime.Now);
                }
                // TerminalSearchTimer is set to the route interval but kept stopped. A fresh
                // RouteTimer then drives the route ticks.
                TerminalSearchTimer.Interval = DialogSetting.RouteTimerInterval; TerminalSearchTimer.Stop();
                RouteTimer = new Timer();
                RouteTimer.Interval = DialogSetting.RouteTimerInterval;
                RouteTimer.Elapsed += Dispatcher_Tick;
                RouteTimer.Start();

                return true;
            }
            catch(Exception) { return false; }
        }

        /// <summary>
        /// Handles a tap on a route button whose ContentDescription holds a ButtonBookingProvider
        /// as JSON. It fetches available buses for the chosen date, the terminal list and a map
        /// distance summary, then asks the user whether to open the map view or the bus list. All
        /// the work runs inside RunOnUiThread with a progress ring shown.
        /// </summary>
        private void book_Event(object sender, EventArgs e)
        {

            this.RunOnUiThread(async () =>
            {
                // The shared alert flag is reset so that later alerts in this flow are not blocked
                // by one presented earlier.
                UIValidateAlert.IsAlertPresented = false;

                ClassicProgressDialog _Ring = new ClassicProgressDialog(this, new DevelopmentSettingsmsg().Searchingforbuses);
                _Ring.PresentClassicProgressSpriner();

                try
                {
                    DateTime completionDate;

                    TextView buttonCheckoutAppointment = sender as TextView;
                    // The route to book comes from the tapped TextView's ContentDescription. A
                    // missing or malformed description throws, and the outer catch then shows the
                    // "No schedule available" alert.
                    ButtonBookingProvider getRoute = JsonConvert.DeserializeObject<ButtonBookingProvider>(buttonCheckoutAppointment.ContentDescription.ToString());

                    // The date field must parse as a date before any request is made. On failure,
                    // a short toast is shown and the method returns with the progress ring still
                    // shown.
                    if (!DateTime.TryParse(Datepicker.Text, out completionDate)) { Toast.MakeText(this, "Invalid date selected try again.", ToastLength.Short).Show(); return; }

                    // Buses are requested with a GET for the route's departing id, destination id
                    // and the parsed date from the field.
                    var Result = await new ProvideMainBookingDetails(this).GetAllAvailableBusesByPersonDetails(new ApiClientDevelopmentSettingsUrl().PostBusAvailableUrl(getRoute.DepartingId, getRoute.DestinationId, DateTime.Parse(Datepicker.Text)), HttpMethod.Get);
                    var Result2 = await new ProvideMainBookingDetails(this).GPSAdvanceRetriveTerminals(new ApiClientDevelopmentSettingsUrl().TerminalsUrl, HttpMethod.Get, 1);


                    ClassicGoogleMapRespones Data = null; string DepartureQuery = ""; string DestinationQuery = "";
                    try
                    {
                        // The map queries drop the word " Terminal" from the names. Departure
                        // becomes name+state+country. Destination becomes name+country with all
                        // spaces removed, so "Old Town Terminal" gives "Old Town+Nigeria" and then
                        // "OldTown+Nigeria".
                        DepartureQuery = getRoute.DepartingName.Trim().Replace(" Terminal", "") + "+" + getRoute.StateName + "+Nigeria";
                        DestinationQuery = getRoute.DestinationName.Trim().Replace(" Terminal", "") + "+Nigeria";
                        DestinationQuery = DestinationQuery.Replace(" ", "");
                    }
                    catch (Exception) { }

                    // The distance lookup runs even if building the queries failed, in which case
                    // the empty strings are sent.
                    Data = await new ProvideMainBookingDetails(this).GetCurrentPostionFromGoogleApi1(new ApiClientDevelopmentSettingsUrl().GoogleApiMapDistanceMatrixUrlByPlace(DepartureQuery, DestinationQuery));
                    // The summary is kept in the shared UIValidation.RouteSummary only when the
                    // response status equals StatusCode.GoogleMapOk; otherwise the previous
                    // summary stays.
                    if (Data != null && Data.Status.Equals(StatusCode.GoogleMapOk)) UIValidation.RouteSummary = Data;

                    // Both responses must have the expected types, and the terminal list must have
                    // at least one entry. Any other outcome shows the same "No schedule available"
                    // alert as an empty bus list.
                    if (Result != null && Result is BusAvailableModel && Result2 != null && Result2 is ClassicHeadTerminalModel && (Result2 as ClassicHeadTerminalModel).Data.Count >= 1)
                    {
                        BusAvailableModel BusDetails = Result as BusAvailableModel;
                        if (BusDetails.BookingReturn.BusAvailableDetails.Count > 0)
                        {
                            _Ring.DissmissClassicProgressSpriner();

                            // UpcomingTrip stores each name joined directly to its id with no
                            // separator, so state "North" with id 12 gives "North12". If the first
                            // form throws, the state name alone is stored.
                            try { UpcomingTrip.State = getRoute.StateName + getRoute.StateId.ToString(); }
                            catch (Exception)
                            {
                                try { UpcomingTrip.State = getRoute.StateName; }
                                catch (Exception) { }
                            }

                            try { UpcomingTrip.Departure = getRoute.DepartingName + getRoute.DepartingId.ToString(); }
                            catch (Exception) { }

                            try { UpcomingTrip.Destination = getRoute.DestinationName + getRoute.DestinationId.ToString(); }
                            catch (Exception) { }

                            // The date is stored as the field text in its "MMMM dd, yyyy" form,
                            // not as a parsed date.
                            try { UpcomingTrip.Date = Datepicker.Text; }
                            catch (Exception) { }

                            ClassicDoubleAlert ClassicTwo = new ClassicDoubleAlert(this);
                            // The left button is "NO" and the right one is "YES". CancelRight, for
                            // YES, opens the map screen, and CloseLeft, for NO, opens the bus
                            // list.
                            ClassicTwo.Propertices("Notification", "Do you like to view our terminal and destination details", "NO", "YES", null);

                            ClassicTwo.CancelRight += (r, u) =>
                            {
                                ClassicHeadTerminalModel TerminalsRootObject = Result2 as ClassicHeadTerminalModel;
                                global::Android.Content.Intent intent = new global::Android.Content.Intent(this, typeof(BookingMapActivity));
                                // The map screen receives the terminals and bus details as JSON
                                // strings. The summary line and the date extra re-parse the date
                                // field and write it as numeric month/day/year.
                                intent.PutExtra("TerminalsRootObject", JsonConvert.SerializeObject(TerminalsRootObject));
                                intent.PutExtra("RootObject", JsonConvert.SerializeObject(BusDetails));
                                intent.PutExtra("Root", getRoute.StateName + "  " + getRoute.DepartingName + " -> " + getRoute.DestinationName + ",  Date: " + DateTime.Parse(Datepicker.Text).ToString("MM/dd/yyyy"));
                                intent.PutExtra("State", getRoute.StateName); intent.PutExtra("Terminal", getRoute.DepartingName);
                                intent.PutExtra("Destination", getRoute.DestinationName); intent.PutExtra("DateRoute", DateTime.Parse(Datepicker.Text).ToString("MM/dd/yyyy"));
                                // Here the destination id is put as a string.
                                intent.PutExtra("RootDestinationId", getRoute.DestinationId.ToString());
                                StartActivity(intent);
                            };

                            ClassicTwo.CloseLeft += (c, f) =>
                            {
                                global::Android.Content.Intent intent = new global::Android.Content.Intent(this, typeof(BusDisplay));
                                intent.PutExtra("RootObject", JsonConvert.SerializeObject(BusDetails));
                                intent.PutExtra("Root", getRoute.StateName + "  " + getRoute.DepartingName + " -> " + getRoute.DestinationName + ",  Date: " + DateTime.Parse(Datepicker.Text).ToString("MM/dd/yyyy"));
                                // Unlike the map path, the destination id is put with its own type
                                // rather than as a string, so BusDisplay has to read it with that
                                // type.
                                intent.PutExtra("RootDestinationId", getRoute.DestinationId);
                                StartActivity(intent);
                            };
                            ClassicTwo.PresentClassicDoubleAlert();
                        }
                        else
                        {
                            _Ring.DissmissClassicProgressSpriner();
                            ClassicSingleAlert ClassicOne = new ClassicSingleAlert(this);
                            // The same "No schedule available" alert with a Retry button is used
                            // for an empty bus list, a failed response check and any exception in
                            // this flow.
                            ClassicOne.Propertices("No schedule available", "Kindly use the livechat below or call our support desk on 08000000000", "Retry", null);
                            ClassicOne.PresentClassicDoubleAlert();
                        }
                    }
                    else
                    {
                        _Ring.DissmissClassicProgressSpriner();
                        ClassicSingleAlert ClassicOne = new ClassicSingleAlert(this);
                        ClassicOne.Propertices("No schedule available", "Kindly use the livechat below or call our support desk on 08000000000", "Retry", null);
                        ClassicOne.PresentClassicDoubleAlert();
                    }
                    _Ring.DissmissClassicProgressSpriner();
                }
                catch (Exception ex)
                {
                    _Ring.DissmissClassicProgressSpriner();
                    ClassicSingleAlert ClassicOne = new ClassicSingleAlert(this);
                    ClassicOne.Propertices("No schedule available", "Kindly use the livechat below or call our support desk on 08000000000", "Retry", null);
                    ClassicOne.PresentClassicDoubleAlert();
                }
            });
        }

        /// <summary>
        /// Reads a route from the tapped TextView's ContentDescription JSON, stores it in the
        /// shared UIValidation.Data and then starts MapActivity. Any failure, such as a missing
        /// sender or invalid JSON, is swallowed, and no activity is started.
        /// </summary>
        private void Address_Event(object sender, EventArgs e)
        {
            try
            {
                RouteForCurrentBookingLocation Data = JsonConvert.DeserializeObject<RouteForCurrentBookingLocation>((sender as TextView).ContentDescription);
                UIValidation.Data = Data;
                StartActivity(new global::Android.Content.Intent(this, typeof(MapActivity)));
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Builds the "Distance to the Terminal" label with one decimal. For example, 12.34 gives
        /// "12.3 Km,". Below 1.0 the distance is recomputed in kilometres, shown in metres and
        /// labeled " M,". Any error gives an empty string.
        /// </summary>
        private string FormatDistance1(double distance, double lat1, double lon1, double lat2, double lon2)
        {
            try
            {
                string distanceRepresentation = " Km,";
                // In this branch the distance argument is discarded and recomputed from the
                // coordinates, then multiplied by 1000. If that calculation returns 0.45, the
                // label reads "450.0 M,".
                if (distance < 1.0) { distance = Distance(lat1, lon1, lat2, lon2, new ClassicGEOLocationMeasure().Kilometers) * 1000; distanceRepresentation = " M,"; }
                return "Distance to the Terminal: " + string.Format("{0:0.0}{1}", distance, distanceRepresentation);
            }
            catch (Exception ex)
            {
                return "";
            }
        }

        /// <summary>
        /// Counts the buses whose BusVehicleGroupTagID, cast to double, equals VechicleByType. For
        /// example, tags 1, 2 and 1 with 1.0 give 2.0. If the bus list cannot be read, the
        /// exception is swallowed and the count made so far is returned.
        /// </summary>
        private double CountVechicleByType(BusAvailableModel BusDetails, double VechicleByType)
        {
            double Count = 0.0;
            try
            {
                foreach (BusAvailableDetails Bus in BusDetails.BookingReturn.BusAvailableDetails) { if ((double)Bus.BusVehicleGroupTagID == VechicleByType) { Count = Count + 1.0; }; };
            }
            catch (Exception) { }
            return Count;
        }
        /// <summary>
        /// Great-circle distance by the spherical law of cosines. The central angle in degrees is
        /// multiplied by 60 nautical miles per degree and then by 1.1515 to give statute miles.
        /// Unit "K" converts to kilometres and "N" to nautical miles; any other unit returns miles.
        /// </summary>
        private double Distance(double lat1, double lon1, double lat2, double lon2, string unit)
        {
            try
            {
                double theta = lon1 - lon2;
                double dist = Math.Sin(Deg2rad(lat1)) *Math.Sin(Deg2rad(lat2)) + Math.Cos(Deg2rad(lat1))
                    *Math.Cos(Deg2rad(lat2))*Math.Cos(Deg2rad(theta));
                dist = Math.Acos(dist);
                dist = Rad2deg(dist);
                // Worked example: two points on the equator one degree of longitude apart give an
                // angle of 1°. That is 60 × 1.1515 = 69.09 miles, and with unit "K" it becomes
                // about 111.19 km.
                dist = dist * 60* 1.1515;

                if (unit == "K") { dist = dist* 1.609344; }
                else if (unit == "N") { dist = dist* 0.8684; }
                return (dist);
            }
            catch (Exception)
            {
                return 0.0;
            }
        }
        /// <summary>
        /// Converts radians to degrees. Distance uses it to turn the arc-cosine result back into
        /// degrees before scaling to miles.
        /// </summary>
        private double Rad2deg(double rad) {
            return (rad* 180.0/ Math.PI);
        }
        /// <summary>
        /// Converts degrees to radians, because Math.Sin and Math.Cos take radians.
        /// </summary>
        private double Deg2rad(double deg)
        {
            return (deg  *Math.PI /180.0);
        }
    }
 }
