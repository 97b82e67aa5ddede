/*
 * Shows an Android date-picker dialog and hands the date the user confirms to a callback. Each
 * NewInstance overload stores the callback on a new fragment and writes the mode into static
 * fields: both bounds, lower bound only, or plain. It also writes start, end and selected dates
 * and a day offset. OnCreateDialog later reads those fields to build the dialog, so a fragment
 * builds its dialog from whichever NewInstance call ran last. OnDateSet turns the picker's
 * zero-based month into a DateTime and calls the stored callback.
 */
using Android.App;
using Android.OS;
using Android.Util;
using Android.Widget;
using Java.Util;
using System;
using Validation.Droid;

namespace DialogBox.Droid
{

    /// <summary>
    /// Registered as the dialog's date-set listener in OnCreateDialog, which routes the user's
    /// confirmed date to OnDateSet.
    /// </summary>
    public class DatePickerFragment : DialogFragment,
                                      DatePickerDialog.IOnDateSetListener, DatePicker.IOnDateChangedListener
    {
        // TAG can be any string of your choice.
        public static readonly string TAG = "X:" + typeof(DatePickerFragment).Name.ToUpper();

        
        /// <summary>
        /// Day offset for the opening date; only the first NewInstance overload writes it, so the
        /// other overloads leave whatever an earlier call stored.
        /// </summary>
        private static double addDatee=0;


        /// <summary>
        /// Checked first in OnCreateDialog, so when true it wins over isMinStartDate.
        /// </summary>
        private static bool isStartEndDate = false;
        /// <summary>
        /// Read only when isStartEndDate is false; the two-bound overloads leave it as it was.
        /// </summary>
        private static bool isMinStartDate = false;
        private static DateTime StartDate;
        private static DateTime EndDate;
        /// <summary>
        /// Date the picker moves to in both bounded modes; the two-bound overload without a
        /// selected date keeps the previous value, DateTime's default if none was ever set.
        /// </summary>
        private static DateTime theSelectedDate;
        // Initialize this value to prevent NullReferenceExceptions
        Action<DateTime> _dateSelectedHandler = delegate { };
        /// <summary>
        /// Returned by OnCreateDialog; if building throws, the inner catch leaves it holding its
        /// earlier value, which is null on a first call.
        /// </summary>
        private DatePickerDialog dialog;
        /// <summary>
        /// Plain mode: clears both flags and stores addDate, so with settings loaded the dialog
        /// opens on today plus that many days, e.g. addDate 2 on 10 March opens on 12 March.
        /// </summary>
        public static DatePickerFragment NewInstance(Action<DateTime> onDateSelected, double addDate)
        {
            try
            {
               
                DatePickerFragment frag = new DatePickerFragment();
                DatePickerFragment.addDatee = addDate;
                DatePickerFragment.isStartEndDate = false;
                DatePickerFragment.isMinStartDate = false;
                frag._dateSelectedHandler = onDateSelected;
                return frag;
            }
            catch (Exception)
            {
                return null;
            }
        }



        /// <summary>
        /// Lower-bound mode: the picker opens at startDate, blocks earlier days and then moves to
        /// selectedDate; addDate is not stored.
        /// </summary>
        public static DatePickerFragment NewInstance(Action<DateTime> onDateSelected, double addDate,DateTime startDate, DateTime selectedDate)
        {
            try
            {
                DatePickerFragment frag = new DatePickerFragment();
                DatePickerFragment.isStartEndDate = false;
                DatePickerFragment.isMinStartDate = true;
                DatePickerFragment.StartDate = startDate;
                DatePickerFragment.theSelectedDate = selectedDate;
                frag._dateSelectedHandler = onDateSelected;
                return frag;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Two-bound mode; the picker still moves to the last stored theSelectedDate after the
        /// bounds are set.
        /// </summary>
        public static DatePickerFragment NewInstance(Action<DateTime> onDateSelected,DateTime startDate,DateTime endDate)
        {
            try
            {
                DatePickerFragment frag = new DatePickerFragment();
                DatePickerFragment.isStartEndDate = true;
                
                DatePickerFragment.StartDate = startDate;
                DatePickerFragment.EndDate = endDate;
                frag._dateSelectedHandler = onDateSelected;
                return frag;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Two-bound mode with its own selected date, e.g. start 1 May, end 31 May and selected 15
        /// May opens on 15 May with days outside May blocked.
        /// </summary>
        public static DatePickerFragment NewInstance(Action<DateTime> onDateSelected, DateTime startDate, DateTime endDate, DateTime selectedDate)
        {
            try
            {
                DatePickerFragment frag = new DatePickerFragment();
                DatePickerFragment.isStartEndDate = true;

                DatePickerFragment.StartDate = startDate;
                DatePickerFragment.EndDate = endDate;
                DatePickerFragment.theSelectedDate = selectedDate;
                frag._dateSelectedHandler = onDateSelected;
                return frag;
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// Each OnCreateDialog branch recomputes this as today, shifted by addDatee when settings
        /// are loaded; only the plain mode uses it as the opening date.
        /// </summary>
        private DateTime currently = DateTime.Now;
        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {

            try
            {
                try
                {
                    if (isStartEndDate)
                    {
                        currently = DateTime.Now;
                        // The offset applies only when UIValidation.Settings and its data are both
                        // non-null; otherwise currently stays today.
                        if (Validation.Droid.UIValidation.Settings != null && Validation.Droid.UIValidation.Settings.data != null)
                        {
                            currently = DateTime.Now.AddDays(addDatee);
                        }
                        // DatePickerDialog counts months from zero, hence Month - 1; e.g. a
                        // StartDate in May (5) is passed as 4.
                        dialog = new DatePickerDialog(Activity, this, DatePickerFragment.StartDate.Year, DatePickerFragment.StartDate.Month - 1, DatePickerFragment.StartDate.Day);

                        // Builds a date at local midnight and converts it to milliseconds since the
                        // epoch for the picker bounds.
                        dialog.DatePicker.MaxDate = new DateTimeOffset(new DateTime(EndDate.Year, EndDate.Month, EndDate.Day)).ToUnixTimeMilliseconds();

                        dialog.DatePicker.MinDate = new DateTimeOffset(new DateTime(StartDate.Year, StartDate.Month, StartDate.Day)).ToUnixTimeMilliseconds();


                        // Moves the picker to theSelectedDate once both bounds are in place, again
                        // with a zero-based month.
                        dialog.DatePicker.UpdateDate(theSelectedDate.Year, theSelectedDate.Month - 1, theSelectedDate.Day);
                    }
                    else if (isMinStartDate) {
                        currently = DateTime.Now;
                        if (Validation.Droid.UIValidation.Settings != null && Validation.Droid.UIValidation.Settings.data != null)
                        {
                            currently = DateTime.Now.AddDays(addDatee);
                        }
                        dialog = new DatePickerDialog(Activity, this, DatePickerFragment.StartDate.Year, DatePickerFragment.StartDate.Month - 1, DatePickerFragment.StartDate.Day);

                        dialog.DatePicker.MinDate = new DateTimeOffset(new DateTime(StartDate.Year, StartDate.Month, StartDate.Day)).ToUnixTimeMilliseconds();

                        dialog.DatePicker.UpdateDate(theSelectedDate.Year, theSelectedDate.Month - 1, theSelectedDate.Day);
                    }
                    else
                    {
                        currently = DateTime.Now;
                        if (Validation.Droid.UIValidation.Settings != null && Validation.Droid.UIValidation.Settings.data != null)
                        {
                            currently = DateTime.Now.AddDays(addDatee);
                        }
                        // No bounds in plain mode; only the opening date comes from currently.
                        dialog = new DatePickerDialog(Activity, this, currently.Year, currently.Month - 1, currently.Day);
                    }

                }
                catch (Exception)
                {

                }

                return dialog;
            }
            catch (Exception)
            {
                return null;
            }

        }


        public override void OnStart()
        {
            base.OnStart();
           
        }

        public void OnDateSet(DatePicker view, int year, int monthOfYear, int dayOfMonth)
        {
            try
            {
                // Note: monthOfYear is indexed from zero, so we must add one when 
                // we create the DateTime instance.
                DateTime selectedDate = new DateTime(year, monthOfYear + 1, dayOfMonth);
              
                Log.Debug(TAG, selectedDate.ToLongDateString());
              
                // Called without a null check because the field starts as an empty delegate; a
                // null passed to NewInstance would throw here, and the catch below swallows that
                // like any handler exception.
                _dateSelectedHandler(selectedDate);
            }
            catch (Exception)
            {

            }
      
        }


        public void OnDateChanged(DatePicker view, int year, int monthOfYear, int dayOfMonth)
        {
            view.MinDate=DateTime.Today.Date.Day-1;
            if (year < currently.Year)
                view.UpdateDate(currently.Year, currently.Month, currently.Day);

            if (monthOfYear < currently.Month && monthOfYear == currently.Year)
                view.UpdateDate(currently.Year, currently.Month, currently.Day);

            if (dayOfMonth < currently.Day && year == currently.Year && monthOfYear == currently.Month)
                view.UpdateDate(currently.Year, currently.Month, currently.Day);
        }

        private void UpdateMaximumDate()
        {
        }

        private void UpdateMinimumDate()
        {
            if (dialog != null)
            {
                dialog.DatePicker.MinDate = DateTime.Now.TimeOfDay.Days-1;
            }
        }


    }
}
