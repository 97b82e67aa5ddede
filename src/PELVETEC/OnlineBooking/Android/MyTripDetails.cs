/*
 * Shows the outcome of one bus-ticket payment as a read-only screen. OnCreate reads a JSON payment
 * status and an optional reference from the launching Intent, and copies image bytes from the
 * static UIValidation.fileBytes. It then calls CreateInterface, which builds a coloured header
 * with a back button and a scrollable white body. When a status was parsed, SetPassengersInterface
 * fills that body from the first entry of the status details. If the status is missing or any step
 * throws, the screen ends through OnBackPressed, so the extras must be read before CreateInterface
 * runs.
 */
using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Widget;
using Android.Views;
using Android.Content.PM;
using Android.Net;
using Android.Views.InputMethods;
using Validating.Droid;
using Android.Graphics;
using ApiServices.Droid;
using Android.Support.V4.View;
using Newtonsoft.Json;
using ApiServiceModel.Shared;
using DialogPicker.Droid;
using Android.Graphics.Drawables.Shapes;
using System;
using Android.Graphics.Drawables;
using Validation.Droid;
using InterfaceCreator.Droid;



namespace PELVETEC.OnlineBooking.Android
{
		/// <summary>
		/// The listed configuration changes are handled by the running activity instead of
		/// recreating it, so a rotation or keyboard change does not rerun OnCreate or rebuild the
		/// views. The screen is also locked to portrait.
		/// </summary>
		[Activity(
			ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.Keyboard | ConfigChanges.KeyboardHidden | ConfigChanges.ScreenSize | ConfigChanges.Locale | ConfigChanges.Navigation,
			ScreenOrientation = ScreenOrientation.Portrait, 
			Theme = "@style/Themes_ActionBarResize", Icon = "@drawable/Icon"
		)]
		public class MyTripDetails : Activity
		{
			Color Linecolor = Color.ParseColor("#efefef");
			/// <summary>
			/// Background colour of the outer layout and the header row; it is passed to the layout
			/// helper in CreateInterface.
			/// </summary>
			Color Textcolor = Color.ParseColor("#084698");
			private ScrollView ScrollFrame1;
			private LinearLayout HeaderView,BodyView;
			private TextView HeaderTxt;
			/// <summary>
			/// Set only by OnCreate from the "GetInterSwitchPost" extra. CreateInterface treats
			/// null as "nothing to show" and leaves the screen.
			/// </summary>
			RootClassicPaymentStatusModel RootClassicPaymentStatusModel;
			/// <summary>
			/// Holds the "RefNumber" extra as text, and only when that extra is non-blank.
			/// </summary>
			String  Refcode;



			/// <summary>
			/// Pure pass-through to the base Activity; no cached data is released here.
			/// </summary>
			public override void OnLowMemory()
			{
				base.OnLowMemory();
			}

			protected override void OnDestroy()
			{
				base.OnDestroy();
			}

				LinearLayout View;

			/// <summary>
			/// Image data for the second picture on the details screen. It stays null when
			/// UIValidation.fileBytes was null at creation time.
			/// </summary>
			byte[] fileBytes;


			/// <summary>
			/// Parsing must finish before CreateInterface, because the interface decides from
			/// RootClassicPaymentStatusModel whether to draw anything. If Intent.Extras is null,
			/// ContainsKey throws and the catch below closes the screen.
			/// </summary>
			protected override void OnCreate(Bundle savedInstanceState)
			{
				base.OnCreate(savedInstanceState);
				try
				{

					if (Intent.Extras.ContainsKey("GetInterSwitchPost"))
					{
						var data = Intent.Extras.Get("GetInterSwitchPost").ToString();
						// Deserialization only runs for non-blank text. Otherwise the model stays
						// null and CreateInterface backs out.
						if (!string.IsNullOrEmpty(data.ToString()) && !string.IsNullOrWhiteSpace(data.ToString()))
						{
							RootClassicPaymentStatusModel = JsonConvert.DeserializeObject<RootClassicPaymentStatusModel>(data);
						}
					}
					// The reference extra is optional; its absence changes nothing else in the
					// flow.
					if (Intent.Extras.ContainsKey("RefNumber"))
					{
						var data = Intent.Extras.Get("RefNumber");
						if (data != null)
						{
							var RefCode = data;
							if (!string.IsNullOrEmpty(RefCode.ToString()) && !string.IsNullOrWhiteSpace(RefCode.ToString()))
							{
								Refcode = RefCode.ToString();
							}
						}
						else {
							ToastAlert.Load(this, "No available, was purchased at terminal", ToastLength.Long, true, Resource.Drawable.red);
						}
					}

					// The bytes are copied when the activity is created, so later changes to
					// UIValidation.fileBytes do not reach this screen.
					if (UIValidation.fileBytes != null) {
						fileBytes = UIValidation.fileBytes;
					}
					CreateInterface();
				}
				catch (Exception ex)
				{
					// Any failure while reading extras or building views leaves the screen instead
					// of showing a partial page.
					OnBackPressed();
				}
			}

