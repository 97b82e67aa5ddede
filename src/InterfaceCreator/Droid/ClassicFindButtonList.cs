using Android.Widget;
using ApiServiceModel.Shared;

namespace InterfaceCreator.Droid
{
    /// <summary>
    /// Create an instance of this class if you are dynamically gerating buttons
    /// </summary>
    public class ClassicFindButtonList
    {
        /// <summary>
        /// Pairs a generated view with its bus details, so a tap can be traced back to that bus.
        /// </summary>
        public TextView ButtonIdentifer { get; set; }

        public BusAvailableDetails BusButtonDetails { get; set; }

    }
}
