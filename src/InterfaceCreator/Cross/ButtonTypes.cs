namespace InterfaceCreator.Cross
{
    /// <summary>
    /// Style codes for buttons built by the creators; Bold has the value of the bold typeface style.
    /// The dialogs pass it as the id of the button.
    /// </summary>
    public static class ButtonTypes
    {
        public const int Bold = 1;
    }
}
