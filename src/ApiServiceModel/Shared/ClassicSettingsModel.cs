/*
 * Describes the general-settings reply: ClassicGeneralSettingsModel wraps an integer code and
 * status around DataSettings, which carries password, discount, booking and coupon options, dates,
 * and lists of PaymentChannels and DeviceType.
 */
using System.Collections.Generic;

namespace ApiServiceModel.Shared
{
    /// <summary>
    /// Flags, counts and dates are all kept as strings, so callers must parse them, and text that
    /// is not numeric or boolean only fails at that point.
    /// </summary>
    public class DataSettings
    {

        public string ID { get; set; }

        public string EnforceStrongPass { get; set; }

        public string EnforcePasswordExpiry { get; set; }

        public string ExpiryDays { get; set; }

        public string NCap { get; set; }

        public string NSmal { get; set; }

        public string NSpecialChar { get; set; }

        public string NDigit { get; set; }

        public string NMaxLenght { get; set; }

        public string NPaddingChar { get; set; }

        public string AutoBackup { get; set; }

        public string MaxNChildDiscount { get; set; }

        public string ChildDiscount { get; set; }

        public string enableChildDiscount { get; set; }

        public string enableAutoDiscount { get; set; }

        /// <summary>
        /// Typed object, so it accepts a value of any type, unlike the string fields around it.
        /// </summary>
        public object TermsCondition { get; set; }

        public string enableBookingStatus { get; set; }

        public string enableNYSCBooking { get; set; }

        public string AdvNBookingDays { get; set; }

        public string AdvBookingStart { get; set; }

        public string ChildAgeStart { get; set; }

        public string ChildAgeEnd { get; set; }

        public string autoSendSMSBookingCountAlert { get; set; }

        public string NumSeatLeftForSMSAlert { get; set; }

        public string DefaultCouponCode { get; set; }

        /// <summary>
        /// Neither list is initialized, so each stays null until assigned.
        /// </summary>
        public List<PaymentChannels> PaymentChannels { get; set; }

        public string ServerDate { get; set; }

        public string StartDate { get; set; }

        public string EndDate { get; set; }

        public List<DeviceType> DeviceTypes { get; set; }
    }

    public class DeviceType
    {
        public string DeviceTypeID { get; set; }

        public string DeviceTypeName { get; set; }
    }

    public class ClassicGeneralSettingsModel
    {

        public int code { get; set; }

        public int status { get; set; }

        public DataSettings data { get; set; }
    }

    public class PaymentChannels
    {
        public string PaymentID { get; set; }

        public string PaymentChannel { get; set; }

        /// <summary>
        /// A string rather than a bool, like the flags in DataSettings.
        /// </summary>
        public string ShowOnline { get; set; }
    }


}
