/*
 * Describes an authentication request. Reason is fixed at construction, and HelpTexts is always
 * created so callers can set its strings directly. UseDialog defaults to true, while the other
 * flags default to false.
 */
using SolvoTra.Forms.Resources;

namespace SolvoTra.Forms.PlatformServices
{
    public class AuthenticationRequestConfiguration
    {
        #region Public Properties
        public string Reason { get; }
        public string CancelTitle { get; set; }
        public string FallbackTitle { get; set; }
        public AuthenticationHelpTexts HelpTexts { get; }
        public bool AllowAlternativeAuthentication { get; set; }
        public bool UseDialog { get; set; } = true;
        #endregion

        #region Constructors
        public AuthenticationRequestConfiguration(string reason)
        {
            Reason = reason;
            HelpTexts = new AuthenticationHelpTexts();
        }
        #endregion
    }
}
