namespace LocalSession.Droid
{
    /// <summary>
    /// View ids and placeholders of the route screen that OptionMenu builds.
    /// </summary>
    public static class AppointmentConstant
    {
        public const int InforFrame = 60900;
        public const int DataFrame = 6230900;
        public const int EntryforReferenceID = 5;
        public const int BackTerminals = 99896;
        public const string FilterforReference = "Filter Routes";
        public const string SelectDate = "Select Date";
    }
}
