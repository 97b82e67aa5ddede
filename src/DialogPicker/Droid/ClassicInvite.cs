/*
 * Builds an Android pop-up that lists several sharing services plus a Cancel button, and turns
 * each tap into one of the class's public events. The constructor creates the dialog on the given
 * activity and removes its title bar. Propertices then builds the whole view tree in code and sets
 * it as the dialog content, and PresentView shows it. Callers need that order, because showing
 * before Propertices displays an empty dialog. Each button handler raises its event if anyone has
 * subscribed, then hides the dialog so the same instance can be shown again.
 */
using System;
using Android.App;
using Android.Widget;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;
using InterfaceCreator.Droid;
using DeviceInterface.Droid;
using Validation.Droid;

namespace DialogPicker.Droid
{
	/// <summary>
	/// Holds one Dialog for its whole life; each public method and each click handler catches and
	/// discards its own exceptions, so no failure ever reaches the caller.
	/// </summary>
	public class ClassicInvite
	{
		/// <summary>
		/// The activity that owns the dialog; the dialog, every view and every helper creator are
		/// built from it.
		/// </summary>
		readonly Activity _Content;
		DeviceScreen _DeviceInterface;
		/// <summary>
		/// Created once in the constructor and reused; handlers call Hide rather than dismissing
		/// it, so PresentView can show it again after a tap.
		/// </summary>
		Dialog _dialog;
		/// <summary>
		/// Reassigned inside Propertices: first it holds the title and message block, then the
		/// column of service rows. After the call it refers to that column.
		/// </summary>
		LinearLayout HeaderView;

		/// <summary>
		/// Most handlers raise their event with a null sender and null args; only WhatsAppEvent and
		/// GoogleMessenagerEvent pass on the tapped button and its click args.
		/// </summary>
		public event EventHandler FacebookEvent;
		public event EventHandler WhatsAppEvent;
		public event EventHandler FacebookMessenagerEvent;
		public event EventHandler GoogleMessenagerEvent;
		/// <summary>
		/// Raised by the button labelled "Instagram", through DissmissGoogle.
		/// </summary>
		public event EventHandler GoogleEvent;
		public event EventHandler Linkedin;
		public event EventHandler Twitter;
		/// <summary>
		/// Raised by the Cancel button.
		/// </summary>
		public event EventHandler Closed;

		/// <summary>
		/// If any step here throws, the exception is swallowed and the object is left partly set
		/// up. For example, _dialog stays null if the Dialog constructor fails, and later calls
		/// then fail inside their own catch blocks.
		/// </summary>
		public ClassicInvite (Activity Content)
		{
			
			try
			{
				_Content = Content;
				_dialog = new Dialog (_Content);
				_DeviceInterface = new DeviceScreen (_Content);
				// Must run before Propertices, because Android accepts a window feature request
				// only before content is set on the window.
				IntanciateDialog ();
			}
			catch (Exception) 
			{ 
			}
		}

		/// <summary>
		/// Removes the dialog's title bar so the custom layout fills the window. On failure the
		/// error message is read into a local and then dropped.
		/// </summary>
		protected void IntanciateDialog()
		{
			try
			{
				_dialog.Window.RequestFeature(WindowFeatures.NoTitle);
			}
			catch (Exception Error) 
			{
				var c = Error.Message;
			}
		}

