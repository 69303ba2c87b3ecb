/*
 * Carries an authentication outcome; Authenticated is derived and is true only when Status is
 * Succeeded.
 */
namespace SolvoTra.Forms.PlatformServices
{
    public class BiometricAuthenticationResult
    {
        #region Public Properties
        public bool Authenticated => Status == FingerprintAuthenticationResultStatus.Succeeded;
        public FingerprintAuthenticationResultStatus Status { get; set; }
        public string ErrorMessage { get; set; }
        #endregion
    }
}
