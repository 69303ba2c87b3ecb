/*
 * Checks the Android-side services the app registers: the file opener reading packaged assets, the
 * renderer given to entries, the biometric service chosen by API level, and the Task wrapper
 * around animators. Unlike the other test classes in the app collection, the constructor does not
 * restart the app. Only the entry test restarts it, because it uses the screen. Fingerprint
 * touches and sensor events reach a pending authentication through app.Answer, which waits until
 * the device is prompting.
 */
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Android.Animation;
using Android.StandIn;
using SolvoTra.Droid.Configuration;
using SolvoTra.Droid.Controls.Entries;
using SolvoTra.Droid.PlatformServices;
using SolvoTra.Droid.PlatformServices.Standard;
using SolvoTra.Droid.PlatformServices.Utils;
using SolvoTra.Forms.Configuration;
using SolvoTra.Forms.Features.Calculators;
using SolvoTra.Forms.PlatformServices;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xunit;

namespace SolvoTra.Tests
{
    [Collection("app")]
    public class PlatformServicesTests
    {
        readonly AppFixture app;

        public PlatformServicesTests(AppFixture app)
        {
            this.app = app;
        }

        [Fact]
        public void FileOpenerReadsTheSettingsAssetAndReportsAMissingOne()
        {
            var settings = new FileOpener().OpenAppPackageTextFile<AppSettings>("appsettings.json");
            // The packaged address is read, not the test's rewritten one, because this opener
            // reads the app's asset rather than the working directory's appsettings.json.
            Assert.Equal("http://127.0.0.1:5080", settings.ApiUrl);
            Assert.Equal("solvotra-public-key", settings.DefaultPublicKey);

            Assert.Throws<FileNotFoundException>(() => new FileOpener().OpenAppPackageFile("missing.json"));
        }

        [Fact]
        public void EntriesGetTheTextEntryRendererSoTypingReplacesTheText()
        {
            app.Restart();
            app.Do("tap Friction Loss", "type Length (feet) = 250");

            // Collects every Entry under the current page's content with ElementTree and requires
            // each to have a TextEntryRenderer. The view model then holding "250" rather than the
            // default 100 followed by 250 shows that typing replaced the text.
            var entries = ((ContentPage)Launcher.Screen.CurrentPage).Content.LogicalChildren().OfType<Entry>().ToList();
            Assert.All(entries, entry => Assert.IsType<TextEntryRenderer>(Platform.GetRenderer(entry)));
            Assert.Equal("250", app.ViewModel<FrictionCalculatorPageViewModel>().Length);
        }

        /// <summary>
        /// Sets the device's SDK level and enrolled finger count, then resolves IBiometric from a
        /// newly configured container, so the chosen implementation reflects those settings.
        /// </summary>
        static IBiometric Biometric(int sdk, int? fingers)
        {
            Phone.SdkInt = sdk;
            Phone.Fingers = fingers;
            return SimpleInjectorConfiguration.Configure().GetInstance<IBiometric>();
        }

        [Fact]
        public async Task BelowApi28TheFingerprintServiceAuthenticatesAndShowsTheAppsHelpText()
        {
            var biometric = Biometric(27, 1);
            Assert.IsType<LegacyFingerprintService>(biometric);
            Assert.Equal(AuthenticationType.Fingerprint, await biometric.GetAuthenticationTypeAsync());

            var config = new AuthenticationRequestConfiguration("Sign in");
            config.HelpTexts.Partial = "Press your whole finger";
            var mark = app.Mark;
            var result = biometric.AuthenticateAsync(config);
            // "partial" shows the configured help text, "dirty" shows the service's own message,
            // and touch "1" completes the authentication.
            app.Answer("partial");
            app.Answer("dirty");
            app.Answer("1");

            Assert.Equal(FingerprintAuthenticationResultStatus.Succeeded, (await result).Status);
            Assert.Contains("[toast] Press your whole finger", app.ShownSince(mark));
            Assert.Contains("[toast] The sensor is dirty.", app.ShownSince(mark));

            // Zero fingers reports NoFingerprint and a null count reports NoSensor. Authenticating
            // with none enrolled returns NotAvailable without waiting for a touch.
            Assert.Equal(FingerprintAvailability.NoFingerprint, await Biometric(27, 0).GetAvailabilityAsync());
            Assert.Equal(FingerprintAvailability.NoSensor, await Biometric(27, null).GetAvailabilityAsync());
            Assert.Equal(FingerprintAuthenticationResultStatus.NotAvailable, (await Biometric(27, 0).AuthenticateAsync("Sign in")).Status);
        }

        [Fact]
        public async Task FromApi28TheBiometricPromptMapsFailureFallbackCancelAndLockOut()
        {
            var biometric = Biometric(30, 1);
            Assert.IsType<BiometricService>(biometric);

            // The request starts before any answer is given, because each answer waits for the
            // prompt to be showing.
            async Task<FingerprintAuthenticationResultStatus> Touch(AuthenticationRequestConfiguration config, params string[] touches)
            {
                var result = biometric.AuthenticateAsync(config);
                foreach (var touch in touches) app.Answer(touch);
                return (await result).Status;
            }

            var plain = new AuthenticationRequestConfiguration("Sign in");
            Assert.Equal(FingerprintAuthenticationResultStatus.Failed, await Touch(plain, "2"));
            // A plain cancel maps to Canceled, but with a FallbackTitle set the same cancel maps
            // to FallbackRequested.
            Assert.Equal(FingerprintAuthenticationResultStatus.Canceled, await Touch(plain, "cancel"));
            Assert.Equal(FingerprintAuthenticationResultStatus.FallbackRequested, await Touch(new AuthenticationRequestConfiguration("Sign in") { FallbackTitle = "Use password" }, "cancel"));
            // Failed touches across separate requests are counted: after three, a fourth request
            // reports TooManyAttempts. The next request with touch "1" still succeeds.
            for (var i = 0; i < 3; i++) await Touch(plain, "3");
            Assert.Equal(FingerprintAuthenticationResultStatus.TooManyAttempts, await Touch(plain, "4"));
            Assert.Equal(FingerprintAuthenticationResultStatus.Succeeded, await Touch(plain, "1"));
        }

        [Fact]
        public async Task StartAsyncCompletesWhenTheAnimationEndsAndIsCancelledWithIt()
        {
            // A short animation lets the task complete normally.
            await new Animator { Duration = 10 }.StartAsync();

            var animator = new Animator { Duration = 10000 };
            var running = animator.StartAsync();
            // Cancel runs on the device's thread, and the pending task then ends as cancelled.
            Phone.Run(animator.Cancel);
            await Assert.ThrowsAnyAsync<TaskCanceledException>(() => running);
        }
    }

    static class ElementTree
    {
        /// <summary>
        /// Lists the descendants in pre-order: each logical child comes before its own descendants,
        /// and the starting element is not included.
        /// </summary>
        public static System.Collections.Generic.IEnumerable<Element> LogicalChildren(this Element element) =>
            ((IElementController)element).LogicalChildren.SelectMany(child => new[] { child }.Concat(child.LogicalChildren()));
    }
}
