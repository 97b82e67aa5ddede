/*
 * An activity whose lifecycle overrides only hand off to the base Activity; OnCreate sets no
 * content view, so the screen has no layout of its own.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Text;
using Android.Views;
using Android.Widget;
using InterfaceCreator.Droid;
using Model.Droid;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ObjectEvents.Droid;
using Validation.Droid;
using Validating.Droid;
using Android.Preferences;
using Android.Text.Method;
using Android.Content.PM;
using System.Net.Http;
using System.Net.Http.Headers;

namespace PELVETEC.OnlineBooking.Android
{
    [Activity(Label = "RegisterActivity")]
    public class RegisterActivity : Activity
    {
        #region Events

        public override void OnLowMemory()
        {
            base.OnLowMemory();
        }
        protected override void OnDestroy()
        {
            base.OnDestroy();
        }

        /// <summary>
        /// Nothing is built here. savedInstanceState is only passed on to the base call.
        /// </summary>
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }
        #endregion
    }
}