		/// <summary>
		/// Builds the content: a rounded white card with a title and message block, then one
		/// horizontal row per service holding a logo slot and a text button, then a right-aligned
		/// Cancel row. Calling it again builds a fresh tree and replaces the earlier content
		/// through SetContentView.
		/// </summary>
		public void Propertices (String Title, String Message, String NewRegistraion, String ExitingRegistraion, Drawable Icon = null)
		{	
			try
			{
				// Rounded white background for the whole card, radius 15. A size of -1 by -1
				// leaves the drawable without an intrinsic size, so it takes the size of the view
				// it backs.
				var gd = new GradientDrawable (); 
				gd.SetCornerRadius (15);
				gd.SetColor ((int)Color.White);
				gd.SetSize (-1, -1);

				var MainLayout = new LinearLayout (_Content);
				// In the calls to the creator helpers, -1 and -2 equal Android's match-parent and
				// wrap-content size constants.
				new ViewCreator (_Content).CreateStandardLinearLayout (MainLayout, Orientation.Vertical, 1, -1, -1, new int[]{ 0, 0, 0, 0 }, new int[]{ 0, 0, 0, 0}, Color.Transparent);		
				MainLayout.Background = gd;

				HeaderView = new LinearLayout (_Content);
				MainLayout.AddView (new ViewCreator (_Content).CreateStandardLinearLayout (HeaderView, Orientation.Vertical, 1, -1, -2, new int[]{ 5, 5, 5, 5 }, new int[]{ 0, 0, 0, 0}, Color.White));
				// Title text at size 23 with the message below it at size 16, both black on
				// transparent, and both added to the first section.
				HeaderView.AddView (new DisplayCreator (_Content).SetSubStandardTextView (new TextView (_Content), 3, -1, -2, new int[4] { 0, 0, 0, 0}, new int[]{ 15, 15, 15, 15 }, Color.Black, 23, Color.Transparent, 0, Title, TextAlignment.Center,PaintFlags.LinearText,GravityFlags.Start));
				HeaderView.AddView (new DisplayCreator (_Content).SetSubStandardTextView (new TextView (_Content), 3, -1, -2, new int[] { 0, 5, 0, 0}, new int[]{ 15, 5, 15,5 }, Color.Black, 16, Color.Transparent, 0, Message, TextAlignment.Center,PaintFlags.LinearText,GravityFlags.Start));


				// Second section: a vertical column that receives each service row in turn. Rows
				// appear top to bottom in the order built here: Facebook, Facebook Messenger,
				// WhatsApp, Google Messenger, Instagram, Linkedin, Twitter.
				HeaderView = new LinearLayout (_Content);
				HeaderView.BaselineAligned = false;
				HeaderView.SetGravity (GravityFlags.Left);
				MainLayout.AddView (new ViewCreator (_Content).CreateStandardLinearLayout (HeaderView, Orientation.Vertical, 1, -1, -2, new int[]{ 5, 0, 5, 5 }, new int[]{ 0, 5, 0, 0}, Color.White));
				LinearLayout MainView = new LinearLayout (_Content);
				MainView.BaselineAligned = false;
				MainView.SetGravity (GravityFlags.Left);
				HeaderView.AddView (new ViewCreator (_Content).CreateStandardLinearLayout (MainView, Orientation.Horizontal, 1, -1, -2, new int[] {0,0, 0,0 }, new int[]{ 15, 0, 5, 0}, Color.White));


				// Computed once and shared by every row. MarginView gives each logo's width and
				// height, MainMargin its left, top, right and bottom margins, and Padding its
				// padding.
				int[] MarginView = new ClassicGlobalLayout ().GlobalLayout (_Content, 30, 30);
				int[] MainMargin = new ClassicGlobalLayout ().GlobalDirectMarginPx (_Content, new int[]{ 05, 10, 0, 5});
				int[] Padding = new ClassicGlobalLayout ().GlobalDirectMarginPx (_Content, new int[4] { 0,0,0,0});

				// Logo slot for the row. No image is assigned here, so it only reserves a
				// MarginView-sized space at the start of the row.
				ImageView FacebookLogo = new ImageView (_Content);
				LinearLayout.LayoutParams FacebookLayout = new LinearLayout.LayoutParams (MarginView[0], MarginView[1]);
				FacebookLayout.SetMargins (MainMargin [0], MainMargin [1], MainMargin [2], MainMargin [3]);
				FacebookLogo.SetPadding (Padding [0], Padding [1], Padding [2], Padding [3]);
				FacebookLayout.Width = MarginView [0];
				FacebookLayout.Height = MarginView [1];
				FacebookLogo.LayoutParameters = FacebookLayout;
				FacebookLogo.Id = 1151;
				FacebookLogo.SetBackgroundColor (Color.Transparent);
				// Replaces the padding set a few lines above with zero on every side.
				FacebookLogo.SetPadding (0, 0, 0, 0);
				MainView.AddView (FacebookLogo);


				// Transparent background with a zero-width stroke that replaces the button's
				// default look, so the button reads as plain coloured text. A new drawable is made
				// for each button rather than shared.
				GradientDrawable _DissmissNo =new GradientDrawable();
				_DissmissNo.SetColor((int)Color.Transparent);
				_DissmissNo.SetStroke(0,Color.Gray);
				_DissmissNo.SetCornerRadius (0f);

				Button FacebookBut = new Button (_Content);
				// The button is added to the row first, and its gravity, focus and background are
				// set afterwards. These later settings override whatever the creator applied.
				MainView.AddView (new ButtonCreator (_Content).CreateSubStandardButton (FacebookBut, 9, -2, -2, new int[4] { 10, 5, 14, 5 }, new int[]{ 10, -10, 50, -10}, "Facebook", 18, Color.Navy, Color.Blue, 0));
				FacebookBut.Gravity = GravityFlags.Center;
				FacebookBut.Focusable = false;
				FacebookBut.Background = _DissmissNo;
				FacebookBut.Click += DissmissFacebook;



				// Each following block repeats the same row pattern with its own label, text
				// colour and handler. Only the handler decides which event a tap raises.
				MainView = new LinearLayout (_Content);
				MainView.BaselineAligned = false;
				MainView.SetGravity (GravityFlags.Left);
				HeaderView.AddView (new ViewCreator (_Content).CreateStandardLinearLayout (MainView, Orientation.Horizontal, 1, -1, -2, new int[] {0,0, 0,0 }, new int[]{ 15, 0, 5, 0}, Color.White));


				FacebookLogo = new ImageView (_Content);
				FacebookLayout = new LinearLayout.LayoutParams (MarginView[0], MarginView[1]);
				FacebookLayout.SetMargins (MainMargin [0], MainMargin [1], MainMargin [2], MainMargin [3]);
				FacebookLogo.SetPadding (Padding [0], Padding [1], Padding [2], Padding [3]);
				FacebookLayout.Width = MarginView [0];
				FacebookLayout.Height = MarginView [1];
				FacebookLogo.LayoutParameters = FacebookLayout;
				FacebookLogo.Id = 1151;
				FacebookLogo.SetBackgroundColor (Color.Transparent);
				FacebookLogo.SetPadding (0, 0, 0, 0);
				MainView.AddView (FacebookLogo);


				_DissmissNo =new GradientDrawable();
				_DissmissNo.SetColor((int)Color.Transparent);
				_DissmissNo.SetStroke(0,Color.Gray);
				_DissmissNo.SetCornerRadius (0f);

				FacebookBut = new Button (_Content);
				// Same row layout as Facebook; a tap raises FacebookMessenagerEvent.
				MainView.AddView (new ButtonCreator (_Content).CreateSubStandardButton (FacebookBut, 9, -2, -2, new int[4] { 10, 5, 14, 5 }, new int[]{ 10, -10, 50, -10}, "Facebook Messenger", 18, Color.Navy, Color.Blue, 0));
				FacebookBut.Gravity = GravityFlags.Center;
				FacebookBut.Focusable = false;
				FacebookBut.Background = _DissmissNo;
				FacebookBut.Click += DissmissFacebookMessenger;



				MainView = new LinearLayout (_Content);
				MainView.BaselineAligned = false;
				MainView.SetGravity (GravityFlags.Left);
				HeaderView.AddView (new ViewCreator (_Content).CreateStandardLinearLayout (MainView, Orientation.Horizontal, 1, -1, -2, new int[] {0,0, 0,0 }, new int[]{ 15, 0, 5, 0}, Color.White));


				FacebookLogo = new ImageView (_Content);
				FacebookLayout = new LinearLayout.LayoutParams (MarginView[0], MarginView[1]);
				FacebookLayout.SetMargins (MainMargin [0], MainMargin [1], MainMargin [2], MainMargin [3]);
				FacebookLogo.SetPadding (Padding [0], Padding [1], Padding [2], Padding [3]);
				FacebookLayout.Width = MarginView [0];
				FacebookLayout.Height = MarginView [1];
				FacebookLogo.LayoutParameters = FacebookLayout;
				FacebookLogo.Id = 1151;
				FacebookLogo.SetBackgroundColor (Color.Transparent);
				FacebookLogo.SetPadding (0, 0, 0, 0);
				MainView.AddView (FacebookLogo);


				_DissmissNo =new GradientDrawable();
				_DissmissNo.SetColor((int)Color.Transparent);
				_DissmissNo.SetStroke(0,Color.Gray);
				_DissmissNo.SetCornerRadius (0f);

				FacebookBut = new Button (_Content);
				// Dark green text; a tap raises WhatsAppEvent with the button as sender.
				MainView.AddView (new ButtonCreator (_Content).CreateSubStandardButton (FacebookBut, 9, -2, -2, new int[4] { 10, 5, 14, 5 }, new int[]{ 10, -10, 50, -10}, "WhatsApp", 18, Color.DarkGreen, Color.Blue, 0));
				FacebookBut.Gravity = GravityFlags.Center;
				FacebookBut.Focusable = false;
				FacebookBut.Background = _DissmissNo;
				FacebookBut.Click += DissmissWhatsAppEvent;




				MainView = new LinearLayout (_Content);
				MainView.BaselineAligned = false;
				MainView.SetGravity (GravityFlags.Left);
				HeaderView.AddView (new ViewCreator (_Content).CreateStandardLinearLayout (MainView, Orientation.Horizontal, 1, -1, -2, new int[] {0,0, 0,0 }, new int[]{ 15, 0, 5, 0}, Color.White));


				FacebookLogo = new ImageView (_Content);
				FacebookLayout = new LinearLayout.LayoutParams (MarginView[0], MarginView[1]);
				FacebookLayout.SetMargins (MainMargin [0], MainMargin [1], MainMargin [2], MainMargin [3]);
				FacebookLogo.SetPadding (Padding [0], Padding [1], Padding [2], Padding [3]);
				FacebookLayout.Width = MarginView [0];
				FacebookLayout.Height = MarginView [1];
				FacebookLogo.LayoutParameters = FacebookLayout;
				FacebookLogo.Id = 1151;
				FacebookLogo.SetBackgroundColor (Color.Transparent);
				FacebookLogo.SetPadding (0, 0, 0, 0);
				MainView.AddView (FacebookLogo);


				_DissmissNo =new GradientDrawable();
				_DissmissNo.SetColor((int)Color.Transparent);
				_DissmissNo.SetStroke(0,Color.Gray);
				_DissmissNo.SetCornerRadius (0f);

				FacebookBut = new Button (_Content);
				// A tap raises GoogleMessenagerEvent with the button as sender.
				MainView.AddView (new ButtonCreator (_Content).CreateSubStandardButton (FacebookBut, 9, -2, -2, new int[4] { 10, 5, 14, 5 }, new int[]{ 10, -10, 50, -10}, "Google Messenger", 18, Color.Navy, Color.Blue, 0));
				FacebookBut.Gravity = GravityFlags.Center;
				FacebookBut.Focusable = false;
				FacebookBut.Background = _DissmissNo;
				FacebookBut.Click += DissmissGoogleMessenger;



				MainView = new LinearLayout (_Content);
				MainView.BaselineAligned = false;
				MainView.SetGravity (GravityFlags.Left);
				HeaderView.AddView (new ViewCreator (_Content).CreateStandardLinearLayout (MainView, Orientation.Horizontal, 1, -1, -2, new int[] {0,0, 0,0 }, new int[]{ 15, 0, 5, 0}, Color.White));


				FacebookLogo = new ImageView (_Content);
				FacebookLayout = new LinearLayout.LayoutParams (MarginView[0], MarginView[1]);
				FacebookLayout.SetMargins (MainMargin [0], MainMargin [1], MainMargin [2], MainMargin [3]);
				FacebookLogo.SetPadding (Padding [0], Padding [1], Padding [2], Padding [3]);
				FacebookLayout.Width = MarginView [0];
				FacebookLayout.Height = MarginView [1];
				FacebookLogo.LayoutParameters = FacebookLayout;
				FacebookLogo.Id = 1151;
				FacebookLogo.SetBackgroundColor (Color.Transparent);
				FacebookLogo.SetPadding (0, 0, 0, 0);
				MainView.AddView (FacebookLogo);



				_DissmissNo =new GradientDrawable();
				_DissmissNo.SetColor((int)Color.Transparent);
				_DissmissNo.SetStroke(0,Color.Gray);
				_DissmissNo.SetCornerRadius (0f);

				FacebookBut = new Button (_Content);
				// Labelled "Instagram", but its handler DissmissGoogle raises GoogleEvent.
				MainView.AddView (new ButtonCreator (_Content).CreateSubStandardButton (FacebookBut, 9, -2, -2, new int[4] { 10, 5, 14, 5 }, new int[]{ 10, -10, 50, -10}, "Instagram", 18,Color.Red , Color.Blue, 0));
				FacebookBut.Gravity = GravityFlags.Center;
				FacebookBut.Focusable = false;
				FacebookBut.Background = _DissmissNo;
				FacebookBut.Click += DissmissGoogle;

				MainView = new LinearLayout (_Content);
				MainView.BaselineAligned = false;
				MainView.SetGravity (GravityFlags.Left);
				HeaderView.AddView (new ViewCreator (_Content).CreateStandardLinearLayout (MainView, Orientation.Horizontal, 1, -1, -2, new int[] {0,0, 0,0 }, new int[]{ 15, 0, 5, 0}, Color.White));


				FacebookLogo = new ImageView (_Content);
				FacebookLayout = new LinearLayout.LayoutParams (MarginView[0], MarginView[1]);
				FacebookLayout.SetMargins (MainMargin [0], MainMargin [1], MainMargin [2], MainMargin [3]);
				FacebookLogo.SetPadding (Padding [0], Padding [1], Padding [2], Padding [3]);
				FacebookLayout.Width = MarginView [0];
				FacebookLayout.Height = MarginView [1];
				FacebookLogo.LayoutParameters = FacebookLayout;
				FacebookLogo.Id = 1151;
				FacebookLogo.SetBackgroundColor (Color.Transparent);
				FacebookLogo.SetPadding (0, 0, 0, 0);
				MainView.AddView (FacebookLogo);


				_DissmissNo =new GradientDrawable();
				_DissmissNo.SetColor((int)Color.Transparent);
				_DissmissNo.SetStroke(0,Color.Gray);
				_DissmissNo.SetCornerRadius (0f);

				FacebookBut = new Button (_Content);
				// A tap raises the Linkedin event.
				MainView.AddView (new ButtonCreator (_Content).CreateSubStandardButton (FacebookBut, 9, -2, -2, new int[4] { 10, 5, 14, 5 }, new int[]{ 10, -10, 50, -10}, "Linkedin", 18,Color.RoyalBlue , Color.Blue, 0));
				FacebookBut.Gravity = GravityFlags.Center;
				FacebookBut.Focusable = false;
				FacebookBut.Background = _DissmissNo;
				FacebookBut.Click += DissmissLindin;


				MainView = new LinearLayout (_Content);
				MainView.BaselineAligned = false;
				MainView.SetGravity (GravityFlags.Left);
				HeaderView.AddView (new ViewCreator (_Content).CreateStandardLinearLayout (MainView, Orientation.Horizontal, 1, -1, -2, new int[] {0,0, 0,0 }, new int[]{ 15, 0, 5, 0}, Color.White));


				FacebookLogo = new ImageView (_Content);
				FacebookLayout = new LinearLayout.LayoutParams (MarginView[0], MarginView[1]);
				FacebookLayout.SetMargins (MainMargin [0], MainMargin [1], MainMargin [2], MainMargin [3]);
				FacebookLogo.SetPadding (Padding [0], Padding [1], Padding [2], Padding [3]);
				FacebookLayout.Width = MarginView [0];
				FacebookLayout.Height = MarginView [1];
				FacebookLogo.LayoutParameters = FacebookLayout;
				FacebookLogo.Id = 1151;
				FacebookLogo.SetBackgroundColor (Color.Transparent);
				FacebookLogo.SetPadding (0, 0, 0, 0);
				MainView.AddView (FacebookLogo);


				_DissmissNo =new GradientDrawable();
				_DissmissNo.SetColor((int)Color.Transparent);
				_DissmissNo.SetStroke(0,Color.Gray);
				_DissmissNo.SetCornerRadius (0f);

				FacebookBut = new Button (_Content);
				// A tap raises the Twitter event.
				MainView.AddView (new ButtonCreator (_Content).CreateSubStandardButton (FacebookBut, 9, -2, -2, new int[4] { 10, 5, 14, 5 }, new int[]{ 10, -10, 50, -10}, "Twitter", 18,Color.DeepSkyBlue , Color.Blue, 0));
				FacebookBut.Gravity = GravityFlags.Center;
				FacebookBut.Focusable = false;
				FacebookBut.Background = _DissmissNo;
				FacebookBut.Click += DissmissTwitter;




				// The last row is right-aligned and holds only the Cancel button. The button is
				// given width -1, so it fills the row width instead of wrapping its text.
				MainView = new LinearLayout (_Content);
				MainView.BaselineAligned = false;
				MainView.SetGravity (GravityFlags.Right);
				HeaderView.AddView (new ViewCreator (_Content).CreateStandardLinearLayout (MainView, Orientation.Horizontal, 1, -1, -2, new int[] {0,0, 10,0 }, new int[]{ 5, 10, 5,5}, Color.White));


				_DissmissNo =new GradientDrawable();
				_DissmissNo.SetColor((int)Color.Transparent);
				_DissmissNo.SetStroke(0,Color.Gray);
				_DissmissNo.SetCornerRadius (0f);

				Button DissmissBut = new Button (_Content);
				MainView.AddView (new ButtonCreator (_Content).CreateSubStandardButton (DissmissBut, 9, -1, -2, new int[4] {10, 0, 15,0 }, new int[] {20, -10, 20, -10 }, "Cancel", 20, Color.Black, Color.Blue, 0));
				DissmissBut.Gravity = GravityFlags.Center;
				DissmissBut.Focusable = false;
				DissmissBut.Background = _DissmissNo;
				DissmissBut.Click += Dissmiss;



				// Installs the tree last, so nothing is shown until every row has been built. If a
				// step above throws, the catch skips this line and the dialog keeps its earlier
				// content, or none.
				_dialog.SetContentView (MainLayout);
            }
            catch(Exception ex)
			{
				var c = ex.Message;
			}
		}

