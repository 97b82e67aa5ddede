/*
 * Builds a rounded white Android dialog with a title, two message lines and one right-hand button,
 * and reports which button closed it through events. The constructor creates the Dialog and
 * removes its title bar. Propertices then builds the view tree and sets it as the dialog's
 * content, and PresentView shows it. Propertices therefore has to run before PresentView, or the
 * dialog has nothing to display. Clicks and touches on the layouts hide the soft keyboard, and a
 * button click raises its close event and then hides the dialog.
 */
using System;
using System.Runtime.CompilerServices;

using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Views;
using Android.Widget;

using ApiServiceModel.Shared;



using ObjectEvents.Droid;


namespace DialogPicker.Droid
{
	public class ClassicUITouches
	{
		DeviceInterface.Droid.DeviceScreen _DeviceInterface;
		Dialog _dialog;
		public bool IsAnswer;
		private readonly Activity _Content;
		LinearLayout HeaderView;
		public CouponModel Coupon;
		private bool IsClosingWhileVerifyingCouponCode; 
		EditText txtEdit;
		public string CouponCode;
		public string Answer { get; set; }
		private string Message;
		public event EventHandler CloseRight;
		public event EventHandler CloseLeft;

		/// <summary>
		/// The dialog and screen helper are bound to the given activity. The no-title request is
		/// made here, before any content is set, because Android accepts window feature requests
		/// only before SetContentView.
		/// </summary>
		public ClassicUITouches(Activity Content)
		{
				_Content = Content;
				_dialog = new Dialog(_Content);
				_DeviceInterface = new DeviceInterface.Droid.DeviceScreen(_Content);
				IntanciateDialog();
		}

		/// <summary>
		/// Any exception from the feature request or from hooking up the key handler is caught and
		/// discarded, so construction continues with a default dialog window.
		/// </summary>
		protected void IntanciateDialog()
		{
			try
			{
				_dialog.Window.RequestFeature(WindowFeatures.NoTitle);
				_dialog.KeyPress += BackPressed_ToOnlockSeats;
			}
			catch (Exception e)
			{
				e.Message.ToString();
			}
		}

		private void BackPressed_ToOnlockSeats(object sender, DialogKeyEventArgs e)
		{
			if (IsClosingWhileVerifyingCouponCode)
			{
				 
			}
		}

