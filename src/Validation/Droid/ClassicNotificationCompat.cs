/*
 * Prepares a local notification in the constructor and posts it when PresentView is called. The
 * builder auto-cancels on tap, vibrates with its own pattern, and opens the Booking activity
 * through a one-shot PendingIntent. CanPresentView reports whether the constructor completed.
 * Check it before calling PresentView, because a failure partway through can leave the builder or
 * manager unset.
 */
using System;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Support.V4.App;
using PELVETEC.OnlineBooking.Android;
namespace Validation.Droid
{
	public class ClassicNotificationCompat
	{
		bool IsPreented;
		NotificationManager mNotificationManager;
		Android.App.Activity _content;
		NotificationCompat.Builder mBuilder;
		int NoId;
		/// <summary>
		/// Android vibration patterns alternate wait and vibrate durations in milliseconds: here no
		/// delay, a 300 ms buzz, then no pause.
		/// </summary>
		long[] pattern = new long[] {0,300,0};
		public ClassicNotificationCompat(Android.App.Activity _content,string Title,string Message,int icon,int NotificationId)
		{
			try
			{
				//Create The NotificationStyle that will use the Icon, Title, and text
				this._content = _content;
				this.NoId = NotificationId;
				mBuilder = new NotificationCompat.Builder(_content);
				mBuilder.SetAutoCancel(true);
				mBuilder.SetSmallIcon(icon);
				mBuilder.SetContentTitle(Title);
				mBuilder.SetContentText(Message);
				mBuilder.SetVibrate(new long[] { 2,2});
				// SetDefaults(0) turns off the default sound, vibration and lights. The next
				// line's pattern then replaces the earlier {2,2} pattern.
				mBuilder.SetDefaults(0);
				mBuilder.SetVibrate(pattern);
				Intent intentAlarm = new Intent(_content, typeof(Booking));
				intentAlarm.SetAction("android.intent.category.APP_CALENDAR");
				intentAlarm.AddCategory("android.intent.category.APP_CALENDAR");
				intentAlarm.SetFlags(ActivityFlags.NewTask | ActivityFlags.ClearTask | ActivityFlags.ClearTop | ActivityFlags.SingleTop);
				// UpdateCurrent replaces the extras of an existing matching PendingIntent with
				// request code 1, and OneShot lets the intent be sent only once.
				PendingIntent resultPendingIntent = PendingIntent.GetActivity(_content, 1, intentAlarm, PendingIntentFlags.OneShot | PendingIntentFlags.UpdateCurrent);
				mBuilder.SetContentIntent(resultPendingIntent);
				// Gets a NotificationManager which is used to notify the user of the generated
				// notification.
				mNotificationManager =
					(NotificationManager)_content.GetSystemService(Android.Content.Context.NotificationService);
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
				// Posting again with the same NoId replaces the notification already shown instead
				// of adding a second one.
				mNotificationManager.Notify(NoId, At);
			}
			catch (Exception ex)
			{
				// Retries with a freshly built notification. An exception here is not caught and
				// reaches the caller.
				mNotificationManager.Notify(NoId, mBuilder.Build());
			}
		}

		public bool CanPresentView()
		{
			return IsPreented;
		}
	}
}
