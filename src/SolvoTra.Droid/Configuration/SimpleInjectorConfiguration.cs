/*
 * Builds the dependency-injection container that MainActivity hands to the shared Forms App. It
 * binds the Android implementations of storage, file opening and biometrics, and picks the
 * biometric one once, from the OS version running at start-up.
 */
using SimpleInjector;
using Android.OS;
using SolvoTra.Droid.PlatformServices;
using SolvoTra.Droid.PlatformServices.Contract;
using SolvoTra.Droid.PlatformServices.Standard;
using SolvoTra.Forms.PlatformServices;

namespace SolvoTra.Droid.Configuration
{
    public static class SimpleInjectorConfiguration
    {
        public static Container Configure()
        {
            // With overriding on, a later registration for the same service type replaces an
            // earlier one instead of making SimpleInjector throw.
            var container = new Container
            {
                Options =
                {
                    AllowOverridingRegistrations = true
                }
            };

            container.RegisterSingleton<IKeyValueStorageService, KeyValueStorageService>();
            // Register with no lifestyle is transient in SimpleInjector, so each resolve builds a
            // new FileOpener, unlike the singletons around it.
            container.Register<IFileOpener, FileOpener>();
           
            // Android 9 (P, API 28) and newer get BiometricService; older devices get the
            // fingerprint-based service.
            if (Build.VERSION.SdkInt < BuildVersionCodes.P) {
                container.RegisterSingleton<IBiometric, LegacyFingerprintService>();
            }
            else {
                container.RegisterSingleton<IBiometric, BiometricService>();
            }

            container.RegisterInstance(new NativeAssembly(typeof(SimpleInjectorConfiguration).Assembly));
            return container;
        }
    }
}
