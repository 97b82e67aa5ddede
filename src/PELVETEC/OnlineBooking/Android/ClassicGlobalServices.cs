using Android.App;
using Android.Content;
using Android.OS;
using Validation.Droid;

namespace PELVETEC.OnlineBooking.Android
{
	/// <summary>
	/// Background service that keeps the app's location-notice reminder running. Screens set
	/// UIValidateAlert.AtivityServices to themselves and then (re)start it; the reminder is made
	/// once per process by ClassicSetLocationTimer, so a restart does not add a second one.
	/// </summary>
	[Service]
	public class ClassicGlobalServices : Service
	{
		// The task duration the screens give their reminders.
		const long ReminderDuration = 920000;

		public override IBinder OnBind(Intent intent)
		{
			return null;
		}

		public override StartCommandResult OnStartCommand(Intent intent, StartCommandFlags flags, int startId)
		{
			if (UIValidateAlert.AtivityServices != null)
			{
				ClassicSetLocationTimer.RunService(UIValidateAlert.AtivityServices, ReminderDuration);
			}
			return StartCommandResult.Sticky;
		}
	}
}
