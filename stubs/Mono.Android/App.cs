// Stand-in for Android.App, Android.Content and the other Android namespaces the app uses, on the
// stand-in device (Android.StandIn.Phone).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Xml.Linq;
using Android.Content.PM;
using Android.Content.Res;
using Android.StandIn;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Theme { get; set; }
        public bool MainLauncher { get; set; }
        public ConfigChanges ConfigurationChanges { get; set; }
        public ScreenOrientation ScreenOrientation { get; set; }
        public bool Exported { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class MetaDataAttribute : Attribute
    {
        public MetaDataAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; }
        public string Resource { get; set; }
    }

    public static class Application
    {
        public static Android.Content.Context Context { get; } = new Android.Content.Context();
    }

    public class Activity : Android.Content.Context
    {
        public Android.Content.Intent Intent { get; set; } = new Android.Content.Intent();

        public int ThemeResId { get; private set; }

        public bool IsFinishing { get; private set; }

        public virtual void SetTheme(int resId)
        {
            ThemeResId = resId;
        }

        protected virtual void OnCreate(Android.OS.Bundle savedInstanceState)
        {
        }

        protected virtual void OnStart()
        {
        }

        protected virtual void OnResume()
        {
        }

        protected virtual void OnStop()
        {
        }

        // The system's side of the lifecycle, as Android's activity thread drives it.
        public void PerformCreate(Android.OS.Bundle savedInstanceState) => OnCreate(savedInstanceState);

        public void PerformStart() => OnStart();

        public void PerformResume() => OnResume();

        public void PerformStop() => OnStop();

        public virtual void OnBackPressed()
        {
            Finish();
        }

        public virtual void Finish()
        {
            // Only marks the activity as finishing; on Android, finishing also leads to onPause,
            // onStop and onDestroy, and none of them run from here.
            IsFinishing = true;
        }
    }
}

namespace Android.Content
{
    public enum FileCreationMode
    {
        Private = 0
    }

    public class Context : Java.Lang.Object
    {
        public const string FingerprintService = "fingerprint";

        public Java.IO.File CacheDir => new Java.IO.File(Path.Combine(Phone.DataDir, "cache"));

        public Java.IO.File FilesDir => new Java.IO.File(Path.Combine(Phone.DataDir, "files"));

        /// <summary>The app's assets: the Assets folder beside the app.</summary>
        public AssetManager Assets { get; } = new AssetManager();

        public Resources Resources { get; } = new Resources();

        public string PackageName => PackageManager.Manifest.Attribute("package")?.Value;

        public PackageManager PackageManager { get; } = new PackageManager();

        public ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode)
        {
            // The preferences are kept as a JSON file, where Android keeps an XML file in
            // shared_prefs; the mode argument is ignored.
            return new SharedPreferences(Path.Combine(Phone.DataDir, "shared_prefs", name + ".json"));
        }

        public Java.Lang.Object GetSystemService(string name)
        {
            // Only the fingerprint service is known here; any other name gives null, where Android
            // returns the matching system service.
            return name == FingerprintService ? new Android.Hardware.Fingerprints.FingerprintManager() : null;
        }
    }

    public class Intent : Java.Lang.Object
    {
        public Android.Net.Uri Data { get; set; }
    }

    public interface ISharedPreferences
    {
        string GetString(string key, string defValue);
        bool GetBoolean(string key, bool defValue);
        ISharedPreferencesEditor Edit();
    }

    public interface ISharedPreferencesEditor
    {
        ISharedPreferencesEditor PutString(string key, string value);
        ISharedPreferencesEditor PutBoolean(string key, bool value);
        ISharedPreferencesEditor Remove(string key);
        void Apply();
    }

    /// <summary>Preferences kept as a JSON object in a file of the device's data folder.</summary>
    class SharedPreferences : ISharedPreferences, ISharedPreferencesEditor
    {
        static readonly object fileLock = new object();
        readonly string path;
        readonly Dictionary<string, JsonElement> edits = new Dictionary<string, JsonElement>();
        readonly HashSet<string> removals = new HashSet<string>();

        public SharedPreferences(string path)
        {
            this.path = path;
        }

        Dictionary<string, JsonElement> Read()
        {
            lock (fileLock)
            {
                return File.Exists(path)
                    ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(path))
                    : new Dictionary<string, JsonElement>();
            }
        }

        /// <summary>
        /// Each read loads the file again, and a value of another type gives defValue, where
        /// Android's getString throws ClassCastException.
        /// </summary>
        public string GetString(string key, string defValue) =>
            Read().TryGetValue(key, out var value) && value.ValueKind == JsonValueKind.String ? value.GetString() : defValue;

        public bool GetBoolean(string key, bool defValue) =>
            Read().TryGetValue(key, out var value) && (value.ValueKind == JsonValueKind.True || value.ValueKind == JsonValueKind.False) ? value.GetBoolean() : defValue;

        public ISharedPreferencesEditor Edit() => new SharedPreferences(path);

        public ISharedPreferencesEditor PutString(string key, string value) => Put(key, value);

        public ISharedPreferencesEditor PutBoolean(string key, bool value) => Put(key, value);

        ISharedPreferencesEditor Put(string key, object value)
        {
            edits[key] = JsonSerializer.SerializeToElement(value);
            removals.Remove(key);
            return this;
        }

        public ISharedPreferencesEditor Remove(string key)
        {
            removals.Add(key);
            edits.Remove(key);
            return this;
        }

        public void Apply()
        {
            // Writes the file at once, while Android's apply commits to memory and writes to disk
            // in the background.
            lock (fileLock)
            {
                var values = Read();
                foreach (var key in removals) values.Remove(key);
                foreach (var edit in edits) values[edit.Key] = edit.Value;
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                File.WriteAllText(path, JsonSerializer.Serialize(values));
            }
        }
    }
}

