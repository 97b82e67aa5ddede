using System;

namespace Validating.Droid
{
    /// <summary>
    /// A screen whose available-bus list ReturnBusBinderAdapter builds: a tap on a bus row goes to
    /// AvailableBusFrame and a tap on its go button to AvailableBusGoButton.
    /// </summary>
    public interface IAvailableBusHost
    {
        void AvailableBusFrame(object sender, EventArgs er);
        void AvailableBusGoButton(object sender, EventArgs er);
    }
}
