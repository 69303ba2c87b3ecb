/*
 * Gathers the callbacks of one authentication attempt into a single awaited result. The service
 * creates it with the request's help texts and the same CancellationSignal it passes to the
 * sensor. It then awaits Result while the sensor callbacks call Succeeded, Failed, Error or Help.
 * The first call that finishes wins and later ones are ignored. The winning call cancels the
 * signal so the sensor stops listening.
 */
using System.Threading.Tasks;
using Android.OS;
using SolvoTra.Droid.PlatformServices.Contract;
using SolvoTra.Droid.PlatformServices.Utils;
using SolvoTra.Forms.Helpers;
using SolvoTra.Forms.PlatformServices;

namespace SolvoTra.Droid.PlatformServices.Standard
{
    /// <summary>
    /// Turns the sensor's callbacks into one BiometricAuthenticationResult. A touch that is not
    /// recognised ends the request as failed; help codes are shown as a toast meanwhile.
    /// </summary>
    internal class AuthenticationOutcome
    {
        private readonly AuthenticationHelpTexts helpTexts;
        private readonly CancellationSignal signal;
        /// <summary>
        /// Completed once, by the first Finish; its Task is what the service awaits.
        /// </summary>
        private readonly TaskCompletionSource<BiometricAuthenticationResult> result =
            new TaskCompletionSource<BiometricAuthenticationResult>();

        public AuthenticationOutcome(AuthenticationHelpTexts helpTexts, CancellationSignal signal)
        {
            this.helpTexts = helpTexts;
            this.signal = signal;
        }

        public Task<BiometricAuthenticationResult> Result => result.Task;

        public void Finish(FingerprintAuthenticationResultStatus status, string errorMessage = null)
        {
            // TrySetResult returns false once a result is set, so only the first finish cancels
            // the signal and any later callback changes nothing.
            if (result.TrySetResult(new BiometricAuthenticationResult { Status = status, ErrorMessage = errorMessage }))
            {
                signal.Cancel();
            }
        }

        public void Succeeded() => Finish(FingerprintAuthenticationResultStatus.Succeeded);

        public void Failed() => Finish(FingerprintAuthenticationResultStatus.Failed);

        /// <summary>
        /// Android's error codes: 5 canceled, 7 and 9 lock-out, 10 canceled by the user, 1, 11 and
        /// 12 no usable sensor or finger.
        /// </summary>
        public void Error(int code, string message)
        {
            // For example, code 7 finishes as TooManyAttempts, while any code not listed becomes
            // UnknownError, keeping the sensor's message in both cases.
            switch (code)
            {
                case 5:
                case 10:
                    Finish(FingerprintAuthenticationResultStatus.Canceled, message);
                    break;
                case 7:
                case 9:
                    Finish(FingerprintAuthenticationResultStatus.TooManyAttempts, message);
                    break;
                case 1:
                case 11:
                case 12:
                    Finish(FingerprintAuthenticationResultStatus.NotAvailable, message);
                    break;
                default:
                    Finish(FingerprintAuthenticationResultStatus.UnknownError, message);
                    break;
            }
        }

        public void Help(int code, string nativeText)
        {
            // Help never finishes the request: the code is cast to BiometricAuthenticationHelp and
            // the help texts pick the toast message, given the sensor's own text as well.
            DialogService.ShowToastMessage(helpTexts.GetText((BiometricAuthenticationHelp)code, nativeText));
        }
    }
}
