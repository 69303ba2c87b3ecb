using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using Android.StandIn;
using Launcher;
using Microsoft.AppCenter;
using Rg.Plugins.Popup.Services;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SolvoTra.Tests
{
    [CollectionDefinition("app")]
    public class AppCollection : ICollectionFixture<AppFixture>
    {
    }

    /// <summary>
    /// The app started as the launcher starts it, on a stand-in device with a temp data folder,
    /// talking to the API stand-in on a free loopback port (set by appsettings.json in the
    /// working directory, the ContentLoader's first source).
    /// </summary>
    public sealed class AppFixture : IDisposable
    {
        readonly Process api;
        readonly List<string> apiOutput = new List<string>();

        public AppFixture()
        {
            Phone.DataDir = Path.Combine(Path.GetTempPath(), "solvotra-tests-" + Guid.NewGuid().ToString("N"));
            ApiUrl = FreeLoopbackUrl();

            var root = new DirectoryInfo(AppContext.BaseDirectory);
            while (!File.Exists(Path.Combine(root.FullName, "SolvoTra.sln"))) root = root.Parent;
            var configuration = typeof(AppFixture).Assembly.GetCustomAttribute<AssemblyConfigurationAttribute>().Configuration;
            var apiDirectory = Path.Combine(root.FullName, "stubs", "SolvoTra.Api", "bin", configuration, "net10.0");
            api = Process.Start(new ProcessStartInfo("dotnet", $"SolvoTra.Api.dll --urls {ApiUrl}")
            {
                WorkingDirectory = apiDirectory,
                RedirectStandardOutput = true
            });
            api.OutputDataReceived += (s, e) =>
            {
                if (e.Data != null) lock (apiOutput) apiOutput.Add(e.Data);
            };
            api.BeginOutputReadLine();
            WaitFor(() => ApiOutput.Any(l => l.Contains("Now listening on")));

            UseSettings(ApiUrl);
            Restart();
        }

        public string ApiUrl { get; }

        /// <summary>An address on this machine where nothing listens.</summary>
        public static string FreeLoopbackUrl()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return $"http://127.0.0.1:{port}";
        }

        public Screen Screen { get; private set; }

        public Android.App.Activity Activity { get; private set; }

        public List<string> ApiOutput
        {
            get { lock (apiOutput) return apiOutput.ToList(); }
        }

        public int Mark => Phone.Shown.Count;

        public string[] AnalyticsLog => File.Exists(AppCenter.LogPath) ? File.ReadAllLines(AppCenter.LogPath) : new string[0];

        /// <summary>Writes the working directory's appsettings.json: the app's asset with another API address.</summary>
        public void UseSettings(string apiUrl)
        {
            var asset = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Assets", "appsettings.json"));
            File.WriteAllText("appsettings.json", asset.Replace("http://127.0.0.1:5080", apiUrl));
        }

        /// <summary>Closes what the last test left open and starts the app again from MainActivity.</summary>
        public void Restart(string dataUri = null)
        {
            while (Phone.Answer("cancel"))
            {
            }
            Phone.Run(() =>
            {
                while (PopupNavigation.Instance.PopupStack.Count > 0) PopupNavigation.Instance.PopAsync();
            });
            Screen = new Screen();
            Activity = Screen.Launch(dataUri);
        }

        public void Do(params string[] commands)
        {
            foreach (var command in commands) Screen.Do(command);
        }

        /// <summary>Answers the device's open prompt, confirm or sensor once it is shown.</summary>
        public void Answer(string line)
        {
            WaitFor(() => Phone.Answer(line));
            Phone.WaitIdle();
        }

        public T ViewModel<T>() => (T)Screen.CurrentPage.BindingContext;

        public List<string> ShownSince(int mark)
        {
            lock (Phone.Shown) return Phone.Shown.Skip(mark).ToList();
        }

        /// <summary>Waits until the device shows a line starting with the text, and returns it.</summary>
        public string Expect(int mark, string start)
        {
            WaitFor(() => ShownSince(mark).Any(l => l.StartsWith(start)));
            return ShownSince(mark).First(l => l.StartsWith(start));
        }

        public static void WaitFor(Func<bool> condition, int timeoutMs = 30000)
        {
            var watch = Stopwatch.StartNew();
            while (!condition())
            {
                if (watch.ElapsedMilliseconds > timeoutMs) throw new TimeoutException("The condition was not met in time.");
                Thread.Sleep(20);
            }
        }

        public void Dispose()
        {
            api.Kill(true);
            File.Delete("appsettings.json");
            Directory.Delete(Phone.DataDir, true);
        }
    }
}
