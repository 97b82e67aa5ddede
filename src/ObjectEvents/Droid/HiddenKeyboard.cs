/*
 * Hides the soft keyboard through the activity's InputMethodManager, either for the focused view
 * or for each listed EditText. Both overloads return true on success and turn any exception into
 * false.
 */
using System;
using Android.Content;
using Android.App;
using Android.Views.InputMethods;
using Android.Widget;
using System.Collections.Generic;

namespace ObjectEvents.Droid
{
    public class HiddenKeyboard
    {
        readonly Activity _Activity;
        public HiddenKeyboard(Activity _activity)
        {
            this._Activity = _activity;
        }

        public bool HideKeybyActivity(HideSoftInputFlags _HideSoftInputFlags = HideSoftInputFlags.NotAlways)
        {
            try
            {
                InputMethodManager imm = (InputMethodManager)_Activity.GetSystemService(Context.InputMethodService);
                // With no focused view, CurrentFocus is null, the dereference throws, and the
                // catch returns false.
                imm.HideSoftInputFromWindow(_Activity.CurrentFocus.WindowToken, _HideSoftInputFlags);
                return true;
            }
            catch (Exception ex)
            {
                string w = ex.Message;
                return false;
            }
        }

        public bool HideKeybyActivity(IList<object> EditText, HideSoftInputFlags _HideSoftInputFlags)
        {
            try
            {
                // An empty list returns false without fetching the service. A null list throws and
                // also returns false.
                if (EditText.Count > 0)
                {
                    InputMethodManager imm = (InputMethodManager)_Activity.GetSystemService(Context.InputMethodService);
                    foreach (object t in EditText)
                    {
                        // Null entries are skipped. A non-EditText entry makes the cast yield
                        // null, the next line throws, the method returns false, and the remaining
                        // entries are not processed.
                        if (t != null)
                        {
                            var val = t as Android.Widget.EditText;
                            imm.HideSoftInputFromWindow(val.WindowToken, _HideSoftInputFlags);
                        }
                    }
                    return true;
                }
                else
                {
                    return false;
                }

            }
            catch (Exception ex)
            {
                string w = ex.Message;
                return false;
            }
        }
    }
}
