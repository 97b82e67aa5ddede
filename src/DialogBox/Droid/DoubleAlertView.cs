/*
 * Wraps a two-button alert dialog that raises Cancel when the positive button is tapped and
 * StayOnActivity when the negative one is. The constructor creates the builder, Propertices sets
 * title, message, buttons and icon on it, and Show displays a dialog from it.
 */
using Android.App;
using Android.Content;
using Android.Graphics.Drawables;
using System;

namespace DialogBox.Droid
{
    public class DoubleAlertView
    {
        private readonly Activity _Content;
        
        private AlertDialog.Builder _ContentAlert;

        public delegate void ChangedEventHandler(object sender, EventArgs e);
        public event EventHandler Cancel;
        public event EventHandler StayOnActivity;

        public DoubleAlertView(Activity Content) {
            _Content = Content as Activity;
            IntanciateDialog();

        }

        public void IntanciateDialog() {
            _ContentAlert = new AlertDialog.Builder(_Content); 
        }

        public void Propertices(string Title, string Message,string LeftBtn,string RightBtn, Drawable Icon)
        {
            _ContentAlert.SetTitle(Title);
            _ContentAlert.SetMessage(Message);
            // LeftBtn becomes the positive button and RightBtn the negative one.
            _ContentAlert.SetPositiveButton(LeftBtn, (s, e) => {

                OnChangedCancel(e);
            });

            _ContentAlert.SetNegativeButton(RightBtn, (s, e) => {

                OnChangedStayOnActivity(e);
            });
            if (Icon != null){
                
                _ContentAlert.SetIcon(Icon);
            }
            else{
                // A null Icon falls back to the platform's alert icon.
                _ContentAlert.SetIcon(Android.Resource.Drawable.IcDialogAlert);
            }
        }

        public void Show() {
            // Each Show creates a new dialog from the builder's current settings.
            _ContentAlert.Show();
        }

        //Named Cancel the Changed Events
        public virtual void OnChangedCancel(EventArgs e) {
            // With no subscriber the tap does nothing beyond closing the dialog.
            if (Cancel != null)
                Cancel(this, e);
        }
        //Named Stay On Activity the Changed Events
        public virtual void OnChangedStayOnActivity(EventArgs e)
        {
            if (StayOnActivity != null)
                StayOnActivity(this, e);
        }
    }
}
