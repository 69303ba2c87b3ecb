/*
 * Holds settable help-message strings for an authentication request, one per feedback case; each
 * starts as null.
 */
using SolvoTra.Forms.Resources;

namespace SolvoTra.Forms.PlatformServices
{
    public class AuthenticationHelpTexts 
    {
        #region Public Properties
        public string MovedTooFast { get; set; }
        public string MovedTooSlow { get; set; }
        public string Partial { get; set; }
        public string Insufficient { get; set; }
        public string Dirty { get; set; }
        #endregion
    }
}
