/*
 * An Android service that, on Start, creates a StandardLocationGPS on the activity's UI thread. It
 * starts that GPS only when an app version check passes, and copies every reported LatLng into the
 * shared Geo object. It also sets canGetLocation, which CanGetLocation returns. Fn_update packs a
 * location's coordinates into one reused Intent.
 */
using System;
using Android.App;
using Android.Content;
using Android.Locations;
using Android.OS;
using Android.Widget;
using ApiServiceModel.Shared;
using StandardGPS;
using System.Timers;

namespace PELVETEC.OnlineBooking.Android
{
	public class ClassicGPSServices : Service
	{
		private Activity _Activity;
		Java.Util.Timer mTimer;
		// данные, отправляемые в бродкаст
		Intent intent;
		private bool canGetLocation = false;
		public Context mContext;
		public double Minutes;
		public double Interval = 1000;
		public ApiServiceModel.Shared.GeoPostionPoint Geo = new GeoPostionPoint();

		protected static string TAG = "ClassicGPSServices";
		private static long MIN_DISTANCE_CHANGE_FOR_UPDATES = 10; // 10 metters
		private static long MIN_TIME_BW_UPDATES = 1000 * 60; // 1 minute

		private string BestProvider { get; set; }

		private long notify_interval = 1000;

		protected LocationManager locationManager;
		private string provider_info;
		private global::Android.OS.Bundle extras;
		Java.Util.Locale Language;
		private int GeocoderMaxResults = 1;
		private DateTime time;

		public override void OnLowMemory()
		{
			base.OnLowMemory();
		}


		/// <summary>
		/// The activity serves as both the context and the owner of the UI thread that Start posts
		/// its work to.
		/// </summary>
		public ClassicGPSServices(Activity Activity, global::Android.OS.Bundle extras)
		{
			this.mContext = Activity;
			this._Activity = Activity;
			this.extras = extras;
		}

		public void SetUpdateGPS()
		{
		}

		public override IBinder OnBind(Intent intent)
		{
			return null;
		}

		public bool CanGetLocation()
		{
			return this.canGetLocation;
		}

		public override void OnCreate()
		{
			base.OnCreate();
		}

		public Intent Fn_update(Location location)
		{
			// The Intent is created once and reused, so every call overwrites the same extras and
			// returns the same instance.
			if (intent == null)
				intent = new Intent();
			// Coordinates are stored as strings, and receivers must read these exact key strings.
			intent.PutExtra("latutide", location.Latitude + "");
			intent.PutExtra("longitude", location.Longitude + "");


			return intent;

		}

		public void GetLocation(double[] location, Java.Util.Locale Language)
		{

		}

		StandardLocationGPS GPSEnger;

	
		public override StartCommandResult OnStartCommand(Intent intent, StartCommandFlags flags, int startId)
		{
			// Sticky asks Android to recreate the service after its process is killed and to call
			// this again with a null intent.
			return StartCommandResult.Sticky;
		}



		public override void OnDestroy()
		{

		}

		public void StopTimer()
		{

		}

		bool IsFirst = false;
		public void Start(DateTime time)
		{
			try
			{
				
				// The work is posted to the UI thread, so Start can return before the GPS object
				// exists.
				_Activity.RunOnUiThread(() =>
				{
					// Any failure while creating or starting the GPS is swallowed here, leaving
					// canGetLocation false.
					try
					{
						// The same GPS object is reused by later Start calls.
						if (GPSEnger == null)
						{
							GPSEnger = new StandardLocationGPS(_Activity);
						}
						if (GPSEnger != null)
						{
							// When this check fails, a toast is shown instead of starting GPS, and
							// the handler below is still attached.
							if (Validating.Droid.AppVersion.IsLessP)
							{
								GPSEnger.StartGPS();
							}
							else
							{
								if (_Activity != null)
									Validating.Droid.ToastAlert.Load(_Activity, "Auto location booking is currently not compactable with this device", ToastLength.Long, true, Resource.Drawable.ImgX);
							}



							GPSEnger.StandardCurrentLocation += (object s, global::Android.Gms.Maps.Model.LatLng lo) =>
							{
								Geo.CanGetPosition = true;
								canGetLocation = true;
								if (Geo == null)
								{
									Geo = new GeoPostionPoint();
								}

								Geo.Geoposition = lo;

								// Every update writes the same point into all five numbered slots
								// as well as Geoposition.
								Geo.Geoposition1 = lo;
								Geo.Geoposition2 = lo;
								Geo.Geoposition3 = lo;
								Geo.Geoposition4 = lo;
								Geo.Geoposition5 = lo;
							};

						}
					}
					catch (Exception)
					{


					}
				});
			}
			catch (Exception)
			{

			}

		}

		/// <summary>
		/// The signature matches a System.Timers.Timer Elapsed handler.
		/// </summary>
		private void t_Elapsed(object sender, ElapsedEventArgs e)
		{

		}
		private async void UpdateView()
		{
		}

		void CallUpcomingTrips()
		{

		}

	}

}
