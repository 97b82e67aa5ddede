/*
 * Runs a card payment inside a WebView and then shows the booking's result. OnCreate reads the
 * payment HTML, the gateway model and the booking model from the launching intent, and
 * CreateObjectInterface puts the HTML into a full-screen WebView. The public On... methods raise
 * or clear IsOnPayment, and that flag decides whether Back leaves at once or first asks to cancel.
 * OnClosePayment, or a confirmed Back, calls OnRedirectToPayment. That method swaps the page for a
 * spinner and starts a one-second timer, and the timer hands off to LoadStatus about eighteen
 * seconds later. LoadStatus queries the server and replaces the root layout with a receipt, a
 * retry notice or a connectivity screen.
 */
using System;
using ApiServices.Droid;
using ApiServiceModel.Shared;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Android.OS;
using Android.Widget;
using DeviceInterface.Droid;
using System.Threading;
using System.Net.Http;
using Android.Runtime;
using TordeRio.Shared.InterSwitchGatewayAids;
using TordeRio.Shared.PaymentLinkAids;
using Newtonsoft.Json;
using Android.Webkit;
using Android.Animation;
using Android.Graphics;
using Android.Views;
using Android.Graphics.Drawables;

using Timer = System.Timers.Timer;
using TimerCallback = System.Threading.TimerCallback;
using Android.Preferences;
using TimersElapsedEventArgs = System.Timers.ElapsedEventArgs;

namespace PELVETEC.OnlineBooking.Android {
	/// <summary>
	/// Orientation, screen size, keyboard and locale changes are listed as handled, so the activity
	/// is not recreated when they happen and the WebView keeps its page. The screen is also locked
	/// to portrait.
	/// </summary>
	[Activity (ConfigurationChanges = global::Android.Content.PM.ConfigChanges.Orientation | global::Android.Content.PM.ConfigChanges.ScreenSize | global::Android.Content.PM.ConfigChanges.Navigation | global::Android.Content.PM.ConfigChanges.KeyboardHidden | global::Android.Content.PM.ConfigChanges.Keyboard | global::Android.Content.PM.ConfigChanges.Locale, ScreenOrientation = ScreenOrientation.Portrait, Theme = "@style/Themes_ActionBarResize", Icon = "@drawable/Icon")]
	public class WebPaymentActivity : Activity {
		private MapView MapView;
		private GoogleMap map;
		private LinearLayout View;

		private System.Threading.Timer timer;
		private Bundle savedInstanceState;
		private DeviceScreen _DeviceInterface;
		private WebView localWebView;

		/// <summary>
		/// The address is looked up by key when the activity object is constructed, with a built-in
		/// address used as the fallback.
		/// </summary>
		public string SiteReturnPage = ApiServices.Droid.ServiceAddresses.Get("ONLINEBOOKING_PAY_RETURN_URL", "https://coach-operator.example/index.php");
		/// <summary>
		/// True while the user is inside the payment flow. OnBackPressed reads it to choose between
		/// leaving straight to the menu and showing a cancel confirmation. The gateway callbacks
		/// below set and clear it.
		/// </summary>
		public bool IsOnPayment;

		public override void OnLowMemory () {
			base.OnLowMemory ();
		}

		protected override void OnDestroy () {
			base.OnDestroy ();
		}

		private ClassisPostBookingModel PostBookingModel { get; set; }

		private ClassisPostBookingModel PostBooking { get; set; }

		public string HtmlValue { get; set; }

		public string PaymentType { get; set; }

		public string ReturnSite { get; set; }

		private InterSwitchModel InterSwitch { get; set; }

		/// <summary>
		/// Reads five extras in a fixed order, then builds the UI. A missing key calls the base
		/// Activity back handling, so this class's own OnBackPressed and its confirmation dialog
		/// are skipped, and the method still goes on to the next key.
		/// </summary>
		protected override void OnCreate (Bundle savedInstanceState) {
			base.OnCreate (savedInstanceState);


			// Kept so that AddWifi can pass it on when it builds the Wi-Fi settings intent.
			this.savedInstanceState = savedInstanceState;

			try {
				// Extras values are read with Get and ToString. Any exception, including one from
				// a null Extras bundle, falls through to the catch below.
				if (Intent.Extras.ContainsKey ("PaymentType")) {
					object BackRedirectPage = Intent.Extras.Get ("PaymentType");
					PaymentType = BackRedirectPage.ToString ();
				} else {
					base.OnBackPressed ();
				}

				if (Intent.Extras.ContainsKey ("HtmlValues")) {
					object BackRedirectPage = Intent.Extras.Get ("HtmlValues");
					HtmlValue = BackRedirectPage.ToString ();
				} else {
					base.OnBackPressed ();
				}

				// The gateway model arrives as JSON text. LoadStatus later reads its transaction
				// reference, so a failed or partial deserialization shows up there as the generic
				// notice.
				if (Intent.Extras.ContainsKey ("ExtractInterSwitchValue")) {
					String PostBookingModelExtract = Intent.Extras.Get ("ExtractInterSwitchValue").ToString ();
					InterSwitch = JsonConvert.DeserializeObject<InterSwitchModel> (PostBookingModelExtract);
				} else {
					base.OnBackPressed ();
				}

				// Also JSON. LoadStatus takes the phone number from the first customer in this
				// model.
				if (Intent.Extras.ContainsKey ("PostBookingModel")) {
					String PostBookingModelExtract = Intent.Extras.Get ("PostBookingModel").ToString ();
					PostBooking = JsonConvert.DeserializeObject<ClassisPostBookingModel> (PostBookingModelExtract);
				} else {
					base.OnBackPressed ();
				}

				if (Intent.Extras.ContainsKey ("SiteReturn")) {
					object BackRedirectPage = Intent.Extras.Get ("SiteReturn");
					ReturnSite = BackRedirectPage.ToString ();
				} else {
					base.OnBackPressed ();
				}

				// Created before CreateObjectInterface. If any step above throws, neither runs and
				// the activity backs out through the catch.
				_DeviceInterface = new DeviceScreen(this);

				CreateObjectInterface ();
			} catch (Exception ex) {
				// Any failure while reading extras or building the view exits through the base
				// back handling.
				base.OnBackPressed ();
			}
		}

		/// <summary>
		/// Builds the only content at start: a white vertical root layout holding one WebView. The
		/// root is kept in the View field, and every later screen clears and refills it.
		/// </summary>
		public void CreateObjectInterface () {
			try 	{
				// The web view client receives both this activity and the WebView, so it can reach
				// the public callback methods of this class.
				localWebView = new WebView (this);
				LinearLayout.LayoutParams wvParams = new LinearLayout.LayoutParams (LinearLayout.LayoutParams.FillParent, LinearLayout.LayoutParams.FillParent);
				wvParams.Width = LinearLayout.LayoutParams.FillParent;
				wvParams.Height = LinearLayout.LayoutParams.FillParent;
				// The 25 top margin is passed as raw pixels, so the gap is not scaled by screen
				// density.
				wvParams.SetMargins (0, 25, 0, 0);
				localWebView.SetWebViewClient (new ActionWebViewClient (this, localWebView));
				localWebView.LayoutParameters = wvParams;
				// JavaScript is turned on for the supplied payment HTML, which is loaded as a data
				// string and not fetched from a URL.
				localWebView.Settings.JavaScriptEnabled = true;
				localWebView.SetBackgroundColor (global::Android.Graphics.Color.White);

				View = new LinearLayout (this);

				new InterfaceCreator.Droid.ViewCreator (this).CreateStandardLinearLayout (
					View,
					Orientation.Vertical,
					1,
					LinearLayout.LayoutParams.FillParent,
					LinearLayout.LayoutParams.FillParent, 
					new int[]{ 0, 0, 0, 0 },
					new int[]{ 0, 0, 0, 0 },
					Color.White,
					0
				);

				// SetContentView runs before the WebView is added. The order does not matter here,
				// because the WebView is attached to the same root that is already shown.
				SetContentView (View);
				View.AddView (localWebView);

				// All three recognised payment types load the same HtmlValue in the same way. Any
				// other PaymentType leaves the WebView blank. The encoding argument is null, so
				// LoadData uses its default.
				if (PaymentType == new DevelopmentPaymentType().REMITAPaymentService) {
					localWebView.LoadData (HtmlValue, "text/html", null);
				}
				if (PaymentType == new DevelopmentPaymentType().INTERSWITCHPaymentService) {
					localWebView.LoadData (HtmlValue, "text/html", null);
				}
				if (PaymentType == new DevelopmentPaymentType().FidelityBankPaymentService) {
					localWebView.LoadData (HtmlValue, "text/html", null);
				}
			}
			catch (Exception ex) {
				base.OnBackPressed ();
			}
		}

