using Android.Widget;
using ApiServiceModel.Shared;

namespace InterfaceCreator.Droid
{
    /// <summary>
    /// Create an instance of this class if you are dynamically gerating buttons
    /// </summary>
    public class ClassicFindImageList {

       /// <summary>
       /// Pairs an image view with the bus details it shows, so a tap can be traced back to its
       /// bus.
       /// </summary>
       public ImageView ImageIdentifer { get; set; }
       public  BusAvailableDetails BusImageDetails { get; set; }

    }
}