			#region CreateInterface
			/// <summary>
			/// Builds the view tree top-down. The root is a vertical GlobalView holding the header
			/// row, then a ScrollView whose single child is BodyView. The tree is attached with
			/// SetContentView before the body is filled. SetPassengersInterface then works on the
			/// already attached BodyView, or the activity backs out when no payment status was
			/// parsed.
			/// </summary>
			public void CreateInterface()
			{
				try
				{

					HeaderView = new LinearLayout(this);
					BodyView = new LinearLayout(this);

					LinearLayout GlobalView = new LinearLayout(this);
					// The -1 and -2 arguments match Android's MatchParent and WrapContent
					// constants. The root spans the screen, with 22 units of top padding.
					new ViewCreator(this).CreateStandardLinearLayout(GlobalView, Orientation.Vertical, 1, -1, -1, new int[] { 0, 0, 0, 0 }, new int[] { 0, 22, 0, 0 }, Textcolor, 0);
					// Lets the root apply system-window insets as padding, so the header is not
					// drawn under the status bar.
					GlobalView.SetFitsSystemWindows(true);

					//global
					GlobalView.AddView(new ViewCreator(this).CreateStandardLinearLayout(HeaderView, Orientation.Horizontal, 1, -1, -2, new int[] { 0, 0, 0, 0 }, new int[] {0, 15,0, 25 }, Textcolor, 0));
					HeaderView.SetBackgroundResource(Resource.Drawable.Rounded_Corner_bottom_style_violet);

					ImageButton BackButton = new ImageButton(this);
					// Back arrow with a transparent background; it is the first child of the
					// horizontal header.
					HeaderView.AddView(new ButtonCreator(this).CreateSubStandardImageButton(BackButton, 2, -2, -2,
						new int[] { 0, 0, 0, 0 }, new int[] { 20, 8, 20, 8 }, "",
						1, Color.Transparent, Color.Transparent, 0, Resource.Drawable.back_arrow));
					// Both the touch and the click event call Back_btn, which calls OnBackPressed.
					BackButton.Touch += Back_btn;
					BackButton.Click += Back_btn;

					//HeaderTxt
					HeaderView.AddView(new DisplayCreator(this).SetSubStandardTextView(HeaderTxt = new TextView(this), 3, -1, -2, new int[] { 0, 0, 0, 0 }, new int[] { 28, 8, 10, 8 },
						Color.White, 20, Color.Transparent, 0, "Transaction Status", TextAlignment.Center, PaintFlags.LinearText, GravityFlags.Left));

					//GloblaS
					ScrollFrame1 = new ScrollView(this);
					// The scroll area takes the full remaining width and height under the header.
					LinearLayout.LayoutParams paramqp1 = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.MatchParent);
					paramqp1.Height = LinearLayout.LayoutParams.MatchParent;
					paramqp1.Width = LinearLayout.LayoutParams.MatchParent;
					paramqp1.SetMargins(0, 0, 0, 0);
					ScrollFrame1.LayoutParameters = paramqp1;
					ScrollFrame1.Id = 4;
					ScrollFrame1.SetBackgroundColor(Color.White);

					// Scroll position is reset to the top before content is added.
					ScrollFrame1.ScrollBy(0, 0);
					ScrollFrame1.ScrollTo(0, 0);
					ScrollFrame1.SetPadding(0, 0, 0, 0);
					ScrollFrame1.ScrollBarStyle = ScrollbarStyles.InsideOverlay;
					GlobalView.AddView(ScrollFrame1);

					// A ScrollView accepts only one direct child, so all page content goes inside
					// BodyView. The 180 units of bottom padding leave space under the last row.
					ScrollFrame1.AddView(new ViewCreator(this).CreateStandardLinearLayout(BodyView, Orientation.Vertical, 4, -1, -2, new int[] { 0, 0, 0, 0 }, new int[] { 0, 0, 0, 180 }, Color.White, 0));

					// Content is attached before population, so the header is already set even if
					// SetPassengersInterface later fails.
					SetContentView(GlobalView);

					if (RootClassicPaymentStatusModel != null)
					{
						SetPassengersInterface(BodyView, RootClassicPaymentStatusModel);
					}
					else {
						OnBackPressed();
					}

					// Stores this activity in a static member of UIValidateAlert, so that class
					// can reach the current screen.
					UIValidateAlert.AtivityServices = this;


				}
				catch (Exception EX)
				{
					OnBackPressed();
				}
			}
			#endregion
		/// <summary>
		/// Any exception from OnBackPressed is caught here and only its message is read, so the
		/// handler never throws back into the view event.
		/// </summary>
		private void Back_btn(object sender, EventArgs e)
			{
				try
				{
					OnBackPressed();

				}
				catch (Exception ex)
				{
					var ee = ex.Message;
				}
			}