		/// <summary>
		/// Shows the dialog. Before Propertices has run, there is no content to display.
		/// </summary>
		public void PresentView ()
		{
			try
			{
				_dialog.Show();
			}
			catch (Exception) 
			{ 
			}		
		}

		/// <summary>
		/// Raises FacebookEvent before hiding, so subscribers run while the dialog is still on
		/// screen. If a subscriber throws, the catch skips Hide and the dialog stays open; the
		/// other handlers below behave the same way.
		/// </summary>
		void DissmissFacebook (object sender, EventArgs e)
		{ 
			try
			{
				if (FacebookEvent != null)
				{
					FacebookEvent (null, null);
				}
				_dialog.Hide();
		    }
			catch (Exception) 
			{ 
			}
		}

		/// <summary>
		/// Raises FacebookMessenagerEvent with a null sender and null args, then hides.
		/// </summary>
		void DissmissFacebookMessenger (object sender, EventArgs e)
		{ 
			try
			{
				if(FacebookMessenagerEvent != null)
				{
					FacebookMessenagerEvent(null,null);
				}
				_dialog.Hide();
			}
			catch (Exception) 
			{ 
			}
		}
		/// <summary>
		/// Unlike most handlers, passes the WhatsApp button and its click args on to subscribers.
		/// </summary>
		void DissmissWhatsAppEvent (object sender, EventArgs e)
		{ 
			try
			{
				if(WhatsAppEvent != null)
				{
					WhatsAppEvent(sender,e);
				}
				_dialog.Hide();		
			}
			catch (Exception) 
			{ 
			}
		}
		/// <summary>
		/// Also forwards the Google Messenger button and its click args to subscribers, then hides.
		/// </summary>
		void DissmissGoogleMessenger (object sender, EventArgs e)
		{ 
			try
			{
				if(GoogleMessenagerEvent != null)
				{
					GoogleMessenagerEvent(sender,e);
				}
					_dialog.Hide();
			}
			catch (Exception) 
			{ 
			}
		}
		/// <summary>
		/// Handles the Instagram-labelled button, raising GoogleEvent with null arguments.
		/// </summary>
		void DissmissGoogle (object sender, EventArgs e)
		{ 
			try
			{
				if(GoogleEvent != null)
				{
					GoogleEvent(null,null);
				}
					_dialog.Hide();
			}
			catch (Exception) 
			{ 
			}
		}
		/// <summary>
		/// Raises the Linkedin event with null arguments, then hides.
		/// </summary>
		void DissmissLindin (object sender, EventArgs e)
		{ 
			try
			{
				if(Linkedin != null)
				{
					Linkedin(null,null);
				}
				_dialog.Hide();
			}
			catch (Exception) 
			{ 
			}
		}
		/// <summary>
		/// Raises the Twitter event with null arguments, then hides.
		/// </summary>
		void DissmissTwitter (object sender, EventArgs e)
		{ 
			try
			{
				if(Twitter != null)
				{
					Twitter(null,null);
				}
				_dialog.Hide();
			}
			catch (Exception) 
			{ 
			}
		}
		/// <summary>
		/// Cancel raises Closed and then hides. As with the service buttons, the dialog is hidden
		/// rather than dismissed, so PresentView can show it again.
		/// </summary>
		void Dissmiss (object sender, EventArgs e)
		{ 
			try
			{
				if(Closed != null)
				{
					Closed(null,null);
				}
				_dialog.Hide();
			}
			catch (Exception) 
			{ 
			}
		}
	}
}
