/*
 * List view event handlers: fifteen methods with the (object, EventArgs) shape and empty bodies,
 * so subscribing any of them has no effect when the event fires. The constructor only stores the
 * activity.
 */
using System;
using Android.App;

namespace ObjectEvents.Droid
{
    public class ListViewEvent
    {
        private readonly Activity _content;
        public ListViewEvent(Activity content)
        {
            _content = content;
        }
        /// <summary>
        /// Because the second parameter is EventArgs, C# lets this method be attached to any event
        /// whose handler takes a sender and an EventArgs-derived argument, through delegate
        /// parameter variance.
        /// </summary>
        public void TextChanged_Event (object sender, EventArgs e)
        {

        }
        public void KeyPress_Event(object sender, EventArgs e)
        {

        }
        public void Touch_Event(object sender, EventArgs e)
        {

        }
        public void ContextClick_Event(object sender, EventArgs e)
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

        public void ContextMenuCreated_Event(object sender, EventArgs e)
        {

        }

        public void Drag_Event(object sender, EventArgs e)
        {

        }

        public void GenericMotion_Event(object sender, EventArgs e)
        {

        }

        public void Hover_Event(object sender, EventArgs e)
        {

        }

        public void LongClick_Event(object sender, EventArgs e)
        {

        }

        public void ScrollChange_Event(object sender, EventArgs e)
        {

        }

        public void SystemUiVisibilityChange_Event(object sender, EventArgs e)
        {

        }
    }
}