namespace Android.Content.Res
{
    public class AssetManager : Java.Lang.Object
    {
        public Stream Open(string fileName)
        {
            var path = Path.Combine(AppContext.BaseDirectory, "Assets", fileName);
            if (!File.Exists(path))
            {
                throw new Java.IO.FileNotFoundException(fileName);
            }
            return File.OpenRead(path);
        }
    }

    public class Resources : Java.Lang.Object
    {
        public Android.Util.DisplayMetrics DisplayMetrics { get; } = new Android.Util.DisplayMetrics();
    }
}

namespace Android.Content.PM
{
    [Flags]
    public enum ConfigChanges
    {
        Orientation = 128,
        ScreenSize = 1024
    }

    public enum ScreenOrientation
    {
        Portrait = 1
    }

    public class PackageInfo : Java.Lang.Object
    {
        public string VersionName { get; set; }
        public long LongVersionCode { get; set; }
    }

    /// <summary>Reads the app's package facts from the AndroidManifest.xml beside the app.</summary>
    public class PackageManager : Java.Lang.Object
    {
        static readonly XNamespace android = "http://schemas.android.com/apk/res/android";

        internal static XElement Manifest => XDocument.Load(Path.Combine(AppContext.BaseDirectory, "AndroidManifest.xml")).Root;

        public PackageInfo GetPackageInfo(string packageName, int flags)
        {
            // packageName and flags are ignored, so any name gives this app's manifest facts,
            // where Android throws NameNotFoundException for a package that is not installed.
            var manifest = Manifest;
            return new PackageInfo
            {
                VersionName = manifest.Attribute(android + "versionName")?.Value,
                LongVersionCode = long.Parse(manifest.Attribute(android + "versionCode")?.Value ?? "0")
            };
        }
    }
}

namespace Android.Net
{
    public class Uri : Java.Lang.Object
    {
        readonly System.Uri uri;

        Uri(System.Uri uri)
        {
            this.uri = uri;
        }

        /// <summary>
        /// Needs an absolute URI and throws UriFormatException otherwise, while Android's Uri.parse
        /// accepts any string without throwing.
        /// </summary>
        public static Uri Parse(string uriString) => new Uri(new System.Uri(uriString, UriKind.Absolute));

        public string LastPathSegment => uri.AbsolutePath.Split('/', StringSplitOptions.RemoveEmptyEntries).LastOrDefault();

        public override string ToString() => uri.ToString();
    }
}

namespace Android.OS
{
    public class Bundle : Java.Lang.Object
    {
    }

    public enum BuildVersionCodes
    {
        P = 28,
        R = 30
    }

    public static class Build
    {
        public static class VERSION
        {
            public static BuildVersionCodes SdkInt => (BuildVersionCodes)Phone.SdkInt;
        }
    }

    public class CancellationSignal : Java.Lang.Object
    {
        public event EventHandler CancelEvent;

        public bool IsCanceled { get; private set; }

        public void Cancel()
        {
            if (IsCanceled) return;
            IsCanceled = true;
            CancelEvent?.Invoke(this, EventArgs.Empty);
        }
    }
}

namespace Android.Preferences
{
    public static class PreferenceManager
    {
        public static Android.Content.ISharedPreferences GetDefaultSharedPreferences(Android.Content.Context context)
        {
            return context.GetSharedPreferences(context.PackageName + "_preferences", Android.Content.FileCreationMode.Private);
        }
    }
}

namespace Android.Util
{
    public class DisplayMetrics : Java.Lang.Object
    {
        /// <summary>
        /// These metrics are fixed here, where Android reports the real display's size and density.
        /// </summary>
        public int WidthPixels => 1080;
        public int HeightPixels => 2340;
        public float Density => 2.75f;
    }
}

namespace Android.Runtime
{
    public static class ResourceIdManager
    {
        public static void UpdateIdValues()
        {
        }
    }
}

namespace Android.OS
{
    public class Handler : Java.Lang.Object
    {
    }
}