		/// <summary>
		/// Each call builds a fresh layout and replaces the dialog's content, and it also keeps the
		/// Message argument in the Message field.
		/// </summary>
		public void Propertices(string Title, string Message, string sMessage, string ButtonRight, string ButtonLeft, Drawable Icon)
		{
			this.Message = Message;

			try
			{
				GradientDrawable gd = new GradientDrawable();
				gd.SetCornerRadius(15);
				gd.SetColor(Color.White);
				gd.SetSize(-1, -1);

				LinearLayout linearLayoutContainer = new LinearLayout(_Content);
				new InterfaceCreator.Droid.ViewCreator(_Content).CreateStandardLinearLayout(linearLayoutContainer, Orientation.Vertical, 1, -1, -1, new int[4], new int[4], Color.Transparent, 0);    
				linearLayoutContainer.Background = gd;

				// Both Click and Touch are hooked, so any touch on the card dismisses the
				// keyboard, not only a completed click.
				linearLayoutContainer.Click += OnHideKeyBoard;
				linearLayoutContainer.Touch += OnHideKeyBoard;


				{
					HeaderView = new LinearLayout(_Content);

					linearLayoutContainer.AddView(new InterfaceCreator.Droid.ViewCreator(_Content).CreateStandardLinearLayout(HeaderView, Orientation.Vertical, 1, -1, -2, new int[] { 5, 5, 5, 5 }, new int[4], Color.White, 0));

					// gd is already the container's background, so this resizes that shared
					// drawable after it has been assigned.
					gd.SetSize(-1, 230);

					HeaderView.AddView(new InterfaceCreator.Droid.DisplayCreator(_Content).SetSubStandardTextView(new TextView(_Content), 3, -1, -2, new int[4], new int[]{15, 15, 15, 10 }, Color.Black, 21, Color.Transparent, 0, Title, TextAlignment.Gravity, PaintFlags.LinearText, GravityFlags.Left));
					HeaderView.AddView(new InterfaceCreator.Droid.DisplayCreator(_Content).SetSubStandardTextView(new TextView(_Content), 3, -1, -2, new int[] { 0, 5, 0, 0 }, new int[]{15, 5, 10, 5 }, Color.Black, 14, Color.Transparent, 0, Message, TextAlignment.Gravity, PaintFlags.LinearText, GravityFlags.Left));
					HeaderView.AddView(new InterfaceCreator.Droid.DisplayCreator(_Content).SetSubStandardTextView(new TextView(_Content), 3, -1, -2, new int[] { 0, 5, 0, 0 }, new int[]{15, 5, 10, 5 }, Color.Black, 14, Color.Transparent, 0, sMessage, TextAlignment.Gravity, PaintFlags.LinearText, GravityFlags.Left));

					HeaderView.Click += OnHideKeyBoard;
					HeaderView.Touch += OnHideKeyBoard;

				}

				{
					GradientDrawable gdHeader = new GradientDrawable();
					gdHeader.SetColor(Color.White);
					gdHeader.SetStroke(2, Color.LightGray);
					gdHeader.SetCornerRadius(4);
					gdHeader.SetShape(ShapeType.Rectangle);

				}

				// DobleBotton Look
				{
					// The HeaderView field is reused for the button row, so after this point it
					// refers to the row rather than the text header.
					HeaderView = new LinearLayout(_Content);
					linearLayoutContainer.AddView(new InterfaceCreator.Droid.ViewCreator(_Content).CreateStandardLinearLayout(HeaderView, Orientation.Horizontal, 1, -1, -2, new int[]{ 5, 5, 5, 5 }, new int[]{0, 5, 0, 5 }, Color.White, 0));

					HeaderView.Click += OnHideKeyBoard;
					HeaderView.Touch += OnHideKeyBoard;


					HeaderView.BaselineAligned = false;
					HeaderView.SetGravity(GravityFlags.Center);

					Button B1 = new Button(_Content);
					B1.SetBackgroundResource(Resource.Drawable.btn_genericlist);
					B1.Visibility = ViewStates.Invisible;

					Button B2 = new Button(_Content);
					HeaderView.AddView(new InterfaceCreator.Droid.ButtonCreator(_Content).CreateSubStandardButton(B2, 9, -2, -2, new int[]{ 15, 10, 15, 10 }, new int[]{ 20, -5, 20, -5 }, ButtonRight, 16, Color.White, Color.Transparent, 0));
					B2.SetBackgroundResource(Resource.Drawable.btn_genericlist);
					B2.Visibility = ViewStates.Visible;
					B2.Focusable = false;
					B2.Click += DissmissClassicDoubleAlertRight;


					B1.Focusable = false;
					B1.Click += DissmissClassicDoubleAlertLeft;
				}

				// This line is reached only if every step above succeeded. Any failure is
				// swallowed by the catch and leaves the dialog's content unchanged.
				_dialog.SetContentView(linearLayoutContainer);
			}
			catch (Exception e)
			{
				e.Message.ToString();
			}
		}

		void OnHideKeyBoard(object sender, EventArgs e)
		{
			try
			{
				new HiddenKeyboard(_Content).HideKeybyActivity(Android.Views.InputMethods.HideSoftInputFlags.NotAlways);
			}
			catch (Exception ex)
			{
			}
		}

		public void PresentView()
		{
			_dialog.Show();
		}

		/// <summary>
		/// The event fires with a null sender and null arguments before Hide is called. Handlers
		/// therefore run while the dialog is still visible and cannot tell the source from the
		/// arguments. If a handler throws, Hide is skipped and the exception is discarded.
		/// </summary>
		void DissmissClassicDoubleAlertLeft(object sender, EventArgs e)
		{
			try
			{
				CloseLeft?.Invoke(null, null);
				_dialog.Hide();
			}
			catch (Exception ex)
			{
			}
		}

		/// <summary>
		/// This follows the same order as the left handler: CloseRight subscribers run first, then
		/// the dialog is hidden rather than dismissed, so PresentView can show it again.
		/// </summary>
		void DissmissClassicDoubleAlertRight(object sender, EventArgs e)
		{
			try
			{
				CloseRight?.Invoke(null, null);
				_dialog.Hide();
			}
			catch (Exception ex)
			{
			}
		}
	}
}
