/*
 * Runs a once-a-second loop that posts a check onto the activity's UI thread, and decides when to
 * show the location notice again. A System.Timers.Timer fires every second. Each tick schedules a
 * one-shot threading timer, which a second later calls UpdateView, which posts Display to the UI
 * thread. DisplayAlert11 reads the stored setting from UIValidation.IsNotifyLocation. When that
 * setting calls for it, DisplayAlert11 shows a system notification (at most once per instance) and
 * a dialog. The dialog's close handlers record TimerAction and clear IsDisplayAlert, and a
 * confirmed answer goes to SaveWrite, which writes the next setting for DisplayAlert11 to read
 * back.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Animation;
using Android.Widget;
using Android.Support.V7.App;
using DialogPicker.Droid;

namespace  Validation.Droid
{
	public class ClassicReminderTimer
	{
		/// <summary>
		/// Last notification built by DisplayAlert11; each period block that reaches the
		/// notification step replaces it with a new one.
		/// </summary>
		ClassicNotificationCompat Notification;

		/// <summary>
		/// Repeating one-second timer (System.Timers.Timer repeats by default), started in the
		/// constructor and by StartAnimation; its Elapsed handler runs on a thread-pool thread, not
		/// the UI thread.
		/// </summary>
		System.Timers.Timer t;
		/// <summary>
		/// Holds the most recent one-shot timer scheduled by the constructor or t_Elapsed; each
		/// tick of t replaces the reference.
		/// </summary>
		System.Threading.Timer timer;
		ValueAnimator animator;
		/// <summary>
		/// NotificationShown is set true the first time DisplayAlert11 builds a notification and is
		/// never reset here, so an instance posts at most one notification; Bool only receives the
		/// out value of Boolean.TryParse.
		/// </summary>
		bool NotificationShown = false, Bool;

		/// <summary>
		/// Set true at the start of DisplayAlert11 and back to false only when the dialog closes
		/// through CloseLeft, or through CloseRight with an answer; Display tests it so it waits
		/// while an alert is pending.
		/// </summary>
		bool IsDisplayAlert;

		/// <summary>
		/// Out target for the DateTime.TryParse calls in DisplayAlert11; each period block then
		/// parses the same string again with DateTime.Parse.
		/// </summary>
		DateTime timeSpan;
		readonly Activity _content;
		long Delying { get; set; }
		long CurrentPlayTime1 { get; set; }
		/// <summary>
		/// Time the user last closed the dialog; until then it holds default(DateTime), so the
		/// Expiry computed from it in Display is long past.
		/// </summary>
		DateTime TimerAction;
		/// <summary>
		/// True until the first Display run that finds no alert pending; after that Display takes
		/// the 55-minute branch.
		/// </summary>
		bool IsFirstDisplay = true;

		/// <summary>
		/// StartTimer and StopTimer are raised by StartAnimation and StopAnimation with a null
		/// sender and null args.
		/// </summary>
		public event EventHandler StartTimer;
		public event EventHandler StopTimer;
		public event EventHandler DisplayAlert;

		/// <summary>
		/// Id passed to each new ClassicNotificationCompat; starts at 0 and goes up by one only
		/// when CanPresentView returns true, so a notification that cannot be presented leaves the
		/// next one with the same id.
		/// </summary>
		int NoId;

		/// <summary>
		/// Starts t at once and also schedules a one-shot UpdateView one second later, so the first
		/// check does not wait for t's first tick; an exception during setup is dropped by the
		/// empty catch, leaving later fields unset.
		/// </summary>
		public ClassicReminderTimer(Activity content, long TaskDuration, long Delying, long CurrentPlayTime, bool SetEnabled)
		{
			try
			{
				_content = content;

				t = new System.Timers.Timer();
				t.Interval = 1000;
				t.Elapsed += t_Elapsed;

				t.Start();
				// With a zero period the callback runs once, one second after creation, on a
				// thread-pool thread.
				timer = new System.Threading.Timer((x) =>
				{
					UpdateView();

				}, null, TimeSpan.FromSeconds(1), TimeSpan.FromSeconds(0));

				// The this. prefix is needed because the parameter Delying hides the property of
				// the same name.
				this.Delying = Delying;
				CurrentPlayTime1 = CurrentPlayTime;
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Each one-second tick of t schedules a fresh one-shot timer, so UpdateView runs about one
		/// second after every tick, roughly once a second while t runs.
		/// </summary>
		void t_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
		{
			try
			{
				timer = new System.Threading.Timer((x) =>
				{
					UpdateView();

				}, null, TimeSpan.FromSeconds(1), TimeSpan.FromSeconds(0));
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Called from thread-pool timers, so it hands Display to RunOnUiThread; Display then runs
		/// on the activity's UI thread, where Android UI work must happen.
		/// </summary>
		void UpdateView()
		{
			try
			{
				_content.RunOnUiThread(() =>
				{
					Display();
				});
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Checks on the UI thread whether 55 minutes have passed since TimerAction with no alert
		/// pending; in either branch the only state it writes is IsFirstDisplay, set to false.
		/// </summary>
		void Display()
		{
			try
			{
				if (IsFirstDisplay == false)
				{
					var LastAction = TimerAction;
					var CurrentTime = DateTime.Now;
					bool IsExpire = false;
					// Example: TimerAction at 10:00 gives Expiry 10:55, so IsExpire becomes true
					// from 10:55 on.
					int Minutes = 55;
					var Expiry = LastAction.AddMinutes(Minutes);
					if (CurrentTime >= Expiry)
					{
						IsExpire = true;
					}

					// Minutes is the 0–59 minute part of the elapsed TimeSpan, not the total: 56
					// minutes passes, but 1 h 10 min gives 10 and fails. The single & binds
					// tighter than &&, so this groups as (Minutes >= 55 & IsExpire) && no alert
					// pending.
					if (DateTime.Now.Subtract(TimerAction).Minutes >= 55 & IsExpire && IsDisplayAlert == false)
					{
						IsFirstDisplay = false;
					}
				}
				else
				{
					// First run: once no alert is pending, later runs switch to the 55-minute
					// branch.
					if (IsDisplayAlert == false)
					{
						IsFirstDisplay = false;
					}
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Raises StartTimer, then starts t; t is already running from the constructor, and Start
		/// on a running System.Timers.Timer just keeps it enabled.
		/// </summary>
		public void StartAnimation()
		{
			try
			{
				if (StartTimer != null)
					StartTimer(null, null);

				t.Start();
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Stops the one-second ticks after raising StopTimer; a one-shot timer scheduled just
		/// before can still call UpdateView once more.
		/// </summary>
		public void StopAnimation()
		{
			try
			{
				if (StopTimer != null)
					StopTimer(null, null);

				t.Stop();
			}
			catch (Exception)
			{
			}
		}

		void DispatcherTimer_Tick(object sender, ValueAnimator.AnimatorUpdateEventArgs e)
		{
			int value = (int)e.Animation.AnimatedValue;
			animator.SetDuration(2000);
			animator.RepeatMode = ValueAnimatorRepeatMode.Restart;
			animator.RepeatCount = DateTime.Now.Second;

			if (!animator.IsRunning)
			{
				animator.Start();
			}
			if (animator.IsPaused)
			{
				animator.Start();
			}
		}

		/// <summary>
		/// Reads the stored notice setting as a list: element 0 is either a bool string or a period
		/// key, and element 1 is a timestamp. A bool true shows the notice every call; a period key
		/// shows it only once that period since the timestamp has run out. IsDisplayAlert is set
		/// before the list is indexed, so a null or short list throws into the outer catch and
		/// leaves it true.
		/// </summary>
		void DisplayAlert11()
		{
			try
			{
				// The as cast yields null if IsNotifyLocation returns anything but a List<string>;
				// Arr[0] then throws into the catch below.
				List<string> Arr = new UIValidation().IsNotifyLocation(_content) as List<string>;
				IsDisplayAlert = true;

				// TryParse picks the branch: "true" or "false" in any case takes this one, and a
				// period key such as "1hour" fails to parse and goes to else. "false", which
				// SaveWrite stores for Allow, parses but shows nothing.
				if (Boolean.TryParse(Arr[0].ToString(), out Bool))
				{
					if (Boolean.Parse(Arr[0].ToString()) == true)
					{
						// NotificationShown is shared by every branch, so whichever branch reaches
						// this first posts the only notification this instance shows; the dialog
						// below is presented on every qualifying call regardless.
						if (NotificationShown == false)
						{
							NotificationShown = true;

							Notification = new ClassicNotificationCompat(_content, "Notification", "Dear Guest we are notifying you that with your permission we use your device location to find our closet terninal", Resource.Drawable.message_icon_notification, NoId);

							if (Notification.CanPresentView() == true)
							{
								// The notification was built with the current NoId; the counter
								// moves on only after a presentable one.
								NoId = NoId + 1;
								Notification.PresentView();
							}
						}

						// A new dialog object per call; the handlers capture this local, so
						// CloseRight reads IsAnswer and Answer from the same dialog it was
						// attached to.
						DialogPicker.Droid.ClassicLocationNotifying ClassLoaction = new DialogPicker.Droid.ClassicLocationNotifying(_content);
						ClassLoaction.Propertices("Notification", "Dear Guest we are notifying you that with your permission we use your device location to find our closet terninal", "Ok", "Cancel", null);
						ClassLoaction.PresentView();

						// A left close only restarts the 55-minute clock and clears the pending
						// flag; nothing is saved, so the stored setting stays as it was.
						ClassLoaction.CloseLeft += (object sender, EventArgs e) =>
						{
							TimerAction = DateTime.Now;
							IsDisplayAlert = false;
						};

						// A right close counts only when IsAnswer is true; then it restarts the
						// clock, clears the pending flag and passes Answer to SaveWrite. Otherwise
						// IsDisplayAlert stays true.
						ClassLoaction.CloseRight += (object sender, EventArgs e) =>
						{
							if (ClassLoaction.IsAnswer == true)
							{
								TimerAction = DateTime.Now;
								IsDisplayAlert = false;
								string ResultAnswer = ClassLoaction.Answer;
								SaveWrite(ResultAnswer);

							}
						};
					}
				}
				else
				{
					// Fetches the setting again into Results. Each block below compares the
					// trimmed Results[0] with one key, and since the keys differ, at most one
					// block runs. The comparison is case-sensitive and matches the exact keys
					// SaveWrite writes, such as "5Days" and "1Month".
					var Results = new UIValidation().IsNotifyLocation(_content) as List<string>;

					// Guards against a null list and blank entries; a list with only one element
					// throws on Results[1] and ends the call in the catch.
					if (Results != null && !string.IsNullOrEmpty(Results[0]) && !string.IsNullOrWhiteSpace(Results[0]) && !string.IsNullOrEmpty(Results[1]) && !string.IsNullOrWhiteSpace(Results[1]) && Results[0].Trim() == "1hour")
					{
						var DatEdndTime = Results[1];

						if (DateTime.TryParse(DatEdndTime, out timeSpan) == true)
						{
							var TimeEnd11 = DateTime.Parse(DatEdndTime);

							var CurrentTime22 = DateTime.Now;

							bool ISExpire = false;
							int Hours = 1;
							// 1hour uses the full timestamp plus one hour: a setting saved at
							// 14:20 shows the notice again from 15:20.
							var Expriy =  TimeEnd11.AddHours(Hours);
							if (CurrentTime22 >= Expriy)
							{
								ISExpire = true;
							}
						

							if (ISExpire == true)
							{
								if (NotificationShown == false)
								{
									NotificationShown = true;

									Notification = new ClassicNotificationCompat(_content, "Notification", "Dear Guest we are notifying you that with your permission we use your device location to find our closet terninal", Resource.Drawable.message_icon_notification, NoId);

									if (Notification.CanPresentView() == true)
									{
										NoId = NoId + 1;
										Notification.PresentView();
									}
								}

								DialogPicker.Droid.ClassicLocationNotifying ClassLoaction = new DialogPicker.Droid.ClassicLocationNotifying(_content);
								ClassLoaction.Propertices("Notification", "Dear Guest we are notifying you that with your permission we use your device location to find our closet terninal", "Ok", "Cancel", null);
								ClassLoaction.PresentView();

								ClassLoaction.CloseLeft += (object sender, EventArgs e) =>
								{
									TimerAction = DateTime.Now;
									IsDisplayAlert = false;
								};

								ClassLoaction.CloseRight += (object sender, EventArgs e) =>
								{
									if (ClassLoaction.IsAnswer == true)
									{
										TimerAction = DateTime.Now;
										IsDisplayAlert = false;
										string ResultAnswer = ClassLoaction.Answer;
										SaveWrite(ResultAnswer);

									}
								};
							}
							
						}
					}

					if (Results != null && !string.IsNullOrEmpty(Results[0]) && !string.IsNullOrWhiteSpace(Results[0]) && !string.IsNullOrEmpty(Results[1]) && !string.IsNullOrWhiteSpace(Results[1]) && Results[0].Trim() == "24hours")
					{

						var DatEdndTime = Results[1];

						if (DateTime.TryParse(DatEdndTime, out timeSpan) == true)
						{

							var TimeEnd11 = DateTime.Parse(DatEdndTime);
							var CurrentTime22 = DateTime.Now;

							bool ISExpire = false;

							int Hours = 24;
							// 24hours adds 24 hours to the full saved timestamp.
							var Expriy =  TimeEnd11.AddHours(Hours);
							if (CurrentTime22 >= Expriy)
							{
								ISExpire = true;
							}
							

							// Besides the 24-hour test, a later day, month or year number also
							// triggers, each part compared alone. For example, saved 10 Mar 22:00
							// and now 11 Mar 08:00 gives Day 11 > 10, so the notice returns after
							// 10 hours; saved 31 Jan and now 1 Feb triggers on Month.
							if (CurrentTime22.Year > TimeEnd11.Year 
							    || CurrentTime22.Month > TimeEnd11.Month
							    || CurrentTime22.Day > TimeEnd11.Day || ISExpire == true)
							{
								if (NotificationShown == false)
								{
									NotificationShown = true;

									Notification = new ClassicNotificationCompat(_content, "Notification", "Dear Guest we are notifying you that with your permission we use your device location to find our closet terninal", Resource.Drawable.message_icon_notification, NoId);

									if (Notification.CanPresentView() == true)
									{
										NoId = NoId + 1;
										Notification.PresentView();
									}
								}

								DialogPicker.Droid.ClassicLocationNotifying ClassLoaction = new DialogPicker.Droid.ClassicLocationNotifying(_content);
								ClassLoaction.Propertices("Notification", "Dear Guest we are notifying you that with your permission we use your device location to find our closet terninal", "Ok", "Cancel", null);
								ClassLoaction.PresentView();

								ClassLoaction.CloseLeft += (object sender, EventArgs e) =>
								{
									TimerAction = DateTime.Now;
									IsDisplayAlert = false;
								};

								ClassLoaction.CloseRight += (object sender, EventArgs e) =>
								{
									if (ClassLoaction.IsAnswer == true)
									{
										TimerAction = DateTime.Now;
										IsDisplayAlert = false;
										string ResultAnswer = ClassLoaction.Answer;
										SaveWrite(ResultAnswer);

									}
								};
							}
                            
						}
					}

					if (Results != null && !string.IsNullOrEmpty(Results[0]) && !string.IsNullOrWhiteSpace(Results[0]) && !string.IsNullOrEmpty(Results[1]) && !string.IsNullOrWhiteSpace(Results[1]) && Results[0].Trim() == "3days")
					{
						var StartTimeOne = Results[1];

						if (System.DateTime.TryParse(StartTimeOne, out timeSpan))
						{
                          
							bool IsExpire = false;

							var TimeEnd = DateTime.Parse(StartTimeOne);
							var CurrentTime = DateTime.Now;

							int AddDays = 3;

							// Day-based periods compare dates only: saved 1 May 23:50 with 3days
							// gives Expiry 4 May, so the notice returns from 4 May 00:00, just
							// over two days later.
							var Expiry = TimeEnd.Date.AddDays(AddDays);

							if (CurrentTime.Date >= Expiry.Date)
							{
								IsExpire = true;
							}

							if (IsExpire == true)
							{
								if (NotificationShown == false)
								{
									NotificationShown = true;

									Notification = new ClassicNotificationCompat(_content, "Notification", "Dear Guest we are notifying you that with your permission we use your device location to find our closet terninal", Resource.Drawable.message_icon_notification, NoId);

									if (Notification.CanPresentView() == true)
									{
										NoId = NoId + 1;
										Notification.PresentView();
									}
								}

								DialogPicker.Droid.ClassicLocationNotifying ClassLoaction = new DialogPicker.Droid.ClassicLocationNotifying(_content);
								ClassLoaction.Propertices("Notification", "Dear Guest we are notifying you that with your permission we use your device location to find our closet terninal", "Ok", "Cancel", null);
								ClassLoaction.PresentView();

								ClassLoaction.CloseLeft += (object sender, EventArgs e) =>
								{
									TimerAction = DateTime.Now;
									IsDisplayAlert = false;

								};

								ClassLoaction.CloseRight += (object sender, EventArgs e) =>
								{
									if (ClassLoaction.IsAnswer == true)
									{
										TimerAction = DateTime.Now;
										IsDisplayAlert = false;
										string ResultAnswer = ClassLoaction.Answer;
										SaveWrite(ResultAnswer);

									}
								};

							}

                       
						}
					}
                  
					if (Results != null && !string.IsNullOrEmpty(Results[0]) && !string.IsNullOrWhiteSpace(Results[0]) && !string.IsNullOrEmpty(Results[1]) && !string.IsNullOrWhiteSpace(Results[1]) && Results[0].Trim() == "5Days")
					{
						var StartTimeOne = Results[1];

						if (System.DateTime.TryParse(StartTimeOne, out timeSpan))
						{
                    

							bool IsExpire = false;

							var TimeEnd = DateTime.Parse(StartTimeOne);
							var CurrentTime = DateTime.Now;

							int AddDays = 5;

							// Same date-only rule with 5 days: a setting saved at any hour on 2
							// Jun shows again from 7 Jun.
							var Expiry = TimeEnd.Date.AddDays(AddDays);

							if (CurrentTime.Date >= Expiry.Date)
							{
								IsExpire = true;
							}

							if (IsExpire == true)
							{
								if (NotificationShown == false)
								{
									NotificationShown = true;

									Notification = new ClassicNotificationCompat(_content, "Notification", "Dear Guest we are notifying you that with your permission we use your device location to find our closet terninal", Resource.Drawable.message_icon_notification, NoId);

									if (Notification.CanPresentView() == true)
									{
										NoId = NoId + 1;
										Notification.PresentView();
									}
								}

								DialogPicker.Droid.ClassicLocationNotifying ClassLoaction = new DialogPicker.Droid.ClassicLocationNotifying(_content);
								ClassLoaction.Propertices("Notification", "Dear Guest we are notifying you that with your permission we use your device location to find our closet terninal", "Ok", "Cancel", null);
								ClassLoaction.PresentView();

								ClassLoaction.CloseLeft += (object sender, EventArgs e) =>
								{
									TimerAction = DateTime.Now;
									IsDisplayAlert = false;

								};

								ClassLoaction.CloseRight += (object sender, EventArgs e) =>
								{
									if (ClassLoaction.IsAnswer == true)
									{
										TimerAction = DateTime.Now;
										IsDisplayAlert = false;
										string ResultAnswer = ClassLoaction.Answer;
										SaveWrite(ResultAnswer);

									}
								};

							}
                       
						}
					}

					if (Results != null && !string.IsNullOrEmpty(Results[0]) && !string.IsNullOrWhiteSpace(Results[0]) && !string.IsNullOrEmpty(Results[1]) && !string.IsNullOrWhiteSpace(Results[1]) && Results[0].Trim() == "1week")
					{
						var StartTimeOne = Results[1];

						if (System.DateTime.TryParse(StartTimeOne, out timeSpan))
						{
                       

							bool IsExpire = false;

							var TimeEnd = DateTime.Parse(StartTimeOne);
							var CurrentTime = DateTime.Now;

							int AddDays = 7;

							// 1week is 7 days under the same date-only rule.
							var Expiry = TimeEnd.Date.AddDays(AddDays);

							if (CurrentTime.Date >= Expiry.Date)
							{
								IsExpire = true;
							}

							if (IsExpire == true)
							{
								if (NotificationShown == false)
								{
									NotificationShown = true;

									Notification = new ClassicNotificationCompat(_content, "Notification", "Dear Guest we are notifying you that with your permission we use your device location to find our closet terninal", Resource.Drawable.message_icon_notification, NoId);

									if (Notification.CanPresentView() == true)
									{
										NoId = NoId + 1;
										Notification.PresentView();
									}
								}

								DialogPicker.Droid.ClassicLocationNotifying ClassLoaction = new DialogPicker.Droid.ClassicLocationNotifying(_content);
								ClassLoaction.Propertices("Notification", "Dear Guest we are notifying you that with your permission we use your device location to find our closet terninal", "Ok", "Cancel", null);
								ClassLoaction.PresentView();

								ClassLoaction.CloseLeft += (object sender, EventArgs e) =>
								{
									TimerAction = DateTime.Now;
									IsDisplayAlert = false;

								};

								ClassLoaction.CloseRight += (object sender, EventArgs e) =>
								{
									if (ClassLoaction.IsAnswer == true)
									{
										TimerAction = DateTime.Now;
										IsDisplayAlert = false;
										string ResultAnswer = ClassLoaction.Answer;
										SaveWrite(ResultAnswer);

									}
								};

							}
                      
						}
					}

					if (Results != null && !string.IsNullOrEmpty(Results[0]) && !string.IsNullOrWhiteSpace(Results[0]) && !string.IsNullOrEmpty(Results[1]) && !string.IsNullOrWhiteSpace(Results[1]) && Results[0].Trim() == "2weeks")
					{
						var StartTimeOne = Results[1];

						if (System.DateTime.TryParse(StartTimeOne, out timeSpan))
						{
                      

							bool IsExpire = false;

							var TimeEnd = DateTime.Parse(StartTimeOne);
							var CurrentTime = DateTime.Now;

							int AddDays = 14;

							// 2weeks is 14 days, date-only.
							var Expiry = TimeEnd.Date.AddDays(AddDays);

							if (CurrentTime.Date >= Expiry.Date)
							{
								IsExpire = true;
							}

							if (IsExpire == true)
							{
								if (NotificationShown == false)
								{
									NotificationShown = true;

									Notification = new ClassicNotificationCompat(_content, "Notification", "Dear Guest we are notifying you that with your permission we use your device location to find our closet terninal", Resource.Drawable.message_icon_notification, NoId);

									if (Notification.CanPresentView() == true)
									{
										NoId = NoId + 1;
										Notification.PresentView();
									}
								}

								DialogPicker.Droid.ClassicLocationNotifying ClassLoaction = new DialogPicker.Droid.ClassicLocationNotifying(_content);
								ClassLoaction.Propertices("Notification", "Dear Guest we are notifying you that with your permission we use your device location to find our closet terninal", "Ok", "Cancel", null);
								ClassLoaction.PresentView();

								ClassLoaction.CloseLeft += (object sender, EventArgs e) =>
								{
									TimerAction = DateTime.Now;
									IsDisplayAlert = false;

								};

								ClassLoaction.CloseRight += (object sender, EventArgs e) =>
								{
									if (ClassLoaction.IsAnswer == true)
									{
										TimerAction = DateTime.Now;
										IsDisplayAlert = false;
										string ResultAnswer = ClassLoaction.Answer;
										SaveWrite(ResultAnswer);

									}
								};

							}
                
						}
					}

					if (Results != null && !string.IsNullOrEmpty(Results[0]) && !string.IsNullOrWhiteSpace(Results[0]) && !string.IsNullOrEmpty(Results[1]) && !string.IsNullOrWhiteSpace(Results[1]) && Results[0].Trim() == "3weeks")
					{
						var StartTimeOne = Results[1];

						if (System.DateTime.TryParse(StartTimeOne, out timeSpan))
						{
                         

							bool IsExpire = false;

							var TimeEnd = DateTime.Parse(StartTimeOne);
							var CurrentTime = DateTime.Now;

							int AddDays = 21;

							// 3weeks is 21 days, date-only.
							var Expiry = TimeEnd.Date.AddDays(AddDays);

							if (CurrentTime.Date >= Expiry.Date)
							{
								IsExpire = true;
							}

							if (IsExpire == true)
							{
								if (NotificationShown == false)
								{
									NotificationShown = true;

									Notification = new ClassicNotificationCompat(_content, "Notification", "Dear Guest we are notifying you that with your permission we use your device location to find our closet terninal", Resource.Drawable.message_icon_notification, NoId);

									if (Notification.CanPresentView() == true)
									{
										NoId = NoId + 1;
										Notification.PresentView();
									}
								}

								DialogPicker.Droid.ClassicLocationNotifying ClassLoaction = new DialogPicker.Droid.ClassicLocationNotifying(_content);
								ClassLoaction.Propertices("Notification", "Dear Guest we are notifying you that with your permission we use your device location to find our closet terninal", "Ok", "Cancel", null);
								ClassLoaction.PresentView();

								ClassLoaction.CloseLeft += (object sender, EventArgs e) =>
								{
									TimerAction = DateTime.Now;
									IsDisplayAlert = false;

								};

								ClassLoaction.CloseRight += (object sender, EventArgs e) =>
								{
									if (ClassLoaction.IsAnswer == true)
									{
										TimerAction = DateTime.Now;
										IsDisplayAlert = false;
										string ResultAnswer = ClassLoaction.Answer;
										SaveWrite(ResultAnswer);

									}
								};

							}
                       
						}
					}

					if (Results != null && !string.IsNullOrEmpty(Results[0]) && !string.IsNullOrWhiteSpace(Results[0]) && !string.IsNullOrEmpty(Results[1]) && !string.IsNullOrWhiteSpace(Results[1]) && Results[0].Trim() == "1Month")
					{
						var StartTimeOne = Results[1];

						if (System.DateTime.TryParse(StartTimeOne, out timeSpan))
						{
                        

							bool IsExpire = false;

							var TimeEnd = DateTime.Parse(StartTimeOne);
							var CurrentTime = DateTime.Now;

							var TimeEnd22211 = TimeEnd;

							// 1Month keeps the full timestamp, and AddMonths clamps to the month's
							// last day: saved 31 Jan 09:00 expires 28 Feb 09:00, or 29 Feb in a
							// leap year.
							var Expiry = TimeEnd22211.AddMonths(1);

							if (CurrentTime >= Expiry)
							{
								IsExpire = true;
							}

							if (IsExpire == true)
							{
								if (NotificationShown == false)
								{
									NotificationShown = true;

									Notification = new ClassicNotificationCompat(_content, "Notification", "Dear Guest we are notifying you that with your permission we use your device location to find our closet terninal", Resource.Drawable.message_icon_notification, NoId);

									if (Notification.CanPresentView() == true)
									{
										NoId = NoId + 1;
										Notification.PresentView();
									}
								}

								DialogPicker.Droid.ClassicLocationNotifying ClassLoaction = new DialogPicker.Droid.ClassicLocationNotifying(_content);
								ClassLoaction.Propertices("Notification", "Dear Guest we are notifying you that with your permission we use your device location to find our closet terninal", "Ok", "Cancel", null);
								ClassLoaction.PresentView();

								ClassLoaction.CloseLeft += (object sender, EventArgs e) =>
								{
									TimerAction = DateTime.Now;
									IsDisplayAlert = false;
								};

								ClassLoaction.CloseRight += (object sender, EventArgs e) =>
								{
									if (ClassLoaction.IsAnswer == true)
									{
										TimerAction = DateTime.Now;
										IsDisplayAlert = false;
										string ResultAnswer = ClassLoaction.Answer;
										SaveWrite(ResultAnswer);
									}
								};
							}
                      
						}
					}
				}
			}
			catch (System.Exception)
			{
			}
		}

		/// <summary>
		/// Turns the dialog's answer into the two-element setting that DisplayAlert11 reads back.
		/// "Allow" stores {"false", ""}, which later parses as bool false and stops the notice.
		/// Each Remberme answer stores its period key with the current local time. Null, empty or
		/// unrecognised answers write nothing.
		/// </summary>
		void SaveWrite(string Value)
		{
			if (!string.IsNullOrEmpty(Value) && Value == "Allow")
			{
				string[] Values = { "false", string.Empty };

				new UIValidation().SaveLoactionNotifying(_content, Values);

			}
			if (!string.IsNullOrEmpty(Value) && Value == "Remberme1hour")
			{
				// The timestamp uses dd-MMM-yyyy hh:mm:ss tt (12-hour clock with AM/PM marker);
				// DisplayAlert11 reads it back with DateTime.TryParse under the current culture.
				string[] Values = { "1hour", DateTime.Now.ToString("dd-MMM-yyyy hh:mm:ss tt") };

				new UIValidation().SaveLoactionNotifying(_content, Values);
			}
			if (!string.IsNullOrEmpty(Value) && Value == "Remberme3days")
			{
				string[] Values = { "3days", DateTime.Now.ToString("dd-MMM-yyyy hh:mm:ss tt") };

				new UIValidation().SaveLoactionNotifying(_content, Values);
			}
			if (!string.IsNullOrEmpty(Value) && Value == "Remberme24hours")
			{
				string[] Values = { "24hours", DateTime.Now.ToString("dd-MMM-yyyy hh:mm:ss tt") };

				new UIValidation().SaveLoactionNotifying(_content, Values);
                
			}
			if (!string.IsNullOrEmpty(Value) && Value == "Remberme5Days")
			{
				string[] Values = { "5Days", DateTime.Now.ToString("dd-MMM-yyyy hh:mm:ss tt") };

				new UIValidation().SaveLoactionNotifying(_content, Values);
			}
			if (!string.IsNullOrEmpty(Value) && Value == "Remberme1week")
			{
				string[] Values = { "1week", DateTime.Now.ToString("dd-MMM-yyyy hh:mm:ss tt") };

				new UIValidation().SaveLoactionNotifying(_content, Values);
			}
			if (!string.IsNullOrEmpty(Value) && Value == "Remberme2weeks")
			{
				string[] Values = { "2weeks", DateTime.Now.ToString("dd-MMM-yyyy hh:mm:ss tt") };

				new UIValidation().SaveLoactionNotifying(_content, Values);
			}
			if (!string.IsNullOrEmpty(Value) && Value == "Remberme3weeks")
			{
				string[] Values = { "3weeks", DateTime.Now.ToString("dd-MMM-yyyy hh:mm:ss tt") };

				new UIValidation().SaveLoactionNotifying(_content, Values);

			}
			if (!string.IsNullOrEmpty(Value) && Value == "RembermeNextMonth")
			{
				// RembermeNextMonth is stored under the key "1Month", which is the key the
				// AddMonths block checks.
				string[] Values = { "1Month", DateTime.Now.ToString("dd-MMM-yyyy hh:mm:ss tt") };

				new UIValidation().SaveLoactionNotifying(_content, Values);
			}
		}
	}
}
