/*
 * Shows ProgressDialog instances on the Activity given to the constructor, even though the class
 * itself derives from Activity. PresentWildeAnimation keeps its dialog in _progressDialog so
 * DismissAnimation can hide it later. PresentSingleAnimation uses a local dialog that only its own
 * worker thread hides.
 */
using System.Threading;
using Android.App;
using Android.OS;
using Android.Widget;
using System;
using Android.Content;
using Android.Content.PM;

namespace InterfaceCreator.Droid
{
    public class ProgressAnimation : Activity 
    {
        readonly Android.App.Activity Activity;
        private ProgressDialog _progressDialog;
        public ProgressAnimation(Android.App.Activity content)
        {
            Activity = content; 
        }
        /// <summary>
        /// Shows the title and message passed in.
        /// </summary>
        public void PresentSingleAnimation(string title, string message)
        {
            var progressDialog = ProgressDialog.Show(Activity, title, message, true);

            // The worker thread posts a toast and then a hide to the UI thread, where dialogs and
            // toasts must be touched. The dialog closes as soon as those posts run.
            new System.Threading.Thread(new ThreadStart(delegate
            {
                Activity.RunOnUiThread(() => Toast.MakeText(Activity, "Toast within progress dialog.", ToastLength.Long).Show());

                Activity.RunOnUiThread(() => progressDialog.Hide());
            })).Start(); 

        }

        #region Dismissed Animation
        public void DismissAnimation()
        {
            if (_progressDialog != null && _progressDialog.IsShowing)
            {
               _progressDialog.Hide(); 
            }
        }
        #endregion

        public void PresentWildeAnimation(string title, string message, bool _Indeterminate, ProgressDialogStyle _ProgressDialogStyle, int Max, int Progress, int increment)
        {
             // Each call makes a new dialog and replaces the field, so DismissAnimation reaches
             // only the latest one.
             _progressDialog = new ProgressDialog(Activity)
            {
                Indeterminate = _Indeterminate
            };

            _progressDialog.SetTitle(title);
            _progressDialog.SetMessage(message);
            _progressDialog.SetProgressStyle(_ProgressDialogStyle);
            _progressDialog.Max = Max;
            _progressDialog.Progress = Progress;
            // This adds to Progress: Max 100, Progress 20 and increment 10 show 30 of 100.
            _progressDialog.IncrementProgressBy(increment);
            if (_progressDialog != null && !_progressDialog.IsShowing)
            {
                _progressDialog.Show();
            }
        }


    }
     
}
