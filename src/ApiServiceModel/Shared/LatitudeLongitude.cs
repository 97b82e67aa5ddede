namespace ApiServiceModel.Shared
{
    /// <summary>
    /// Map point slot of GeoPostionPoint. Nothing reads a member of it, so it carries none.
    /// </summary>
    public class LatitudeLongitude
    {
    }
}
