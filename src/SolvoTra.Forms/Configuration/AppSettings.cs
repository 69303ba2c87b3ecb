/*
 * Holds the API address, a default public key, the AppCenter API key, a biometric name and a
 * configured flag.
 */
namespace SolvoTra.Forms.Configuration
{
    /// <summary>
    /// Settings read from appsettings.json
    /// </summary>
    public class AppSettings : IAppSettings
    {
        public string ApiUrl { get; set; }
        public string DefaultPublicKey { get; set; }
        public string AppCenterApiKey { get; set; }
        public string BiometricAuthName { get; set; }
        public bool IsConfigured { get; set; }
    }
}
