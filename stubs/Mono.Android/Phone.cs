// Stand-in for the Android device: its data folder, its settings, its screen and input, and the
// app's main thread. Android's own types in this project are built on it.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Android.StandIn
{
    public static class Phone
    {
        static readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();
        static readonly List<TaskCompletionSource<string>> questions = new List<TaskCompletionSource<string>>();
        static Thread mainThread;
        static int running;
        static int operations;
        static DateTime lastWork = DateTime.UtcNow;
        static bool airplaneMode;

        /// <summary>The app data folder: SOLVOTRA_DEVICE_DIR, else a folder under the home directory.</summary>
        public static string DataDir { get; set; } = Environment.GetEnvironmentVariable("SOLVOTRA_DEVICE_DIR")
            ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".solvotra-device");

        /// <summary>The Android API level (SOLVOTRA_SDK_INT, default 30).</summary>
        public static int SdkInt { get; set; } = int.TryParse(Environment.GetEnvironmentVariable("SOLVOTRA_SDK_INT"), out var sdk) ? sdk : 30;

        /// <summary>Enrolled fingers (SOLVOTRA_FINGERS, default 1); "none" means the device has no sensor.</summary>
        public static int? Fingers { get; set; } = Environment.GetEnvironmentVariable("SOLVOTRA_FINGERS") is string f
            ? (int.TryParse(f, out var n) ? n : (int?)null) : 1;

        /// <summary>Features the device lacks, e.g. "phone,email" (SOLVOTRA_MISSING_FEATURES).</summary>
        public static ISet<string> MissingFeatures { get; } = new HashSet<string>(
            (Environment.GetEnvironmentVariable("SOLVOTRA_MISSING_FEATURES") ?? "").Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries));

        public static event EventHandler AirplaneModeChanged;

        public static bool AirplaneMode
        {
            get => airplaneMode;
            set
            {
                if (airplaneMode == value) return;
                airplaneMode = value;
                AirplaneModeChanged?.Invoke(null, EventArgs.Empty);
            }
        }

        /// <summary>Everything the device showed, in order.</summary>
        public static List<string> Shown { get; } = new List<string>();

        public static void Show(string line)
        {
            lock (Shown) Shown.Add(line);
            Console.WriteLine(line);
        }

        /// <summary>Shows a question; the next line of input answers it, unless it is withdrawn first.</summary>
        public static Task<string> Ask(string line, CancellationToken withdraw = default)
        {
            var answer = new TaskCompletionSource<string>(TaskCreationOptions.RunContinuationsAsynchronously);
            lock (questions) questions.Add(answer);
            withdraw.Register(() =>
            {
                lock (questions) questions.Remove(answer);
                answer.TrySetCanceled();
            });
            Show(line);
            return answer.Task;
        }

        /// <summary>Gives a line of input to the oldest open question; false when none is open.</summary>
        public static bool Answer(string line)
        {
            TaskCompletionSource<string> answer;
            lock (questions)
            {
                if (questions.Count == 0) return false;
                answer = questions[0];
                questions.RemoveAt(0);
            }
            answer.SetResult(line);
            return true;
        }

        public static bool IsMainThread => Thread.CurrentThread == mainThread;

        /// <summary>Starts the main thread (once); its awaits come back to it.</summary>
        public static void StartMainThread()
        {
            if (mainThread != null) return;
            mainThread = new Thread(() =>
            {
                SynchronizationContext.SetSynchronizationContext(new MainThreadContext());
                foreach (var work in queue.GetConsumingEnumerable())
                {
                    Interlocked.Increment(ref running);
                    try { work(); }
                    catch (Exception e) { Console.Error.WriteLine(e); }
                    finally { lastWork = DateTime.UtcNow; Interlocked.Decrement(ref running); }
                }
            }) { IsBackground = true, Name = "main" };
            mainThread.Start();
        }

        public static void Post(Action work)
        {
            StartMainThread();
            queue.Add(work);
        }

        /// <summary>Runs the work on the main thread and returns once the main thread is idle.</summary>
        public static void Run(Action work)
        {
            Exception error = null;
            Post(() => { try { work(); } catch (Exception e) { error = e; } });
            WaitIdle();
            if (error != null) throw new AggregateException(error);
        }

        /// <summary>
        /// Idle: nothing queued or running, and either no async operation is open or nothing ran for
        /// a while (an operation may wait on the user, e.g. an open popup).
        /// </summary>
        public static void WaitIdle(int timeoutMs = 20000)
        {
            var end = DateTime.UtcNow.AddMilliseconds(timeoutMs);
            while (DateTime.UtcNow < end)
            {
                Thread.Sleep(20);
                if (queue.Count > 0 || running > 0) continue;
                var quiet = DateTime.UtcNow - lastWork;
                if ((operations == 0 && quiet.TotalMilliseconds > 60) || quiet.TotalMilliseconds > 600) return;
            }
        }

        class MainThreadContext : SynchronizationContext
        {
            public override void Post(SendOrPostCallback d, object state) => Phone.Post(() => d(state));

            public override void OperationStarted() => Interlocked.Increment(ref operations);

            public override void OperationCompleted() => Interlocked.Decrement(ref operations);

            public override SynchronizationContext CreateCopy() => this;
        }
    }
}