		/// <summary>
		/// Replaces the current WebView page with new HTML. It needs CreateObjectInterface to have
		/// run first, because localWebView is null until then.
		/// </summary>
		public void LaodRemitaWebPayment (string CompiledHtml) {
			localWebView.LoadData (CompiledHtml, "text/html", null);
		}

		public void LaodInterSwitchWebPayment (string CompiledHtml) {
			localWebView.LoadData (CompiledHtml, "text/html", null);
		}

		/// <summary>
		/// The three "start" and "processing" callbacks mark the user as in the flow, so Back asks
		/// for confirmation instead of leaving.
		/// </summary>
		public void OnPaymentStart () {
			IsOnPayment = true;
		}

		public void OnPaymentStarting () {
			IsOnPayment = true;
		}

		public void OnPaymentProccessing () {
			IsOnPayment = true;
		}

		/// <summary>
		/// The error, SSL, abort, cancel, page, completion and success callbacks all clear the
		/// flag, so the next Back press goes straight to the menu.
		/// </summary>
		public void OnPaymentProccessingError () {
			IsOnPayment = false;
		}

		public void OnReceivedError () {
			IsOnPayment = false;
		}

		public void OnReceivedHttpError () {
			IsOnPayment = false;
		}

		public void OnOnReceivedSslError () {
			IsOnPayment = false;
		}

		public void OnAbortPayment () {
			IsOnPayment = false;
		}

		/// <summary>
		/// Reaching the payment page also clears the flag. Back on the gateway's first page
		/// therefore leaves without a prompt.
		/// </summary>
		public void OnPaymentPage () {
			IsOnPayment = false;
		}

		/// <summary>
		/// Set once by OnClosePayment and never reset in this class, so the automatic status check
		/// can start at most once per activity instance.
		/// </summary>
		bool EnterBackground;

		/// <summary>
		/// Sets IsOnPayment before the redirect, so a Back press during the wait still shows the
		/// confirmation dialog.
		/// </summary>
		public void OnClosePayment () {
			if(!EnterBackground) {
				EnterBackground = true;
				IsOnPayment = true;
				OnRedirectToPayment ();
			}
		}

		/// <summary>
		/// timer1 drives the status wait. WaitTime holds the moment from which the next tick may
		/// trigger the status load.
		/// </summary>
		System.Timers.Timer timer1;
		System.Timers.Timer Secondt;
		DateTime WaitTime;
		/// <summary>
		/// Runs on a thread-pool thread, because System.Timers.Timer raises Elapsed there when it
		/// has no synchronizing object. Ticks arrive every second. Each tick before WaitTime does
		/// nothing; the first tick at or after it stops the timer and moves to the UI thread.
		/// Exceptions are swallowed, so the timer keeps ticking if the check itself throws.
		/// </summary>
		void OnTimedEvent (object sender, System.Timers.ElapsedEventArgs e) {
			try {
				if (DateTime.Now >= WaitTime) {
					// The timer is disabled before the UI work is queued, so a slow UI thread
					// cannot receive a second load from the next tick.
					timer1.Enabled = false;
					timer1.Stop ();
						// Views must be touched on the UI thread. UpdateView then posts once more,
						// and LoadStatus starts from there.
						RunOnUiThread (() => {
							UpdateView ();
						});
				}
			}
			catch (Exception ex) {
			}
		}

		public void OnPaymentCancel () {
			IsOnPayment = false;
		}

		/// <summary>
		/// Shows a one-button alert. Its CancelRight handler clears IsOnPayment and leaves through
		/// the base back handling, skipping this class's confirmation dialog.
		/// </summary>
		public void OnInternetConnection () {
			// The shared static alert flag is reset before the dialog is built. The same reset
			// comes before the other dialogs and before the menu navigation in this class.
			Validation.Droid.UIValidateAlert.IsAlertPresented = false;
			var FlightDialog = new DialogBox.Droid.ClassicSingleAlert (this);
			FlightDialog.Propertices (
				"Internet Connection",
				"An error has occur Please check internet connection",
				"Ok",
				null
			);

			FlightDialog.CancelRight += (object s, EventArgs e) => {
				IsOnPayment = false;
				base.OnBackPressed ();
			};
			FlightDialog.PresentClassicDoubleAlert ();
		}

		public void OnPaymentError (string Error) {
			IsOnPayment = false;
		}

		public void OnCompeleted (string Error) {
			IsOnPayment = false;
		}

		public void OnSuccessfullPayment () {
			IsOnPayment = false;
		}

		/// <summary>
		/// Hides the gateway page and shows a spinner, then waits 18 seconds before asking the
		/// server for the status. The wait gives the gateway time to settle before the query. A new
		/// timer is created on every call, after the previous timer1 is stopped.
		/// </summary>
		public void OnRedirectToPayment () {
			// Everything is inside a try whose catch is empty. A failure here leaves whatever view
			// state was reached and starts no timer.
			try 	{
				if (localWebView != null) {
					// Hidden first. AddProgressBar then clears the root layout, which also
					// detaches the WebView.
					localWebView.Visibility = global::Android.Views.ViewStates.Invisible;
				}

				// The progress view replaces all current content of the root layout. The second
				// argument is passed but is not read by AddProgressBar.
				AddProgressBar (View, 4);
				WaitTime = DateTime.Now.AddSeconds (18);
				// The handler comes off the old timer before a new one is made. OnTimedEvent
				// always stops whatever timer1 currently points to, and an old timer still firing
				// would otherwise stop the new one and queue an extra status load.
				if (timer1 != null) {
					timer1.Elapsed -= OnTimedEvent;
					timer1.Stop ();
				}
				timer1 = new Timer ();
				// A 1000 ms tick with the 18-second WaitTime means the load starts on about the
				// eighteenth tick, not at a precise deadline.
				timer1.Interval = 1000;
				timer1.Elapsed += OnTimedEvent;
				timer1.Enabled = true;
			} catch (Exception ex) {
			}
		}

		/// <summary>
		/// Only forwards to LoadStatus on the UI thread. When it is already on that thread, as it
		/// is when called from OnTimedEvent's posted action, Android runs the action at once.
		/// </summary>
		void UpdateView () {
			try {
				RunOnUiThread (() => {
					LoadStatus ();
				});
			} catch (Exception ex) {
			}
		}

		bool IsStartTimer;
		bool IsRunningPaymentStatus;
		DateTime currntTime;
		void Dispatcher_Tick (object sender, System.EventArgs e) {
		}

