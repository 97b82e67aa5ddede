/*
 * Wraps an Android Toast: the constructor configures it, and ShowToast and CancelToast act on it,
 * then raise matching events with the toast as sender.
 */
using System;
using Android.App;
using Android.Widget;
using Android.Views;

namespace Validation.Droid
{
	public class ClassicToast
	{
		Toast mytoast;

		readonly Activity Content;
		readonly ViewGroup ViewGroup;
		readonly int SourceType;
		readonly ToastLength ToastLength;
		readonly string Comment;
		public bool CanShowToast;

		public event EventHandler ToastShow;
		public event EventHandler ToastCancel;

		public ClassicToast(Activity Content, ViewGroup ViewGroup, int SourceType, ToastLength ToastLength, string Comment)
		{
			this.Content = Content;
			this.ViewGroup = ViewGroup;
			this.SourceType = SourceType;
			this.ToastLength = ToastLength;
			this.Comment = Comment;

			mytoast = new Toast(Content);
			SetToast();
		}

		void SetToast()
		{
			try
			{
				// Values above 1 are inflated as a layout resource; ViewGroup only supplies layout
				// parameters because attachToRoot is false.
				if (SourceType > 1)
				{
					var view = LayoutInflater.From(Content).Inflate(SourceType, ViewGroup, false);
					mytoast.View = view;
				}

				mytoast.Duration = ToastLength;
				mytoast.SetGravity(GravityFlags.Bottom, 5, 5);
				CanShowToast = true;
			}
			catch (Exception)
			{
				CanShowToast = false;
			}
		}

		public void ShowToast()
		{
			try
			{
				mytoast.Show();
				// With no subscriber the event is null and this throws, but Show has already run
				// and the catch absorbs it.
				ToastShow(mytoast, null);
			}
			catch (Exception)
			{
			}
		}

		public void CancelToast()
		{
			try
			{
				mytoast.Cancel();
				ToastCancel(mytoast, null);
			}
			catch (Exception)
			{
				
			}
		}
	}
}
