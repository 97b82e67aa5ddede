namespace LocalSession.Droid
{
    /// <summary>
    /// Label and timer interval of the route screen. RouteTimerInterval is the route timer's
    /// interval in milliseconds.
    /// </summary>
    public static class DialogSetting
    {
        public const string BackToTerminalsLabel = "Back To Terminals";
        public const double RouteTimerInterval = 1000;
    }
}
