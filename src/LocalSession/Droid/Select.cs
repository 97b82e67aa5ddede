namespace LocalSession.Droid
{
    /// <summary>
    /// Input-box settings of the route screen; Default is the line limit of its single-line fields.
    /// </summary>
    public static class Select
    {
        public const int Default = 1;
    }
}
