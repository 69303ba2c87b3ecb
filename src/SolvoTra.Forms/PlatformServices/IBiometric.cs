/*
 * Abstracts biometric authentication on the device: availability checks, authentication with
 * either a reason text or a full request configuration, and reporting which biometric kind is in
 * use, with three enums for the outcomes.
 */
using System.Threading;
using System.Threading.Tasks;

namespace SolvoTra.Forms.PlatformServices
{
    public interface IBiometric
    {
        /// <summary>
        /// allowAlternativeAuthentication defaults to false in both availability checks.
        /// </summary>
        Task<FingerprintAvailability> GetAvailabilityAsync(bool allowAlternativeAuthentication = false);
        Task<bool> IsAvailableAsync(bool allowAlternativeAuthentication = false);
        Task<BiometricAuthenticationResult> AuthenticateAsync(string reason, CancellationToken cancellationToken = default);
        Task<BiometricAuthenticationResult> AuthenticateAsync(AuthenticationRequestConfiguration authRequestConfig, CancellationToken cancellationToken = default);
        Task<AuthenticationType> GetAuthenticationTypeAsync();
    }

    /// <summary>
    /// None is 0, so default(AuthenticationType) means no biometric type.
    /// </summary>
    public enum AuthenticationType
    {
        None = 0,
        Fingerprint = 1,
        Face = 2
    }

    /// <summary>
    /// Unknown is 0, so a status that was never set reads as Unknown.
    /// </summary>
    public enum FingerprintAuthenticationResultStatus
    {
        Unknown = 0,
        Succeeded = 1,
        FallbackRequested = 2,
        Failed = 3,
        Canceled = 4,
        TooManyAttempts = 5,
        UnknownError = 6,
        NotAvailable = 7,
        Denied = 8
    }

    /// <summary>
    /// Available is 0, so an unset default(FingerprintAvailability) reads as available rather than
    /// unknown.
    /// </summary>
    public enum FingerprintAvailability
    {
        Available = 0,
        NoImplementation = 1,
        NoApi = 2,
        NoPermission = 3,
        NoSensor = 4,
        NoFingerprint = 5,
        Unknown = 6,
        Denied = 7

    }
}
