/*
 * Shows progress dialogs on a given activity. PresentSingleAnimation shows an indeterminate dialog
 * and starts a thread that posts a toast and then a hide of that dialog to the UI thread.
 * PresentWildeAnimation builds a configurable dialog into _progressDialog and shows it, and
 * DismissAnimation hides only that one.
 */
using Android.App;
using System.Threading;

namespace DialogBox.Droid
{
    public class ProgressAnimation : Activity
    {
        /// <summary>
        /// Dialogs attach to this activity, not to this class's own Activity base.
        /// </summary>
        private readonly Activity Activity;
        private ProgressDialog _progressDialog;

        public ProgressAnimation(Activity content) {
            Activity = content as Activity;
        }

        public void PresentSingleAnimation(string title,string message)
        {
            var progress = ProgressDialog.Show(Activity, title, message, true);
            new Thread(new ThreadStart(delegate
            {
                Activity.RunOnUiThread(() => Android.Widget.Toast.MakeText(Activity, "Toast within progress dialog.", Android.Widget.ToastLength.Long).Show());
                Activity.RunOnUiThread(() => progress.Hide());
            })).Start();
        }

        public void DismissAnimation()
        {
            // Does nothing before PresentWildeAnimation has run or once its dialog is no longer
            // showing.
            if (_progressDialog != null && _progressDialog.IsShowing)
                _progressDialog.Hide();
        }


        public void PresentWildeAnimation(string title, string message,bool _Indeterminate, ProgressDialogStyle _ProgressDialogStyle,int Max,int Progress,int increment)
        {

            _progressDialog = new ProgressDialog(Activity)
            {
                Indeterminate = _Indeterminate
            };
            _progressDialog.SetTitle(title);
            _progressDialog.SetMessage(message);
            _progressDialog.SetProgressStyle(_ProgressDialogStyle);
            _progressDialog.Max = Max;
            _progressDialog.Progress = Progress;
            // Adds increment on top of Progress, e.g. Progress 10 with increment 5 shows 15.
            _progressDialog.IncrementProgressBy(increment);
        

            if (_progressDialog != null && !_progressDialog.IsShowing)
                _progressDialog.Show();
        }


    }
}
