/*
 * Shared constants for fare discount switches and payment channels. The flags are static readonly
 * doubles fixed at 0 or 1, so comparisons against them are exact. Channel names and channel ids
 * pair up by name.
 */
namespace ApiServiceModel.Shared
{
    public class ClassicFareDiscounter
    {
        // ==============Discount On Adult Or Discount Off=============
        public static readonly double HasNoAdultDiscount = 0;
        public static readonly double HasAdultDiscount = 1;

        // ==============Coupone Code Use Or Not=============
        public static readonly double HasNoDefaultCouponeCode = 0;
        public static readonly double HasDefaultCouponeCode = 1;

        // ==============Discount On Child Or Discount Off=============
        public static readonly double HasNoChildDiscount = 0;
        public static readonly double HasChildDiscount = 1;
    }

    public class PaymentChannel
    {
        /// <summary>
        /// The constructor does nothing; every member is static, so an instance carries no state.
        /// </summary>
        public PaymentChannel() { }
        public static readonly string InterSwitch = "Interswitch";
        public static readonly string PayStack = "Paystack";

        public static readonly double InterSwitchID = 3;
        public static readonly double PayStackID = 4;

        //Payment      
        public static readonly double PaymentOn = 1;
        public static readonly double PaymentOff = 0;
 
    }
}