		/// <summary>
		/// Chooses one of four final screens from the server's answer. Every path except an
		/// unrecognised integer result replaces the spinner. As an async void method, it cannot be
		/// awaited by its caller, so its errors are handled only by its own catch.
		/// </summary>
		async void LoadStatus () {
			try {
				// Both the gateway transaction reference and the first customer's phone must be
				// non-blank. If either is missing, the generic notice is shown without any network
				// call. A null model or an empty customer list throws instead and reaches the
				// catch, which gives the same result.
				if (!String.IsNullOrEmpty (InterSwitch.data.OtherDetails.txn_ref) && !String.IsNullOrWhiteSpace (InterSwitch.data.OtherDetails.txn_ref) &&
				    !String.IsNullOrEmpty (PostBooking.Customers [0].Phone) && !String.IsNullOrWhiteSpace (PostBooking.Customers [0].Phone)) {
					// The terminals list is requested first and awaited before the status call.
					// Its result is only cast and passed along to the receipt builder.
					var Result1 = await new ProvideMainBookingDetails (this).GPSAdvanceRetriveTerminals (
						new ApiClientDevelopmentSettingsUrl ().TerminalsUrl,
						HttpMethod.Get,
						1
					);

					// Called with the gateway transaction reference and the customer phone. The
					// result is either a status model or an integer code, and the checks below
					// branch on that type.
					var Result = await new ProvideMainBookingDetails (this).GetCurrentOnlinePaymentStatus (
						new ApiClientDevelopmentSettingsUrl ().CurrentOnlinePaymentStatusUrl,
						InterSwitch.data.OtherDetails.txn_ref,
						PostBooking.Customers [0].Phone,
						HttpMethod.Post
					);

					// A status model is accepted only with at least one detail entry. A model with
					// an empty detail list falls to the final else and shows the generic notice.
					if (Result != null && Result is RootClassicPaymentStatusModel && (Result as RootClassicPaymentStatusModel).data.Details.Count > 0) {
						AddMessage (View, (Result as RootClassicPaymentStatusModel), (Result1 as ClassicHeadTerminalModel));
					}
					else if (Result is int) {
						if (int.Parse (Result.ToString ()) == 20) {
							AddMessage (View);
						}
						if (int.Parse (Result.ToString ()) == 15) {
							AddWifi (View);
						}
						if (int.Parse (Result.ToString ()) == 10) {
							AddMessage (View);
						}
					}
					else {
						// Covers a null result and any result that is neither a usable status
						// model nor an integer.
						AddMessage (View, 1);
					}
				}
				else {
					AddMessage (View, 1);
				}
			} catch (Exception ex) {
				// Any exception, from the model lookups or from either network call, ends on the
				// same generic notice.
				AddMessage (View, 1);
			}
		}

		/// <summary>
		/// Replaces the root content with a connectivity message and a settings button. The whole
		/// build is posted to the UI thread, and errors from posting are swallowed.
		/// </summary>
		void AddWifi (LinearLayout _LinearLayout) {
			try {
				RunOnUiThread (() => {
					// Clearing first means this screen never stacks on top of the spinner or an
					// earlier message.
					_LinearLayout.RemoveAllViews ();
					_LinearLayout.Orientation = Orientation.Vertical;
					_LinearLayout.BaselineAligned = false;
					_LinearLayout.SetGravity (GravityFlags.Center);

					var ImageSize = new Validation.Droid.ClassicGlobalLayout ().GlobalLayout (this, 60, 60);
					var Margins = new Validation.Droid.ClassicGlobalLayout ().GlobalDirectMarginPx (this, new int[]{ 20, 20, 20, 5 });

					var Paddings = new Validation.Droid.ClassicGlobalLayout ().GlobalDirectMarginPx (this, new int[]{ 0, 0, 0, 0 });

					ImageView wifiIcon = new ImageView (this);
					LinearLayout.LayoutParams wifiIconParams = new LinearLayout.LayoutParams (ImageSize [0], ImageSize [1]);
					wifiIconParams.SetMargins (Margins [0], Margins [1], Margins [2], Margins [3]);
					wifiIconParams.Width = ImageSize [0];
					wifiIconParams.Height = ImageSize [1];
					wifiIcon.LayoutParameters = wifiIconParams;
					wifiIcon.Id = 1151;
					wifiIcon.SetBackgroundColor (Color.White);
					wifiIcon.SetPadding (Paddings [0], Paddings [1], Paddings [2], Paddings [3]);
					wifiIcon.SetImageResource (Resource.Drawable.nowiFi);
					// Invisible, not Gone, so the 60x60 icon still takes its space and pushes the
					// title down.
					wifiIcon.Visibility = ViewStates.Invisible;
					_LinearLayout.AddView (wifiIcon);

					var InternetConnectionTitle = new InterfaceCreator.Droid.DisplayCreator (this)
						.SetSubStandardTextView (new TextView (this), 3,
							LinearLayout.LayoutParams.MatchParent,
							LinearLayout.LayoutParams.WrapContent, new int[]{ 0, 0, 0, 0 }, new int[]{ 20, 15, 20, 5 }, Color.Black, 24,
							global::Android.Graphics.Color.Transparent, 0, "Internet Connection",
							TextAlignment.Center,
							PaintFlags.LinearText, GravityFlags.Center);

					_LinearLayout.AddView (InternetConnectionTitle);

					var InternetConnection = new InterfaceCreator.Droid.DisplayCreator (this)
						.SetSubStandardTextView (new TextView (this), 3,
							LinearLayout.LayoutParams.MatchParent,
							LinearLayout.LayoutParams.WrapContent, new int[]{ 0, 0, 0, 0 }, new int[]{ 20, 10, 20, 28 }, Color.Gray, 14,
							global::Android.Graphics.Color.Transparent, 0, "Please click the button below and check your internet connection.",
							TextAlignment.Center,
							PaintFlags.LinearText, GravityFlags.Center);

					_LinearLayout.AddView (InternetConnection);

					// The first drawable is replaced before use. Only the second one, light grey
					// with a grey border and a 3 corner radius, becomes the button background.
					GradientDrawable gD = new GradientDrawable ();
					gD.SetColor ((int)Color.White);
					gD.SetStroke (1, Color.LightGray);
					gD = new GradientDrawable ();
					gD.SetColor ((int)Color.LightGray);
					gD.SetStroke (1, Color.Gray);
					gD.SetCornerRadius (3);
					gD.SetShape (ShapeType.Rectangle);

					Button settingButton = new Button (this);
					_LinearLayout.AddView (new InterfaceCreator.Droid.ButtonCreator (this).CreateSubStandardButton (settingButton,
						9, LinearLayout.LayoutParams.WrapContent, LinearLayout.LayoutParams.WrapContent, new int[]{ 20, 40, 20, 40 }, new int[]{ 20, 9, 20, 9 }, "Check Internet Connection", 15, Color.Black, Color.Blue, 0));
					settingButton.Background = gD;

					// Opens the intent built by the GPS-services helper, which receives the saved
					// state captured in OnCreate, and then leaves this screen.
					settingButton.Click += (r, t) => {
						StartActivity (
							new Validation.Droid.ClassicCheckGPSServices (this, savedInstanceState).showWifiScreenSafe ()
						);
						// The base back handling bypasses this class's override, so no cancel
						// prompt appears even if IsOnPayment is still true.
						base.OnBackPressed ();
					};
				});
			}
			catch (Exception ex) {
			}
		}

