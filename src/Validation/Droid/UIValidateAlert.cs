/*
 * Static state: an alert list appended by Addlert without duplicate checks, a presented flag, and
 * the activity reminder dialogs switch to on close.
 */
using Android.App;
using DialogBox.Droid;
using System.Collections.Generic;

namespace Validation.Droid
{
    public class UIValidateAlert
    {
        public static List<ClassicSingleAlert> AlertViews = new List<ClassicSingleAlert>();
        public static bool IsAlertPresented = false;
        public static Activity AtivityServices { get; set; }

        public static void Addlert(ClassicSingleAlert Alert)
        {
            AlertViews.Add(Alert);
        }
    }
}
