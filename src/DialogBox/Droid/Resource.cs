namespace DialogBox.Droid
{
    /// <summary>
    /// The app's resource ids under the name these dialogs use (Resource.Drawable.X, Resource.Layout.X).
    /// </summary>
    public class Resource : PELVETEC.OnlineBooking.Android.Resource
    {
    }
}
