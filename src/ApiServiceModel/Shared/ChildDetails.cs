namespace ApiServiceModel.Shared
{
    /// <summary>
    /// One child passenger of a Details entry. No member is read, so the JSON keys bind to nothing.
    /// </summary>
    public class ChildDetails
    {
    }
}
