using Android.Hardware.Biometrics;
using Android.OS;
using SolvoTra.Forms.PlatformServices;
using SolvoTra.Forms.Resources;

namespace SolvoTra.Droid.PlatformServices.Standard
{
    /// <summary>
    /// Biometric authentication through the system's BiometricPrompt, from API 28. The sensor's
    /// availability is read as on older devices.
    /// </summary>
    public class BiometricService : LegacyFingerprintService
    {
        /// <summary>
        /// With alternative authentication the prompt offers the device credential instead of a
        /// button; else its button is the fallback, when the config names one, or cancel.
        /// </summary>
        internal override void Authenticate(AuthenticationRequestConfiguration authRequestConfig, CancellationSignal signal, AuthenticationOutcome outcome)
        {
            var builder = new BiometricPrompt.Builder(Android.App.Application.Context).SetTitle(authRequestConfig.Reason);

            if (authRequestConfig.AllowAlternativeAuthentication)
            {
                builder.SetDeviceCredentialAllowed(true);
            }
            else if (!string.IsNullOrEmpty(authRequestConfig.FallbackTitle))
            {
                builder.SetNegativeButton(authRequestConfig.FallbackTitle, (s, e) => outcome.Finish(FingerprintAuthenticationResultStatus.FallbackRequested));
            }
            else
            {
                builder.SetNegativeButton(authRequestConfig.CancelTitle ?? LanguageResources.Dialog_DefaultCancel, (s, e) => outcome.Finish(FingerprintAuthenticationResultStatus.Canceled));
            }

            builder.Build().Authenticate(signal, new Callback(outcome));
        }

        private class Callback : BiometricPrompt.AuthenticationCallback
        {
            private readonly AuthenticationOutcome outcome;

            public Callback(AuthenticationOutcome outcome)
            {
                this.outcome = outcome;
            }

            public override void OnAuthenticationSucceeded(BiometricPrompt.AuthenticationResult result) => outcome.Succeeded();

            public override void OnAuthenticationFailed() => outcome.Failed();

            public override void OnAuthenticationError(BiometricErrorCode errorCode, string errString) => outcome.Error((int)errorCode, errString);

            public override void OnAuthenticationHelp(BiometricAcquiredStatus helpCode, string helpString) => outcome.Help((int)helpCode, helpString);
        }
    }
}