		/// <summary>
		/// The notice shown for integer results 20 and 10. It builds a title, a message and a "Try
		/// again" button on a cleared root layout, posted to the UI thread.
		/// </summary>
		void AddMessage (LinearLayout _LinearLayout) {
			try {
				RunOnUiThread (() => {
					_LinearLayout.RemoveAllViews ();
					_LinearLayout.Orientation = Orientation.Vertical;
					_LinearLayout.BaselineAligned = false;
					_LinearLayout.SetGravity (GravityFlags.Center);

					var ImageSize = new Validation.Droid.ClassicGlobalLayout ().GlobalLayout (this, 60, 60);
					// Only index 1 of this converted margin set is used, as the title's top
					// spacing (50 before conversion).
					var Margins = new Validation.Droid.ClassicGlobalLayout ().GlobalDirectMarginPx (this, new int[]{ 20, 50, 20, 5 });

					new Validation.Droid.ClassicGlobalLayout ().GlobalDirectMarginPx (this, new int[]{ 0, 0, 0, 0 });

					var MessageN = new InterfaceCreator.Droid.DisplayCreator (this)
						.SetSubStandardTextView (new TextView (this), 3,
							LinearLayout.LayoutParams.MatchParent,
							LinearLayout.LayoutParams.WrapContent, new int[]{ 0, Margins [1], 0, 0 }, new int[]{ 20, 15, 20, 5 }, Color.Black, 24,
							global::Android.Graphics.Color.Transparent, 0, "Notification",
							TextAlignment.Center,
							PaintFlags.LinearText, GravityFlags.Center);

					_LinearLayout.AddView (MessageN);

					var PageMessage = new InterfaceCreator.Droid.DisplayCreator (this)
						.SetSubStandardTextView (new TextView (this), 3,
							LinearLayout.LayoutParams.MatchParent,
							LinearLayout.LayoutParams.WrapContent, new int[]{ 0, 0, 0, 0 }, new int[]{ 20, 10, 20, 28 }, Color.Gray, 14,
							global::Android.Graphics.Color.Transparent, 0, "Change your search option For Assistance: Kindly use the livechat below or call our support desk on 08000000000.",
							TextAlignment.Center,
							PaintFlags.LinearText, GravityFlags.Center);

					_LinearLayout.AddView (PageMessage);

					GradientDrawable gD = new GradientDrawable ();
					gD.SetColor ((int)Color.White);
					gD.SetStroke (1, Color.LightGray);
					gD = new GradientDrawable ();
					gD.SetColor ((int)Color.LightGray);
					gD.SetStroke (1, Color.Gray);
					gD.SetCornerRadius (3);
					gD.SetShape (ShapeType.Rectangle);
					var Button = new Button (this);
					_LinearLayout.AddView (new InterfaceCreator.Droid.ButtonCreator (this)
						.CreateSubStandardButton (Button, 9, LinearLayout.LayoutParams.WrapContent, LinearLayout.LayoutParams.WrapContent,
							new int[]{ 20, 40, 20, 40 }, new int[]{ 20, 9, 20, 9 }, "Try again", 15, Color.Black, Color.Blue, 0));
					Button.Background = gD;

					// "Try again" does not retry the payment. It goes to OptionMenu when the
					// stored profile array has more than four entries, and otherwise to Booking.
					Button.Click +=
						delegate {
							try {
								string[] UserProfile = new Validation.Droid.UIValidation ().RetriveUserProfile ();

								// A null profile, a profile with four or fewer entries, and a
								// thrown exception all lead to Booking.
								if (UserProfile != null && UserProfile.Length > 4) {
									Validation.Droid.UIValidateAlert.IsAlertPresented = false;
									var Intent = new Intent (this, typeof (OptionMenu));
									StartActivity (Intent);
								}
								else {
									var IntentPayment = new Intent (this, typeof (Booking));
									StartActivity (IntentPayment);
								}
							}
							catch (Exception ex) {
								var IntentPayment = new Intent (this, typeof (Booking));
								StartActivity (IntentPayment);
							}
						};
				});
			} catch (Exception ex) {
			}
		}

		/// <summary>
		/// The notice shown for failures and unusable results. It matches the one-argument overload
		/// except for spacing: the title's top margin comes from 35 instead of 50, and the button's
		/// top margin is 26 instead of 40. The int argument is not read.
		/// </summary>
		void AddMessage (LinearLayout _LinearLayout, int value) {
			try {
				RunOnUiThread (() => {
					_LinearLayout.RemoveAllViews ();
					_LinearLayout.Orientation = Orientation.Vertical;
					_LinearLayout.BaselineAligned = false;
					_LinearLayout.SetGravity (GravityFlags.Center);

					var ImageSize = new Validation.Droid.ClassicGlobalLayout ().GlobalLayout (this, 60, 60);
					var Margins = new Validation.Droid.ClassicGlobalLayout ().GlobalDirectMarginPx (this, new int[]{ 20, 35, 20, 5 });

					new Validation.Droid.ClassicGlobalLayout ().GlobalDirectMarginPx (this, new int[]{ 0, 0, 0, 0 });

					var MessageN = new InterfaceCreator.Droid.DisplayCreator (this)
						.SetSubStandardTextView (new TextView (this), 3,
							LinearLayout.LayoutParams.MatchParent,
							LinearLayout.LayoutParams.WrapContent, new int[]{ 0, Margins [1], 0, 0 }, new int[]{ 20, 15, 20, 5 }, Color.Black, 24,
							global::Android.Graphics.Color.Transparent, 0, "Notification",
							TextAlignment.Center,
							PaintFlags.LinearText, GravityFlags.Center);

					_LinearLayout.AddView (MessageN);

					var PageMessage = new InterfaceCreator.Droid.DisplayCreator (this)
						.SetSubStandardTextView (new TextView (this), 3,
							LinearLayout.LayoutParams.MatchParent,
							LinearLayout.LayoutParams.WrapContent, new int[]{ 0, 0, 0, 0 }, new int[]{ 20, 10, 20, 28 }, Color.Gray, 14,
							global::Android.Graphics.Color.Transparent, 0, "Change your search option For Assistance: Kindly use the livechat below or call our support desk on 08000000000.",
							TextAlignment.Center,
							PaintFlags.LinearText, GravityFlags.Center);

					_LinearLayout.AddView (PageMessage);

					GradientDrawable gD = new GradientDrawable ();
					gD.SetColor ((int)Color.White);
					gD.SetStroke (1, Color.LightGray);
					gD = new GradientDrawable ();
					gD.SetColor ((int)Color.LightGray);
					gD.SetStroke (1, Color.Gray);
					gD.SetCornerRadius (3);
					gD.SetShape (ShapeType.Rectangle);
					var Button = new Button (this);
					_LinearLayout.AddView (new InterfaceCreator.Droid.ButtonCreator (this)
						.CreateSubStandardButton (Button, 9, LinearLayout.LayoutParams.WrapContent, LinearLayout.LayoutParams.WrapContent,
							new int[]{ 20, 26, 20, 40 }, new int[]{ 20, 9, 20, 9 }, "Try again", 15, Color.Black, Color.Blue, 0));

					Button.Background = gD;
					Button.Click += delegate {
						try {
							string[] UserProfile = new Validation.Droid.UIValidation ().RetriveUserProfile ();

							if (UserProfile != null && UserProfile.Length > 4) {
								Validation.Droid.UIValidateAlert.IsAlertPresented = false;
								var Intent = new Intent (this, typeof (OptionMenu));
								StartActivity (Intent);
							}
							else {
								var IntentPayment = new Intent (this, typeof (Booking));
								StartActivity (IntentPayment);
							}
						}
						catch (Exception ex) {
							var IntentPayment = new Intent (this, typeof (Booking));
							StartActivity (IntentPayment);
						}
					};
				});
			} catch (Exception ex) {
			}
		}

