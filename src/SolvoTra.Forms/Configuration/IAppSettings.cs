/*
 * Exposes read-only configuration values, such as the API URL and keys, plus a configured flag.
 */
namespace SolvoTra.Forms.Configuration
{
    public interface IAppSettings
    {
        string ApiUrl { get; }
        string DefaultPublicKey { get; }
        string AppCenterApiKey { get; }
        string BiometricAuthName { get; }
        bool IsConfigured { get; }
    }
}
