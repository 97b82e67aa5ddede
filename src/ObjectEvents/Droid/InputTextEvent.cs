/*
 * Text-input event handlers with the (object, EventArgs) shape. Every method body is empty, so
 * subscribing one to an event has no effect when the event fires.
 */
using System;
using Android.App;
using Android.Widget;

namespace ObjectEvents.Droid
{
    public class InputTextEvent
    {
        private readonly Activity _content;
        public InputTextEvent(Activity content)
        {
            _content = content;
        }
        public void TextChanged_Event(object sender, EventArgs e)
        {

        }
        public void KeyPress_Event(object sender, EventArgs e)
        {

        }
        public void Touch_Event(object sender, EventArgs e)
        {

        }
        public void EditorAction_Event(object sender, EventArgs e)
        {

        }
        public void FocusChange_Event(object sender, EventArgs e)
        {


        }
        public void Click_Event(object sender, EventArgs e)
        {
        }

        public void HideKeyBoard_Event(object sender, EventArgs e)
        {
        }
    }
}