		/// <summary>
		/// Builds the receipt from the first detail entry only. It touches views directly, without
		/// RunOnUiThread, so it has to be called on the UI thread. If any step throws, the catch
		/// replaces the partly built receipt with the generic notice.
		/// </summary>
		async void AddMessage (LinearLayout LinearLayout, RootClassicPaymentStatusModel PaymentStatus, ClassicHeadTerminalModel Terminal) {
			try {
				// Gravity is Left here, unlike the centred notices, because the receipt is a list
				// of labelled lines.
				LinearLayout.RemoveAllViews ();
				LinearLayout.Orientation = Orientation.Vertical;
				LinearLayout.BaselineAligned = false;
				LinearLayout.SetGravity (GravityFlags.Left);

				var ImageSize = new Validation.Droid.ClassicGlobalLayout ().GlobalLayout (this, 60, 60);
				var Margins = new Validation.Droid.ClassicGlobalLayout ().GlobalDirectMarginPx (this, new int[]{ 20, 50, 20, 5 });
				new Validation.Droid.ClassicGlobalLayout ().GlobalDirectMarginPx (this, new int[]{ 0, 0, 0, 0 });

				// Constant false, so the block below that adds the map view to the receipt is
				// skipped.
				bool Relativelayout = false;
				var RetrieveImageFees = new Validation.Droid.ClassicGlobalLayout ().GlobalLayout (this, 100, 150);
				LinearLayout.LayoutParams rlp1 = new LinearLayout.LayoutParams (LinearLayout.LayoutParams.MatchParent, RetrieveImageFees [1]);

				LinearLayout headerContainer = new LinearLayout (this);

				new InterfaceCreator.Droid.ViewCreator (this).CreateStandardLinearLayout (
					headerContainer,
					Orientation.Vertical,
					1,
					LinearLayout.LayoutParams.MatchParent,
					LinearLayout.LayoutParams.WrapContent,
					new int[]{ 0, 0, 0, 0 },
					new int[]{ 0, 22, 0, 0 },
					Color.ParseColor ("#0437b0"),
					0
				);

				LinearLayout.AddView (headerContainer);

				var header = new LinearLayout (this);
				headerContainer.AddView (new InterfaceCreator.Droid.ViewCreator (this).CreateStandardLinearLayout (
					header,
					Orientation.Horizontal,
					1,
					LinearLayout.LayoutParams.MatchParent,
					LinearLayout.LayoutParams.WrapContent, 
					new int[]{ 0, 0, 0, 0 },
					new int[]{ 0, 15, 0, 15 },
					Color.ParseColor ("#0437b0"),
					0
				));

				// The gradient resource replaces the solid colour that was just given to the
				// header.
				header.SetBackgroundResource (Resource.Drawable.Gradientheader);

				ImageButton MenuButton = new ImageButton (this);
				header.AddView (new InterfaceCreator.Droid.ButtonCreator (this)
					.CreateSubStandardImageButtonV1 (MenuButton, 2,
						LinearLayout.LayoutParams.WrapContent,
						LinearLayout.LayoutParams.WrapContent, new int[]{ 0, 0, 0, 0 }, new int[]{ 20, 8, 20, 8 }, "", 1,
						global::Android.Graphics.Color.Transparent, Color.Transparent, 0, Resource.Drawable.backarrow));



				var MessageN = new InterfaceCreator.Droid.DisplayCreator (this)
					.SetSubStandardTextView (new TextView (this), 3,
						LinearLayout.LayoutParams.MatchParent,
					    LinearLayout.LayoutParams.WrapContent, new int[]{ 0, 0, 0, 0 }, new int[]{ 40, 8, 10, 8 }, Color.White, 20,
						global::Android.Graphics.Color.Transparent, 0, "Transaction Status",
						TextAlignment.Center,
						PaintFlags.LinearText,
						GravityFlags.Left);

				header.AddView (MessageN);

				// The back arrow plays the exit animation and opens OptionMenu. It does not touch
				// IsOnPayment and shows no prompt.
				MenuButton.Click += (s, e) => {
					OverridePendingTransitionExit ();
					StartActivity (typeof (OptionMenu));
				};

				// The scroll view fills the rest of the root below the header. The receipt lines
				// go into a single vertical layout inside it, because a ScrollView holds only one
				// child.
				ScrollView verticalScrollView = new ScrollView (this);
				LinearLayout.LayoutParams layoutParam = new LinearLayout.LayoutParams (LinearLayout.LayoutParams.FillParent,
					    LinearLayout.LayoutParams.FillParent);
				layoutParam.Height = LinearLayout.LayoutParams.FillParent;
				layoutParam.Width = LinearLayout.LayoutParams.FillParent;
				layoutParam.SetMargins (0, 0, 0, 0);
				verticalScrollView.LayoutParameters = layoutParam;
				verticalScrollView.Id = 4;
				verticalScrollView.SetBackgroundColor (global::Android.Graphics.Color.Transparent);
				verticalScrollView.ScrollBy (0, 0);
				verticalScrollView.ScrollTo (0, 0);
				verticalScrollView.ScrollBarStyle = ScrollbarStyles.InsideOverlay;
				LinearLayout.AddView (verticalScrollView);

				var ScrollLinearLayout = new LinearLayout (this);
				ScrollLinearLayout.BaselineAligned = false;
				ScrollLinearLayout.SetGravity (GravityFlags.Left);
				verticalScrollView.AddView (new InterfaceCreator.Droid.ViewCreator (this).CreateStandardLinearLayout (
					ScrollLinearLayout,
					Orientation.Vertical,
					122,
					LinearLayout.LayoutParams.FillParent,
					LinearLayout.LayoutParams.WrapContent,
					new int[4],
					new int[4],
					Color.Transparent,
					0
				));


				var BookingLayout = new LinearLayout (this);
				if (Relativelayout) {
					BookingLayout.BaselineAligned = false;
					BookingLayout.SetGravity (GravityFlags.Left);
					ScrollLinearLayout.AddView (new InterfaceCreator.Droid.ViewCreator (this).CreateStandardLinearLayout (
						BookingLayout,
						Orientation.Vertical,
						12278,
						LinearLayout.LayoutParams.FillParent,
						LinearLayout.LayoutParams.WrapContent,
						new int[4],
						new int[4],
						Color.Transparent,
						0
					));

					BookingLayout.AddView (MapView);
				}

				// Starts as green with an empty message. Both branches below overwrite both
				// values.
				String StatusMessage = "";
				Color StatusColor = global::Android.Graphics.Color.Green;
				string codeFeed = PaymentStatus.data.Interswitch.ResponseCode;
				// The gateway response code is compared against the two success constants. A match
				// gives a dark-green "Transaction Successful" bar; every other code, null
				// included, gives a red "Incomplete Transaction" bar.
				if (codeFeed == DialogPicker.Droid.StatusCode.Success || codeFeed == DialogPicker.Droid.StatusCode.Success00) {
					StatusColor = global::Android.Graphics.Color.DarkGreen;
					StatusMessage = "Transaction  Successful";
				} else {
					StatusColor = global::Android.Graphics.Color.Red;
					StatusMessage = "Incomplete Transaction";
				}

				var Status = new LinearLayout (this);
				Status.BaselineAligned = false;
				Status.SetGravity (GravityFlags.Left);
				ScrollLinearLayout.AddView (new InterfaceCreator.Droid.ViewCreator (this).CreateStandardLinearLayout (
					Status,
					Orientation.Vertical,
					123,
					LinearLayout.LayoutParams.FillParent,
					LinearLayout.LayoutParams.WrapContent,
					new int[4],
					new int[4],
					StatusColor,
					0
				));

				Status.AddView (new InterfaceCreator.Droid.DisplayCreator (this)
					.SetSubStandardTextView (new TextView (this), 3,
						LinearLayout.LayoutParams.MatchParent,
						LinearLayout.LayoutParams.WrapContent, new int[4], new int[]{ 20, 5,
						20, 5 }, Color.White, 13, Color.Transparent, 0, StatusMessage,
						TextAlignment.Center,
						PaintFlags.LinearText, GravityFlags.Center));


				var VehicleView = new LinearLayout (this);
				VehicleView.BaselineAligned = false;
				VehicleView.SetGravity (GravityFlags.Left);
				ScrollLinearLayout.AddView (new InterfaceCreator.Droid.ViewCreator (this).CreateStandardLinearLayout (
					VehicleView,
					Orientation.Vertical,
					124,
					LinearLayout.LayoutParams.FillParent,
					LinearLayout.LayoutParams.WrapContent,
					new int[4],
					new int[4],
					Color.LightGray,
					0
				));

				VehicleView.AddView (new InterfaceCreator.Droid.DisplayCreator (this)
					.SetSubStandardTextView (new TextView (this), 3,
					    LinearLayout.LayoutParams.MatchParent,
					    LinearLayout.LayoutParams.WrapContent, new int[4], new int[]{ 20, 5, 20, 5 }, Color.Black, 13,
					    Color.Transparent, 0, "Vehicle : " + PaymentStatus.data.Details[0].VehicleNo,
					    TextAlignment.Center,
					    PaintFlags.LinearText, GravityFlags.Center));


				var ImageLayout = new LinearLayout (this);
				ImageLayout.BaselineAligned = false;
				ImageLayout.SetGravity (GravityFlags.Center);
				ScrollLinearLayout.AddView (new InterfaceCreator.Droid.ViewCreator (this).CreateStandardLinearLayout (
					ImageLayout,
					Orientation.Vertical,
					125,
					LinearLayout.LayoutParams.FillParent,
					LinearLayout.LayoutParams.WrapContent,
					new int[4],
					new int[4],
					Color.White,
					0
				));

				// 0 means no image. If the shared vehicle-group tag matches none of the four
				// groups, the ImageView stays empty but still takes its 100x100 space.
				var VehicleIconRes = 0;
				// The tag is read from a static on the validation class, not from the payment
				// result. The checks run in sequence, so if two group constants were equal, the
				// last matching one would set the icon.
				if (Validation.Droid.UIValidation.RouteVehicleType.BusVehicleGroupTagID == new BusGrouping().HaiceBsus) {
					VehicleIconRes = Resource.Drawable.haice;
				}
				if (Validation.Droid.UIValidation.RouteVehicleType.BusVehicleGroupTagID == new BusGrouping().sienna) {
					VehicleIconRes = Resource.Drawable.sienna;
				}
				if (Validation.Droid.UIValidation.RouteVehicleType.BusVehicleGroupTagID == new BusGrouping().Luxury) {
					VehicleIconRes = Resource.Drawable.luxurybus;
				}
				if (Validation.Droid.UIValidation.RouteVehicleType.BusVehicleGroupTagID == new BusGrouping().SprinterBus) {
					VehicleIconRes = Resource.Drawable.sprinter;
				}

				var ImageSizeResult = new Validation.Droid.ClassicGlobalLayout ()
					.GlobalDirectWidthAndHeightV1 (this, 100, 100);
				
				var MarginsResult = new Validation.Droid.ClassicGlobalLayout ()
					.GlobalDirectMarginPx (this, new int[]{ 0, 0, 0, 0 });
				var MarginsResult1 = new Validation.Droid.ClassicGlobalLayout ()
					.GlobalDirectMarginPx (this, new int[]{ 10, 5, 10, 5 });
				
				var VehicleImage = new ImageView (this);
				// The 400x400 constructor size is overwritten two lines down by the converted
				// 100x100 size. Only the margins set here remain from this step.
				var VehicleImageParam = new LinearLayout.LayoutParams (400, 400);
				VehicleImageParam.SetMargins (MarginsResult1 [0], MarginsResult1 [1], MarginsResult1 [2], MarginsResult1 [3]);
				VehicleImageParam.Width = ImageSizeResult [0];
				VehicleImageParam.Height = ImageSizeResult [1];
				VehicleImage.LayoutParameters = VehicleImageParam;
				VehicleImage.Id = 221;
				VehicleImage.SetPadding (MarginsResult [0], MarginsResult [1], MarginsResult [2], MarginsResult [3]);
				VehicleImage.SetImageResource (VehicleIconRes);
				ImageLayout.AddView (VehicleImage);

				var PassengerView = new LinearLayout (this);
				PassengerView.BaselineAligned = false;
				PassengerView.SetGravity (GravityFlags.Left);
				ScrollLinearLayout.AddView (new InterfaceCreator.Droid.ViewCreator (this).CreateStandardLinearLayout (
					PassengerView,
					Orientation.Vertical,
					895603,
					LinearLayout.LayoutParams.FillParent,
					LinearLayout.LayoutParams.WrapContent,
					new int[4],
					new int[4],
					Color.Transparent,
					0
				));

				var PassengerColor = global::Android.Graphics.Color.ParseColor ("#efefef");

				PassengerView.AddView (new InterfaceCreator.Droid.DisplayCreator (this)
					.SetSubStandardTextView (new TextView (this), 111,
						LinearLayout.LayoutParams.MatchParent,
						LinearLayout.LayoutParams.WrapContent, new int[4], new int[]{ 10, 5, 10, 5 }, global::Android.Graphics.Color.Blue, 13,
						Color.Transparent, 0, "Main Passenger", TextAlignment.Center,
						PaintFlags.LinearText, GravityFlags.Left));


				//details

				var PassengerDetailsView = new LinearLayout (this);
				PassengerDetailsView.BaselineAligned = false;
				PassengerDetailsView.SetGravity (GravityFlags.Left);
				ScrollLinearLayout.AddView (new InterfaceCreator.Droid.ViewCreator (this).CreateStandardLinearLayout (
					PassengerDetailsView,
					Orientation.Vertical,
					451,
					LinearLayout.LayoutParams.FillParent,
					LinearLayout.LayoutParams.WrapContent,
					new int[4],
					new int[4],
					Color.Transparent,
					0
				));

				PassengerDetailsView.AddView (new InterfaceCreator.Droid.DisplayCreator (this)
					.SetSubStandardTextView (new TextView (this), 24512,
					    LinearLayout.LayoutParams.MatchParent,
					    LinearLayout.LayoutParams.WrapContent, new int[4], new int[]{ 10, 5, 10, 5 }, global::Android.Graphics.Color.Black, 12,
					    PassengerColor, 0, "Name : " + PaymentStatus.data.Details[0].OrderDetails.ordername,
					    TextAlignment.Center,
					    PaintFlags.LinearText, GravityFlags.Left));

				PassengerDetailsView.AddView (new InterfaceCreator.Droid.DisplayCreator (this)
					.SetSubStandardTextView (new TextView (this), 20012,
					    LinearLayout.LayoutParams.MatchParent,
					    LinearLayout.LayoutParams.WrapContent, new int[4], new int[]{ 10, 5, 10, 5 }, global::Android.Graphics.Color.Black, 12,
					    Color.Transparent, 0, "Email Address : " + PaymentStatus.data.Details[0].OrderDetails.orderemail, TextAlignment.Center,
					    PaintFlags.LinearText, GravityFlags.Left));

				PassengerDetailsView.AddView (new InterfaceCreator.Droid.DisplayCreator (this)
					.SetSubStandardTextView (new TextView (this), 2912,
					    LinearLayout.LayoutParams.MatchParent,
					    LinearLayout.LayoutParams.WrapContent, new int[4], new int[]{ 10, 5, 10, 5 }, global::Android.Graphics.Color.Black, 12,
					    PassengerColor, 0, "Phone No : " + PaymentStatus.data.Details[0].OrderDetails.phonenumber, TextAlignment.Center,
					    PaintFlags.LinearText, GravityFlags.Left));

				PassengerDetailsView.AddView (new InterfaceCreator.Droid.DisplayCreator (this)
					.SetSubStandardTextView (new TextView (this), 2912,
						LinearLayout.LayoutParams.MatchParent,
						LinearLayout.LayoutParams.WrapContent, new int[4], new int[]{ 10, 5, 10, 5 }, global::Android.Graphics.Color.Black, 12,
						Color.Transparent, 0, "Transaction Ref : " + PaymentStatus.data.Details[0].OrderDetails.ordernumber, TextAlignment.Center,
						PaintFlags.LinearText, GravityFlags.Left));

				// DateTime.Parse uses the current culture. A date string the culture cannot read
				// throws, and the whole receipt is replaced by the generic notice.
				PassengerDetailsView.AddView (new InterfaceCreator.Droid.DisplayCreator (this)
					.SetSubStandardTextView (new TextView (this), 2912,
					    LinearLayout.LayoutParams.MatchParent,
					    LinearLayout.LayoutParams.WrapContent, new int[4], new int[]{ 10, 5, 10, 5 }, global::Android.Graphics.Color.Black, 12,
					    PassengerColor, 0, "Date Booked : " + DateTime.Parse (PaymentStatus.data.Details[0].OrderDetails.orderticketdate).ToString ("MMMM dd, yyyy"), TextAlignment.Center,
					    PaintFlags.LinearText, GravityFlags.Left));

				// Details
				var DetailsView = new LinearLayout (this);
				DetailsView.BaselineAligned = false;
				DetailsView.SetGravity (GravityFlags.Left);
				ScrollLinearLayout.AddView (new InterfaceCreator.Droid.ViewCreator (this).CreateStandardLinearLayout (
					DetailsView,
					Orientation.Vertical,
					11235,
					LinearLayout.LayoutParams.FillParent,
					LinearLayout.LayoutParams.WrapContent,
					new int[4],
					new int[4],
					Color.Transparent,
					0
				));

				DetailsView.AddView (new InterfaceCreator.Droid.DisplayCreator (this)
					.SetSubStandardTextView (new TextView (this), 6711,
						LinearLayout.LayoutParams.MatchParent,
						LinearLayout.LayoutParams.WrapContent, new int[]{ 0, 8, 0, 8 }, new int[]{ 10, 5, 10, 5 }, global::Android.Graphics.Color.Blue, 13,
						Color.Transparent, 0, "Trip Details", TextAlignment.Center,
						PaintFlags.LinearText, GravityFlags.Left));


				var TerminalDestinationView = new LinearLayout (this);
				TerminalDestinationView.BaselineAligned = false;
				TerminalDestinationView.SetGravity (GravityFlags.Left);
				ScrollLinearLayout.AddView (new InterfaceCreator.Droid.ViewCreator (this).CreateStandardLinearLayout (
					TerminalDestinationView,
					Orientation.Vertical,
					117,
					LinearLayout.LayoutParams.FillParent,
					LinearLayout.LayoutParams.WrapContent,
					new int[4],
					new int[4],
					Color.Transparent,
					0
				));

				TerminalDestinationView.AddView (new InterfaceCreator.Droid.DisplayCreator (this)
					.SetSubStandardTextView (new TextView (this), 111,
					    LinearLayout.LayoutParams.MatchParent,
					    LinearLayout.LayoutParams.WrapContent, new int[4], new int[]{ 10, 5, 10, 5 }, global::Android.Graphics.Color.Black, 12,
					    PassengerColor, 0, "Terminal & Destination : " + PaymentStatus.data.Details[0].Loading_Office +" -> "+ PaymentStatus.data.Details[0].Destination, TextAlignment.Center,
					    PaintFlags.LinearText, GravityFlags.Left));

				var TripnoDateTimeView = new LinearLayout (this);
				TripnoDateTimeView.BaselineAligned = false;
				TripnoDateTimeView.SetGravity (GravityFlags.Left);
				ScrollLinearLayout.AddView (new InterfaceCreator.Droid.ViewCreator (this).CreateStandardLinearLayout (
					TripnoDateTimeView,
					Orientation.Vertical,
					119,
					LinearLayout.LayoutParams.FillParent,
					LinearLayout.LayoutParams.WrapContent,
					new int[4],
					new int[4],
					Color.Transparent,
					0
				));

				TripnoDateTimeView.AddView (new InterfaceCreator.Droid.DisplayCreator (this)
					.SetSubStandardTextView (new TextView (this), 1199,
						LinearLayout.LayoutParams.MatchParent,
						LinearLayout.LayoutParams.WrapContent, new int[4], new int[]{ 10, 5, 10, 5 }, global::Android.Graphics.Color.Black, 12,
						Color.Transparent, 0, "Trip No : " + PaymentStatus.data.Details[0].TripNo, TextAlignment.Center,
						PaintFlags.LinearText, GravityFlags.Left));

				var TripDateTimeView = new LinearLayout (this);
				TripDateTimeView.BaselineAligned = false;
				TripDateTimeView.SetGravity (GravityFlags.Left);
				ScrollLinearLayout.AddView (new InterfaceCreator.Droid.ViewCreator (this).CreateStandardLinearLayout (
					TripDateTimeView,
					Orientation.Vertical,
					118,
					LinearLayout.LayoutParams.FillParent,
					LinearLayout.LayoutParams.WrapContent,
					new int[4],
					new int[4],
					Color.Transparent,
					0
				));

				// The pattern "h:m tt" leaves the minute unpadded, so five past nine prints as
				// "9:5 AM". The parse follows the same culture rule as the booked date.
				TripDateTimeView.AddView (new InterfaceCreator.Droid.DisplayCreator (this)
					.SetSubStandardTextView (new TextView (this), 111,
						LinearLayout.LayoutParams.MatchParent,
						LinearLayout.LayoutParams.WrapContent, new int[4], new int[]{ 10, 5, 10, 5 }, global::Android.Graphics.Color.Black, 12,
						PassengerColor, 0, "Departure Date & Time: " + DateTime.Parse (PaymentStatus.data.Details [0].Departure_Time).ToString ("MMMM dd, yyyy h:m tt"), TextAlignment.Center,
						PaintFlags.LinearText, GravityFlags.Left));

				// method of paymnet
				var PaymentView = new LinearLayout (this);
				PaymentView.BaselineAligned = false;
				PaymentView.SetGravity (GravityFlags.Left);
				ScrollLinearLayout.AddView (new InterfaceCreator.Droid.ViewCreator (this).CreateStandardLinearLayout (
					PaymentView,
					Orientation.Vertical,
					789,
					LinearLayout.LayoutParams.FillParent,
					LinearLayout.LayoutParams.WrapContent,
					new int[4],
					new int[4],
					Color.Transparent,
					0
				));

				PaymentView.AddView (new InterfaceCreator.Droid.DisplayCreator (this)
					.SetSubStandardTextView (new TextView (this), 123561,
						LinearLayout.LayoutParams.MatchParent,
						LinearLayout.LayoutParams.WrapContent, new int[4], new int[]{ 10, 5, 10, 5 }, global::Android.Graphics.Color.Black, 12,
						Color.Transparent, 0, "Mobile Booking (Android)", TextAlignment.Center,
						PaintFlags.LinearText, GravityFlags.Left));

				var PaymentMethodView = new LinearLayout (this);
				PaymentMethodView.BaselineAligned = false;
				PaymentMethodView.SetGravity (GravityFlags.Left);
				ScrollLinearLayout.AddView (new InterfaceCreator.Droid.ViewCreator (this).CreateStandardLinearLayout (
					PaymentMethodView,
					Orientation.Vertical,
					8789,
					LinearLayout.LayoutParams.FillParent,
					LinearLayout.LayoutParams.WrapContent,
					new int[4],
					new int[4],
					Color.Transparent,
					0
				));

				PaymentMethodView.AddView (new InterfaceCreator.Droid.DisplayCreator (this)
					.SetSubStandardTextView (new TextView (this), 8123561,
						LinearLayout.LayoutParams.MatchParent,
						LinearLayout.LayoutParams.WrapContent, new int[4], new int[]{ 10, 5, 10, 5 }, global::Android.Graphics.Color.Black, 12,
						PassengerColor, 0, "Method Of Payment : Online Payment (Via InterSwitch)", TextAlignment.Center,
						PaintFlags.LinearText, GravityFlags.Left));

				var LayoutTotalSeat = new LinearLayout (this);
				LayoutTotalSeat.BaselineAligned = false;
				LayoutTotalSeat.SetGravity (GravityFlags.Left);
				ScrollLinearLayout.AddView (new InterfaceCreator.Droid.ViewCreator (this).CreateStandardLinearLayout (
					LayoutTotalSeat,
					Orientation.Vertical,
					44567,
					LinearLayout.LayoutParams.FillParent,
					LinearLayout.LayoutParams.WrapContent,
					new int[4],
					new int[4],
					Color.Transparent,
					0
				));

				// Chooses the singular or plural label from the numeric seat count. For example,
				// "3" parses to 3 > 1 and gives "Number Of Seats : 3", while "1" fails > 1, passes
				// < 2 and gives "Number Of Seat : 1". A value such as "1.5" counts as plural.
				var PluralVerify = "";
				// Double.Parse throws on an empty or non-numeric count, which ends in the generic
				// notice. A NaN value passes neither test and leaves the label empty.
				if(Double.Parse(PaymentStatus.data.Details[0].OrderDetails.ordertotalseat) > 1) {
					PluralVerify = "Number Of Seats : " + PaymentStatus.data.Details[0].OrderDetails.ordertotalseat;
				} else if (Double.Parse(PaymentStatus.data.Details[0].OrderDetails.ordertotalseat) < 2) {
					PluralVerify = "Number Of Seat : " + PaymentStatus.data.Details[0].OrderDetails.ordertotalseat;
				}

				LayoutTotalSeat.AddView (new InterfaceCreator.Droid.DisplayCreator (this)
					.SetSubStandardTextView (new TextView (this), 123561,
						LinearLayout.LayoutParams.MatchParent,
						LinearLayout.LayoutParams.WrapContent, new int[4], new int[]{ 10, 5, 10, 5 }, global::Android.Graphics.Color.Black, 12,
						Color.Transparent, 0, PluralVerify, TextAlignment.Center,
						PaintFlags.LinearText, GravityFlags.Left));

				var AmountView = new LinearLayout (this);
				AmountView.BaselineAligned = false;
				AmountView.SetGravity (GravityFlags.Left);
				ScrollLinearLayout.AddView (new InterfaceCreator.Droid.ViewCreator (this).CreateStandardLinearLayout (
					AmountView,
					Orientation.Vertical,
					91567,
					LinearLayout.LayoutParams.FillParent,
					LinearLayout.LayoutParams.WrapContent,
					new int[4],
					new int[4],
					Color.Transparent,
					0
				));

				AmountView.AddView (new InterfaceCreator.Droid.DisplayCreator (this)
					.SetSubStandardTextView (new TextView (this), 123561,
						LinearLayout.LayoutParams.MatchParent,
						LinearLayout.LayoutParams.WrapContent, new int[4], new int[]{ 10, 5, 10, 5 }, global::Android.Graphics.Color.Black, 12,
						Color.Transparent, 0, "Amount : ₦" + PaymentStatus.data.Details [0].OrderDetails.fareamount, TextAlignment.Center,
						PaintFlags.LinearText, GravityFlags.Left));

				var DiscountView = new LinearLayout (this);
				DiscountView.BaselineAligned = false;
				DiscountView.SetGravity (GravityFlags.Left);
				ScrollLinearLayout.AddView (new InterfaceCreator.Droid.ViewCreator (this).CreateStandardLinearLayout (
					DiscountView,
					Orientation.Vertical,
					451,
					LinearLayout.LayoutParams.FillParent,
					LinearLayout.LayoutParams.WrapContent,
					new int[4],
					new int[4],
					Color.Transparent,
					0
				));

				DiscountView.AddView (new InterfaceCreator.Droid.DisplayCreator (this)
					.SetSubStandardTextView (new TextView (this), 6789,
						LinearLayout.LayoutParams.MatchParent,
						LinearLayout.LayoutParams.WrapContent, new int[4], new int[]{ 10, 5, 10, 5 }, global::Android.Graphics.Color.Black, 12,
						PassengerColor, 0, "Discount : ₦" + PaymentStatus.data.Details [0].OrderDetails.offerdiscount, TextAlignment.Center,
						PaintFlags.LinearText, GravityFlags.Left));

				var FeeView = new LinearLayout (this);
				FeeView.BaselineAligned = false;
				FeeView.SetGravity (GravityFlags.Left);
				ScrollLinearLayout.AddView (new InterfaceCreator.Droid.ViewCreator (this).CreateStandardLinearLayout (
					FeeView,
					Orientation.Vertical,
					45811,
					LinearLayout.LayoutParams.FillParent,
					LinearLayout.LayoutParams.WrapContent,
					new int[4],
					new int[4],
					Color.Transparent,
					0
				));
				 
				FeeView.AddView (new InterfaceCreator.Droid.DisplayCreator (this)
					.SetSubStandardTextView (new TextView (this), 6789,
						LinearLayout.LayoutParams.MatchParent,
						LinearLayout.LayoutParams.WrapContent, new int[4], new int[]{ 10, 5, 10, 5 }, global::Android.Graphics.Color.Black, 12,
						PassengerColor, 0, "Total Amount : ₦" + PaymentStatus.data.Details [0].OrderDetails.orderamount, TextAlignment.Center,
						PaintFlags.LinearText, GravityFlags.Left));

				// Cleared only after every line has been added, so Back on the finished receipt
				// goes straight to the menu.
				IsOnPayment = false;
			}
			catch (Exception ex) {
				// Cleared on failure as well, so the fallback notice does not trap the user behind
				// the cancel prompt.
				IsOnPayment = false;
				AddMessage (View, 1);
			}
		}

