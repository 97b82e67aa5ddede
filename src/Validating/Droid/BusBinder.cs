using System.Collections.Generic;
using Android.Widget;
using ApiServiceModel.Shared;
using PELVETEC.OnlineBooking.Android;

namespace Validating.Droid
{
    /// <summary>
    /// The available-bus list of BusDisplay: ReturnBusBinderAdapter bound to the outbound screen.
    /// </summary>
    public class BusBinder : ReturnBusBinderAdapter
    {
        public BusBinder(List<BusAvailableDetails> AvailableBuses, BusDisplay _content, LinearLayout HolderContainer, double ChildNum = 0)
            : base(AvailableBuses, _content, HolderContainer, ChildNum)
        {
        }
    }
}
