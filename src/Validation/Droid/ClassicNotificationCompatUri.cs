/*
 * Prepares a notification in the constructor that opens the given uri with a view intent when
 * tapped, and posts it when PresentView is called. Unlike ClassicNotificationCompat, it sets no
 * auto-cancel and no vibration. CanPresentView reports whether the constructor completed. Check it
 * before calling PresentView, because an early exception can leave the builder or manager unset.
 */
using System;
using Android.App;
using Android.Content;
using Android.Net;
using Android.OS;
using Android.Support.V4.App;
using PELVETEC.OnlineBooking.Android;

namespace Validation.Droid
{
	public class ClassicNotificationCompatUri
	{
		bool IsPreented;
		Android.App.Activity _content;
		NotificationCompat.Builder mBuilder;
		NotificationManager mNotificationManager;
		int NotificationId;
		public ClassicNotificationCompatUri(Android.App.Activity _content, string Title, string Message,string uri, int icon, int NotificationId)
		{
			try
			{
				//Create The NotificationStyle that will use the Icon, Title, and text
				this._content = _content;
				this.NotificationId = NotificationId;
				mBuilder = new NotificationCompat.Builder(_content);

				// The uri string is passed to Uri.Parse as given, and the system chooses which app
				// handles the view intent. For example, an https link opens a browser.
				Intent intent1 = new Intent(Intent.ActionView, Android.Net.Uri.Parse(uri));
				// Request code 0 with no flags, so a matching PendingIntent that already exists is
				// reused.
				PendingIntent resultPendingIntent1 = PendingIntent.GetActivity(_content, 0, intent1, 0);
				// This content intent opens the uri when the notification is tapped.
				mBuilder.SetContentIntent(resultPendingIntent1);
				mBuilder.SetSmallIcon(icon);
				mBuilder.SetContentTitle(Title);
				mBuilder.SetContentText(Message);

				Intent intentAlarm = new Intent(_content, typeof(Booking));
				intentAlarm.SetAction("android.intent.category.APP_CALENDAR");
				intentAlarm.AddCategory("android.intent.category.APP_CALENDAR");
				intentAlarm.SetFlags(ActivityFlags.NewTask | ActivityFlags.ClearTask | ActivityFlags.ClearTop | ActivityFlags.SingleTop);
				PendingIntent resultPendingIntent = PendingIntent.GetActivity(_content, 1, intentAlarm, PendingIntentFlags.OneShot | PendingIntentFlags.UpdateCurrent);
				// Gets a NotificationManager which is used to notify the user of the generated
				// notification.
				mNotificationManager =
					(NotificationManager)_content.GetSystemService(Android.Content.Context.NotificationService);
				// Set only after every step above has succeeded.
				IsPreented = true;
			}
			catch (Exception ex)
			{
				IsPreented = false;
			}
		}

		public void PresentView()
		{
			try
			{
				Notification At = mBuilder.Build();
				var managerCompat = NotificationManagerCompat.From(_content);
				// Posting again with the same NotificationId replaces the notification already
				// shown.
				mNotificationManager.Notify(NotificationId, At);
		    }
			catch(Exception ex)
			{
				// Retries with a freshly built notification. An exception here is not caught and
				// reaches the caller.
				mNotificationManager.Notify(NotificationId, mBuilder.Build());
			}
			
		}

		/// <summary>
		/// Returns false when the constructor threw, in which case PresentView should not be
		/// called.
		/// </summary>
		public bool CanPresentView()
		{
			return IsPreented;
		}
	}
}