		/// <summary>
		/// Swaps the root content for a 60x60 spinner above a grey "Loading Payment Status" line.
		/// The Interval argument is not used. Failures are swallowed, which can leave the root
		/// partly cleared.
		/// </summary>
		void AddProgressBar (LinearLayout _LinearLayout, double Interval) {
			try {
				var Margins = new Validation.Droid.ClassicGlobalLayout ().GlobalDirectMarginPx (this, new int[]{ 16, 8, 15, 8 });

				// Removing all children also detaches the payment WebView, so the gateway page
				// cannot be seen or touched during the wait.
				_LinearLayout.RemoveAllViews ();
				_LinearLayout.BaselineAligned = false;
				_LinearLayout.SetGravity (GravityFlags.Center);
				ProgressBar PageProgressBar = new ProgressBar (this);
				_LinearLayout.Orientation = Orientation.Vertical;
				var ImageLayoutSize = new Validation.Droid.ClassicGlobalLayout ().GlobalLayout (this, 60, 60);
				var ProgressbarMargin = new Validation.Droid.ClassicGlobalLayout ().GlobalDirectMarginPx (this, new int[]{ 20, 70, 20, 0 });
				LinearLayout.LayoutParams ImageLayoutParam = new LinearLayout.LayoutParams (LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.MatchParent);
				ImageLayoutParam.Width = ImageLayoutSize [0];
				ImageLayoutParam.Height = ImageLayoutSize [1];
				ImageLayoutParam.SetMargins (ProgressbarMargin [0], ProgressbarMargin [1], ProgressbarMargin [2], ProgressbarMargin [3]);
				PageProgressBar.Id = 67843;
				PageProgressBar.LayoutParameters = ImageLayoutParam;
				// The spinner's look comes from a background resource in the animation folder, not
				// from the ProgressBar's own indeterminate drawable.
				PageProgressBar.SetBackgroundResource (Resource.Animation.progressbar);
				_LinearLayout.AddView (PageProgressBar);
				PageProgressBar.Animate ();

				_LinearLayout.AddView (new InterfaceCreator.Droid.DisplayCreator (this).SetSubStandardTextView (new TextView (this), 7883,
						LinearLayout.LayoutParams.MatchParent,
						LinearLayout.LayoutParams.WrapContent, new int[]{ 0, 0, 0, 0 }, new int[]{ 20, 5, 20, 5 }, Color.LightGray, 16,
						global::Android.Graphics.Color.Transparent, 0, "Loading Payment Status Please wait....",
						TextAlignment.Center,
						PaintFlags.LinearText,
						GravityFlags.Center));
			} catch (Exception ex) {
			}
		}

