/*
 * Shows a password-recovery screen that asks for a phone number and, once it passes local checks,
 * posts it to the account-reset endpoint and opens ResettingAccountActivity with the reply.
 * OnCreate builds a scrolling area and a bottom bar holding a Back button, then Feild fills the
 * scrolling area with a heading, the phone field and two buttons. Submitting by the keyboard's
 * Done action or by Continue runs the same checks in the same order: blank text, then
 * ValidationPhoneNumber, then the request, with a toast on each failure. PhoneNumber_change caps
 * input at 11 characters, OnFocusBackground restyles the field on focus, and IsBack lets OnResume
 * leave this screen after a successful Done submission.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Text;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using ApiServices.Droid;
using DialogBox.Droid;
using DialogPicker.Droid;
using InterfaceCreator.Droid;
using Model.Droid;
using Newtonsoft.Json;
using ObjectEvents.Droid;
using StandardGPS;
using System;
using System.ComponentModel;
using Validating.Droid;
using Validation.Droid;
using Debug = System.Diagnostics.Debug;

namespace PELVETEC.OnlineBooking.Android
{
	[Activity(ConfigurationChanges = ConfigChanges.Locale | ConfigChanges.Keyboard | ConfigChanges.KeyboardHidden | ConfigChanges.Navigation | ConfigChanges.Orientation | ConfigChanges.ScreenSize, ScreenOrientation = ScreenOrientation.Portrait, Theme = "@style/Themes_ActionBarResize", Icon = "@drawable/Icon")]
	public class SettingAccountActivity : Activity
	{
		/// <summary>
		/// Brand colour used for the heading, the phone text when unfocused, and the Continue
		/// button fill.
		/// </summary>
		Color Bodycolor = Color.ParseColor("#084698");

		public SettingAccountActivity()
		{

		}

		private string PubliceRoute;

		/// <summary>
		/// Set only by a successful Done-key submission; OnResume then backs out, so returning from
		/// ResettingAccountActivity skips this screen. The Continue path leaves it false.
		/// </summary>
		private bool IsBack = false;

		public override void OnLowMemory()
		{
			base.OnLowMemory();
		}

		protected override void OnDestroy()
		{
			base.OnDestroy();
		}

        // Hide Keyboard ...
        void OnHideKeyBoard(object sender, EventArgs e)
        {
            // Any failure while hiding the keyboard is swallowed, so a tap, focus change or touch
            // on the form does not throw from this handler.
            try
            {
                new HiddenKeyboard(this).HideKeybyActivity(HideSoftInputFlags.NotAlways);
            }
            catch (Exception ex) { }
        }

        protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);

			// An exception here is only written to debug output; if it happens before
			// SetContentView, the activity shows no content.
			try
			{
				/// Override 
				this.OverridePendingTransitionEnter();

				/// Action View Linear Layout ...
				LinearLayout ActionLayout = new LinearLayout(this);

				/// Standard ActionLayout
				ViewCreator Creator = new ViewCreator(this);
				// Root vertical container: the scroll view is added first and the bottom bar
				// second, so the Back button sits below the scrolling form.
				Creator.CreateStandardLinearLayout(ActionLayout, Orientation.Vertical, 1,

				   ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent, new int[] { 0, 0, 0, 0 }, new int[] { 0, 0, 0, 0 }, Color.White);

				/// custmize screen margins 100 x 430
				ClassicGlobalLayout gLayout = new ClassicGlobalLayout();
				gLayout.GlobalLayout(this, 100, 430);

				/// Scroll View ...
				ScrollView sview = new ScrollView(this);
				LinearLayout.LayoutParams Params = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
				Params.Height = ViewGroup.LayoutParams.MatchParent;
				Params.Width = ViewGroup.LayoutParams.MatchParent;
				Params.SetMargins(0, 0, 0, 0);
				sview.LayoutParameters = Params;
				sview.Id = 4;
				sview.SetBackgroundColor(Color.Transparent);
				sview.ScrollBy(0, 0);
				sview.ScrollTo(0, 0);
				sview.ScrollBarStyle = ScrollbarStyles.InsideOverlay;
				ActionLayout.AddView(sview);

				/// Display Layout ...
				LinearLayout DisplayArea = new LinearLayout(this);
				// DisplayArea, configured here inside the scroll view, is the frame that Feild
				// fills at the end of OnCreate.
				sview.AddView(Creator.CreateStandardLinearLayout(DisplayArea, Orientation.Vertical, 4,
					ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, new int[] { 0, 0, 0, 0 }, new int[] { 0, 0, 0, 0 }, Color.Transparent));
				// Clicks, focus changes and touches on empty form space all dismiss the soft
				// keyboard.
				DisplayArea.Click += OnHideKeyBoard;
				DisplayArea.FocusChange += OnHideKeyBoard;
				DisplayArea.Touch += OnHideKeyBoard;

				/// Background Layout ...
				GradientDrawable shape =  new GradientDrawable();
				shape.SetColor(Color.White);
				shape.SetStroke(1, Color.LightGray);

                /// Sub Standard Format ...
                LinearLayout SubLinear = new LinearLayout(this);
				SubLinear.BaselineAligned = false;
				SubLinear.SetGravity(GravityFlags.Center);
				ActionLayout.AddView(Creator.CreateStandardLinearLayout(SubLinear, Orientation.Vertical, 105,
				ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent, new int[] { 0, 0, 0, 0 }, new int[] { 0, 10, 0, 10 }, Color.White));
				// Assigned after the creator call, so the white, grey-bordered shape replaces the
				// background colour passed to it.
				SubLinear.Background = shape;

				/// Sub Back Layout ...
				GradientDrawable shape2 = new GradientDrawable();
				shape2.SetColor(Color.Transparent);
				shape2.SetStroke(1, Color.Transparent);
				shape2.SetCornerRadius(6);

                /// Back Button ...
                Button Button = new Button(this);
				SubLinear.AddView(new ButtonCreator(this).CreateSubStandardButton(Button, 9,
				ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.MatchParent, new int[] { 0, 0, 0, 0 }, new int[] { 40, 9, 40, 9 }, "Back", 15, Color.DeepSkyBlue, Color.Transparent, 0));
				Button.Visibility = ViewStates.Visible;
				Button.Click += delegate
				{
					// Calls Activity.OnBackPressed directly rather than this class's override, so
					// the override's exit transition is not played here.
					base.OnBackPressed();
				};

				/// Set main Content ...
				this.SetContentView(ActionLayout);

				/// Build the form fields ...
				this.Feild(DisplayArea);

			}
			catch (Exception ex)
			{
				Debug.Write(ex.Message);
			}
		}

		/// Layout for password recovery ....
		void Feild(LinearLayout Frame)
		{
			// If building the form throws, the catch leaves the screen by back navigation and logs
			// the message instead of staying on a partly built form.
			try
			{
				/// Sub Text Container ...
				LinearLayout SubLinear = new LinearLayout(this);
				SubLinear.BaselineAligned = false;
				SubLinear.SetGravity(GravityFlags.Center);
				Frame.AddView(new InterfaceCreator.Droid.ViewCreator(this).CreateStandardLinearLayout(SubLinear, Orientation.Vertical, 105,
				ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, new int[] { 0, 110, 0, 0 }, new int[] { 0, 0, 0, 0 }, Color.Transparent));

				/// Text Declaration ...
                TextView textView = new TextView(this);
				SubLinear.AddView(new DisplayCreator(this).SetSubStandardTextView(textView, 3,
				ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, new int[] { 0, 0, 0, 0 }, new int[] { 15, 1, 15, 5 }, Bodycolor, 28, Color.Transparent, 0,
				"Recover your password", TextAlignment.Gravity, PaintFlags.LinearText, GravityFlags.Center));

				// Applied after the creator call, so the NormalFormBody style overrides the text
				// appearance passed to SetSubStandardTextView.
				textView.SetTextAppearance(this, Resource.Style.NormalFormBody);

				/// Sub Container for Input Text ...
				SubLinear = new LinearLayout(this);
				SubLinear.BaselineAligned = false;
				SubLinear.SetGravity(GravityFlags.Center);
				Frame.AddView(new InterfaceCreator.Droid.ViewCreator(this).CreateStandardLinearLayout(SubLinear, Orientation.Vertical, 105,
				ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, new int[] { 15, 65, 15, 10 }, new int[] { 0, 0, 0, 0 }, Color.Transparent));

				EditText Username = new EditText(this);
				SubLinear.AddView(new InputTextCreator(this).SetInputText(Username, 7654, new int[] { ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent }, new int[] { 0, 3, 0, 0 }, "", TextAlignment.TextStart, Bodycolor, 16, new int[] { 10, 13, 10, 13 }, new int[] { ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent }, true, Color.White, 16, "Enter your phone number", Bodycolor, 1, 14, Color.Transparent, TypefaceStyle.Normal, Color.Transparent, Color.Blue));

				Username.TextChanged += PhoneNumber_change;
				// Phone input class, so the soft keyboard offers a dial pad; the length limit
				// comes from PhoneNumber_change, not from an input filter.
				Username.InputType = InputTypes.ClassPhone;
				Username.SetBackgroundResource(Resource.Drawable.border_underline);

				// Swaps between the underline and solid backgrounds as focus comes and goes; see
				// OnFocusBackground.
				Username.FocusChange += (c, b) =>
				{
					OnFocusBackground(c, b);
				};

				// Submits when the keyboard's Done action fires, with the same validation and
				// request as Continue, and additionally sets IsBack on success.
				Username.EditorAction += async (o, actionId) =>
				{
					if (actionId.ActionId == ImeAction.Done)
					{

						// Null, empty or all-space text is rejected before any length check.
						if (string.IsNullOrEmpty((Username.Text)) || string.IsNullOrWhiteSpace((Username.Text)))
						{
							/// Validation Error ...
							ToastAlert.Load(this, "Phone number is required.", ToastLength.Long, true, 2130837724);

						}
						else if (ValidationPhoneNumber(Username))
						{
							/// Validation Error ...
							ToastAlert.Load(this, "Your phone number is invalid.", ToastLength.Long, true, 2130837724);

						}
						else
						{

							// The spinner is shown before the await and dismissed as soon as the
							// request returns, before the reply is inspected.
							var _Ring = new ClassicProgressDialog(this, "Please wait....");
							_Ring.PresentClassicProgressSpriner();

							ApiClientDevelopmentSettingsUrl client = new ApiClientDevelopmentSettingsUrl();
							ProvideMainBookingDetails design = new ProvideMainBookingDetails(this);
							// Posts the entered number to RestAccountPhonenumberUri. The reply
							// counts as success only if it is a ResettingModel whose data is not
							// null.
							var message = await design.SendReSetting(client.RestAccountPhonenumberUri, Username.Text, System.Net.Http.HttpMethod.Post, 1);
							_Ring.DissmissClassicProgressSpriner();

							if (message != null && message is ResettingModel && (message as ResettingModel).data != null)
							{
								/// forexpenstion ....
								_Ring.DissmissClassicProgressSpriner();

								// Set before StartActivity so that when the user returns here,
								// OnResume backs out of this screen as well.
								this.IsBack = true;

								// Update Date Account Promise and Logon Success ...
								Intent intents = new Intent(this, typeof(ResettingAccountActivity));
								// The whole reply is serialized to JSON under ActivityType, and
								// the raw entered number goes under PhoneType, for
								// ResettingAccountActivity to read.
								intents.PutExtra("ActivityType", JsonConvert.SerializeObject(message));
								intents.PutExtra("PhoneType", Username.Text);
								// Goes through the StartActivity override below, which also plays
								// the enter transition.
								this.StartActivity(intents);

							}
							else
							{
								// Any other outcome, including a null reply or one without data,
								// shows the same combined error toast.
								_Ring.DissmissClassicProgressSpriner();
								/// Validation Error ...
								ToastAlert.Load(this, "Invalid Phone number or Password or check internet connection.", ToastLength.Long, true, 2130837724);
							}


						}
					}
				};


				/// Sub Container for Button ...
				SubLinear = new LinearLayout(this);
				SubLinear.BaselineAligned = false;
                SubLinear.SetGravity(GravityFlags.Left);
				Frame.AddView(new InterfaceCreator.Droid.ViewCreator(this).CreateStandardLinearLayout(SubLinear, Orientation.Vertical, 6751,
				ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, new int[] { 0, 40, 0, 10 }, new int[] { 0, 0, 0, 0 }, Color.Transparent));


				/// Cutmize Customer Registration ...
				GradientDrawable shape = new GradientDrawable();
				shape.SetColor(Bodycolor);
				shape.SetStroke(0, Bodycolor);
				// Set the radius
				shape.SetCornerRadius(60);

				// Button layout ...
				ClassicGlobalLayout glayout = new ClassicGlobalLayout();
				int[] layouts = glayout.GlobalDirectMarginPx(this, new int[] { 15, 5, 15, 5 });
				LinearLayout.LayoutParams slayoutParams = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
				slayoutParams.Height = ViewGroup.LayoutParams.WrapContent;
				slayoutParams.Width = ViewGroup.LayoutParams.MatchParent;
				// slayoutParams is built once and later assigned to both Continue and GO BACK, so
				// both share the same full width and margins.
				slayoutParams.SetMargins(layouts[0], layouts[1], layouts[2], layouts[3]);

				Button Continue = new Button(this);
				SubLinear.AddView(new ButtonCreator(this).CreateSubStandardButton(Continue, 9,
                         ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent,
				new int[] { 30, 0, 30, 0 }, new int[] { 10, 10, 10, 10 }, "Continue",
				16, Color.White, Color.Transparent, 0));
				// Assigned after creation, so the rounded brand-coloured pill replaces the
				// transparent background given to the creator.
				Continue.Background = shape;
				Continue.Visibility = ViewStates.Visible;
				// Same checks and request as the Done action, but IsBack is not set, so after
				// returning from the next screen this one stays open.
				Continue.Click += async delegate
				{
					if (string.IsNullOrEmpty((Username.Text)) || string.IsNullOrWhiteSpace((Username.Text)))
					{
						/// Validation Error ...
						ToastAlert.Load(this, "Phone number is required.", ToastLength.Long, true, 2130837724);

					}
					else if (ValidationPhoneNumber(Username))
					{

						/// Validation Error ...
						ToastAlert.Load(this, "Your phone number is invalid.", ToastLength.Long, true, 2130837724);

					}
					else
					{

						var _Ring = new ClassicProgressDialog(this, "Please wait....");
						_Ring.PresentClassicProgressSpriner();

						ApiClientDevelopmentSettingsUrl client = new ApiClientDevelopmentSettingsUrl();
						ProvideMainBookingDetails design = new ProvideMainBookingDetails(this);
						var message = await design.SendReSetting(client.RestAccountPhonenumberUri, Username.Text, System.Net.Http.HttpMethod.Post, 1);
						_Ring.DissmissClassicProgressSpriner();

						if (message != null && message is ResettingModel && (message as ResettingModel).data != null)
						{
							/// forexpenstion ....
							_Ring.DissmissClassicProgressSpriner();

							// Update Date Account Promise and Logon Success ...
							Intent intents = new Intent(this, typeof(ResettingAccountActivity));
							intents.PutExtra("ActivityType", JsonConvert.SerializeObject(message));
							intents.PutExtra("PhoneType", Username.Text);
							this.StartActivity(intents);

						}
						else
						{
							_Ring.DissmissClassicProgressSpriner();
							/// Validation Error ...
							ToastAlert.Load(this, "Invalid Phone number or Password or check internet connection.", ToastLength.Long, true, 2130837724);
						}

					}
				};

				// Assigned after AddView, so these params replace the ones the creator set on the
				// button.
				Continue.LayoutParameters = slayoutParams;

				/// Cutmize Customer Registration ...
				shape = new GradientDrawable();
				shape.SetColor(Color.DarkOrange);
				shape.SetStroke(0, Color.DarkOrange);
				// Set the radius
				shape.SetCornerRadius(60);

				// Register Layout ...
				Button Register = new Button(this);
				SubLinear.AddView(new ButtonCreator(this).CreateSubStandardButton(Register, 9,
                     ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent,
				new int[] { 30, 10, 30, 0 }, new int[] { 10, 10, 10, 10 }, "GO BACK",
				16, Color.White, Color.Transparent, 0));
				Register.Background = shape;
				Register.Visibility = ViewStates.Visible;
				Register.Click += delegate
				{
					// Like the top Back button, this calls Activity.OnBackPressed directly,
					// skipping the override's exit transition.
					base.OnBackPressed();
				};


				Register.LayoutParameters = slayoutParams;

			}
			catch (Exception ex)
            {
                base.OnBackPressed();
                Debug.Write(ex.Message);
			}
		}

		/// Validate Phone Number ...
		bool ValidationPhoneNumber(object sender)
		{
			// Returns true to mean the number is rejected. Any length other than 11 is rejected
			// outright, e.g. a 10-character entry returns true; for exactly 11 characters,
			// IsValidPhoneNumber's result is returned unchanged. A null or non-EditText sender
			// returns false, so it is not rejected.
			if (sender != null && sender is EditText)
			{
				var phone = (sender as EditText).Text;
				if (phone.Length != 11)
				{
					return true;
				}
				else
				{
				   UIValidation validate = new global::Validation.Droid.UIValidation();
				   return validate.IsValidPhoneNumber(phone);
				}
			}
			return false;
		}

		/// Phone Number change validation ...
		public void PhoneNumber_change(object sender, EventArgs e)
        {
            try
            {
                // A sender that is not an EditText gives null here, and the resulting exception is
                // swallowed by the catch.
                EditText editText = sender as EditText;

                // Setting Text below raises TextChanged again, so a 13-character paste is trimmed
                // to 12 and then to 11 across nested calls, each removing only the final
                // character.
                if (editText.Text.Length > 11)
                {

                    /// Drop the last character typed;
                    var text = editText.Text;
                    var retext = text.Substring(0, text.Length - 1);

                    /// Hide keyboard...
                    editText.Text = retext;
                    // The keyboard is hidden once input runs past the limit.
                    new HiddenKeyboard(this).HideKeybyActivity(HideSoftInputFlags.NotAlways);
                }
            }
            catch (Exception ex)
            {

            }
		}


		/// Overrides ....
		public override void StartActivity(Intent intent)
		{
			base.StartActivity(intent);
			// The transition is overridden right after StartActivity so that it applies to this
			// launch.
			this.OverridePendingTransitionEnter();
		}

		public override void Finish()
		{
			base.Finish();
			// Called after base.Finish so that the transition applies to this activity closing.
			this.OverridePendingTransitionExit();
		}

		public override void OnBackPressed()
		{
			base.OnBackPressed();
			this.OverridePendingTransitionExit();
		}

		/// on enter transaction
		protected void OverridePendingTransitionEnter()
		{
			// Slides the incoming screen in from the right while the outgoing one leaves to the
			// left.
			this.OverridePendingTransition(Resource.Animation.slide_in_right, Resource.Animation.slide_out_left);
		}

		/// on exit transaction
		protected void OverridePendingTransitionExit()
		{
			this.OverridePendingTransition(Resource.Animation.slide_in_right, Resource.Animation.slide_out_left);
		}

        /// Focus Bordered no request if false ...
        public void OnFocusBackground(Object sender, View.FocusChangeEventArgs s)
        {
            // Unfocused fields get the underline drawable with brand-coloured text, and focused
            // fields get the solid drawable with white text; senders that are not EditText are
            // ignored.
            if (sender is EditText && s.HasFocus == false)
            {
                (sender as EditText).SetBackgroundResource(Resource.Drawable.border_underline);
                (sender as EditText).SetTextColor(Bodycolor);
            }
            if (sender is EditText && s.HasFocus == true)
            {
                (sender as EditText).SetBackgroundResource(Resource.Drawable.border_underline_solide);
                (sender as EditText).SetTextColor(Color.White);
            }
        }

        /// Resume back ...
        protected override void OnResume()
        {
            base.OnResume();
            // True only after a Done-key submission succeeded, so returning from
            // ResettingAccountActivity immediately leaves this screen too.
            if (IsBack == true)
            {
                base.OnBackPressed();
            }
        }
	}
}
