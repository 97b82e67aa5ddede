namespace Validation.Droid
{
    /// <summary>
    /// DsCurrency as extension methods, so an amount formats with amount.DsCurrency(); the
    /// formatting is UIValidation.DsCurrency's.
    /// </summary>
    public static class CurrencyExtensions
    {
        public static string DsCurrency(this double Amount)
        {
            return UIValidation.DsCurrency(Amount);
        }

        public static string DsCurrency(this string Amount)
        {
            return UIValidation.DsCurrency(Amount);
        }
    }
}