		/// <summary>
		/// Every StartActivity(Intent) call made through this activity gets the slide-in transition
		/// right after the launch, because the transition override has to follow the start call to
		/// apply.
		/// </summary>
		public override void StartActivity (Intent intent) {
			base.StartActivity (intent);
			OverridePendingTransitionEnter ();
		}

		/// <summary>
		/// Finishing plays the same slide transition right after the base finish.
		/// </summary>
		public override void Finish () {
			base.Finish ();
			OverridePendingTransitionExit ();
		}

		/// <summary>
		/// Enter and exit use the same pair: the new screen slides in from the right and the old
		/// one slides out to the left.
		/// </summary>
		protected void OverridePendingTransitionEnter () {
			OverridePendingTransition (Resource.Animation.abc_slide_in_right, Resource.Animation.abc_slide_out_left);
		}

		protected void OverridePendingTransitionExit () {
			OverridePendingTransition (Resource.Animation.abc_slide_in_right, Resource.Animation.abc_slide_out_left);
		}

		/// <summary>
		/// With no payment in progress, Back plays the transition and opens OptionMenu instead of
		/// the platform's default back behaviour. During a payment it asks the user to confirm
		/// first.
		/// </summary>
		public override void OnBackPressed () {
			// IsOnPayment is true after the start or processing callbacks, after OnClosePayment,
			// and during the status wait. It is false after the error, page, cancel and completion
			// callbacks and once a result screen is built.
			if (!IsOnPayment) {
				OverridePendingTransitionExit ();
				StartActivity (typeof (OptionMenu));
			}
			else {
				// Resets the shared alert flag before the two-button dialog is built, as the other
				// dialogs in this class do.
				Validation.Droid.UIValidateAlert.IsAlertPresented = false;
				var FlightDialog = new DialogBox.Droid.ClassicDoubleAlert (this);
				FlightDialog.Propertices (
					"Notification",
					"Are you sure that you want to cancel the transaction.",
					"Yes",
					"No",
					null
				);

				// This button only dismisses the dialog. The payment page or the status wait
				// carries on unchanged.
				FlightDialog.CancelRight += (object r, EventArgs u) => {
				};



				// Confirming cancellation does not leave the screen. It starts the status check,
				// so the user ends on whatever result the server reports. If a wait is already
				// running, OnRedirectToPayment replaces its timer and restarts the 18-second wait.
				FlightDialog.CloseLeft += (object c, EventArgs f) => {
					OnRedirectToPayment ();
				};
				FlightDialog.PresentClassicDoubleAlert ();
			}
		}

		void OnClick (object s, EventArgs e) {
			OverridePendingTransitionExit ();
			StartActivity (typeof (OptionMenu));
		}
	}
}
