// Stand-in for Android's fingerprint and biometric APIs on the stand-in device: the sensor knows
// Phone.Fingers enrolled fingers and reads each touch from the device input.
using System;
using System.Threading;
using Android.OS;
using Android.StandIn;

namespace Android.Hardware.Fingerprints
{
    public enum FingerprintState
    {
        AcquiredGood = 0,
        AcquiredPartial = 1,
        AcquiredInsufficient = 2,
        AcquiredImagerDirty = 3,
        AcquiredTooSlow = 4,
        AcquiredTooFast = 5,
        ErrorCanceled = 5,
        ErrorLockout = 7,
        ErrorNoFingerprints = 11,
        ErrorHwNotPresent = 12
    }

    public class FingerprintManager : Java.Lang.Object
    {
        public bool IsHardwareDetected => Phone.Fingers != null;

        public bool HasEnrolledFingerprints => Phone.Fingers > 0;

        public void Authenticate(Java.Lang.Object crypto, CancellationSignal cancel, int flags, AuthenticationCallback callback, Handler handler)
        {
            // The crypto object, flags and handler are ignored, and the result carries no crypto
            // object, where Android hands back the one passed in.
            Sensor.Read("Touch the fingerprint sensor", cancel,
                () => callback.OnAuthenticationSucceeded(new AuthenticationResult()),
                callback.OnAuthenticationFailed,
                (code, text) => callback.OnAuthenticationError((FingerprintState)code, text),
                (code, text) => callback.OnAuthenticationHelp((FingerprintState)code, text),
                () => callback.OnAuthenticationError(FingerprintState.ErrorCanceled, "Fingerprint operation canceled."));
        }

        public class AuthenticationResult : Java.Lang.Object
        {
        }

        public abstract class AuthenticationCallback : Java.Lang.Object
        {
            public virtual void OnAuthenticationSucceeded(AuthenticationResult result)
            {
            }

            public virtual void OnAuthenticationFailed()
            {
            }

            public virtual void OnAuthenticationError(FingerprintState errMsgId, string errString)
            {
            }

            public virtual void OnAuthenticationHelp(FingerprintState helpMsgId, string helpString)
            {
            }
        }
    }

    /// <summary>The sensor: reads touches until one ends the request.</summary>
    static class Sensor
    {
        static readonly string[] poorTouches = { "partial", "insufficient", "dirty", "slow", "fast" };
        static readonly string[] helpTexts =
        {
            "Partial fingerprint detected.", "Fingerprint not clear.", "The sensor is dirty.", "Finger moved too slowly.", "Finger moved too fast."
        };
        static int failedInRow;

        /// <summary>
        /// A touch is the number of a finger (enrolled are 1..Fingers), a poor touch (partial,
        /// insufficient, dirty, slow, fast) or cancel; five failed touches in a row lock it out.
        /// </summary>
        internal static async void Read(string prompt, CancellationSignal cancel, Action succeeded, Action failed,
            Action<int, string> error, Action<int, string> help, Action canceledByUser)
        {
            if (Phone.Fingers == null || Phone.Fingers == 0)
            {
                error(Phone.Fingers == null ? 12 : 11, Phone.Fingers == null ? "No fingerprint hardware." : "No fingerprints enrolled.");
                return;
            }
            using var withdraw = new CancellationTokenSource();
            if (cancel != null) cancel.CancelEvent += (s, e) => withdraw.Cancel();
            while (!withdraw.IsCancellationRequested)
            {
                string touch;
                try
                {
                    touch = (await Phone.Ask($"[fingerprint] {prompt}", withdraw.Token)).Trim().ToLowerInvariant();
                }
                catch (OperationCanceledException)
                {
                    error(5, "Fingerprint operation canceled.");
                    return;
                }
                var poor = Array.IndexOf(poorTouches, touch);
                if (touch == "cancel")
                {
                    canceledByUser();
                    return;
                }
                if (poor >= 0)
                {
                    help(poor + 1, helpTexts[poor]);
                }
                else if (int.TryParse(touch, out var finger) && finger >= 1 && finger <= Phone.Fingers)
                {
                    failedInRow = 0;
                    succeeded();
                    return;
                }
                else if (++failedInRow >= 5)
                {
                    // The failure count is shared by every request and cleared only by an enrolled
                    // finger; there is no timed lockout as on Android, so a new request still
                    // reads touches and one more failure locks it out again.
                    error(7, "Too many attempts. Try again later.");
                    return;
                }
                else
                {
                    failed();
                }
            }
        }
    }
}

namespace Android.Hardware.Biometrics
{
    using Android.Hardware.Fingerprints;

    public enum BiometricErrorCode
    {
        Canceled = 5,
        Lockout = 7,
        UserCanceled = 10,
        NoBiometrics = 11,
        HwNotPresent = 12
    }

    public enum BiometricAcquiredStatus
    {
        Good = 0,
        Partial = 1,
        Insufficient = 2,
        ImagerDirty = 3,
        TooSlow = 4,
        TooFast = 5
    }

    /// <summary>The system's biometric dialog; its callbacks come on the main thread.</summary>
    public class BiometricPrompt : Java.Lang.Object
    {
        string title;
        string negativeText;
        EventHandler negativeHandler;
        bool deviceCredentialAllowed;

        BiometricPrompt()
        {
        }

        public void Authenticate(CancellationSignal cancel, AuthenticationCallback callback)
        {
            var buttons = deviceCredentialAllowed ? "use PIN" : negativeText;
            Sensor.Read($"{title} ({buttons})", cancel,
                () => callback.OnAuthenticationSucceeded(new AuthenticationResult()),
                callback.OnAuthenticationFailed,
                (code, text) => callback.OnAuthenticationError((BiometricErrorCode)code, text),
                (code, text) => callback.OnAuthenticationHelp((BiometricAcquiredStatus)code, text),
                () =>
                {
                    if (negativeHandler != null && !deviceCredentialAllowed) negativeHandler(this, EventArgs.Empty);
                    else callback.OnAuthenticationError(BiometricErrorCode.UserCanceled, "Authentication canceled by user.");
                });
        }

        public class Builder : Java.Lang.Object
        {
            readonly BiometricPrompt prompt = new BiometricPrompt();

            public Builder(Android.Content.Context context)
            {
            }

            public Builder SetTitle(string title)
            {
                prompt.title = title;
                return this;
            }

            public Builder SetNegativeButton(string text, EventHandler handler)
            {
                prompt.negativeText = text;
                prompt.negativeHandler = handler;
                return this;
            }

            public Builder SetDeviceCredentialAllowed(bool allowed)
            {
                prompt.deviceCredentialAllowed = allowed;
                return this;
            }

            /// <summary>
            /// Builds without checks and returns the same prompt each time; Android's build()
            /// throws when no title is set, or when no negative button is set while device
            /// credential is not allowed.
            /// </summary>
            public BiometricPrompt Build() => prompt;
        }

        public class AuthenticationResult : Java.Lang.Object
        {
        }

        public abstract class AuthenticationCallback : Java.Lang.Object
        {
            public virtual void OnAuthenticationSucceeded(AuthenticationResult result)
            {
            }

            public virtual void OnAuthenticationFailed()
            {
            }

            public virtual void OnAuthenticationError(BiometricErrorCode errorCode, string errString)
            {
            }

            public virtual void OnAuthenticationHelp(BiometricAcquiredStatus helpCode, string helpString)
            {
            }
        }
    }
}
