// Stand-in for Xamarin.Essentials on Android, built on the stand-in Android as the real one is on
// Android: what would open another app is shown on the device screen instead.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Android.Content;
using Android.StandIn;

namespace Xamarin.Essentials
{
    public class FeatureNotSupportedException : NotSupportedException
    {
        public FeatureNotSupportedException(string message) : base(message)
        {
        }
    }

    static class Feature
    {
        public static void Require(string feature)
        {
            if (Phone.MissingFeatures.Contains(feature))
            {
                throw new FeatureNotSupportedException($"This device does not support {feature}.");
            }
        }
    }

    public static class Preferences
    {
        static ISharedPreferences Shared => Android.App.Application.Context.GetSharedPreferences(
            Android.App.Application.Context.PackageName + ".xamarinessentials", FileCreationMode.Private);

        public static bool Get(string key, bool defaultValue) => Shared.GetBoolean(key, defaultValue);

        public static void Set(string key, bool value) => Shared.Edit().PutBoolean(key, value).Apply();

        /// <summary>
        /// In Xamarin.Essentials these string overloads are public, but here they are internal.
        /// </summary>
        internal static string Get(string key, string defaultValue) => Shared.GetString(key, defaultValue);

        internal static void Set(string key, string value) => Shared.Edit().PutString(key, value).Apply();
    }

    public readonly struct DisplayInfo
    {
        public DisplayInfo(double width, double height, double density)
        {
            Width = width;
            Height = height;
            Density = density;
        }

        public double Width { get; }
        public double Height { get; }
        public double Density { get; }
    }

    public static class DeviceDisplay
    {
        public static DisplayInfo MainDisplayInfo
        {
            get
            {
                var metrics = Android.App.Application.Context.Resources.DisplayMetrics;
                return new DisplayInfo(metrics.WidthPixels, metrics.HeightPixels, metrics.Density);
            }
        }
    }

    public readonly struct DevicePlatform : IEquatable<DevicePlatform>
    {
        readonly string name;

        DevicePlatform(string name)
        {
            this.name = name;
        }

        public static DevicePlatform Android { get; } = new DevicePlatform("Android");

        public bool Equals(DevicePlatform other) => name == other.name;

        public override bool Equals(object obj) => obj is DevicePlatform other && Equals(other);

        public override int GetHashCode() => name?.GetHashCode() ?? 0;

        public override string ToString() => name;

        public static bool operator ==(DevicePlatform left, DevicePlatform right) => left.Equals(right);

        public static bool operator !=(DevicePlatform left, DevicePlatform right) => !left.Equals(right);
    }

    public static class DeviceInfo
    {
        public static DevicePlatform Platform => DevicePlatform.Android;
    }

    /// <summary>The app's version from its package; the builds seen so far are kept in Preferences.</summary>
    public static class VersionTracking
    {
        const string buildsKey = "VersionTracking.Builds";
        static readonly Lazy<bool> firstLaunchForCurrentBuild = new Lazy<bool>(() =>
        {
            var builds = Preferences.Get(buildsKey, "").Split('|', StringSplitOptions.RemoveEmptyEntries).ToList();
            if (builds.Contains(CurrentBuild)) return false;
            builds.Add(CurrentBuild);
            Preferences.Set(buildsKey, string.Join("|", builds));
            return true;
        });

        static Android.Content.PM.PackageInfo Package =>
            Android.App.Application.Context.PackageManager.GetPackageInfo(Android.App.Application.Context.PackageName, 0);

        public static string CurrentVersion => Package.VersionName;

        public static string CurrentBuild => Package.LongVersionCode.ToString(CultureInfo.InvariantCulture);

        public static bool IsFirstLaunchForCurrentBuild => firstLaunchForCurrentBuild.Value;
    }

    public enum NetworkAccess
    {
        Unknown = 0,
        None = 1,
        Local = 2,
        ConstrainedInternet = 3,
        Internet = 4
    }

    public class ConnectivityChangedEventArgs : EventArgs
    {
        public ConnectivityChangedEventArgs(NetworkAccess access)
        {
            NetworkAccess = access;
        }

        public NetworkAccess NetworkAccess { get; }
    }

    /// <summary>Internet unless the device is in airplane mode.</summary>
    public static class Connectivity
    {
        static Connectivity()
        {
            Phone.AirplaneModeChanged += (s, e) => ConnectivityChanged?.Invoke(null, new ConnectivityChangedEventArgs(NetworkAccess));
        }

        public static event EventHandler<ConnectivityChangedEventArgs> ConnectivityChanged;

        public static NetworkAccess NetworkAccess => Phone.AirplaneMode ? NetworkAccess.None : NetworkAccess.Internet;
    }

    public static class PhoneDialer
    {
        public static void Open(string number)
        {
            // Xamarin.Essentials also throws ArgumentNullException for a null or blank number, but
            // this one checks only the feature.
            Feature.Require("phone");
            Phone.Show($"[dialer] {number}");
        }
    }

    public class EmailMessage
    {
        public List<string> To { get; set; } = new List<string>();
    }

    public static class Email
    {
        public static Task ComposeAsync(EmailMessage message)
        {
            Feature.Require("email");
            Phone.Show($"[email] {string.Join(", ", message.To)}");
            return Task.CompletedTask;
        }
    }

    public class Location
    {
        public Location(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        public double Latitude { get; set; }
        public double Longitude { get; set; }
    }

    public class MapLaunchOptions
    {
        public string Name { get; set; }
    }

    public static class Map
    {
        public static Task OpenAsync(Location location, MapLaunchOptions options)
        {
            // Xamarin.Essentials throws ArgumentNullException for a null location or null options,
            // but this one accepts null options and leaves the name empty.
            Feature.Require("maps");
            Phone.Show(string.Create(CultureInfo.InvariantCulture, $"[maps] {location.Latitude},{location.Longitude} {options?.Name}"));
            return Task.CompletedTask;
        }
    }

    public static class Browser
    {
        public static Task OpenAsync(string uri)
        {
            Phone.Show($"[browser] {uri}");
            return Task.CompletedTask;
        }
    }

    /// <summary>No other apps are installed: only web addresses open, in the browser.</summary>
    public static class Launcher
    {
        public static async Task<bool> TryOpenAsync(string uri)
        {
            var scheme = new Uri(uri).Scheme;
            if (scheme != Uri.UriSchemeHttp && scheme != Uri.UriSchemeHttps) return false;
            await Browser.OpenAsync(uri);
            return true;
        }
    }

    public abstract class ShareRequestBase
    {
        public string Title { get; set; }
    }

    public class ShareTextRequest : ShareRequestBase
    {
        public string Subject { get; set; }
        public string Text { get; set; }
    }

    public static class Share
    {
        public static Task RequestAsync(ShareTextRequest request)
        {
            // Title and Subject are ignored here, whereas Xamarin.Essentials passes them to
            // Android's share chooser.
            Phone.Show($"[share] {request.Text}");
            return Task.CompletedTask;
        }
    }
}
