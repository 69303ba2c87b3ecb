/*
 * Carries the single email address submitted for a newsletter.
 */
namespace SolvoTra.Common.Contracts.MobileUser.Email {

    public class NewsletterContract {

        public string EmailAddress { get; set; }
    }
}
