/*
 * Runs one fingerprint authentication as a Task on Android's FingerprintManager. AuthenticateAsync
 * first checks availability, then creates a CancellationSignal and an AuthenticationOutcome and
 * links the caller's token to the signal. It then starts the sensor through the virtual
 * Authenticate and awaits the outcome. The nested Callback forwards each sensor event to the
 * outcome, which settles the result. A subclass can replace Authenticate with another prompt and
 * still reuse the availability check, the cancellation wiring and the awaiting.
 */
using System.Threading;
using System.Threading.Tasks;
using Android.Content;
using Android.Hardware.Fingerprints;
using Android.OS;
using SolvoTra.Forms.PlatformServices;

namespace SolvoTra.Droid.PlatformServices.Standard
{
    /// <summary>
    /// Fingerprint authentication through FingerprintManager, for devices below API 28.
    /// </summary>
    public class LegacyFingerprintService : IBiometric
    {
        /// <summary>
        /// Calls GetSystemService on each read, so callers that need the manager twice keep it in a
        /// local.
        /// </summary>
        protected FingerprintManager FingerprintManager =>
            (FingerprintManager)Android.App.Application.Context.GetSystemService(Context.FingerprintService);

        /// <summary>
        /// The flag is ignored and only hardware and enrolment decide; missing hardware gives
        /// NoSensor before enrolled fingerprints are even checked.
        /// </summary>
        public Task<FingerprintAvailability> GetAvailabilityAsync(bool allowAlternativeAuthentication = false)
        {
            var manager = FingerprintManager;

            if (!manager.IsHardwareDetected)
            {
                return Task.FromResult(FingerprintAvailability.NoSensor);
            }

            return Task.FromResult(manager.HasEnrolledFingerprints ? FingerprintAvailability.Available : FingerprintAvailability.NoFingerprint);
        }

        public async Task<bool> IsAvailableAsync(bool allowAlternativeAuthentication = false)
        {
            return await GetAvailabilityAsync(allowAlternativeAuthentication) == FingerprintAvailability.Available;
        }

        public async Task<AuthenticationType> GetAuthenticationTypeAsync()
        {
            // Fingerprint only when a sensor exists and a fingerprint is enrolled, else None.
            return await IsAvailableAsync() ? AuthenticationType.Fingerprint : AuthenticationType.None;
        }

        public Task<BiometricAuthenticationResult> AuthenticateAsync(string reason, CancellationToken cancellationToken = default)
        {
            return AuthenticateAsync(new AuthenticationRequestConfiguration(reason), cancellationToken);
        }

        public async Task<BiometricAuthenticationResult> AuthenticateAsync(AuthenticationRequestConfiguration authRequestConfig, CancellationToken cancellationToken = default)
        {
            // An unavailable sensor returns NotAvailable at once, without creating a signal or
            // starting the sensor.
            if (!await IsAvailableAsync(authRequestConfig.AllowAlternativeAuthentication))
            {
                return new BiometricAuthenticationResult { Status = FingerprintAuthenticationResultStatus.NotAvailable };
            }

            var signal = new CancellationSignal();
            var outcome = new AuthenticationOutcome(authRequestConfig.HelpTexts, signal);

            // A token that is already cancelled makes Register run signal.Cancel immediately, so
            // registering before the sensor starts means no cancellation is missed.
            using (cancellationToken.Register(signal.Cancel))
            {
                Authenticate(authRequestConfig, signal, outcome);
                // The registration is disposed only after the result arrives, so a cancel of the
                // token stays linked to the signal for the whole attempt and no longer afterwards.
                return await outcome.Result;
            }
        }

        internal virtual void Authenticate(AuthenticationRequestConfiguration authRequestConfig, CancellationSignal signal, AuthenticationOutcome outcome)
        {
            // Starts the sensor with no crypto object, flags 0 and no handler, sending its events
            // to a Callback bound to this attempt's outcome.
            FingerprintManager.Authenticate(null, signal, 0, new Callback(outcome), null);
        }

        private class Callback : FingerprintManager.AuthenticationCallback
        {
            private readonly AuthenticationOutcome outcome;

            public Callback(AuthenticationOutcome outcome)
            {
                this.outcome = outcome;
            }

            public override void OnAuthenticationSucceeded(FingerprintManager.AuthenticationResult result) => outcome.Succeeded();

            public override void OnAuthenticationFailed() => outcome.Failed();

            /// <summary>
            /// The state is cast to int so AuthenticationOutcome maps it with the same codes the
            /// prompt-based path passes.
            /// </summary>
            public override void OnAuthenticationError(FingerprintState errMsgId, string errString) => outcome.Error((int)errMsgId, errString);

            public override void OnAuthenticationHelp(FingerprintState helpMsgId, string helpString) => outcome.Help((int)helpMsgId, helpString);
        }
    }
}
