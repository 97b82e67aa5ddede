/*
 * Hosts an online payment page in a full-screen WebView, then looks up the payment's result and
 * shows it as a receipt or as one of several message screens. OnCreate reads the payment URL, the
 * transaction reference and the phone number from the Intent extras and loads the URL. The public
 * On... hooks only set IsOnPayment, which decides whether Back asks for confirmation, or replace
 * the page with a message screen. OnClosePayment swaps the page for a spinner and starts a
 * one-second timer. About 16 seconds later, OnTimedEvent posts LoadStatus to the UI thread, which
 * queries the status endpoint and picks the screen. Every screen builder clears the shared root
 * layout View first, so only the latest screen is ever visible.
 */
using System;

using Android.App;
using Android.Content.PM;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;
using Android.Webkit;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Android.Graphics;
using Android.Graphics.Drawables;
using System.Timers;
using Android.Content;
using Validation.Droid;
using InterfaceCreator.Droid;
using ApiServices.Droid;
using ApiServiceModel.Shared;
using System.Threading;
using DeviceInterface.Droid;
using Validating.Droid;
using System.Net.Http;
using DialogBox.Droid;
using Newtonsoft.Json;
using TordeRio.Shared;
using DialogPicker.Droid;
using TordeRio.Shared.PaymentLinkAids;
using TordeRio.Shared.InterSwitchGatewayAids;

namespace PELVETEC.OnlineBooking.Android
{
    /// <summary>
    /// Portrait is locked. Because the listed configuration changes are declared as handled by the
    /// activity, rotation, keyboard and locale changes do not recreate it, so the loaded page, the
    /// running timer and the current screen survive them.
    /// </summary>
    [Activity(ConfigurationChanges = ConfigChanges.Locale | ConfigChanges.Keyboard | ConfigChanges.KeyboardHidden | ConfigChanges.Navigation | ConfigChanges.Orientation | ConfigChanges.ScreenSize, ScreenOrientation = ScreenOrientation.Portrait, Theme ="@style/Themes_ActionBarResize", Icon = "@drawable/Icon")]
    public class PayStackGateWayActivity : Activity
    {
        /// <summary>
        /// Added to the receipt only inside the IsMaping branch of the receipt builder.
        /// </summary>
        MapView MapView;
        GoogleMap map;
        System.Threading.Timer timer;
        System.Timers.Timer timer1;
        /// <summary>
        /// Kept from OnCreate so the connectivity screen's button can pass it to
        /// ClassicCheckGPSServices.
        /// </summary>
        Bundle savedInstanceState;
        DeviceScreen _DeviceInterface;
        WebView localWebView;
        /// <summary>
        /// True while a payment is treated as in progress. Back then shows a cancel confirmation
        /// instead of leaving for OptionMenu. The hooks below and the receipt builder set and clear
        /// it.
        /// </summary>
        public bool IsOnPayment = false;
        /// <summary>
        /// One-way latch. Once OnClosePayment has set it, later calls to that hook do nothing for
        /// the life of this instance.
        /// </summary>
        bool EnterBackground = false;
        System.Timers.Timer Secondt;
        bool IsStartTimer = false;
        bool IsRunningPaymentStatus = false;
        DateTime currntTime;
        /// <summary>
        /// Deadline that OnTimedEvent compares against DateTime.Now. OnRedirectToPayment sets it to
        /// 16 seconds after the call.
        /// </summary>
        DateTime WaitTime;

        public override void OnLowMemory()
        {
            base.OnLowMemory();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();



        }

        /// <summary>
        /// Read from the extras and sent with the phone number to the status endpoint. LoadStatus
        /// refuses to query unless both are non-blank.
        /// </summary>
        string PayStatckTransactionRef { get; set; }

        ClassisPostBookingModel PostBookingModel { get; set; }

        /// <summary>
        /// Root content layout. The web view, the spinner, the message screens and the receipt each
        /// replace its children in turn.
        /// </summary>
        LinearLayout View { get; set; }

        ClassisPostBookingModel PostBooking { get; set; }

        public string PaymentSite { get; set; }
        public string SiteReturnPage { get; set; }
        /// <summary>
        /// Second key for the status query. If it is blank, LoadStatus shows the generic message
        /// instead of querying.
        /// </summary>
        string PayStatckTransactionPhoneNumber { get; set; }
        InterSwitchModel InterSwitch { get; set; }

        /// <summary>
        /// All four extras are required. A missing key sends control to base.OnBackPressed, which
        /// bypasses this class's confirmation override and takes the default back behaviour that
        /// closes the activity.
        /// </summary>
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Stored in the field for later use by AddWifi.
            this.savedInstanceState = savedInstanceState;

            try
            {
                // If the intent carries no extras at all, Intent.Extras is null. The access then
                // throws, and the catch block below takes the same exit as a missing key.
                if(Intent.Extras.ContainsKey("PaymentUrl"))
                {
                    var Name = Intent.Extras.Get("PaymentUrl");
                    // Extras are fetched as Java objects and turned into strings with ToString, so
                    // a non-string extra is accepted in its string form.
                    PaymentSite = Name.ToString();
                }
                else
                {
                    base.OnBackPressed();
                }

                if (Intent.Extras.ContainsKey("SiteReturnPage"))
                {
                    var Name = Intent.Extras.Get("SiteReturnPage");
                    SiteReturnPage = Name.ToString();
                }
                else
                {
                    base.OnBackPressed();
                }

                if (Intent.Extras.ContainsKey("PayStatckTransactionRef"))
                {
                    var Name = Intent.Extras.Get("PayStatckTransactionRef");
                    PayStatckTransactionRef = Name.ToString();
                }
                else
                {
                    base.OnBackPressed();
                }

                if (Intent.Extras.ContainsKey("PayStatckTransactionPhoneNumber"))
                {
                    var Name = Intent.Extras.Get("PayStatckTransactionPhoneNumber");
                    PayStatckTransactionPhoneNumber = Name.ToString();
                }
                else
                {
                    base.OnBackPressed();
                }

                _DeviceInterface = new DeviceScreen(this);

                // Builds the WebView and starts loading PaymentSite. This runs only after all the
                // extras have been read, so the URL is already set.
                CreateObjectInterface();
            }
            catch(Exception d)
            {
                // Any failure while reading the extras or building the page leaves the activity
                // through the default back behaviour.
                base.OnBackPressed();
            }

            
            
        }
        /// <summary>
        /// Creates the single WebView, attaches the custom client, enables scripts and DOM storage,
        /// puts it in the root layout and loads the payment URL. If the URL is blank, the activity
        /// is left instead.
        /// </summary>
        public void CreateObjectInterface()
        {
            try
            {
                localWebView = new WebView(this);
                var layout = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
                layout.Width = ViewGroup.LayoutParams.MatchParent;
                layout.Height = ViewGroup.LayoutParams.MatchParent;
                // SetMargins takes raw pixels, so the 25 top gap is not scaled by screen density.
                layout.SetMargins(0, 25, 0, 0);

                // The client is attached before LoadUrl, so even the first page load goes through
                // it. It receives this activity and the same web view instance.
                localWebView.SetWebViewClient(new PayStackActionWebViewClient(this, localWebView ));

                localWebView.LayoutParameters = layout;
                localWebView.Settings.JavaScriptEnabled = true;
                localWebView.Settings.JavaScriptEnabled = true;
                // DOM storage lets the payment page keep data in localStorage and sessionStorage.
                // Many scripted checkout pages rely on these.
                localWebView.Settings.DomStorageEnabled = true;
                // Lets page scripts call window.open without a user gesture.
                localWebView.Settings.JavaScriptCanOpenWindowsAutomatically = true;
                View = new LinearLayout(this);
                new ViewCreator(this).CreateStandardLinearLayout(View, global::Android.Widget.Orientation.Vertical, 1, -1, -1, new int[4], new int[4], global::Android.Graphics.Color.White, 0);
                // The root layout becomes the content view here. Every later screen is built by
                // clearing and refilling this same layout.
                SetContentView(View);

                // The web view stays the only child until a status or progress screen calls
                // RemoveAllViews on View.
                View.AddView(localWebView);

                // A null, empty or whitespace-only URL is not loaded and the activity is left
                // instead.
                if (!string.IsNullOrEmpty(PaymentSite) && !string.IsNullOrWhiteSpace(PaymentSite))
                {
                    localWebView.LoadUrl(PaymentSite);
                }
                else
                {
                    base.OnBackPressed();
                }
                
            }
            catch (Exception c)
            {
                base.OnBackPressed();
            }
        }

