/*
 * Shows a one-button alert on the given activity; when the constructor's flag is true, tapping the
 * button also runs the activity's back-press handling.
 */
using Android.App;
using Android.Content;
using Android.Graphics.Drawables;

namespace DialogBox.Droid
{
    public class SingleViewDialogBox
    {
        private readonly Activity _Content;
       private readonly bool _StayOrCloseBackPressActivity;
        public SingleViewDialogBox(Activity Content, bool StayOrCloseBackPressActivity) {
            _Content = Content as Activity;
            _StayOrCloseBackPressActivity = StayOrCloseBackPressActivity;
        }
        public void ShowMessage(string Title, string Message,string ClickBtnText, Drawable Icon)
        {
           
            // A new builder per call, so each message is a separate dialog.
            var alert = new AlertDialog.Builder(_Content);
            alert.SetTitle(Title);
            alert.SetMessage(Message);
            // OnBackPressed runs the activity's usual back handling, which by default finishes it.
            alert.SetPositiveButton(ClickBtnText, (s, e) => {

                 if (_StayOrCloseBackPressActivity)
                 _Content.OnBackPressed();

                });
            if (Icon != null)
            {
                alert.SetIcon(Icon);
            }
            else {
                // A null Icon falls back to the platform's alert icon.
                alert.SetIcon(Android.Resource.Drawable.IcDialogAlert);
            }


            if (alert != null)
                alert.Show();
        }

    }


}
