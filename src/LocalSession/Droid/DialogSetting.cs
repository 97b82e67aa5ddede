namespace LocalSession.Droid
{
    /// <summary>
    /// Label and timer interval of the route screen (the same values PullAllRoutes writes as
    /// literals). Constant is the route timer's interval in milliseconds.
    /// </summary>
    public static class DialogSetting
    {
        public const string textMessage7 = "Back To Terminals";
        public const double Constant = 1000;
    }
}
