/*
 * Carries the email address for a forgotten-password request.
 */
namespace SolvoTra.Common.Contracts.MobileUser.Users {

    public class ForgotPasswordContract {

        public string Email { get; set; }
    }
}