        /// <summary>
        /// Replaces the current page with a caller-built HTML document. Because the encoding
        /// argument is not "base64", the string is passed as plain, non-base64 data.
        /// </summary>
        public void LaodRemitaWebPayment(string CompiledHtml)
        {
            localWebView.LoadData(CompiledHtml, "text/html", null);
        }

        /// <summary>
        /// Same behaviour as LaodRemitaWebPayment: the given HTML string is rendered as text/html
        /// in the same web view.
        /// </summary>
        public void LaodInterSwitchWebPayment(string CompiledHtml)
        {
            localWebView.LoadData(CompiledHtml, "text/html", null);
        }

        /// <summary>
        /// OnPaymentStart, OnPaymentStarting and OnPaymentProccessing only set IsOnPayment, so Back
        /// asks for confirmation from then on. None of them change the screen.
        /// </summary>
        public void OnPaymentStart()
        {
            IsOnPayment = true;
        }

        public void OnPaymentStarting()
        {
            IsOnPayment = true;
        }

        public void OnPaymentProccessing()
        {
            IsOnPayment = true;
        }

        /// <summary>
        /// Clears the flag only. The web view stays as it is, and Back goes straight to OptionMenu.
        /// </summary>
        public void OnPaymentProccessingError()
        {
            IsOnPayment = false;
        }

        /// <summary>
        /// The three error hooks clear the flag and replace the page with the generic Notification
        /// screen. AddMessage does its work through RunOnUiThread, so these hooks may be called
        /// from a non-UI thread.
        /// </summary>
        public void OnReceivedError()
        {
            IsOnPayment = false;
            AddMessage(View);
        }

        public void OnReceivedHttpError()
        {
            IsOnPayment = false;
            AddMessage(View);
        }

        public void OnOnReceivedSslError()
        {
            IsOnPayment = false;
            AddMessage(View);
        }

        /// <summary>
        /// OnAbortPayment, OnPaymentPage and OnPaymentCancel only clear the flag, leaving whatever
        /// screen is shown.
        /// </summary>
        public void OnAbortPayment()
        {
            IsOnPayment = false;
        }

        public void OnPaymentPage()
        {
            IsOnPayment = false;
        }

        /// <summary>
        /// Starts the status wait once per instance. IsOnPayment stays true, so Back during the
        /// wait still asks for confirmation. A repeat call returns at the EnterBackground check;
        /// only the back dialog restarts the wait.
        /// </summary>
        public void OnClosePayment()
        {
            if (!EnterBackground)
            {
                EnterBackground = true;
                IsOnPayment = true;
                OnRedirectToPayment();
            }
        }

        public void OnPaymentCancel()
        {
            IsOnPayment = false;
        }

        /// <summary>
        /// Shows a single-button alert. The static UIValidateAlert flag is reset before the alert
        /// is built, as every alert in this class does.
        /// </summary>
        public void OnInternetConnection()
        {
            UIValidateAlert.IsAlertPresented = false;
            var Picker = new ClassicSingleAlert(this);
            Picker.Propertices("Internet Connection",
                                "An error has occur Please check internet connection", "Ok", null);
            // Closing the alert clears the flag and leaves through base.OnBackPressed, so no
            // confirmation dialog is shown on the way out.
            Picker.CancelRight += delegate
            {
                IsOnPayment = false;
                base.OnBackPressed();
            };

            Picker.PresentClassicDoubleAlert();
        }

        /// <summary>
        /// The Error argument is not read. Only the flag changes, and the current screen stays.
        /// </summary>
        public void OnPaymentError(string Error)
        {
            IsOnPayment = false;
        }

        /// <summary>
        /// The argument is not read. Clearing the flag means the next Back goes straight to
        /// OptionMenu.
        /// </summary>
        public void OnCompeleted(string Error)
        {
            IsOnPayment = false;
        }

        /// <summary>
        /// Keeps the flag set, so Back still asks for confirmation until the receipt or an error
        /// screen clears it.
        /// </summary>
        public void OnSuccessfullPayment()
        {
            IsOnPayment = true;
        }

        /// <summary>
        /// Starts the status wait. It hides the page, shows the spinner, sets a 16-second deadline
        /// and starts a one-second polling timer. It is called from OnClosePayment and again from
        /// the back dialog.
        /// </summary>
        public void OnRedirectToPayment()
        {
            try
            {
                if (localWebView != null)
                {
                    // AddProgressBar's RemoveAllViews detaches the web view from the layout right
                    // after this. The localWebView field still holds it.
                    localWebView.Visibility = ViewStates.Invisible;
                }

                // The second argument is accepted by AddProgressBar but does not affect the
                // spinner or its text.
                AddProgressBar(View, 4);

                // Example: if this runs at t=0, ticks arrive near t=1 s, 2 s and so on. The first
                // tick with DateTime.Now at or past t=16 s triggers LoadStatus, so the check
                // happens on about the 16th or 17th tick.
                WaitTime = DateTime.Now.AddSeconds(16);
                // Each call makes a new Timers.Timer. The OnBackPressed "No" path calls this again,
                // so any previous timer1 is stopped before it is replaced.
                if (timer1 != null)
                {
                    timer1.Elapsed -= OnTimedEvent;
                    timer1.Stop();
                }
                timer1 = new System.Timers.Timer();
                timer1.Interval = 1000;
                timer1.Elapsed += OnTimedEvent;
                // Setting Enabled starts the timer. AutoReset stays at its default of true, so
                // Elapsed keeps firing every second until OnTimedEvent turns it off.
                timer1.Enabled = true;
                
            }
            catch(Exception h)
            {
                
            }
        }

        private void UpdateView()
        {
            
            
        }

        /// <summary>
        /// Runs on a thread-pool thread, because System.Timers.Timer raises Elapsed there. Ticks
        /// before the deadline do nothing. The first tick at or after it stops the timer and hands
        /// LoadStatus to the UI thread.
        /// </summary>
        private void OnTimedEvent(System.Object sender, ElapsedEventArgs e)
        {
            try
            {
                if (DateTime.Now >= WaitTime)
                {
                    
                    // The timer is stopped before LoadStatus is posted, so later ticks do not
                    // queue more status lookups for the same wait.
                    timer1.Enabled = false;
                    timer1.Stop();
                    
                    // LoadStatus touches views and starts awaits whose continuations must come
                    // back to the UI thread, so it has to start there.
                    RunOnUiThread(() => {
                        LoadStatus();
                    });


                    
                }
            }
            catch(Exception t)
            {
                
            }
        }

