// Stand-in for the App Center SDK: once started with a key, each event or error of a started
// service is appended as one line to appcenter.log in the app's files folder on the device.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace Microsoft.AppCenter
{
    public static class AppCenter
    {
        static readonly HashSet<Type> started = new HashSet<Type>();

        public static string LogPath => Path.Combine(Android.App.Application.Context.FilesDir.AbsolutePath, "appcenter.log");

        public static void Start(string appSecret, params Type[] services)
        {
            if (string.IsNullOrWhiteSpace(appSecret)) return;
            lock (started) started.UnionWith(services);
        }

        internal static void Log(Type service, string what, IDictionary<string, string> properties)
        {
            lock (started)
            {
                if (!started.Contains(service)) return;
                File.AppendAllText(LogPath, $"{service.Name}\t{what}\t{JsonSerializer.Serialize(properties)}{Environment.NewLine}");
            }
        }
    }
}

namespace Microsoft.AppCenter.Analytics
{
    public class Analytics
    {
        public static void TrackEvent(string name, IDictionary<string, string> properties = null) =>
            AppCenter.Log(typeof(Analytics), name, properties);
    }
}

namespace Microsoft.AppCenter.Crashes
{
    public class Crashes
    {
        public static void TrackError(Exception exception, IDictionary<string, string> properties = null) =>
            AppCenter.Log(typeof(Crashes), $"{exception.GetType().FullName}: {exception.Message}", properties);
    }
}
