/*
 * Builds, entirely in code, a portrait screen that lists the user's saved upcoming trips, using
 * the ViewCreator, ButtonCreator and DisplayCreator helpers to make and style every view. OnCreate
 * lays out a header with a back button, a scroll area sized by ClassicGlobalLayout and a bottom
 * "Add new trip" button. It then hands the scroll content to CreateFeild, which fills it either
 * with one card per trip from UIValidation or with an empty-state message. Each card's Delete and
 * Book Now labels carry Tag strings that their click handlers parse. Delete removes a trip by date
 * and redraws the list. Book Now fetches buses, terminals and a Google distance matrix, then opens
 * a map or bus-list screen. The xLinearLayout field keeps the content container so that OnResume
 * and Delete_Event can rebuild it, and back navigation depends on the static
 * UpcomingTrip.IsUpcoming flag.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Linq;
using System.Timers;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Net;

using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Views.InputMethods;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Widget;

using Android.Provider;
using Android.Locations;
using Android.Gms.Common;
using Android.Gms.Maps.Model;
using Android.Gms.Maps;

using Android.Graphics.Drawables.Shapes;
using PCLCrypto;
using Java.Security;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using ApiServices.Droid;
using ApiServiceModel.Shared;
using DialogBox.Droid;
using InterfaceCreator.Droid;
using Validation.Droid;
using Validating.Droid;

namespace PELVETEC.OnlineBooking.Android
{
	/// <summary>
	/// Locks the screen to portrait and declares keyboard, navigation, orientation and screen-size
	/// changes as handled by the activity, so Android does not recreate it for them and the built
	/// view tree and the xLinearLayout field survive.
	/// </summary>
	[Activity (Icon="@drawable/Icon",Theme ="@style/Themes_ActionBarResizexxxx",ConfigurationChanges=global::Android.Content.PM.ConfigChanges.Keyboard | global::Android.Content.PM.ConfigChanges.KeyboardHidden | global::Android.Content.PM.ConfigChanges.Navigation | global::Android.Content.PM.ConfigChanges.Orientation | global::Android.Content.PM.ConfigChanges.ScreenSize, ScreenOrientation = global::Android.Content.PM.ScreenOrientation.Portrait)]			
	public class UpcomingTripsActivity : Activity
	{
		/// <summary>
		/// Brand blue, used for the root background, the header area, the Add new trip button and
		/// the Book Now pill.
		/// </summary>
		Color Textcolor = Color.ParseColor ("#084698");
		private bool LoadFromTripStatus;
		/// <summary>
		/// Content container inside the scroll view. CreateFeild sets it and DisplayAlltrips sets
		/// it again, so that Delete_Event and OnResume can redraw into it; it stays null until
		/// CreateFeild runs.
		/// </summary>
		private LinearLayout xLinearLayout;
		/// <summary>
		/// Read only by OnResume; while it holds its default false, every resume rebuilds the trip
		/// list.
		/// </summary>
		bool IsLocationAccepted;
		public override void OnLowMemory ()
		{
			base.OnLowMemory ();
		}
		protected override void OnDestroy ()
		{
			base.OnDestroy ();
		}
		/// <summary>
		/// Builds the whole view tree, sets it as the content view and only then fills the trip
		/// list; any exception thrown on the way leaves the screen through the base back handler.
		/// </summary>
		protected override void OnCreate (Bundle savedInstanceState)
		{
			base.OnCreate (savedInstanceState);
			//
			try{
				//
				LinearLayout xLinearLayout = new LinearLayout (this);
				LinearLayout xLinearLayout2 = new LinearLayout (this);
				// Root vertical layout in the brand colour with 22 top padding; fitting system
				// windows keeps the header clear of the status bar.
				LinearLayout linearLayout = new LinearLayout (this);
				//creating Root  
				new ViewCreator(this).CreateStandardLinearLayout (linearLayout, Orientation.Vertical, 1,ViewGroup.LayoutParams.FillParent, 
					ViewGroup.LayoutParams.FillParent, new int[]{ 0, 0, 0, 0 }, new int[]{ 0, 22, 0, 0 }, Textcolor, 0);
				//
				linearLayout.SetFitsSystemWindows(true);
				//
				//Creating Header preferences  
				linearLayout.AddView(new ViewCreator(this).CreateStandardLinearLayout (xLinearLayout, Orientation.Horizontal,1, ViewGroup.LayoutParams.FillParent,
					ViewGroup.LayoutParams.WrapContent, new int []{ 0, 0, 0, 0 }, new int[]{ 0, 15, 0, 25 }, Textcolor, 0));
				// Header row: back image button followed by the "Upcoming Trips" title.
				xLinearLayout.SetBackgroundResource (Resource.Drawable.header);
				ImageButton ImageButton = new ImageButton (this);
				xLinearLayout.AddView(new ButtonCreator(this).CreateSubStandardImageButton(ImageButton, 2, ViewGroup.LayoutParams.WrapContent, 
					ViewGroup.LayoutParams.WrapContent, new int[]{ 0, 0, 0, 0 }, new int[]{ 20, 8, 20, 8 }, "", 1, Color.Transparent, Color.Transparent, 0, Resource.Drawable.back));
				// The back button follows the same IsUpcoming rule as OnBackPressed, through
				// Back_btn.
				ImageButton.Click+=(Back_btn);
				xLinearLayout.AddView(new DisplayCreator(this).SetSubStandardTextView(new TextView(this), 3, ViewGroup.LayoutParams.FillParent, 
					ViewGroup.LayoutParams.WrapContent, new int[]{ 0, 0, 0, 0 }, new int[]{ 18, 8, 10, 8 }, Color.White, 
					19, Color.Transparent, 0, "Upcoming Trips", TextAlignment.Gravity, PaintFlags.LinearText,GravityFlags.Left));
				//
				int[] xlayout = new ClassicGlobalLayout ().GlobalLayout (this, 100f,320f);
				//
				ScrollView xScrollView = new ScrollView (this);
				// The scroll area's height is the second value returned by GlobalLayout(this,
				// 100f, 320f), which leaves the rest of the root for the bottom button bar added
				// after it; the width fills the parent.
				LinearLayout.LayoutParams xLayoutParams = new LinearLayout.LayoutParams (ViewGroup.LayoutParams.FillParent, ViewGroup.LayoutParams.FillParent);
				xLayoutParams.Height = xlayout [1];
				xLayoutParams.Width = ViewGroup.LayoutParams.FillParent;
				xLayoutParams.SetMargins (0, 0, 0, 0);
				xScrollView.LayoutParameters = xLayoutParams;
				xScrollView.Id = 4;
				xScrollView.SetBackgroundColor (Color.White);
				xScrollView.ScrollBy (0, 0);
				xScrollView.ScrollTo ( 0, 0);
				xScrollView.ScrollBarStyle = ScrollbarStyles.InsideOverlay;
				linearLayout.AddView (xScrollView);

				// xLinearLayout1 is the container passed to CreateFeild, and trip cards or the
				// empty-state message go here; the 60 bottom padding keeps the last card clear of
				// the scroll end.
				LinearLayout xLinearLayout1 = new LinearLayout (this);
				xScrollView.AddView(new ViewCreator(this).CreateStandardLinearLayout (xLinearLayout1, Orientation.Vertical, 4, ViewGroup.LayoutParams.FillParent, 
					ViewGroup.LayoutParams.WrapContent, new int[]{ 0, 0, 0, 0 }, new int[]{ 0, 0, 0, 60 }, 
					Color.Transparent, 0));
				//

				GradientDrawable xdrawable = new GradientDrawable ();
				// White fill with a 1 px light-grey outline, used as the bottom bar background.
				xdrawable.SetColor ((int)Color.White);
				xdrawable.SetStroke (1, Color.LightGray);

				// Bottom bar holding the Add new trip button; it is added to the root after the
				// scroll view, so it sits below it.
				LinearLayout xLinearLayout3 = new LinearLayout (this);
				xLinearLayout3.BaselineAligned = false;
				xLinearLayout3.SetGravity (GravityFlags.Center);
				linearLayout.AddView (new ViewCreator (this).CreateStandardLinearLayout (xLinearLayout3, 
					Orientation.Horizontal, 105, ViewGroup.LayoutParams.FillParent, ViewGroup.LayoutParams.FillParent, 
					new int[]{ 0, 0, 0, 0 }, new int[]{ 0, 10, 0, 10 }, Color.White, 0));
				xLinearLayout3.Background = xdrawable;
				{
					// Margins of 10, 5, 10, 5 are converted to pixels by GlobalDirectMarginPx
					// before they go into the button's layout params.
					int[] xlayoutMargin = new ClassicGlobalLayout ().GlobalDirectMarginPx (this, new int[]{ 10, 5, 10, 5 });
					xLayoutParams = new LinearLayout.LayoutParams (ViewGroup.LayoutParams.FillParent, ViewGroup.LayoutParams.WrapContent);
					xLayoutParams.Height = ViewGroup.LayoutParams.WrapContent;
					xLayoutParams.Width = ViewGroup.LayoutParams.FillParent;
					xLayoutParams.SetMargins(xlayoutMargin[0],xlayoutMargin[1],xlayoutMargin[2],xlayoutMargin[3]);
					// A new drawable for the button: brand colour, no visible stroke, and a corner
					// radius of 60 that rounds it into a pill.
					xdrawable = new GradientDrawable();
					xdrawable.SetColor((int)Textcolor);
					xdrawable.SetStroke (0, Textcolor);
					xdrawable.SetCornerRadius(60);

					Button xButton = new Button (this);
					xLinearLayout3.AddView(new ButtonCreator(this).CreateSubStandardButton (xButton, 9, 
						ViewGroup.LayoutParams.FillParent, ViewGroup.LayoutParams.WrapContent, new int[]{ 0, 10, 0, 0 }, new int[]{ 10, 10, 10, 10 }, 
						"Add new trip", 16, Color.White, Color.Transparent, 0));
					xButton.Background = (xdrawable);
					xButton.Visibility = ViewStates.Visible;
					// Replaces the layout params that CreateSubStandardButton set with the
					// pixel-margin params built above.
					xButton.LayoutParameters = xLayoutParams;
					// Opens UpComingTripActivity, where a new trip is added.
					xButton.Click+=(Search_Event);
				}
				//
				this.SetContentView (linearLayout);
				// Runs after SetContentView and also stores the container in the field, so later
				// redraws reach the view that is on screen.
				CreateFeild (xLinearLayout1);
				//
				new LoadSettings(this).LoadBookingTrips(); 
				new BookingSettingReady(this).LoadBookingReady(); 
				//
			}catch(Exception){ 
				//
				base.OnBackPressed ();    
			}
		}
		/// <summary>
		/// When UpcomingTrip.IsUpcoming is false, does a normal back with the exit slide. When it
		/// is true, starts OptionMenu instead, and this activity is not finished here.
		/// </summary>
		public override void OnBackPressed ()
		{
			if (!UpcomingTrip.IsUpcoming) {
				base.OnBackPressed ();
				this.OverridePendingTransitionExit();    
			} else {
				base.StartActivity (typeof(OptionMenu));
			}
		}

		/// <summary>
		/// Stores the container, then chooses the trip list or the empty state from
		/// IsUpcomingTripAvailable; an exception leaves the container as it was.
		/// </summary>
		private void CreateFeild(LinearLayout _LinearLayout)
		{
			try{
				//
				xLinearLayout = _LinearLayout;
				//
				if (new UIValidation ().IsUpcomingTripAvailable ()) {
					DisplayAlltrips(_LinearLayout);	
				}else{
					AddTripError(_LinearLayout);
				}
			}
			catch(Exception){
			}
		}
		/// <summary>
		/// Clears the container and rebuilds one card per trip from GetAllUpcomingTrip. A null or
		/// empty list, or any exception while building, shows AddTripError in the same container
		/// instead.
		/// </summary>
		private void DisplayAlltrips(LinearLayout _LinearLayout){
			try{
				//
				_LinearLayout.BaselineAligned = false;
				_LinearLayout.SetGravity (GravityFlags.Left);
				//
				_LinearLayout.RemoveAllViews ();
				_LinearLayout.Orientation = Orientation.Vertical;
				//
				List< tripDetails > Result = new UIValidation ().GetAllUpcomingTrip ();
				// i counts cards from 1; it sets the top margin and is added to each view id as an
				// offset.
				int i = 0;
				int mg = 0;
				if (Result != null && Result.Count > 0) {
					foreach (var r in Result) {
						//
						i++;
						// Only the first card gets a 20 top margin, so three trips get margins of
						// 20, 0 and 0.
						if (i <= 1) {
							mg = 20;
						}else{ 
							mg = 0;
						}
						//
						GradientDrawable xdrawableExt = new GradientDrawable ();
						xdrawableExt.SetColor ((int)Color.White);
						xdrawableExt.SetStroke (1, Color.LightGray);
						xdrawableExt.SetCornerRadius (0);
						xdrawableExt.SetShape (ShapeType.Rectangle);

						// Card layout: vertical, white with a light-grey 1 px square outline and
						// padding 10, 5, 10, 5.
						LinearLayout xLayoutChild = new LinearLayout (this);
						//Parent
						_LinearLayout.AddView (new ViewCreator(this).CreateStandardLinearLayout (xLayoutChild, Orientation.Vertical, i,ViewGroup.LayoutParams.FillParent,
							ViewGroup.LayoutParams.WrapContent, new int[]{ 0, mg, 0, 0 }, new int[]{ 10, 5, 10, 5 }, Color.Transparent, 0));
						xLayoutChild.Background = xdrawableExt;

						// First row of the card: the state text on the left and the status badge
						// beside it.
						LinearLayout xLayoutChild2 = new LinearLayout (this);
						xLayoutChild2.BaselineAligned = false;
						xLayoutChild2.SetGravity (GravityFlags.Left);
						xLayoutChild.AddView (new ViewCreator(this).CreateStandardLinearLayout (xLayoutChild2, Orientation.Horizontal, 1772 + i,ViewGroup.LayoutParams.FillParent,
							ViewGroup.LayoutParams.WrapContent, new int[]{ 0, 0 ,0, 0}, new int[]{ 0, 0 ,0, 0}, Color.Transparent, 0));
						//
						LinearLayout xLayoutChildChild3 = new LinearLayout (this);
						xLayoutChildChild3.BaselineAligned = false;
						xLayoutChildChild3.SetGravity (GravityFlags.Left);
						xLayoutChild2.AddView (new ViewCreator(this).CreateStandardLinearLayout (xLayoutChildChild3, Orientation.Vertical, 12 + i,ViewGroup.LayoutParams.WrapContent,
							ViewGroup.LayoutParams.WrapContent, new int[]{ 0, 0 ,0, 0}, new int[]{ 0, 0 ,0, 0}, Color.Transparent, 0));

						//State
						xLayoutChildChild3.AddView (new DisplayCreator (this).SetSubStandardTextView (new TextView (this), 22 + i, ViewGroup.LayoutParams.WrapContent, 
							ViewGroup.LayoutParams.WrapContent, new int[]{ 0, 0, 0, 0 }, new int[]{ 10, 3, 10, 3 }, Color.Black, 
							14, Color.Transparent, 0, "State : "+r.State, TextAlignment.Center, PaintFlags.LinearText,GravityFlags.Left));

						xLayoutChildChild3 = new LinearLayout (this);
						xLayoutChildChild3.BaselineAligned = false;
						xLayoutChildChild3.SetGravity (GravityFlags.Left);
						xLayoutChild2.AddView (new ViewCreator(this).CreateStandardLinearLayout (xLayoutChildChild3, Orientation.Vertical, 13 + i,ViewGroup.LayoutParams.FillParent,
							ViewGroup.LayoutParams.WrapContent, new int[]{ 0, 0 ,0, 0}, new int[]{ 0, 0 ,0, 0}, Color.Transparent, 0));

						//Status  New
						TextView xTextViewR = new TextView (this);
						// The badge depends on the prefix of r.Status. "Active" draws an
						// orange-red badge and "Pending" an orange one, both with the text
						// Pending; any other status gets a grey Not Active badge.
						if(r.Status.StartsWith("Active")){
							xdrawableExt = new GradientDrawable ();
							xdrawableExt.SetColor ((int)Color.OrangeRed);
							xdrawableExt.SetStroke (0, Color.LightGray);
							xdrawableExt.SetCornerRadius (18);
							xdrawableExt.SetShape (ShapeType.Rectangle);
							xLayoutChildChild3.AddView (new DisplayCreator (this).SetSubStandardTextView (xTextViewR, 33 + i, ViewGroup.LayoutParams.WrapContent, 
								ViewGroup.LayoutParams.WrapContent, new int[]{ 0, 0 ,0, 0 }, new int[]{ 10, 3, 10, 3 }, Color.White, 
								5, Color.OrangeRed, 0, "Pending", TextAlignment.Center, PaintFlags.LinearText,GravityFlags.Left));
							// Setting Background after creation replaces the plain background
							// colour passed to SetSubStandardTextView with the rounded radius-18
							// shape.
							xTextViewR.Background = xdrawableExt;
						}else if(r.Status.StartsWith("Pending")){
							xdrawableExt = new GradientDrawable ();
							xdrawableExt.SetColor ((int)Color.Orange);
							xdrawableExt.SetStroke (0, Color.Orange);
							xdrawableExt.SetCornerRadius (18);
							xdrawableExt.SetShape (ShapeType.Rectangle);
							xLayoutChildChild3.AddView (new DisplayCreator (this).SetSubStandardTextView (xTextViewR, 33 + i, ViewGroup.LayoutParams.WrapContent, 
								ViewGroup.LayoutParams.WrapContent, new int[]{ 0, 0 ,0, 0 }, new int[]{ 10, 3, 10, 3 }, Color.Black, 
								5, Color.Gray, 0, "Pending", TextAlignment.Center, 
								PaintFlags.LinearText,GravityFlags.Left));
							xTextViewR.Background = xdrawableExt;
						}else{
							xdrawableExt = new GradientDrawable ();
							xdrawableExt.SetColor ((int)Color.Gray);
							xdrawableExt.SetStroke (0, Color.LightGray);
							xdrawableExt.SetCornerRadius (18);
							xdrawableExt.SetShape (ShapeType.Rectangle);
							xLayoutChildChild3.AddView (new DisplayCreator (this).SetSubStandardTextView (xTextViewR, 33 + i, ViewGroup.LayoutParams.WrapContent, 
								ViewGroup.LayoutParams.WrapContent, new int[]{ 0, 0 ,0, 0 }, new int[]{ 10, 3, 10, 3 }, Color.Black, 
								5, Color.Gray, 0, "Not Active", TextAlignment.Center, 
								PaintFlags.LinearText,GravityFlags.Left));
							xTextViewR.Background = xdrawableExt;
						}

						// Second row of the card: the route, shown as "Terminal -> Destination".
						xLayoutChildChild3 = new LinearLayout (this);
						xLayoutChildChild3.BaselineAligned = false;
						xLayoutChildChild3.SetGravity (GravityFlags.Left);
						xLayoutChild.AddView (new ViewCreator(this).CreateStandardLinearLayout (xLayoutChildChild3, Orientation.Vertical, 112 + i,ViewGroup.LayoutParams.WrapContent,
							ViewGroup.LayoutParams.WrapContent, new int[]{ 0, 0 ,0, 0}, new int[]{ 0, 0 ,0, 0}, Color.Transparent, 0));
						//Trip
						xLayoutChildChild3.AddView (new DisplayCreator (this).SetSubStandardTextView (new TextView (this), 111 + i, ViewGroup.LayoutParams.WrapContent, 
							ViewGroup.LayoutParams.WrapContent, new int[]{ 0, 0, 0, 0 }, new int[]{ 10, 3, 10, 3 }, Color.Gray,
							12, Color.Transparent, 0, "Terminal & Destination : "+r.Terminal +" -> "+ r.Destination, TextAlignment.Center, PaintFlags.LinearText,GravityFlags.Left));
						//Receiver 
						xLayoutChild2 = new LinearLayout (this);
						// Third row of the card: the departure date and time on the left and a
						// right-aligned action holder.
						xLayoutChild2.BaselineAligned = false;
						xLayoutChild2.SetGravity (GravityFlags.Left);
						xLayoutChild.AddView (new ViewCreator(this).CreateStandardLinearLayout (xLayoutChild2, Orientation.Horizontal, 17772 + i,ViewGroup.LayoutParams.FillParent,
							ViewGroup.LayoutParams.WrapContent, new int[]{ 0, 0 ,0, 0}, new int[]{ 0, 0 ,0, 0}, Color.Transparent, 0));
						//tripId
						xLayoutChildChild3 = new LinearLayout (this);
						xLayoutChildChild3.BaselineAligned = false;
						xLayoutChildChild3.SetGravity (GravityFlags.Left);
						xLayoutChild2.AddView (new ViewCreator(this).CreateStandardLinearLayout (xLayoutChildChild3, Orientation.Vertical, 1812 + i,ViewGroup.LayoutParams.WrapContent,
							ViewGroup.LayoutParams.WrapContent, new int[]{ 0, 0 ,0, 0}, new int[]{ 0, 0 ,0, 0}, Color.Transparent, 0));
						//
						xLayoutChildChild3.AddView (new DisplayCreator (this).SetSubStandardTextView (new TextView (this), 111 + i, ViewGroup.LayoutParams.WrapContent, 
							ViewGroup.LayoutParams.WrapContent, new int[]{ 0, 0, 0, 0 }, new int[]{ 10, 3, 10, 3 }, Color.Gray,
							12, Color.Transparent, 0, "Departing Date : "+ r.DateBookTrave.ToShortDateString()+" "+ r.TTime, TextAlignment.Center, 
							PaintFlags.LinearText,GravityFlags.Left));
						//TripStatus

						xLayoutChildChild3 = new LinearLayout (this);
						xLayoutChildChild3.BaselineAligned = false;
						xLayoutChildChild3.SetGravity (GravityFlags.Right);
						// Horizontal, right-gravity holder for the Delete and Book Now labels.
						xLayoutChild2.AddView (new ViewCreator(this).CreateStandardLinearLayout (xLayoutChildChild3, Orientation.Horizontal, 14812 + i,ViewGroup.LayoutParams.FillParent,
							ViewGroup.LayoutParams.WrapContent, new int[]{ 0, 0 ,0, 0}, new int[]{ 0, 0 ,0, 0}, Color.Transparent, 0));
						//Status 
						TextView xTextView = new TextView (this);
						// Delete appears for every status that does not start with "Pending", so
						// both Active and other statuses get it.
						if (!r.Status.StartsWith("Pending")) {
							xTextViewR = new TextView (this);
							xdrawableExt = new GradientDrawable ();
							xdrawableExt.SetColor ((int)Color.Red);
							xdrawableExt.SetStroke (1, Color.Red);
							xdrawableExt.SetCornerRadius (60);
							xdrawableExt.SetShape (ShapeType.Rectangle);
							xTextView = new TextView (this);
							xLayoutChildChild3.AddView (new DisplayCreator (this).SetSubStandardTextView (xTextView, 367883 + i, ViewGroup.LayoutParams.WrapContent, 
								ViewGroup.LayoutParams.WrapContent, new int[]{ 0, 0 ,0, 0 }, new int[]{ 7, 6, 7, 6 }, Color.White, 
								11, Color.Gray, 0, "Delete", TextAlignment.Center, PaintFlags.LinearText,GravityFlags.Center));
							xTextView.Background = xdrawableExt;
							xTextView.Click+= Delete_Event;
							// Delete_Event parses this long date string back into a DateTime to
							// find the trip. The string is culture-formatted and drops the time of
							// day, so the parsed value is midnight of that day.
							xTextView.Tag = r.DateBookTrave.ToLongDateString ();
						}

						//Status  New
						if (r.Status.StartsWith ("Active")) {
							xTextViewR = new TextView (this);
							xdrawableExt = new GradientDrawable ();
							xdrawableExt.SetColor ((int)Textcolor);
							xdrawableExt.SetStroke (1, Textcolor);
							xdrawableExt.SetCornerRadius (60);
							xdrawableExt.SetShape (ShapeType.Rectangle);
							xTextView = new TextView (this);
							xLayoutChildChild3.AddView (new DisplayCreator (this).SetSubStandardTextView (xTextView, 367883 + i, ViewGroup.LayoutParams.WrapContent, 
								ViewGroup.LayoutParams.WrapContent, new int[]{ 5, 0, 0, 0 }, new int[]{ 7, 6, 7, 6 }, Color.White, 
								11, Color.Gray, 0, "Book Now", TextAlignment.Center, PaintFlags.LinearText,GravityFlags.Center));
							xTextView.Background = xdrawableExt;
							xTextView.Click+= book_Event;
							// Tag holds the ids and PrivateImeOptions holds the matching names,
							// each as "state,terminal,destination,date". book_Event splits both on
							// commas and reads them by index, so the fields only line up when no
							// name or date text contains a comma.
							xTextView.Tag = r.StateId+","+r.TerminalId+","+r.DestinationId +","+r.DateBookTrave;
							xTextView.PrivateImeOptions = r.State+","+r.Terminal+","+r.Destination+","+r.DateBookTrave;
						}
					}
					// Points the field at the rebuilt container again.
					xLinearLayout = _LinearLayout;
				}else{
					AddTripError(_LinearLayout);
				}
			}catch(Exception bye){
				bye.Message.ToString ();
				// After a failure part way through, the empty state replaces any partly built
				// cards.
				AddTripError(_LinearLayout);
			}
		}
		/// <summary>
		/// Runs its work inside RunOnUiThread so that the dialogs, toasts and intents are handled
		/// on the UI thread. It awaits three calls in order: buses for the terminal id, destination
		/// id and date, then the terminal list, then a Google distance matrix looked up by place
		/// names.
		/// </summary>
		private async void book_Event(object sender, EventArgs e){
			//
			try{
				//
				RunOnUiThread (async ()=> {
					// Declared outside the inner try so the catch can dismiss the spinner if it
					// was already shown.
					ClassicProgressDialog _Ring = null;
					try{
					// in root
					UIValidateAlert.IsAlertPresented = false;
					//
					if (sender != null && sender is TextView && ((TextView)sender).Tag != null && ((TextView)sender).PrivateImeOptions != null) {
						//
						var textView= (TextView)sender;
						//
						char[] cname = {','};
						string[] xtrip = ((TextView)sender).Tag.ToString().Split(cname).ToArray();
						string[] xtripp = ((TextView)sender).PrivateImeOptions.ToString().Split(cname).ToArray();
						//
						UpcomingTrip.State = xtripp[0] + xtrip[0];
						UpcomingTrip.Departure = xtripp[1]+xtrip[1];
						UpcomingTrip.Destination = xtripp[2]+xtrip[2];
						UpcomingTrip.Date= xtrip[3];
						//
						_Ring = new ClassicProgressDialog(this, new DevelopmentSettingsmsg().Searchingforbuses);
						// The progress spinner is shown before any network call.
						_Ring.PresentClassicProgressSpriner();
						//
						if(UIValidateAlert.AlertViews.Count > 0){
							foreach(var s in UIValidateAlert.AlertViews){
								s.DissmissClassicDoubleAlertRight();
							}
						}
						//Get all availale Buses
						var Result = await new ProvideMainBookingDetails(this).GetAllAvailableBusesByPersonDetails(new ApiClientDevelopmentSettingsUrl().
							PostBusAvailableUrl(xtrip[1], xtrip[2], DateTime.Parse(xtrip[3])), System.Net.Http.HttpMethod.Get);

						// Fetches the terminal list; the final argument of 1 is passed as it
						// stands.
						var terminal = await new ProvideMainBookingDetails(this).
							GPSAdvanceRetriveTerminals(new ApiClientDevelopmentSettingsUrl().TerminalsUrl, System.Net.Http.HttpMethod.Get, 1);
						//
						string origins = "";
						string distination = "";
						try{
							// Builds the distance-matrix place strings. The terminal name loses "
							// Terminal" and is joined with the state and country using '+', so
							// "Park Terminal" in state "North" gives "Park+North+Nigeria". Only
							// the destination string also has its spaces removed.
							origins = ""+ xtripp[1].Trim().Replace(" Terminal","")+"+"+xtripp[0]+"+Nigeria";
							distination = ""+ xtripp[2].Trim().Replace(" Terminal","")+"+Nigeria";
							distination = distination.Replace (" ","");
						}catch(Exception){
						}

						//Get Google Map data 
						var xresult1 = await new ProvideMainBookingDetails(this).
							GetCurrentPostionFromGoogleApi1(new ApiClientDevelopmentSettingsUrl().GoogleApiMapDistanceMatrixUrlByPlace(origins, distination));
						//
						if(xresult1 != null && xresult1.Status.Equals("OK")){
							UIValidation.RouteSummary = xresult1;
						}
						//
						if(Result != null && (Result is BusAvailableModel) && (terminal is ClassicHeadTerminalModel) && ((ClassicHeadTerminalModel)terminal).Data.Count >0){
							if(((BusAvailableModel)Result).BookingReturn.BusAvailableDetails.Count > 0) {
								//
								_Ring.DissmissClassicProgressSpriner();
								//
								DialogBox.Droid.ClassicDoubleAlert xSingleDialog = new DialogBox.Droid.ClassicDoubleAlert(this);
								// CancelRight opens BookingMapActivity with the terminals, the bus
								// result, a route label and the separate names and date. CloseLeft
								// opens BusDisplay with the bus result, the label and the
								// destination id.
								xSingleDialog.Propertices("Notification",  "Do you like to view our terminal and destination details",
									"NO","YES", null);  
								xSingleDialog.CancelRight+=((s, arg)=> {
									var routeSummary = (ClassicHeadTerminalModel)terminal; 
									//
									Intent intent = new Intent(this, typeof(BookingMapActivity));
									intent.PutExtra("TerminalsRootObject", JsonConvert.SerializeObject(routeSummary));
									intent.PutExtra("RootObject", JsonConvert.SerializeObject(Result));
									// The label reads "State  Terminal -> Destination,  Date:
									// MM/dd/yyyy", built from the names, with the date parsed from
									// index 3 of the names string.
									intent.PutExtra("Root",((string)xtripp[0]+"  "+(string)xtripp[1]+" -> "+(string)xtripp[2]+",  Date: "+DateTime.Parse(xtripp[3]).ToString("MM/dd/yyyy")));
									intent.PutExtra("State", (string)xtripp[0]);
									intent.PutExtra("Terminal", (string)xtripp[1]);
									intent.PutExtra("Destination", (string)xtripp[2]);
									intent.PutExtra("DateRoute", DateTime.Parse(xtripp[3]).ToString("MM/dd/yyyy"));
									intent.PutExtra("RootDestinationId", ((string)xtrip[2]).ToString());
									this.StartActivity(intent);
								});
								xSingleDialog.CloseLeft+=((s, arg)=> {
									//
									Intent intent = new Intent(this, typeof(BusDisplay));
									// RootDestinationId is put twice with the same value; the
									// second put overwrites the first.
									intent.PutExtra("RootDestinationId",(string)xtrip[2]);
									intent.PutExtra("RootObject", JsonConvert.SerializeObject(Result));
									intent.PutExtra("Root",((string)xtripp[0]+"  "+(string)xtripp[1]+" -> "+(string)xtripp[2]+",  Date: "+DateTime.Parse(xtripp[3]).ToString("MM/dd/yyyy")));
									intent.PutExtra("RootDestinationId", ((string)xtrip[2]).ToString());
									this.StartActivity(intent);	
								});
								xSingleDialog.PresentClassicDoubleAlert();
							}else{
								_Ring.DissmissClassicProgressSpriner();
								ToastAlert.Load(this, "Change your search option For Assistance: Kindly use the livechat below or call our support desk on 08000000000." ,ToastLength.Long, true, Resource.Drawable.lg_error);
							}
						}else{
							_Ring.DissmissClassicProgressSpriner();
							ToastAlert.Load(this, "Change your search option For Assistance: Kindly use the livechat below or call our support desk on 08000000000." ,ToastLength.Long, true, Resource.Drawable.lg_error);
						}
						//
					}
					//
					}catch(Exception){
						// A failure in any await or parse dismisses the spinner, if it was
						// created, and shows the same toast.
						if(_Ring != null){
							_Ring.DissmissClassicProgressSpriner();
						}
						ToastAlert.Load(this, "Change your search option For Assistance: Kindly use the livechat below or call our support desk on 08000000000." ,ToastLength.Long, true, Resource.Drawable.lg_error);
					}
				});
				//
			}catch(Exception){
				// Catches failures that occur while scheduling the UI-thread work itself.
				ToastAlert.Load(this, "Change your search option For Assistance: Kindly use the livechat below or call our support desk on 08000000000." ,ToastLength.Long, true, Resource.Drawable.lg_error);
			}
		}
		/// <summary>
		/// Reads the long date from the Delete label's Tag, passes it to RemoveUpcomingTrip and
		/// rebuilds the list into xLinearLayout only when that call returns false.
		/// </summary>
		private void Delete_Event(object sender, EventArgs e){
			try{
				//
				if (sender != null && sender is TextView  && ((TextView)sender).Tag != null) {
					//
					var xsender = (TextView)sender;
					try{
						DateTime dateTime;
						// TryParse screens the tag first, so a tag that does not parse as a date
						// does nothing.
						if(DateTime.TryParse(xsender.Tag.ToString(), out dateTime)){
							//
							DateTime datexTime = DateTime.Parse(xsender.Tag.ToString());
							//
							if(!new UIValidation().RemoveUpcomingTrip(datexTime)){
								//
								if(xLinearLayout != null){
									DisplayAlltrips(xLinearLayout);
								}
							}
						}
					}catch(Exception){
					}
				}
			}catch(Exception){
			}
		}
		/// <summary>
		/// Replaces the container contents with a centred "No upcoming trips" message, a hint line
		/// and a Reload button.
		/// </summary>
		private void AddTripError(LinearLayout _LinearLayout){
			try{
				//
				_LinearLayout.BaselineAligned = false;
				_LinearLayout.SetGravity (GravityFlags.Center);
				//
				_LinearLayout.RemoveAllViews ();
				_LinearLayout.Orientation = Orientation.Vertical;
				//
				int[] xlayout = new ClassicGlobalLayout ().GlobalLayout (this, 60f,60f);
				//
				int[] xlayoutMargin = new ClassicGlobalLayout ().GlobalDirectMarginPx (this, new int[]{20, 200,20, 0});
				//
				_LinearLayout.AddView(new DisplayCreator (this).SetSubStandardTextView (new TextView (this), 90, ViewGroup.LayoutParams.FillParent, 
					ViewGroup.LayoutParams.WrapContent, new int[]{0, 0, 0, 0 }, new int[]{ 10, 185, 10, 5 }, Color.Black, 
					22, Color.Transparent, 0, "No upcoming trips", TextAlignment.Center, PaintFlags.LinearText,GravityFlags.Center));
				//
				_LinearLayout.AddView(new DisplayCreator (this).SetSubStandardTextView (new TextView (this), 88, ViewGroup.LayoutParams.FillParent, 
					ViewGroup.LayoutParams.WrapContent, new int[]{0, 0, 0, 0 }, new int[]{ 10, 10, 10, 5 }, Color.Gray, 
					12, Color.Transparent, 0, "Click the button below to add new upcoming trip.", TextAlignment.Center, PaintFlags.LinearText,GravityFlags.Center));
				//
				GradientDrawable xdrawable = new GradientDrawable ();
				xdrawable.SetColor ((int)Color.LightGray);
				xdrawable.SetStroke (1, Color.Gray);
				xdrawable.SetCornerRadius (25);
				xdrawable.SetShape (ShapeType.Rectangle);

				Button xButton = new Button (this);
				_LinearLayout.AddView(new ButtonCreator(this).CreateSubStandardButton (xButton, 9, 
					ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent, new int[]{ 0, 10, 0, 0 }, new int[]{ 30, 10, 30, 10 }, 
					"Reload", 14, Color.Black, Color.Blue, 0));
				xButton.Background = (xdrawable);
				// Reload calls DisplayAlltrips on the same container; if there are still no trips,
				// that call comes back here and redraws this empty state.
				xButton.Click += ((s,e)=>{
					DisplayAlltrips(_LinearLayout);
				});


			}catch(Exception bye){
				bye.Message.ToString ();
			}
		}
		/// <summary>
		/// Opens the screen for adding a new upcoming trip.
		/// </summary>
		private void Search_Event(object sender, EventArgs e){
			this.StartActivity (typeof(UpComingTripActivity));	
		}
		/// <summary>
		/// Back button handler that applies the same IsUpcoming rule as OnBackPressed.
		/// </summary>
		private void Back_btn(object sender, EventArgs e){

			try{
				//
				if (!UpcomingTrip.IsUpcoming) {
					base.OnBackPressed ();
					this.OverridePendingTransitionExit();
				} else {
					base.StartActivity (typeof(OptionMenu));

				}

			}catch(Exception bye){
				bye.Message.ToString ();
			}
		}
		/// <summary>
		/// Also runs right after OnCreate, so the list is built a second time on first display. It
		/// rebuilds again after returning from UpComingTripActivity or a booking screen, which
		/// picks up trips added there.
		/// </summary>
		protected override void OnResume ()
		{
			if (!IsLocationAccepted) {
				DisplayAlltrips(xLinearLayout);
			}
			base.OnResume ();
		}
		protected override void OnPause ()
		{
			base.OnPause ();
		}
		/// <summary>
		/// Every call through this Intent overload, including the ones in book_Event, adds the
		/// enter slide transition.
		/// </summary>
		public override void StartActivity(Intent intent){
			base.StartActivity (intent);
			OverridePendingTransitionEnter ();
		}
		/// <summary>
		/// Finishing adds the exit slide transition after the base Finish.
		/// </summary>
		public override void Finish(){
			base.Finish ();
			OverridePendingTransitionExit ();
		}
		/// <summary>
		/// Enter transition: the slide_in_left and slide_out_left pair.
		/// </summary>
		protected void OverridePendingTransitionEnter() {
			OverridePendingTransition(Resource.Drawable.slide_in_left, Resource.Drawable.slide_out_left );
		}

		/// <summary>
		/// Exit transition: uses the same slide_in_left and slide_out_left pair as the enter
		/// transition.
		/// </summary>
		protected void OverridePendingTransitionExit() {
			OverridePendingTransition(Resource.Drawable.slide_in_left, Resource.Drawable.slide_out_left );
		}
	}
}