        /// <summary>
        /// Queries the payment result and picks the screen. A blank reference or phone number, a
        /// thrown exception, or an error code 10 or 20 gives the generic Notification screen. Code
        /// 15 gives the connectivity screen. A model with at least one Details entry gives the
        /// receipt. Any other reply gives the alternate Notification layout.
        /// </summary>
        async void LoadStatus()
        {
            try
            {

                if (!string.IsNullOrEmpty(PayStatckTransactionRef) && !string.IsNullOrWhiteSpace(PayStatckTransactionRef))
                {
                    if (!string.IsNullOrEmpty(PayStatckTransactionPhoneNumber) && !string.IsNullOrWhiteSpace(PayStatckTransactionPhoneNumber))
                    {
                        // Awaited before the status query, so the status query never starts until
                        // this call finishes. Its result is discarded here.
                        await new ProvideMainBookingDetails(this).GPSAdvanceRetriveTerminals(new ApiClientDevelopmentSettingsUrl().TerminalsUrl, HttpMethod.Get, 1);

                        // The status call returns a plain object: either a
                        // RootClassicPaymentStatusModel or an int code. The branches below test
                        // its runtime type.
                        object getOutput = await new ProvideMainBookingDetails(this).GetCurrentOnlinePayStackPaymentStatus(new ApiClientDevelopmentSettingsUrl().CurrentOnlinePaymentStatusUrl,
                                                PayStatckTransactionRef, PayStatckTransactionPhoneNumber, HttpMethod.Post);

                        // A model whose data or Details is null throws here, and the catch shows
                        // the generic message. A model with an empty Details list falls to the
                        // final else.
                        if (getOutput is RootClassicPaymentStatusModel && (getOutput as RootClassicPaymentStatusModel).data.Details.Count > 0)
                        {
                            // The receipt builder touches views without RunOnUiThread. This line
                            // runs on the continuation of awaits started on the UI thread, and
                            // under the Android synchronization context those continuations resume
                            // on that thread.
                            AddMessage(View, getOutput as RootClassicPaymentStatusModel);
                        }
                        else if (getOutput is int)
                        {
                            string Error = getOutput.ToString();
                            // The int is turned into a string and parsed back, so the three checks
                            // compare the original value. Any int other than 10, 15 or 20 matches
                            // no branch: the spinner stays on screen and IsOnPayment keeps its
                            // value.
                            if (int.Parse(Error) == 20)
                            {
                                IsOnPayment = false;
                                AddMessage(View);
                            }
                            if (int.Parse(Error) == 15)
                            {
                                IsOnPayment = false;
                                // Example: a reply of 15 clears the flag and shows the
                                // connectivity screen instead of the Notification screen.
                                AddWifi(View);
                            }
                            if (int.Parse(Error) == 10)
                            {
                                IsOnPayment = false;
                                AddMessage(View);
                            }
                        }
                        else
                        {
                            IsOnPayment = false;
                            // Reached for a model with no Details entries or a reply of any other
                            // type. It uses the alternate Notification layout.
                            AddMessage(View, 1);
                        }
                    }
                    else
                    {
                        IsOnPayment = false;
                        AddMessage(View);
                    }
                
                }
                else
                {
                    IsOnPayment = false;
                    AddMessage(View);
                }
            }
            catch (Exception s)
            {
                IsOnPayment = false;
                AddMessage(View);
            }
        }

        
        

        

