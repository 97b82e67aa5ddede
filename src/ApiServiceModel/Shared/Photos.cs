namespace ApiServiceModel.Shared
{
    /// <summary>
    /// One photo entry of Metadata. No member is read, so the JSON keys bind to nothing.
    /// </summary>
    public class Photos
    {
    }
}
