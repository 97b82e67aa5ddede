/*
 * Holds a passenger's contact and identity details as six plain strings, with no validation or
 * defaults.
 */
namespace ApiServiceModel.Shared
{
    public class ClassPassengerProfileModel
    {
        public string PhoneNumber { get; set; }
        public string EmailAddress { get; set; }
        public string Gender { get; set; }
        public string Fullname { get; set; }
        public string KFullname { get; set; }
        public string KPhoneNumber { get; set; }
    }
}
