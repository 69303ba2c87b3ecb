/*
 * Holds mutable per-user session and preference state, such as login persistence, the remembered
 * email, biometric opt-in flags and the API key, plus a logout operation.
 */
namespace SolvoTra.Forms.Configuration
{
    public interface IAppState
    {
        bool KeepLoggedIn { get; set; }
        bool RememberEmail { get; set; }
        bool UseTouchId { get; set; }
        bool TouchIdOffered { get; set; }
        bool PromptedForTouchId { get; set; }
        string ApiKey { get; set; }
        string EmailAddress { get; set; }
        void Logout();
    }
}
