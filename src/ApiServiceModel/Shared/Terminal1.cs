namespace ApiServiceModel.Shared
{
    /// <summary>
    /// Terminal contact block of a Details entry; the same JSON shape as Terminal.
    /// </summary>
    public class Terminal1 : Terminal
    {
    }
}
