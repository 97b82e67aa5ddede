/*
 * Wraps one spinner progress dialog built in the constructor with its title and message.
 * PresentProgressbar shows it, HideProgressbar hides it so it can be shown again, and
 * DismissProgressbar dismisses it.
 */
using Android.App;
using Android.Content;


namespace DialogBox.Droid
{
    public class Progressbar
    {

        ProgressDialog dialog;
        readonly Activity _Activity;

        public Progressbar(Activity Activity, string Title, string msg) {
            _Activity = Activity as Activity;
            dialog = new ProgressDialog(_Activity);
            dialog.SetTitle(Title);
            dialog.SetMessage(msg);
            // Back presses and outside taps don't close it; only these methods do.
            dialog.SetCancelable(false);
            // Show a spinner
            dialog.SetProgressStyle(ProgressDialogStyle.Spinner);
        }

        public void PresentProgressbar() {
            dialog.Show();
        }

        public void HideProgressbar() {
            dialog.Hide();
        }

        public void DismissProgressbar() {
            dialog.Dismiss();
        }

    }
}
