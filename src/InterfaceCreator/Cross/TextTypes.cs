namespace InterfaceCreator.Cross
{
    /// <summary>
    /// Style codes for text built by the creators; Bold has the value of the bold typeface style.
    /// The dialogs pass it as the id of the text view.
    /// </summary>
    public static class TextTypes
    {
        public const int Bold = 1;
    }
}
