/*
 * Runs a once-per-second loop on an Android activity that compares the current time with stored
 * start times and raises inactivity and upcoming-trip reminders as system notifications and
 * dialogs. A System.Timers.Timer ticks every second, each tick arms a one-shot threading timer,
 * and that timer's callback posts Display to the UI thread. Display runs the birthday,
 * upcoming-trip and two inactivity checks, each gated by its own start timestamp plus a gap.
 * Per-dialog flags keep a dialog from stacking on later passes, and each close handler restarts
 * its window, clears its flag and switches the activity to UIValidateAlert.AtivityServices.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using System.Timers;
using Android.App;
using DialogPicker.Droid;

namespace Validation.Droid
{
    public class ClassUITouchReminder
    {
        /// <summary>
        /// Repeating one-second ticker that only re-arms timer; StartAnimation and StopAnimation
        /// start and stop it.
        /// </summary>
        System.Timers.Timer t;
        /// <summary>
        /// One-shot timer replaced on each tick of t; its callback runs UpdateView one second after
        /// being armed.
        /// </summary>
        System.Threading.Timer timer;
        private Android.Animation.ValueAnimator animator;
        public event EventHandler StartTimer;
        public event EventHandler StopTimer;
        bool Bool;
        bool IsDisplayAlert;
        public event EventHandler DisplayAlert;
        /// <summary>
        /// Out target of DateTime.TryParse for the last-action date.
        /// </summary>
        DateTime timeSpan;
        long Delying { get; set; }
        long CurrentPlayTime1 { get; set; }
        /// <summary>
        /// NotificationShown guards the 24-day notification and NotificationShown1 the 23-minute
        /// one; neither is reset, so each notification appears at most once per instance.
        /// </summary>
        bool NotificationShown;
        bool NotificationShown12;
        bool NotificationShown1;
        Activity _content;
        /// <summary>
        /// Start of the 58-minute window in SetDisplayAlert1; reset when the 24-day dialog closes.
        /// </summary>
        DateTime TimerAction;
        DateTime DateOfBirthTimerAction;
        DateTime TimerUpcomingTrip;
        /// <summary>
        /// Id for the next system notification, advanced after each one that can be presented.
        /// </summary>
        int NoId = 1;
        int NoIdd = 2;
        /// <summary>
        /// Used by DisplayAlert1, and also cleared by the trip dialog's close handler.
        /// </summary>
        bool IsDisplaySingleDialogs = false;
        /// <summary>
        /// Set while the 24-day dialog is open so the one-second passes do not stack copies.
        /// </summary>
        bool IsDisplaySingleDialog1 = false;
        bool IsDisplaySingleDialog2 = false;
        /// <summary>
        /// Start of the 23-minute window in DisplayAlert1; reset when its dialog closes.
        /// </summary>
        DateTime StartDate;
        /// <summary>
        /// Trips matched by the latest CheckUpcomingTrips pass; cleared at the start of each pass
        /// and handed to the trip dialog.
        /// </summary>
        List<tripDetails> NeeartUpcomingTrip = new List<tripDetails>();
        /// <summary>
        /// Minutes before the next trip query: 0 at first, so the first pass queries at once; then
        /// 60, 50 or 40 from a matching trip, and 95 after the trip dialog closes.
        /// </summary>
        int UpComingMinutes = 0;
        bool IsDisplayUpcomingDialog;
        bool IsFirstDisplay;
        /// <summary>
        /// Starts the ticker and arms the first one-shot timer, then seeds all four window
        /// timestamps with StartDate so every check measures from the same moment.
        /// </summary>
        public ClassUITouchReminder(Activity content, DateTime StartDate, long TaskDuration, long Delying, long CurrentPlayTime, bool SetEnabled)
        {
            try
            {
                this._content = content;
                t = new System.Timers.Timer();
                t.Interval = 1000;
                t.Elapsed += t_Elapsed;
                t.Start();
                // A zero period makes this fire once, one second from now.
                timer = new System.Threading.Timer((x) =>
                {
                    UpdateView();
                }, null, TimeSpan.FromSeconds(1), TimeSpan.FromSeconds(0));
                TimerAction = StartDate;
                this.Delying = Delying;
                this.CurrentPlayTime1 = CurrentPlayTime;
                this.StartDate = StartDate;
                this.TimerUpcomingTrip = StartDate;
                DateOfBirthTimerAction = StartDate;
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Each tick swaps in a fresh one-shot timer, so Display runs about once per second, a
        /// second behind the tick.
        /// </summary>
        void t_Elapsed(object sender, ElapsedEventArgs e)
        {
            timer = new System.Threading.Timer((x) =>
            {
                UpdateView();
            }, null, TimeSpan.FromSeconds(1), TimeSpan.FromSeconds(0));
        }

        /// <summary>
        /// Runs on a timer thread; Display creates dialogs and notifications, so it is posted to
        /// the activity's UI thread.
        /// </summary>
        private void UpdateView()
        {
            try
            {
                _content.RunOnUiThread(() =>
                {
                    Display();
                });
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Each callee catches its own exceptions, so one failing check does not skip the later
        /// ones in the same pass.
        /// </summary>
        void Display()
        {
            try
            {
                SetBirthDayAlert();
                CallUpcomingTrips();
                DisplayAlert1();
                SetDisplayAlert1();
            }
            catch (System.Exception ex)
            {
            }
        }
        public void StartAnimation()
        {
            try
            {
                if (StartTimer != null)
                {
                    StartTimer(null, null);
                }
                t.Start();
            }
            catch (System.Exception)
            {
            }
        }
        /// <summary>
        /// Stopping t ends new arming, but a one-shot timer already armed still fires once.
        /// </summary>
        public void StopAnimation()
        {
            try
            {
                if (StopTimer != null)
                {
                    StopTimer(null, null);
                }
                t.Stop();
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Animator update handler: reapplies duration, restart mode and repeat count, restarts the
        /// animator if stopped or paused, runs the two inactivity checks, then pauses it.
        /// </summary>
        void DispatcherTimer_Tick(object sender, Android.Animation.ValueAnimator.AnimatorUpdateEventArgs e)
        {
            int value = (int)e.Animation.AnimatedValue;
            this.animator.SetDuration(DateTime.Now.Second);
            this.animator.RepeatMode = Android.Animation.ValueAnimatorRepeatMode.Restart;
            this.animator.RepeatCount = 18000;
            if (!this.animator.IsRunning)
            {
                this.animator.Start();
            }
            if (this.animator.IsPaused)
            {
                this.animator.Start();
            }
            try
            {
                DisplayAlert1();
                SetDisplayAlert1();
                this.animator.Pause();
            }
            catch
            {

            }
        }
        /// <summary>
        /// Long-inactivity reminder: reads the stored last-action date through UIValidation and,
        /// once 24 calendar days have passed, shows a notification (once per instance) and a
        /// dialog.
        /// </summary>
        void CheckIfUseIsRegularCustomer()
        {
            try
            {
                List<String> MoneyValues = new UIValidation().GetLastActionDate(_content);
                // A null list skips the check; an empty one throws on index 0 and the catch below
                // swallows it.
                if (MoneyValues != null)
                    if (!String.IsNullOrEmpty(MoneyValues[0]) && !String.IsNullOrWhiteSpace(MoneyValues[0]))
                    {
                        string Hours = MoneyValues[0].ToString();
                        var isNumeric = DateTime.TryParse(Hours, out timeSpan);
                        if (isNumeric)
                        {
                            bool Bool = false;
                            DateTime DateFrom = DateTime.Parse(Hours);
                            DateTime DateTo = DateTime.Now;
                            int rest = 24;
                            // Dates only: a last action on 1 March gives 25 March, so the reminder
                            // is due from midnight of the 25th at any hour.
                            DateTime ts = DateFrom.Date.AddDays(rest);
                            if (DateTo.Date >= ts.Date)
                            {
                                Bool = true;
                            }
                            DateTime SetDate = DateTime.Now;
                            TimeSpan SetTime = SetDate.Subtract(DateFrom);
                            TimeSpan ElapsedTime = DateTo - DateFrom;
                            if (Bool)
                            {
                                if (SetTime.Days >= 2)
                                    if (IsDisplaySingleDialog1 == false)
                                    {
                                        string Hours1 = "";
                                        if (DateTo.Hour <= 1)
                                        {
                                            Hours1 = DateTo.Hour + " hour";
                                        }
                                        if (DateTo.Hour > 1)
                                        {
                                            Hours1 = DateTo.Hour + " hours";
                                        }
                                        // After the 24-day gate SetTime.Days is at least 2, so one
                                        // of these branches runs and replaces the hour text with
                                        // the inactivity message.
                                        if (SetTime.Days == 2)
                                        {
                                            Hours1 = "Dear customer you are currently inactive.";
                                        }
                                        else if (SetTime.Days > 2)
                                        {
                                            Hours1 = "Dear customer you are currently inactive.";
                                        }
                                        // Set before presenting so later passes skip this block
                                        // while the dialog is open.
                                        IsDisplaySingleDialog1 = true;
                                        if (!this.NotificationShown)
                                        {
                                            this.NotificationShown = true;
                                            ClassicNotificationCompat ClassicNotificationCompats = new ClassicNotificationCompat(_content,
                                                      "Notification.", Hours1, 2130837643, NoId);
                                            if (ClassicNotificationCompats.CanPresentView())
                                            {
                                                NoId++;
                                                ClassicNotificationCompats.PresentView();
                                            }
                                        }
                                        ClassicUITouches MessageBox = new ClassicUITouches(_content);
                                        MessageBox.Propertices("Dear customer you are currently inactive.",
                                            Hours1, "", "Start a new booking",
                                           "Start a new booking", null);
                                        MessageBox.PresentView();
                                        // Closing restarts the 58-minute window from now and
                                        // clears the flag, so the dialog can return after another
                                        // window if the last-action date is unchanged.
                                        MessageBox.CloseRight += delegate
                                        {
                                            _content = UIValidateAlert.AtivityServices;
                                            TimerAction = System.DateTime.Now;
                                            IsDisplaySingleDialog1 = false;
                                        };
                                    }
                            }
                        }
                    }
            }
            catch (System.Exception ex)
            {
            }
        }
        /// <summary>
        /// Short-inactivity reminder measured from StartDate; it shows only while no copy is open
        /// and the activity is not finishing.
        /// </summary>
        void DisplayAlert1()
        {
            try
            {
                DateTime DateFrom = StartDate;
                DateTime DateTo = DateTime.Now;
                bool Bool = false;
                int rest = 23;
                DateTime ts = DateFrom.AddMinutes(rest);
                DateTime ts1 = DateTime.Now;
                TimeSpan ElapsedTime = ts1.Subtract(DateFrom);
                // Minutes is the minute component, not the total, so this holds in minutes 23 to
                // 59 of each hour after StartDate: 30 minutes passes, 1 h 05 fails, 1 h 25 passes.
                if (DateTo >= ts && ElapsedTime.Minutes >= rest)
                {
                    Bool = true;
                }
                if (Bool)
                    if (IsDisplaySingleDialogs == false)
                        if (IsActivityOpenning(_content))
                        {
                            IsDisplaySingleDialogs = true;
                            if (!this.NotificationShown1)
                            {
                                this.NotificationShown1 = true;
                                ClassicNotificationCompat ClassicNotificationCompats = new ClassicNotificationCompat(_content,
                                          "Notification.", "Dear customer you are currently inactive", 2130837643, NoId);
                                if (ClassicNotificationCompats.CanPresentView())
                                {
                                    NoId++;
                                    ClassicNotificationCompats.PresentView();
                                }
                            }
                            ClassicUITouches MessageBox = new ClassicUITouches(_content);
                            MessageBox.Propertices("Notification.",
                                "Dear customer you are currently inactive", "", "Start a new booking",
                                "Start a new booking1", null);
                            MessageBox.PresentView();
                            // Closing restarts the 23-minute window from now and allows the dialog
                            // again.
                            MessageBox.CloseRight += delegate
                            {
                                _content = UIValidateAlert.AtivityServices;
                                StartDate = DateTime.Now;
                                IsDisplaySingleDialogs = false;
                            };
                        }
            }
            catch (System.Exception)
            {
            }
        }
        void SetDisplayAlert1()
        {
            try
            {
                DateTime DateFrom = TimerAction;
                DateTime DateTo = DateTime.Now;
                int rest = 58;
                DateTime ts = DateFrom.AddMinutes(rest);
                DateTime ts1 = DateTime.Now;
                TimeSpan ElapsedTime = ts1.Subtract(DateFrom);
                // As above, Minutes is the component: this opens in minutes 58 and 59 of each hour
                // after TimerAction (58 min and 1 h 58 pass, 1 h 10 fails), and the check runs on
                // every pass within that window.
                if (DateTo >= ts && ElapsedTime.Minutes >= rest)
                {
                    CheckIfUseIsRegularCustomer();
                }
            }
            catch (System.Exception)
            {
            }
        }
        void SetBirthDayAlert()
        {
            try
            {
                DateTime DateFrom = DateOfBirthTimerAction;
                DateTime DateTo = DateTime.Now;
                int rest = 3;
                DateTime ts = DateFrom.AddHours(rest);
                DateTime ts1 = DateTime.Now;
                TimeSpan ElapsedTime = ts1.Subtract(DateFrom);
                // Hours is the component from 0 to 23, so this holds from 3 h to just under 24 h
                // after the start, fails from 24 h to 27 h, and repeats daily.
                if (DateTo >= ts && ElapsedTime.Hours >= rest)
                {
                    CheckDateOfBirth();
                }
            }
            catch (System.Exception)
            {
            }
        }
        void CheckDateOfBirth()
        {
        }

        void CallUpcomingTrips()
        {
            try
            {
                DateTime DateFrom = this.TimerUpcomingTrip;
                DateTime DateTo = DateTime.Now;
                // TimerUpcomingTrip moves only when the dialog closes, so a gap set by
                // CheckUpcomingTrips counts from the old start: a gap of 60 set on the first pass
                // means the next query waits until 60 minutes after TimerUpcomingTrip, not after
                // that pass. With no match the gap stays 0 and trips are queried every pass.
                int rest = this.UpComingMinutes;
                DateTime ts = DateFrom.AddMinutes(rest);
                DateTime ts1 = DateTime.Now;
                TimeSpan ElapsedTime = ts1.Subtract(DateFrom);
                // The whole elapsed minutes are compared, so gaps of 60 or 95 minutes are reached
                // as well.
                if (DateTo >= ts && ElapsedTime.TotalMinutes >= rest)
                {
                    CheckUpcomingTrips();
                }
            }
            catch (System.Exception)
            {
            }
        }
        /// <summary>
        /// Collects trips travelling today, tomorrow or in two days, sets the next query gap from
        /// them and, if any match and no trip dialog is open, shows one dialog listing them.
        /// </summary>
        void CheckUpcomingTrips()
        {
            try
            {
                NeeartUpcomingTrip.Clear();
                var UpcomingTrips = new UIValidation().GetAllUpcomingTrip1();
                bool Bool = false;
                if (UpcomingTrips != null && UpcomingTrips.Count > 0)
                {
                    foreach (tripDetails traveltrip in UpcomingTrips)
                    {
                        DateTime DateBooked = traveltrip.DateBooked;
                        DateTime DateBookTrave = traveltrip.DateBookTrave;
                        DateTime DateToday = DateTime.Now;
                        // DateBooked.Date plus day1 is the travel date, so ElapsedTime counts
                        // whole days from today to travel; travel on the 12th seen on the 10th
                        // gives 2, and past or later trips match no branch.
                        var day1 = (DateBookTrave.Date - DateBooked.Date).Days;
                        DateTime ts = DateBooked.Date.AddDays(day1);
                        TimeSpan ElapsedTime = ts.Date - DateToday.Date;
                        // With several matches, UpComingMinutes keeps the value of the last match
                        // in list order.
                        if (ElapsedTime.Days == 2)
                        {
                            UpComingMinutes = 60;
                            Bool = true;
                            tripDetails ClassIDAndTypeVale = new tripDetails();
                            ClassIDAndTypeVale = traveltrip;
                            NeeartUpcomingTrip.Add(ClassIDAndTypeVale);
                        }
                        else if (ElapsedTime.Days == 1)
                        {
                            UpComingMinutes = 50;
                            Bool = true;
                            tripDetails ClassIDAndTypeVale = new tripDetails();
                            ClassIDAndTypeVale = traveltrip;
                            NeeartUpcomingTrip.Add(ClassIDAndTypeVale);
                        }
                        else if (DateToday.Date == ts.Date && ElapsedTime.Days == 0)
                        {
                            int Hour = DateToday.Hour;
                            string time = DateToday.ToString("tt", CultureInfo.InvariantCulture);
                            string Date1 = DateToday.ToString("yyyy/MM/dd hh:mm:ss tt", new CultureInfo("en-US"));
                            // Invariant "tt" is always AM or PM and Hour runs 0 to 23, so every
                            // trip travelling today is added.
                            if (time == "AM" || time == "PM")
                            {
                                if (Hour <= 45)
                                {
                                    UpComingMinutes = 40;
                                    Bool = true;
                                    tripDetails ClassIDAndTypeVale = new tripDetails();
                                    ClassIDAndTypeVale = traveltrip;
                                    NeeartUpcomingTrip.Add(ClassIDAndTypeVale);
                                }
                            }
                        }
                    }
                    if (Bool)
                    {
                        if (!IsDisplayUpcomingDialog)
                        {
                            IsDisplayUpcomingDialog = true;
                            String Valires = "";
                            // One trip reads "trip", more read "trips"; Bool implies at least one
                            // match.
                            if (NeeartUpcomingTrip.Count > 1)
                            {
                                Valires = "trips";
                            }
                            else if (NeeartUpcomingTrip.Count <= 1)
                            {
                                Valires = "trip";
                            }
                            String Clientname = "customer";
                            string[] ClientProfile = new UIValidation().RetriveUserProfile();
                            // The name at index 1 is used only when the profile has at least five
                            // entries; otherwise the greeting says customer.
                            if (ClientProfile != null && ClientProfile.Length > 4)
                            {
                                Clientname = ClientProfile[1];
                            }
                            ClassicUpComingTripsNotifying ClassicUITouches = new ClassicUpComingTripsNotifying(_content);
                            ClassicUITouches.Propertices(NeeartUpcomingTrip, "Upcoming Trips",
                                "Dear " + Clientname + " you have " + NeeartUpcomingTrip.Count + " " + Valires + " to book with PELVETEC Transport. Please book your ticket before it's late.", "Close", "Close", null);
                            if (ClassicUITouches.CanPresentView())
                            {
                                ClassicUITouches.PresentView();
                            }
                            // Closing sets a 95-minute gap from now, clears the trip-dialog flag
                            // and also IsDisplaySingleDialogs, letting DisplayAlert1 show again.
                            ClassicUITouches.CloseRight += delegate
                            {
                                UpComingMinutes = 95;
                                TimerUpcomingTrip = System.DateTime.Now;
                                IsDisplaySingleDialogs = false;
                                IsDisplayUpcomingDialog = false;
                                _content = UIValidateAlert.AtivityServices;
                            };
                        }
                    }
                }
            }
            catch (System.Exception)
            {
            }
        }

        bool IsActivityRunning(Activity Activity)
        {
            if (Activity != null)
            {
                System.Collections.Generic.IList<Android.App.ActivityManager.RunningAppProcessInfo> procInfos = ((Android.App.ActivityManager)Activity.GetSystemService(Android.Content.Context.ActivityService)).RunningAppProcesses;

                if (procInfos.Count > 0)
                {
                    return false;
                }
                else if (procInfos.Count <= 0)
                {
                    return true;
                }
                else
                {
                    for (int i = 0; i < procInfos.Count; i++)
                    {
                        string appName = procInfos[i].ProcessName;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Returns false only for a finishing activity; null counts as open.
        /// </summary>
        bool IsActivityOpenning(Activity Activity)
        {
            if (Activity != null)
            {
                if (!((Android.App.Activity)Activity).IsFinishing)
                    return true;
                return false;
            }
            else
                return true;
        }
    }
}