			#region Passengers field
			/// <summary>
			/// Builds a second ScrollView (ScrollFrame2) holding a vertical stack, subScrollFrame2.
			/// Each section is a fresh LinearLayout assigned to All_btn and appended in screen
			/// order: status banner, vehicle, images, passenger rows, trip rows, then amounts. Only
			/// Details[0] is read, so an empty Details list throws and the catch leaves the screen.
			/// The target layout is cleared and given ScrollFrame2 only after every row has built.
			/// </summary>
			void SetPassengersInterface(LinearLayout LinearLayout,RootClassicPaymentStatusModel  PaymentStatus)
			{
				try
				{
					ScrollView ScrollFrame2 = new ScrollView(this);
					// The parameter is named LinearLayout, the same as its type. C# still resolves
					// LinearLayout.LayoutParams to the nested Android type.
					LinearLayout.LayoutParams paramqpa1 = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.MatchParent);
					paramqpa1.Height = LinearLayout.LayoutParams.MatchParent;
					paramqpa1.Width = LinearLayout.LayoutParams.MatchParent;
					paramqpa1.SetMargins(0, 0, 0, 0);
					ScrollFrame2.LayoutParameters = paramqpa1;
					ScrollFrame2.Id = 4;
					ScrollFrame2.SetBackgroundColor(Color.White);

					ScrollFrame2.ScrollBy(0, 0);
					ScrollFrame2.ScrollTo(0, 0);
					ScrollFrame2.ScrollBarStyle = ScrollbarStyles.InsideOverlay;

					LinearLayout subScrollFrame2 = new LinearLayout(this);
					subScrollFrame2.BaselineAligned = false;
					subScrollFrame2.SetGravity(GravityFlags.Left);

					ScrollFrame2.AddView(new ViewCreator(this).CreateStandardLinearLayout(subScrollFrame2, Orientation.Vertical, 122, -1, -2, new int[] { 0, 0, 0, 0 }, new int[] { 0, 0, 0, 0 }, Color.Transparent, 0));

					LinearLayout All_btn = new LinearLayout(this);
					var TytleStatus = "";
					var TytleColor = Color.Green;
					// The banner depends only on the first entry's responsecode. Either success
					// constant in StatusCode gives a dark green "Transaction Successful"; any
					// other value gives a red "Incomplete Transaction".
					var date = PaymentStatus.data.Details[0].OrderDetails.responsecode;
					if (date == StatusCode.Success || date ==  StatusCode.Success00)
					{
						TytleColor = Color.DarkGreen;
						TytleStatus = "Transaction  Successful";
					}
					else
					{
						TytleColor = Color.Red;
						TytleStatus = "Incomplete Transaction";
					}
					All_btn = new LinearLayout(this);
					All_btn.BaselineAligned = false;
					///used to allow child layouts to be made
					All_btn.SetGravity(GravityFlags.Left);
					// The banner's background colour is the status colour picked above, behind
					// white text.
					subScrollFrame2.AddView(new ViewCreator(this).CreateStandardLinearLayout(All_btn, Orientation.Vertical, 123, -1, -2, new int[] { 0, 0, 0, 0 }, new int[] { 0, 0, 0, 0 }, TytleColor, 0));
					All_btn.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this), 3, -1, -2, new int[] { 0, 0, 0, 0 }, new int[] {20, 5,20, 5},
							Color.White, 13, Color.Transparent, 0, TytleStatus, TextAlignment.Center, PaintFlags.LinearText, GravityFlags.Center));

					#region  Item details
					All_btn = new LinearLayout(this);
					All_btn.BaselineAligned = false;
					///used to allow child layouts to be made
					All_btn.SetGravity(GravityFlags.Left);
					subScrollFrame2.AddView(new ViewCreator(this).CreateStandardLinearLayout(All_btn, Orientation.Vertical, 124, -1, -2, new int[] { 0, 0, 0, 0 }, new int[] { 0, 0, 0, 0 }, Color.LightGray, 0));
					All_btn.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this), 3, -1, -2, new int[] { 0, 0, 0, 0 }, new int[] { 20, 5, 20, 5 },
							Color.Black, 13, Color.Transparent, 0, "Vehicle : "+ PaymentStatus.data.Details[0].VehicleNo, TextAlignment.Center, PaintFlags.LinearText, GravityFlags.Center));
					All_btn = new LinearLayout(this);
					All_btn.BaselineAligned = false;
					///used to allow child layouts to be made
					All_btn.SetGravity(GravityFlags.Center);
					subScrollFrame2.AddView(new ViewCreator(this).CreateStandardLinearLayout(All_btn, Orientation.Horizontal, 125, -1, -2, new int[] { 0, 0, 0, 0 }, new int[] { 0, 0, 0, 0 }, Color.White, 0));
					// ImageRes stays 0 when VehicleGroupID matches none of the four BusGrouping
					// values. SetImageResource(0) then leaves the first image empty.
					var ImageRes = 0;
					// Each check compares the string ID with a BusGrouping member rendered by
					// ToString. The checks are not chained with else, so a later match overrides
					// an earlier one.
					if (PaymentStatus.data.Details[0].VehicleGroupID == new BusGrouping().HaiceBsus.ToString())
					{
						ImageRes = Resource.Drawable.haice;
					}
					if (PaymentStatus.data.Details[0].VehicleGroupID == new BusGrouping().sienna.ToString())
					{
						ImageRes = Resource.Drawable.sienner;
					}
					if (PaymentStatus.data.Details[0].VehicleGroupID == new BusGrouping().Luxury.ToString())
					{
						ImageRes = Resource.Drawable.luxary;
					}
					if (PaymentStatus.data.Details[0].VehicleGroupID == new BusGrouping().SprinterBus.ToString())
					{
						ImageRes = Resource.Drawable.sprinter;
					}
					// The helper's result is used as width at index 0 and height at index 1 for
					// both images, sized from the requested 100 by 100.
					var paramsw = new ClassicGlobalLayout().GlobalDirectWidthAndHeightV1(this, 100, 100);
					var paramsMarginOut = new ClassicGlobalLayout().GlobalDirectMarginPx(this, new int[] { 0, 0, 0, 0 });
					// The two margin sets mirror each other (10/50 and 50/10), which leaves a
					// wider gap between the two images than at the screen edges.
					var paramsMarginIn1 = new ClassicGlobalLayout().GlobalDirectMarginPx(this, new int[] { 10, 5, 50, 5 });
					var paramsMarginIn2 = new ClassicGlobalLayout().GlobalDirectMarginPx(this, new int[] { 50, 5, 10, 5 });
					var Icon_org = new ImageView(this);
					// The 400 by 400 size is only a starting value; the next lines replace Width
					// and Height with the scaled values.
					var paramImg = new LinearLayout.LayoutParams(400, 400);
					paramImg.SetMargins(paramsMarginIn1[0], paramsMarginIn1[1], paramsMarginIn1[2], paramsMarginIn1[3]);
					paramImg.Width = paramsw[0];
					paramImg.Height = paramsw[1];
					Icon_org.LayoutParameters = paramImg;
					Icon_org.Id = 221;
					Icon_org.SetPadding(paramsMarginOut[0], paramsMarginOut[1], paramsMarginOut[2], paramsMarginOut[3]);
					Icon_org.SetImageResource(ImageRes);
					All_btn.AddView(Icon_org);

					// The second image gets no drawable resource. Its content comes from fileBytes
					// through MapOutBitmapImage below.
					Icon_org = new ImageView(this);
					paramImg = new LinearLayout.LayoutParams(400, 400);
					paramImg.SetMargins(paramsMarginIn2[0], paramsMarginIn2[1], paramsMarginIn2[2], paramsMarginIn2[3]);
					paramImg.Width = paramsw[0];
					paramImg.Height = paramsw[1];
					Icon_org.LayoutParameters = paramImg;
					Icon_org.Id = 221;
					Icon_org.SetPadding(paramsMarginOut[0], paramsMarginOut[1], paramsMarginOut[2], paramsMarginOut[3]);
					All_btn.AddView(Icon_org);

					MapOutBitmapImage mp = new MapOutBitmapImage(this);
					// Hands the second ImageView and the bytes to MapOutBitmapImage.GetBitmap;
					// fileBytes may be null when UIValidation had none.
					mp.GetBitmap(Icon_org, fileBytes);

					
					All_btn = new LinearLayout(this);
					All_btn.BaselineAligned = false;
					///used to allow child layouts to be made
					All_btn.SetGravity(GravityFlags.Left);
					subScrollFrame2.AddView(new ViewCreator(this).CreateStandardLinearLayout(All_btn, Orientation.Vertical, 895603, -1, -2, new int[] { 0, 0, 0, 0 }, new int[] { 0, 0, 0, 0 }, Color.Transparent, 0));
					// Detail rows alternate between this light grey and a transparent background,
					// giving a striped list.
					var eMaillineColor = Color.ParseColor("#efefef");
					All_btn.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this), 111, -1, -2, new int[] { 0, 0, 0, 0 }, new int[] { 10, 5, 10, 5 },
							Color.Blue, 13, Color.Transparent, 0, "Main Passenger", TextAlignment.Center, PaintFlags.LinearText, GravityFlags.Left));
					//option
					All_btn = new LinearLayout(this);
					All_btn.BaselineAligned = false;
					///used to allow child layouts to be made
					All_btn.SetGravity(GravityFlags.Left);
					subScrollFrame2.AddView(new ViewCreator(this).CreateStandardLinearLayout(All_btn, Orientation.Vertical, 451, -1, -2, new int[] { 0, 0, 0, 0 }, new int[] { 0, 0, 0, 0 }, Color.Transparent, 0));
					All_btn.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this), 24512, -1, -2, new int[] { 0, 0, 0, 0 }, new int[] { 10, 5, 10, 5 },
							Color.Black, 12, eMaillineColor, 0, "Name : " + PaymentStatus.data.Details[0].OrderDetails.ordername, TextAlignment.Center, PaintFlags.LinearText, GravityFlags.Left));
					All_btn.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this), 20012, -1, -2, new int[] { 0, 0, 0, 0 }, new int[] { 10, 5, 10, 5 },
							Color.Black, 12, Color.Transparent, 0, "Email Address : " + PaymentStatus.data.Details[0].OrderDetails.orderemail, TextAlignment.Center, PaintFlags.LinearText, GravityFlags.Left));
					All_btn.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this), 2912, -1, -2, new int[] { 0, 0, 0, 0 }, new int[] { 10, 5, 10, 5 },
							Color.Black, 12, eMaillineColor, 0, "Phone No : " + PaymentStatus.data.Details[0].OrderDetails.phonenumber, TextAlignment.Center, PaintFlags.LinearText, GravityFlags.Left));
					All_btn.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this), 2912, -1, -2, new int[] { 0, 0, 0, 0 }, new int[] { 10, 5, 10, 5 },
							Color.Black, 12, Color.Transparent, 0, "Transaction Ref : " + PaymentStatus.data.Details[0].OrderDetails.ordernumber, TextAlignment.Center, PaintFlags.LinearText, GravityFlags.Left));
					// DateTime.Parse uses the device culture. Text it cannot parse throws and the
					// screen closes. The output shows the full month name, a two-digit day and a
					// four-digit year.
					All_btn.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this), 2912, -1, -2, new int[] { 0, 0, 0, 0 }, new int[] { 10, 5, 10, 5 },
							Color.Black, 12, eMaillineColor, 0, "Date Booked : " + DateTime.Parse(PaymentStatus.data.Details[0].OrderDetails.orderticketdate).ToString("MMMM dd, yyyy"), TextAlignment.Center, PaintFlags.LinearText, GravityFlags.Left));


					//option
					All_btn = new LinearLayout(this);
					All_btn.BaselineAligned = false;
					///used to allow child layouts to be made
					All_btn.SetGravity(GravityFlags.Left);
					subScrollFrame2.AddView(new ViewCreator(this).CreateStandardLinearLayout(All_btn, Orientation.Vertical, 11235, -1, -2, new int[] { 0, 0, 0, 0 }, new int[] { 0, 0, 0, 0 }, Color.Transparent, 0));
					All_btn.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this), 6711, -1, -2, new int[] { 0, 8, 0, 8 }, new int[] { 10, 5, 10, 5 },
							Color.Blue, 13, Color.Transparent, 0, "Trip Details", TextAlignment.Center, PaintFlags.LinearText, GravityFlags.Left));
					//option
					All_btn = new LinearLayout(this);
					All_btn.BaselineAligned = false;
					///used to allow child layouts to be made
					All_btn.SetGravity(GravityFlags.Left);
					subScrollFrame2.AddView(new ViewCreator(this).CreateStandardLinearLayout(All_btn, Orientation.Vertical, 117, -1, -2, new int[] { 0, 0, 0, 0 }, new int[] { 0, 0, 0, 0 }, Color.Transparent, 0));
					// Shows the loading office and destination joined by an arrow, as in "A -> B".
					All_btn.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this), 111, -1, -2, new int[] { 0, 0, 0, 0 }, new int[] { 10, 5, 10, 5 },
							Color.Black, 12, eMaillineColor, 0, "Terminal & Destination : " + PaymentStatus.data.Details[0].Loading_Office+ " -> "+PaymentStatus.data.Details[0].Destination, TextAlignment.Center, PaintFlags.LinearText, GravityFlags.Left));

					//option
					All_btn = new LinearLayout(this);
					All_btn.BaselineAligned = false;
					///used to allow child layouts to be made
					All_btn.SetGravity(GravityFlags.Left);
					subScrollFrame2.AddView(new ViewCreator(this).CreateStandardLinearLayout(All_btn, Orientation.Vertical, 119, -1, -2, new int[] { 0, 0, 0, 0 }, new int[] { 0, 0, 0, 0 }, Color.Transparent, 0));
					All_btn.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this), 1199, -1, -2, new int[] { 0, 0, 0, 0 }, new int[] { 10, 5, 10, 5 },
							Color.Black, 12, Color.Transparent, 0, "Trip No : " + PaymentStatus.data.Details[0].TripNo, TextAlignment.Center, PaintFlags.LinearText, GravityFlags.Left));
					//option
					All_btn = new LinearLayout(this);
					All_btn.BaselineAligned = false;
					///used to allow child layouts to be made
					All_btn.SetGravity(GravityFlags.Left);
					subScrollFrame2.AddView(new ViewCreator(this).CreateStandardLinearLayout(All_btn, Orientation.Vertical, 118, -1, -2, new int[] { 0, 0, 0, 0 }, new int[] { 0, 0, 0, 0 }, Color.Transparent, 0));
					// The "h:m tt" format does not pad minutes: five past nine in the evening
					// shows as "9:5 PM".
					All_btn.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this), 111, -1, -2, new int[] { 0, 0, 0, 0 }, new int[] { 10, 5, 10, 5 },
							Color.Black, 12, eMaillineColor, 0, "Departure Date & Time: " + DateTime.Parse(PaymentStatus.data.Details[0].Departure_Time).ToString("MMMM dd, yyyy h:m tt"), TextAlignment.Center, PaintFlags.LinearText, GravityFlags.Left));
					//option
					All_btn = new LinearLayout(this);
					All_btn.BaselineAligned = false;
					///used to allow child layouts to be made
					All_btn.SetGravity(GravityFlags.Left);
					subScrollFrame2.AddView(new ViewCreator(this).CreateStandardLinearLayout(All_btn, Orientation.Vertical, 44567, -1, -2, new int[] { 0, 0, 0, 0 }, new int[] { 0, 0, 0, 0 }, Color.Transparent, 0));
					var statuNoofseats = "";
					// The seat count is text parsed as a double. For example, "3" is above 1 and
					// gives "Number Of Seats : 3", while "1" is below 2 and gives "Number Of Seat
					// : 1". A value such as 1.5 takes the plural branch. Non-numeric text throws
					// and closes the screen.
					if (double.Parse(PaymentStatus.data.Details[0].OrderDetails.ordertotalseat) > 1)
					{
						statuNoofseats = "Number Of Seats : " + PaymentStatus.data.Details[0].OrderDetails.ordertotalseat;
					}
					else if (double.Parse(PaymentStatus.data.Details[0].OrderDetails.ordertotalseat) < 2)
					{
						statuNoofseats = "Number Of Seat : " + PaymentStatus.data.Details[0].OrderDetails.ordertotalseat;
					}
					
					// statuNoofseats stays empty only when neither comparison holds, which happens
					// when the parsed value is NaN.
					All_btn.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this), 123561, -1, -2, new int[] { 0, 0, 0, 0 }, new int[] { 10, 5, 10, 5 },
							Color.Black, 12, Color.Transparent, 0, statuNoofseats, TextAlignment.Center, PaintFlags.LinearText, GravityFlags.Left));

					//option
					All_btn = new LinearLayout(this);
					All_btn.BaselineAligned = false;
					///used to allow child layouts to be made
					All_btn.SetGravity(GravityFlags.Left);
					subScrollFrame2.AddView(new ViewCreator(this).CreateStandardLinearLayout(All_btn, Orientation.Vertical, 91567, -1, -2, new int[] { 0, 0, 0, 0 }, new int[] { 0, 0, 0, 0 }, Color.Transparent, 0));
					// Fare, discount and total amounts are shown as received, after a naira sign,
					// with no number formatting.
					All_btn.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this), 123561, -1, -2, new int[] { 0, 0, 0, 0 }, new int[] { 10, 5, 10, 5 },
							Color.Black, 12, Color.Transparent, 0, "Amount : ₦" + PaymentStatus.data.Details[0].OrderDetails.fareamount, TextAlignment.Center, PaintFlags.LinearText, GravityFlags.Left));
					//option
					All_btn = new LinearLayout(this);
					All_btn.BaselineAligned = false;
					///used to allow child layouts to be made
					All_btn.SetGravity(GravityFlags.Left);
					subScrollFrame2.AddView(new ViewCreator(this).CreateStandardLinearLayout(All_btn, Orientation.Vertical, 451, -1, -2, new int[] { 0, 0, 0, 0 }, new int[] { 0, 0, 0, 0 }, Color.Transparent, 0));
					All_btn.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this), 6789, -1, -2, new int[] { 0, 0, 0, 0 }, new int[] { 10, 5, 10, 5 },
							Color.Black, 12, eMaillineColor, 0, "Discount : ₦" + PaymentStatus.data.Details[0].OrderDetails.offerdiscount, TextAlignment.Center, PaintFlags.LinearText, GravityFlags.Left));
					//option
					All_btn = new LinearLayout(this);
					All_btn.BaselineAligned = false;
					///used to allow child layouts to be made
					All_btn.SetGravity(GravityFlags.Left);
					subScrollFrame2.AddView(new ViewCreator(this).CreateStandardLinearLayout(All_btn, Orientation.Vertical, 45811, -1, -2, new int[] { 0, 0, 0, 0 }, new int[] { 0, 0, 0, 0 }, Color.Transparent, 0));
					All_btn.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this), 6789, -1, -2, new int[] { 0, 0, 0, 0 }, new int[] { 10, 5, 10, 5 },
							Color.Black, 12, eMaillineColor, 0, "Total Amount : ₦" + PaymentStatus.data.Details[0].OrderDetails.orderamount, TextAlignment.Center, PaintFlags.LinearText, GravityFlags.Left));

					#endregion
					// Clears whatever the passed layout held and resets its orientation, gravity
					// and background. This replacement happens only after every row above built
					// without an exception.
					LinearLayout.RemoveAllViews();
					LinearLayout.Orientation = Orientation.Vertical;
					LinearLayout.BaselineAligned = false;
					LinearLayout.SetBackgroundColor(Color.White);
					///used to allow child layouts to be made
					LinearLayout.SetGravity(GravityFlags.Left);
					// The passed layout (BodyView) now holds ScrollFrame2, so the details sit in a
					// ScrollView nested inside ScrollFrame1.
					LinearLayout.AddView(ScrollFrame2);

				}
				catch (Exception EX)
				{
					// A failure anywhere while building rows, such as a missing detail entry or an
					// unparsable date or seat count, leaves the screen.
					OnBackPressed();
				}
			}
			#endregion
			/// <summary>
			/// Called from every catch block and from the back button. Deferring to the base
			/// behaviour ends the activity.
			/// </summary>
			public override void OnBackPressed()
			{
				base.OnBackPressed();
			}


		}


}
