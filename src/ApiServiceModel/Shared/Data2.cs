namespace ApiServiceModel.Shared
{
    /// <summary>
    /// The data block of a Paystack reply. Paystack.data is never read, so it carries no member.
    /// </summary>
    public class Data2
    {
    }
}
