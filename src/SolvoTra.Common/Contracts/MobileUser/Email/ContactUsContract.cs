/*
 * Holds the four text fields of a contact request: sender email, name, phone number and message.
 */
namespace SolvoTra.Common.Contracts.MobileUser.Email {

    public class ContactUsContract {

        public string EmailAddress { get; set; }

        public string Name { get; set; }

        public string PhoneNumber { get; set; }

        public string Message { get; set; }
    }
}