        /// <summary>
        /// Replaces the root content with a connectivity screen: an icon slot, a title, an
        /// explanation and a button. All view work is posted with RunOnUiThread, so this method can
        /// be called from any thread.
        /// </summary>
        private void AddWifi(LinearLayout _LinearLayout)
        {
            try
            {
                RunOnUiThread(() =>
                {
                    _LinearLayout.RemoveAllViews();
                    _LinearLayout.Orientation = global::Android.Widget.Orientation.Vertical;
                    _LinearLayout.BaselineAligned = false;
                    _LinearLayout.SetGravity(GravityFlags.Center);

                    // 60 by 60 is passed to ClassicGlobalLayout, and the returned width and height
                    // size the icon below.
                    int[] CheckIconWidthLength = new ClassicGlobalLayout().GlobalLayout(this, 60, 60);
                    int[] CheckIconMargin = new ClassicGlobalLayout().GlobalDirectMarginPx(this, new int[] { 20, 20, 20, 5 });
                    int[] CheckIconPadding = new ClassicGlobalLayout().GlobalDirectMarginPx(this, new int[] { 0, 0, 0, 0 });



                    ImageView CheckIconImageView;
                    LinearLayout.LayoutParams CheckIconLayout;


                    CheckIconImageView = new ImageView(this);
                    CheckIconLayout = new LinearLayout.LayoutParams(CheckIconWidthLength[0], CheckIconWidthLength[1]);
                    CheckIconLayout.SetMargins(CheckIconMargin[0], CheckIconMargin[1], CheckIconMargin[2], CheckIconMargin[3]);
                    CheckIconLayout.Width = CheckIconWidthLength[0];
                    CheckIconLayout.Height = CheckIconWidthLength[1];
                    CheckIconImageView.LayoutParameters = CheckIconLayout;
                    CheckIconImageView.Id = 1151;
                    CheckIconImageView.SetBackgroundColor(global::Android.Graphics.Color.White);
                    CheckIconImageView.SetPadding(CheckIconPadding[0], CheckIconPadding[1], CheckIconPadding[2], CheckIconPadding[3]);
                    CheckIconImageView.SetImageResource(Resource.Drawable.reconnect);
                    // Invisible still reserves the icon's 60 by 60 slot, so the title keeps the
                    // same vertical position as if the icon were shown.
                    CheckIconImageView.Visibility = ViewStates.Invisible;

                    _LinearLayout.AddView(CheckIconImageView);

                    _LinearLayout.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this), 3, -1, -2, new int[4],
                        new int[] { 20, 15, 20, 5 }, Color.Black, 24, Color.Transparent, 0, "Internet Connection",
                         TextAlignment.Center, PaintFlags.LinearText, GravityFlags.Center));

                    _LinearLayout.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this), 3, -1, -2, new int[4],
                        new int[] { 20, 10, 20, 28 }, Color.Gray, 14, Color.Transparent, 0, "Please click the button below and check your internet connection.",
                         TextAlignment.Center, PaintFlags.LinearText, GravityFlags.Center));

                    GradientDrawable UnapprovedBackground = new GradientDrawable();
                    UnapprovedBackground.SetColor((int)Color.White);
                    UnapprovedBackground.SetStroke(1, Color.LightGray);
                    UnapprovedBackground = new GradientDrawable();
                    UnapprovedBackground.SetColor((int)Color.LightGray);
                    UnapprovedBackground.SetStroke(1, Color.Gray);
                    UnapprovedBackground.SetCornerRadius(3);
                    UnapprovedBackground.SetShape(ShapeType.Rectangle);
                    Button NextButton = new Button(this);

                    _LinearLayout.AddView(new ButtonCreator(this).CreateSubStandardButton(NextButton, 9, -2, -2, new int[] { 20, 40, 20, 40 }, new int[] { 20, 9, 20, 9 }, "Check Internet Connection", 15, Color.Black, Color.Blue, 0));
                    // Assigned after the helper has built and added the button, so this
                    // light-gray, rounded, gray-stroked drawable is the background that is finally
                    // shown.
                    NextButton.Background = UnapprovedBackground;
                    NextButton.Click += delegate(object r, EventArgs t)
                    {
                        // Opens the screen that ClassicCheckGPSServices returns, then leaves this
                        // activity through the default back behaviour without the payment
                        // confirmation.
                        this.StartActivity(new ClassicCheckGPSServices(this, savedInstanceState).showWifiScreenSafe());
                        base.OnBackPressed();
                    };

                });

            }
            catch(Exception c)
            {
            }
        }

        /// <summary>
        /// Generic Notification screen with a Try again button. It is used for blank keys, error
        /// codes 10 and 20, exceptions and the web-view error hooks. All view work runs through
        /// RunOnUiThread.
        /// </summary>
        private void AddMessage(LinearLayout _LinearLayout)
        {
            try
            {
                RunOnUiThread(() =>
                {
                    _LinearLayout.RemoveAllViews();
                    _LinearLayout.Orientation = global::Android.Widget.Orientation.Vertical;
                    _LinearLayout.BaselineAligned = false;
                    _LinearLayout.SetGravity(GravityFlags.Center);

                    int[] CheckIconWidthLength = new ClassicGlobalLayout().GlobalLayout(this, 60, 60);
                    // Only element 1 of this array is used, as the title's top margin, placing the
                    // text about 50 units below the top.
                    int[] CheckIconMargin = new ClassicGlobalLayout().GlobalDirectMarginPx(this, new int[] { 20, 50, 20, 5 });
                    int[] CheckIconPadding = new ClassicGlobalLayout().GlobalDirectMarginPx(this, new int[] { 0, 0, 0, 0 });


                    _LinearLayout.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this), 3, -1, -2, new int[] { 0, CheckIconMargin[1], 0, 0 },
                        new int[] { 20, 15, 20, 5 }, Color.Black, 24, Color.Transparent, 0, "Notification",
                         TextAlignment.Center, PaintFlags.LinearText, GravityFlags.Center));

                    _LinearLayout.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this), 3, -1, -2, new int[4],
                        new int[] { 20, 10, 20, 28 }, Color.Gray, 14, Color.Transparent, 0, "Change your search option " +
                        "For Assistance: Kindly use the livechat below or call our support desk on 08000000000.",
                         TextAlignment.Center, PaintFlags.LinearText, GravityFlags.Center));

                    GradientDrawable UnapprovedBackground = new GradientDrawable();
                    UnapprovedBackground.SetColor((int)Color.White);
                    UnapprovedBackground.SetStroke(1, Color.LightGray);
                    UnapprovedBackground = new GradientDrawable();
                    UnapprovedBackground.SetColor((int)Color.LightGray);
                    UnapprovedBackground.SetStroke(1, Color.Gray);
                    UnapprovedBackground.SetCornerRadius(3);
                    UnapprovedBackground.SetShape(ShapeType.Rectangle);
                    Button NextButton = new Button(this);

                    _LinearLayout.AddView(new ButtonCreator(this).CreateSubStandardButton(NextButton, 9, -2, -2, new int[] { 20, 40, 20, 40 }, new int[] { 20, 9, 20, 9 }, "Try again", 15, Color.Black, Color.Blue, 0));
                    NextButton.Background = UnapprovedBackground;
                    // Routes by the stored user profile. An array longer than 4 entries opens
                    // OptionMenu; a shorter or null array, or an exception while reading it, opens
                    // Booking. For example, length 5 opens OptionMenu and length 4 opens Booking.
                    NextButton.Click += delegate (object s, EventArgs e)
                    {

                        try
                        {

                            string[] DownLoadedLogin = new UIValidation().RetriveUserProfile();
                            if (DownLoadedLogin != null)
                            {
                                if (DownLoadedLogin.Length > 4)
                                {
                                    // The static alert flag is reset only on the OptionMenu path,
                                    // matching the other places that lead to that menu.
                                    UIValidateAlert.IsAlertPresented = false;
                                    var howGunIntent = new global::Android.Content.Intent(this, typeof(OptionMenu));
                                    // This activity is not finished here. The new activity is
                                    // started on top through this class's StartActivity override,
                                    // which adds the slide transition.
                                    StartActivity(howGunIntent);
                                }
                                else
                                {
                                    var howGunIntent = new global::Android.Content.Intent(this, typeof(Booking));
                                    StartActivity(howGunIntent);
                                }
                            }
                            else
                            {
                                var howGunIntent = new global::Android.Content.Intent(this, typeof(Booking));
                                StartActivity(howGunIntent);
                            }
                        }
                        catch (Exception b)
                        {
                            var howGunIntent = new global::Android.Content.Intent(this, typeof(Booking));
                            StartActivity(howGunIntent);
                        }
                    };

                });

            }
            catch(Exception c)
            {
            }
        }

        /// <summary>
        /// Same Notification screen with a smaller top offset (35 instead of 50) and a smaller
        /// button top margin (26 instead of 40). The int argument is not read; it only selects this
        /// overload. It is used for unexpected status replies and for failures in the receipt
        /// builder.
        /// </summary>
        private void AddMessage(LinearLayout _LinearLayout, int value)
        {
            try
            {
                RunOnUiThread(() =>
                {
                    _LinearLayout.RemoveAllViews();
                    _LinearLayout.Orientation = global::Android.Widget.Orientation.Vertical;
                    _LinearLayout.BaselineAligned = false;
                    _LinearLayout.SetGravity(GravityFlags.Center);

                    int[] CheckIconWidthLength = new ClassicGlobalLayout().GlobalLayout(this, 60, 60);
                    int[] CheckIconMargin = new ClassicGlobalLayout().GlobalDirectMarginPx(this, new int[] { 20, 35, 20, 5 });
                    int[] CheckIconPadding = new ClassicGlobalLayout().GlobalDirectMarginPx(this, new int[] { 0, 0, 0, 0 });


                    _LinearLayout.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this), 3, -1, -2, new int[] { 0, CheckIconMargin[1], 0, 0 },
                        new int[] { 20, 15, 20, 5 }, Color.Black, 24, Color.Transparent, 0, "Notification",
                         TextAlignment.Center, PaintFlags.LinearText, GravityFlags.Center));

                    _LinearLayout.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this), 3, -1, -2, new int[4],
                        new int[] { 20, 10, 20, 28 }, Color.Gray, 14, Color.Transparent, 0, "Change your search option " +
                        "For Assistance: Kindly use the livechat below or call our support desk on 08000000000.",
                         TextAlignment.Center, PaintFlags.LinearText, GravityFlags.Center));

                    GradientDrawable UnapprovedBackground = new GradientDrawable();
                    UnapprovedBackground.SetColor((int)Color.White);
                    UnapprovedBackground.SetStroke(1, Color.LightGray);
                    UnapprovedBackground = new GradientDrawable();
                    UnapprovedBackground.SetColor((int)Color.LightGray);
                    UnapprovedBackground.SetStroke(1, Color.Gray);
                    UnapprovedBackground.SetCornerRadius(3);
                    UnapprovedBackground.SetShape(ShapeType.Rectangle);
                    Button NextButton = new Button(this);

                    _LinearLayout.AddView(new ButtonCreator(this).CreateSubStandardButton(NextButton, 9, -2, -2, new int[] { 20, 26, 20, 40 }, new int[] { 20, 9, 20, 9 }, "Try again", 15, Color.Black, Color.Blue, 0));
                    NextButton.Background = UnapprovedBackground;
                    // Same routing as the other Notification screen: a profile with more than 4
                    // entries leads to OptionMenu, and every other case leads to Booking.
                    NextButton.Click += delegate (object s, EventArgs e)
                    {

                        try
                        {

                            string[] DownLoadedLogin = new UIValidation().RetriveUserProfile();
                            if (DownLoadedLogin != null)
                            {
                                if (DownLoadedLogin.Length > 4)
                                {
                                    UIValidateAlert.IsAlertPresented = false;
                                    var howGunIntent = new global::Android.Content.Intent(this, typeof(OptionMenu));
                                    StartActivity(howGunIntent);
                                }
                                else
                                {
                                    var howGunIntent = new global::Android.Content.Intent(this, typeof(Booking));
                                    StartActivity(howGunIntent);
                                }
                            }
                            else
                            {
                                var howGunIntent = new global::Android.Content.Intent(this, typeof(Booking));
                                StartActivity(howGunIntent);
                            }
                        }
                        catch (Exception b)
                        {
                            var howGunIntent = new global::Android.Content.Intent(this, typeof(Booking));
                            StartActivity(howGunIntent);
                        }
                    };

                });

            }
            catch(Exception c)
            {
            }
        }

        /// <summary>
        /// Builds the receipt: a header with a home button, then a scrollable column with a status
        /// banner, the vehicle line and image, passenger details, trip details and amounts, all
        /// read from Details[0]. A success code also stores the trip as upcoming. Any exception
        /// switches to the alternate Notification screen.
        /// </summary>
        async void AddMessage(LinearLayout LinearLayout, RootClassicPaymentStatusModel PaymentStatus)
        {
            try
            {
                // Runs without RunOnUiThread, so it must be called on the UI thread, as LoadStatus
                // does.
                LinearLayout.RemoveAllViews();
                LinearLayout.Orientation = global::Android.Widget.Orientation.Vertical;
                LinearLayout.BaselineAligned = false;
                LinearLayout.SetGravity(GravityFlags.Left);

                int[] CheckIconWidthLength = new ClassicGlobalLayout().GlobalLayout(this, 60, 60);
                int[] CheckIconMargin = new ClassicGlobalLayout().GlobalDirectMarginPx(this, new int[] { 20, 50, 20, 5 });
                int[] CheckIconPadding = new ClassicGlobalLayout().GlobalDirectMarginPx(this, new int[] { 0, 0, 0, 0 });
                bool IsMaping = false;

                //Logo-padding

                int[] mainPading = new ClassicGlobalLayout().GlobalLayout(this, 100, 150);
                LinearLayout.LayoutParams innerMenuLayoutPadding = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, mainPading[1]);

                LinearLayout DirectMenuLayout = new LinearLayout(this);
                new ViewCreator(this).CreateStandardLinearLayout(DirectMenuLayout, global::Android.Widget.Orientation.Vertical, 1, -1, -2, new int[4],

                        new int[] { 0, 22, 0, 0 }, Color.ParseColor("#0437b0"), 0);


                LinearLayout.AddView(DirectMenuLayout);

                //Logo-Layout

                LinearLayout HeaderLayout = new LinearLayout(this);

                DirectMenuLayout.AddView((new ViewCreator(this)).CreateStandardLinearLayout(HeaderLayout, global::Android.Widget.Orientation.Horizontal, 1, -1, -2, new int[4],
                        new int[] { 0, 15, 0, 15 }, Color.ParseColor("#0437b0"), 0));
                HeaderLayout.SetBackgroundResource(Resource.Drawable.ISmartBusBackground);

                
                ImageButton BackButtonLeft = new ImageButton(this);
                HeaderLayout.AddView(new ButtonCreator(this).CreateSubStandardImageButtonV1(BackButtonLeft, 2, -2, -2, new int[4],
                       new int[] { 20, 8, 20, 8 }, "", 1, Color.Transparent, Color.Transparent, 0, Resource.Drawable.HomeMenuButton));
                HeaderLayout.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this), 3, -1, -2, new int[4],
                        new int[] { 10, 8, 10, 8 }, Color.White, 20, Color.Transparent, 0, "Transaction Status",
                         TextAlignment.Center, PaintFlags.AntiAlias, GravityFlags.Left));

                // The home button goes to UpcomingTripsActivity. The explicit exit transition and
                // the enter transition added by the StartActivity override use the same animation
                // pair.
                BackButtonLeft.Click += delegate(object sender, EventArgs e2)
                {
                    OverridePendingTransitionExit();
                    StartActivity(typeof(UpcomingTripsActivity));
                };

                ScrollView MainscrollView = new ScrollView(this);

                innerMenuLayoutPadding = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
                innerMenuLayoutPadding.Height = ViewGroup.LayoutParams.MatchParent;
                innerMenuLayoutPadding.Width = ViewGroup.LayoutParams.MatchParent;
                innerMenuLayoutPadding.SetMargins(0, 0, 0, 0);

                // The scroll view fills the rest of the root layout below the header, so long
                // receipts scroll while the header stays fixed.
                MainscrollView.LayoutParameters = innerMenuLayoutPadding;
                MainscrollView.Id = 4;
                MainscrollView.SetBackgroundColor(Color.Transparent);
                MainscrollView.ScrollBy(0, 0);
                MainscrollView.ScrollTo(0, 0);
                MainscrollView.ScrollBarStyle = ScrollbarStyles.InsideOverlay;
                LinearLayout.AddView((MainscrollView));

                LinearLayout LinearLayoutMain = new LinearLayout(this);

                LinearLayoutMain.BaselineAligned = (false);
                LinearLayoutMain.SetGravity(GravityFlags.Left);
                MainscrollView.AddView((new ViewCreator(this)).CreateStandardLinearLayout(LinearLayoutMain, global::Android.Widget.Orientation.Vertical, 122, 
                    -1, -2, new int[4], new int[4], Color.Transparent, 0));
                LinearLayout innerMapLinear = new LinearLayout(this);
                if (IsMaping)
                {

                    innerMapLinear.BaselineAligned = (false);
                    innerMapLinear.SetGravity(GravityFlags.Left);

                    LinearLayoutMain.AddView(new ViewCreator(this).CreateStandardLinearLayout(innerMapLinear, global::Android.Widget.Orientation.Vertical, 12278, 
                        -1, -2, new int[4], new int[4], Color.Transparent, 0));

                    innerMapLinear.AddView(MapView);

                
                }
                

                if (true)
                {
                    string HeaderMessage = "";
                    Color ThemeColor = Color.Green;
                    // Both StatusCode.Success and StatusCode.Success00 count as success. Any other
                    // response code gives the red "Incomplete Transaction" banner and skips saving
                    // the trip.
                    if(PaymentStatus.data.Details[0].OrderDetails.responsecode == StatusCode.Success ||
                        PaymentStatus.data.Details[0].OrderDetails.responsecode == StatusCode.Success00)
                    {
                        ThemeColor = Color.DarkGreen;
                        HeaderMessage = "Transaction  Successful";

                        String[] UpcomingTripsArray = new string[10];

                        // The trip summary comes from the static UpcomingTrip fields, not from the
                        // payment reply. Each clean-up below has its own catch, so a null field
                        // keeps its raw value instead of stopping the rest.
                        var LoadState = UpcomingTrip.State;
                        var LoadDeparture = UpcomingTrip.Departure;
                        var LoadDestination = UpcomingTrip.Destination;

                        try
                        {
                            // Example: "Lagos State" becomes "lagos state" after ToLower and Trim,
                            // then "lagos  state" once "state" is replaced by " state".
                            LoadState = UpcomingTrip.State.ToLower().Trim().Replace("state".ToLower(), " state");
                        }
                        catch (Exception)
                        {
                        }

                        try
                        {
                            // Example: "Main Terminal" becomes "main terminal", then "main   "
                            // once "terminal" is replaced by two spaces. The trailing spaces are
                            // kept because Trim runs before the replace.
                            LoadDeparture = UpcomingTrip.Departure.ToLower().Trim().Replace("Terminal".ToLower(), "  ");
                        }
                        catch(Exception e3)
                        {

                        }

                        try
                        {
                            LoadDestination = UpcomingTrip.Destination.ToLower().Trim().Replace("Terminal".ToLower(), "  ");
                        }
                        catch (Exception e4)
                        {

                        }

                        UpcomingTripsArray[0] = LoadState;
                        UpcomingTripsArray[1] = LoadDeparture ;
                        UpcomingTripsArray[2] = LoadDestination;
                        // The booking timestamp uses the current culture's default date-time
                        // format.
                        UpcomingTripsArray[3] = DateTime.Now.ToString();
                        UpcomingTripsArray[4] = UpcomingTrip.Date;
                        UpcomingTripsArray[5] = "Pending";
                        // This parse has no local catch. An unparsable time goes to the outer
                        // catch, and the trip is not saved.
                        UpcomingTripsArray[6] = DateTime.Parse(UpcomingTrip.Time).ToString("hh:mm tt");

                        UpcomingTrip.IsUpcoming = true;

                        

                        // The array has 10 slots but only 0 to 6 are filled, so slots 7 to 9 are
                        // saved as null. Because the save happens before the rest of the receipt
                        // is built, a later exception leaves the trip saved while the screen
                        // switches to the error message.
                        new UIValidation().SaveUpcomingTrip(this, UpcomingTripsArray);
                    }
                    else
                    {
                        ThemeColor = Color.Red;
                        HeaderMessage = "Incomplete Transaction";
                    }

                    innerMapLinear = new LinearLayout(this);

                    innerMapLinear.BaselineAligned = (false);
                    innerMapLinear.SetGravity(GravityFlags.Left);

                    LinearLayoutMain.AddView((new ViewCreator(this)).CreateStandardLinearLayout(innerMapLinear, global::Android.Widget.Orientation.Vertical, 123, 
                        -1, -2, new int[4], new int[4], ThemeColor, 0));

      
                    innerMapLinear.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this), 3, -1, -2, new int[]
                        { 0, 0, 0, 0 },
                         new int[]
                        { 20, 5, 20, 5 }, Color.White, 13, Color.Transparent, 0, HeaderMessage,
                         TextAlignment.Center, PaintFlags.AntiAlias, GravityFlags.Center));
                }

                
                innerMapLinear = new LinearLayout(this);
                innerMapLinear.BaselineAligned = (false);
                innerMapLinear.SetGravity(GravityFlags.Left);

                LinearLayoutMain.AddView((new ViewCreator(this)).CreateStandardLinearLayout(innerMapLinear, global::Android.Widget.Orientation.Vertical,
                    124, -1, -2, new int[4], new int[4], Color.LightGray, 0));

                // Details[0] is known to exist, because LoadStatus calls this only when
                // Details.Count is above zero.
                innerMapLinear.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this), 3, -1, -2, new int[4],
                        new int[] { 20, 5, 20, 5 }, Color.Black, 13, Color.Transparent, 0, "Vehicle : " + PaymentStatus.data.Details[0].VehicleNo,
                         TextAlignment.Center, PaintFlags.LinearText, GravityFlags.Center));

                innerMapLinear = new LinearLayout(this);
                innerMapLinear.BaselineAligned = (false);
                innerMapLinear.SetGravity(GravityFlags.Center);

                LinearLayoutMain.AddView((new ViewCreator(this)).CreateStandardLinearLayout(innerMapLinear, global::Android.Widget.Orientation.Vertical,
                    125, -1, -2, new int[4], new int[4], Color.White, 0));

                // The image resource is chosen by comparing the route's bus group tag with each
                // BusGrouping value. If none matches, ImageDr stays 0.
                int ImageDr = 0;
                if (UIValidation.RouteVehicleType.BusVehicleGroupTagID == new BusGrouping().HaiceBsus)
                {
                    ImageDr = Resource.Drawable.haice;
                }
                if (UIValidation.RouteVehicleType.BusVehicleGroupTagID == new BusGrouping().sienna)
                {
                    ImageDr = Resource.Drawable.siennabus;
                }
                if (UIValidation.RouteVehicleType.BusVehicleGroupTagID == new BusGrouping().Luxury)
                {
                    ImageDr = Resource.Drawable.BigBusLuxury;
                }
                if (UIValidation.RouteVehicleType.BusVehicleGroupTagID == new BusGrouping().SprinterBus)
                {
                    ImageDr = Resource.Drawable.Sprinter;
                }

                int[] CheckIconWidthLengthv = new ClassicGlobalLayout().GlobalDirectWidthAndHeightV1(this, 100, 100);
                int[] CheckIconPaddingv = new ClassicGlobalLayout().GlobalDirectMarginPx(this, new int[] { 0, 0, 0, 0 });
                int[] CheckIconMarginv = new ClassicGlobalLayout().GlobalDirectMarginPx(this, new int[] { 10, 5, 10, 5 });


                ImageView Image;
                LinearLayout.LayoutParams CheckIconLayoutv;


                Image = new ImageView(this);
                CheckIconLayoutv = new LinearLayout.LayoutParams(400, 400);
                CheckIconLayoutv.SetMargins(CheckIconMarginv[0], CheckIconMarginv[1], CheckIconMarginv[2], CheckIconMarginv[3]);
                // The 400 by 400 set in the constructor is replaced by the width and height from
                // GlobalDirectWidthAndHeightV1 for 100 by 100.
                CheckIconLayoutv.Width = CheckIconWidthLengthv[0];
                CheckIconLayoutv.Height = CheckIconWidthLengthv[1];
                Image.LayoutParameters = CheckIconLayoutv;
                Image.Id = 221;
                Image.SetPadding(CheckIconPaddingv[0], CheckIconPaddingv[1], CheckIconPaddingv[2], CheckIconPaddingv[3]);
                Image.SetImageResource(ImageDr);
                innerMapLinear.AddView(Image);

                innerMapLinear = new LinearLayout(this);
                innerMapLinear.BaselineAligned = (false);
                innerMapLinear.SetGravity(GravityFlags.Left);
                LinearLayoutMain.AddView((new ViewCreator(this)).CreateStandardLinearLayout(innerMapLinear, global::Android.Widget.Orientation.Vertical, 895603,
               -1, -2, new int[4], new int[4], Color.Transparent, 0));
                
                // Alternate rows use this light gray as their background and the others use
                // transparent, which gives the striped look.
                Color textColor = Color.ParseColor("#efefef");
                innerMapLinear.AddView(new DisplayCreator(this).SetSubStandardTextView(new
                  TextView(this), 111, -1, -2, new int[4],
                       new int[] { 10, 5, 10, 5 }, Color.Blue, 13, Color.Transparent, 0, "Main Passenger",
                        TextAlignment.Center, PaintFlags.AntiAlias, GravityFlags.Left));


                innerMapLinear = new LinearLayout(this);
                innerMapLinear.BaselineAligned = (false);
                innerMapLinear.SetGravity(GravityFlags.Left);

                LinearLayoutMain.AddView((new ViewCreator(this)).CreateStandardLinearLayout(innerMapLinear, global::Android.Widget.Orientation.Vertical,
                    451, -1, -2, new int[4], new int[4], Color.Transparent, 0));


                innerMapLinear.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this), 24512, -1, -2, new int[4],
                        new int[] { 10, 5, 10, 5 }, Color.Black, 12, textColor, 0, "Name : " + PaymentStatus.data.Details[0].OrderDetails.ordername,
                         TextAlignment.Center, PaintFlags.AntiAlias, GravityFlags.Left));


                innerMapLinear.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this), 20012, -1, -2, new int[4],
                        new int[] { 10, 5, 10, 5 }, Color.Black, 12, Color.Transparent, 0, "Email Address : " +
                        PaymentStatus.data.Details[0].OrderDetails.orderemail,
                         TextAlignment.Center, PaintFlags.AntiAlias, GravityFlags.Left));




                innerMapLinear.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this), 2912, -1, -2, new int[4],
                        new int[] { 10, 5, 10, 5 }, Color.Black, 12, textColor, 0, "Phone No : " +
                        PaymentStatus.data.Details[0].OrderDetails.phonenumber,
                         TextAlignment.Center, PaintFlags.AntiAlias, GravityFlags.Left));
                innerMapLinear.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this), 2912, -1, -2, new int[4],
                        new int[] { 10, 5, 10, 5 }, Color.Black, 12, Color.Transparent, 0, "Transaction Ref : " +
                        PaymentStatus.data.Details[0].OrderDetails.ordernumber,
                         TextAlignment.Center, PaintFlags.AntiAlias, GravityFlags.Left));

                // Parsed with the current culture and shown as full month name, two-digit day and
                // four-digit year. A value that does not parse sends the whole screen to the error
                // message.
                innerMapLinear.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this), 2912, -1, -2, new int[4],
                        new int[] { 10, 5, 10, 5 }, Color.Black, 12, textColor, 0, "Date Booked : " +
                        DateTime.Parse(PaymentStatus.data.Details[0].OrderDetails.orderticketdate)
                        .ToString("MMMM dd, yyyy"),
                         TextAlignment.Center, PaintFlags.AntiAlias, GravityFlags.Left));

                //BookingInformation

                innerMapLinear = new LinearLayout(this);
                innerMapLinear.BaselineAligned = (false);
                innerMapLinear.SetGravity(GravityFlags.Left);

                LinearLayoutMain.AddView((new ViewCreator(this)).CreateStandardLinearLayout(innerMapLinear, global::Android.Widget.Orientation.Vertical,
                    11235, -1, -2, new int[4], new int[4], Color.Transparent, 0));

                

                innerMapLinear.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this), 6711, -1, -2, new int[]
                    { 0, 8, 0, 8 }, new int[]
                        { 10, 5, 10, 5 }, Color.Blue, 13, Color.Transparent, 0, "Trip Details",
                         TextAlignment.Center, PaintFlags.AntiAlias, GravityFlags.Left));


                innerMapLinear = new LinearLayout(this);
                innerMapLinear.BaselineAligned = (false);
                innerMapLinear.SetGravity(GravityFlags.Left);

                LinearLayoutMain.AddView((new ViewCreator(this)).CreateStandardLinearLayout(innerMapLinear, global::Android.Widget.Orientation.Vertical,
                   117, -1, -2, new int[4], new int[4], Color.Transparent, 0));

                innerMapLinear.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this), 111, -1, -2, new int[4],
                        new int[] { 10, 5, 10, 5 }, Color.Black, 12, textColor, 0, "Terminal & Destination : " + PaymentStatus.data.Details[0].Loading_Office +
                        " -> " + PaymentStatus.data.Details[0].Destination,
                         TextAlignment.Center, PaintFlags.AntiAlias, GravityFlags.Left));

                innerMapLinear = new LinearLayout(this);
                innerMapLinear.BaselineAligned = (false);
                innerMapLinear.SetGravity(GravityFlags.Left);

                LinearLayoutMain.AddView((new ViewCreator(this)).CreateStandardLinearLayout(innerMapLinear, global::Android.Widget.Orientation.Vertical,
                    119, -1, -2, new int[4], new int[4], Color.Transparent, 0));

                innerMapLinear.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this), 1199, -1, -2, new int[4],
                        new int[] { 10, 5, 10, 5 }, Color.Black, 12, Color.Transparent, 0, "Trip No : " + PaymentStatus.data.Details[0]
                        .TripNo,
                         TextAlignment.Center, PaintFlags.AntiAlias, GravityFlags.Left));
                innerMapLinear = new LinearLayout(this);
                innerMapLinear.BaselineAligned = (false);
                innerMapLinear.SetGravity(GravityFlags.Left);

                LinearLayoutMain.AddView((new ViewCreator(this)).CreateStandardLinearLayout(innerMapLinear, global::Android.Widget.Orientation.Vertical,
                    118, -1, -2, new int[4], new int[4], Color.Transparent, 0));

                // Formatting uses invariant culture, so month names and AM/PM are in English on
                // any device. The parse before it still uses the current culture.
                innerMapLinear.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this), 111, -1, -2, new int[4],
                        new int[] { 10, 5, 10, 5 }, Color.Black, 12, textColor, 0, "Departure Date & Time: " +
                        DateTime.Parse(PaymentStatus.data.Details[0].Departure_Time).ToString("MMMM dd, yyyy hh:mm tt",
                            System.Globalization.DateTimeFormatInfo.InvariantInfo),
                         TextAlignment.Center, PaintFlags.AntiAlias, GravityFlags.Left));

                innerMapLinear = new LinearLayout(this);
                innerMapLinear.BaselineAligned = (false);
                innerMapLinear.SetGravity(GravityFlags.Left);

                LinearLayoutMain.AddView((new ViewCreator(this)).CreateStandardLinearLayout(innerMapLinear, global::Android.Widget.Orientation.Vertical,
                    789, -1, -2, new int[4], new int[4], Color.Transparent, 0));

                innerMapLinear.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this), 123561, -1, -2, new int[4],
                        new int[] { 10, 5, 10, 5 }, Color.Black, 12, Color.Transparent, 0, "Mobile Booking (Android)",
                         TextAlignment.Center, PaintFlags.AntiAlias, GravityFlags.Left));


                innerMapLinear = new LinearLayout(this);
                innerMapLinear.BaselineAligned = (false);
                innerMapLinear.SetGravity(GravityFlags.Left);

                LinearLayoutMain.AddView((new ViewCreator(this)).CreateStandardLinearLayout(innerMapLinear, global::Android.Widget.Orientation.Vertical,
                    8789, -1, -2, new int[4], new int[4], Color.Transparent, 0));

                innerMapLinear.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this), 8123561, -1, -2, new int[4],
                        new int[] { 10, 5, 10, 5 }, Color.Black, 12, textColor, 0, "Method Of Payment : Online Payment (Via PayStack)",
                         TextAlignment.Center, PaintFlags.AntiAlias, GravityFlags.Left));

                innerMapLinear = new LinearLayout(this);
                innerMapLinear.BaselineAligned = (false);
                innerMapLinear.SetGravity(GravityFlags.Left);

                LinearLayoutMain.AddView((new ViewCreator(this)).CreateStandardLinearLayout(innerMapLinear, global::Android.Widget.Orientation.Vertical,
                    44567, -1, -2, new int[4], new int[4], Color.Transparent, 0));
                String NoOfSeat = "";

                // Example: "3" is above 1, so the row reads "Number Of Seats : 3", while "1" reads
                // "Number Of Seat : 1". A value such as "1.5" takes the plural branch. A
                // non-numeric value throws, and the catch shows the error screen.
                if (double.Parse(PaymentStatus.data.Details[0].OrderDetails.ordertotalseat) > 1)
                {
                    NoOfSeat = "Number Of Seats : " + PaymentStatus.data.Details[0].OrderDetails.ordertotalseat;
                }
                else if (double.Parse(PaymentStatus.data.Details[0].OrderDetails.ordertotalseat) < 2)
                {
                    NoOfSeat = "Number Of Seat : " + PaymentStatus.data.Details[0].OrderDetails.ordertotalseat;
                }

                innerMapLinear.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this), 123561, -1, -2, new int[4],
                        new int[] { 10, 5, 10, 5 }, Color.Black, 12, Color.Transparent, 0, NoOfSeat,
                         TextAlignment.Center, PaintFlags.AntiAlias, GravityFlags.Left));

                innerMapLinear = new LinearLayout(this);
                innerMapLinear.BaselineAligned = (false);
                innerMapLinear.SetGravity(GravityFlags.Left);

                LinearLayoutMain.AddView((new ViewCreator(this)).CreateStandardLinearLayout(innerMapLinear, global::Android.Widget.Orientation.Vertical,
                    451, -1, -2, new int[4], new int[4], Color.Transparent, 0));

                // The naira sign is prefixed to the value formatted by DsCurrency. Amount,
                // discount and total all use this same pattern.
                innerMapLinear.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this), 6789, -1, -2, new int[4],
                        new int[] { 10, 5, 10, 5 }, Color.Black, 12, textColor, 0, "Amount : ₦" + UIValidation.DsCurrency(PaymentStatus.data.Details[0].OrderDetails.fareamount),
                         TextAlignment.Center, PaintFlags.AntiAlias, GravityFlags.Left));

                innerMapLinear = new LinearLayout(this);
                innerMapLinear.BaselineAligned = (false);
                innerMapLinear.SetGravity(GravityFlags.Left);

                LinearLayoutMain.AddView((new ViewCreator(this)).CreateStandardLinearLayout(innerMapLinear, global::Android.Widget.Orientation.Vertical,
                    91567, -1, -2, new int[4], new int[4], Color.Transparent, 0));

                innerMapLinear.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this), 123561, -1, -2, new int[4],
                        new int[] { 10, 5, 10, 5 }, Color.Black, 12, Color.Transparent, 0, "Discount : ₦" + UIValidation.DsCurrency(PaymentStatus.data.Details[0]
                                            .OrderDetails.offerdiscount),
                         TextAlignment.Center, PaintFlags.AntiAlias, GravityFlags.Left));


                innerMapLinear = new LinearLayout(this);
                innerMapLinear.BaselineAligned = (false);
                innerMapLinear.SetGravity(GravityFlags.Left);

                LinearLayoutMain.AddView((new ViewCreator(this)).CreateStandardLinearLayout(innerMapLinear, global::Android.Widget.Orientation.Vertical,
                    45811, -1, -2, new int[4], new int[4], Color.Transparent, 0));

                innerMapLinear.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this), 6789, -1, -2, new int[4],
                        new int[] { 10, 5, 10, 5 }, Color.Black, 12, textColor, 0, "Total Amount : ₦" + UIValidation.DsCurrency(PaymentStatus.data.Details[0]
                                            .OrderDetails.orderamount),
                         TextAlignment.Center, PaintFlags.AntiAlias, GravityFlags.Left));
                // Cleared only after the whole receipt is built, so Back from the receipt goes
                // straight to OptionMenu without the cancel prompt.
                IsOnPayment = false;
            }
            catch (Exception c)
            {
                IsOnPayment = false;
                // A failure partway through leaves no half-built receipt on screen, because the
                // Notification screen clears the layout first.
                AddMessage(View, 1);
            }



        }
   

        /// <summary>
        /// Replaces the root content with a centred 60 by 60 progress indicator and a wait message.
        /// It runs on the calling thread without RunOnUiThread, so its caller must be on the UI
        /// thread.
        /// </summary>
        private void AddProgressBar(LinearLayout _LinearLayout, double Interval)
        {
            try
            {
                new ClassicGlobalLayout().GlobalDirectMarginPx(this, new int[] { 16, 8, 15, 8 });

                // Clearing the layout detaches the web view, or whatever screen was shown, so only
                // the spinner and its text remain.
                _LinearLayout.RemoveAllViews();

                _LinearLayout.BaselineAligned = false;
                _LinearLayout.SetGravity(GravityFlags.Center);

                ProgressBar LinearLayout ;


                int[] CheckIconWidthLengthv = new ClassicGlobalLayout().GlobalLayout(this, 60, 60);
                int[] CheckIconMarginv = new ClassicGlobalLayout().GlobalDirectMarginPx(this, new int[] { 20, 70, 20, 0 });

                LinearLayout = new ProgressBar(this);

             
                _LinearLayout.Orientation = global::Android.Widget.Orientation.Vertical;
                LinearLayout.LayoutParams CheckIconLayoutv = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
                CheckIconLayoutv.Width = (CheckIconWidthLengthv[0]);
                CheckIconLayoutv.Height = (CheckIconWidthLengthv[1]);
                CheckIconLayoutv.SetMargins(CheckIconMarginv[0], CheckIconMarginv[1], CheckIconMarginv[2], CheckIconMarginv[3]);
                LinearLayout.Id = 67843;

                LinearLayout.LayoutParameters = CheckIconLayoutv;
                // The spinner's look comes from the progress animation resource, set as its
                // background.
                LinearLayout.SetBackgroundResource(Resource.Animation.progress);
                 _LinearLayout.AddView(LinearLayout);
                LinearLayout.Animate();

                //Loading Message
                _LinearLayout.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this), 7883, -1, -2, new int[4],
                        new int[] { 20, 5, 20, 5 }, Color.LightGray, 16, Color.Transparent, 0, "Please wait... While we processing your payment.",
                         TextAlignment.Center, PaintFlags.LinearText, GravityFlags.Center));


            }
            catch(Exception c)
            {
            }
        }

        /// <summary>
        /// Every StartActivity(intent) call in this class, including those from the message
        /// screens, goes through here and gets the slide transition right after the launch.
        /// </summary>
        public override void StartActivity(global::Android.Content.Intent intent)
        {
            base.StartActivity(intent);
            OverridePendingTransitionEnter();
            
        }

        /// <summary>
        /// The transition is applied after base.Finish, so closing the activity uses the same slide
        /// pair as opening one.
        /// </summary>
        public override void Finish()
        {
            base.Finish();
            OverridePendingTransitionExit();
        }

        /// <summary>
        /// The enter and exit helpers pass the same animation pair, so screens open and close with
        /// an identical slide.
        /// </summary>
        protected void OverridePendingTransitionEnter()
        {
            OverridePendingTransition(Resource.Animation.slide_right_anim, Resource.Animation.slideout_right_anim);

        }

        protected void OverridePendingTransitionExit()
        {
            this.OverridePendingTransition(Resource.Animation.slide_right_anim, Resource.Animation.slideout_right_anim);
        }

        /// <summary>
        /// While IsOnPayment is true, Back shows a two-button confirmation. Otherwise it goes to
        /// OptionMenu. The system's default back behaviour is never called from this override.
        /// </summary>
        public override void OnBackPressed()
        {
            if (IsOnPayment)
            {
                // Reset before the dialog is built, as done before every alert in this class.
                UIValidateAlert.IsAlertPresented = false;
                var Picker = new ClassicDoubleAlert(this);
                Picker.Propertices("Notification", "Are you sure that you want to cancel the transaction.", "Yes", "No", null);
                Picker.CancelRight += delegate
                {



                 };

                // Restarts the status wait: the spinner is shown again, the deadline moves to 16
                // seconds from now, and the old timer is replaced.
                Picker.CloseLeft += delegate
                {
                    OnRedirectToPayment();
                };
                Picker.PresentClassicDoubleAlert();
            }
            else
            {
                // This activity is not finished. OptionMenu is started on top of it through the
                // base method, after the exit transition is set.
                OverridePendingTransitionExit();
                base.StartActivity(typeof(OptionMenu));
            }

        }
    }
}
