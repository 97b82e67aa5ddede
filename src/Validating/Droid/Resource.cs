namespace Validating.Droid
{
    /// <summary>
    /// The app's resource ids under the name these classes use. Some files here import both the app's
    /// namespace and Validation.Droid or DialogPicker.Droid, which have a Resource of their own; this
    /// one, being in the files' own namespace, is the one they reach.
    /// </summary>
    public class Resource : PELVETEC.OnlineBooking.Android.Resource
    {
    }
}
