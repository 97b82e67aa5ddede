/*
 * Shows a date-picker dialog opened on today with no bounds and passes the date the user confirms
 * to a callback. NewInstance stores the callback on a new fragment, OnCreateDialog builds the
 * dialog with the fragment as its listener, and OnDateSet turns the zero-based month into a
 * DateTime before calling the callback.
 */
using Android.App;
using Android.OS;
using Android.Util;
using Android.Widget;
using System;

namespace DialogBox.Droid
{

    public class DatePickerFragment1 : DialogFragment,
                                      DatePickerDialog.IOnDateSetListener
    {
        // TAG can be any string of your choice.
        public static readonly string TAG = "X:" + typeof(DatePickerFragment1).Name.ToUpper();

        // Initialize this value to prevent NullReferenceExceptions
        Action<DateTime> _dateSelectedHandler = delegate { };

        public static DatePickerFragment1 NewInstance(Action<DateTime> onDateSelected)
        {
            DatePickerFragment1 frag = new DatePickerFragment1();
            frag._dateSelectedHandler = onDateSelected;
            return frag;
        }

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            DateTime currently = DateTime.Now;
            // Month - 1 because DatePickerDialog counts months from zero.
            DatePickerDialog dialog = new DatePickerDialog(Activity, 
                                                           this, 
                                                           currently.Year, 
                                                           currently.Month - 1, 
                                                           currently.Day);
         
            return dialog;
        }

        public void OnDateSet(DatePicker view, int year, int monthOfYear, int dayOfMonth)
        {
            // Note: monthOfYear is indexed from zero, so we must add one when 
            // we create the DateTime instance.
            DateTime selectedDate = new DateTime(year, monthOfYear + 1, dayOfMonth);

            Log.Debug(TAG, selectedDate.ToLongDateString());

            // No catch here, so a null callback given to NewInstance, or an exception the callback
            // throws, leaves this method.
            _dateSelectedHandler(selectedDate);
           
        }
      
    }
}
