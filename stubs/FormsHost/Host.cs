// Stand-in for the phone's Xamarin.Forms platform, which NuGet does not serve here (no GTK, Android
// or iOS backend). Nothing is drawn and no renderer is rebuilt: it runs Forms headless on one UI
// thread and gives Forms the platform services it asks for. Screen.cs does for shown pages what a
// platform does (Appearing, alerts, web view loads, list cells).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace FormsHost
{
    public static partial class Host
    {
        static UiThread ui;
        static int timers;
        static readonly List<Exception> errors = new List<Exception>();
        static readonly List<Uri> openedUris = new List<Uri>();

        /// <summary>Starts the UI thread and sets up Forms, as Forms.Init does on a phone.</summary>
        public static void Start(double width, double height, string storageFolder)
        {
            if (ui != null)
                return;
            ui = new UiThread();
            Directory.CreateDirectory(storageFolder);
            Run(() =>
            {
                Device.PlatformServices = new PlatformServices(storageFolder);
                Device.Info = new ScreenInfo(new Size(width, height));
                DependencyService.Register<ISystemResourcesProvider, SystemResources>();
                MessagingCenter.Subscribe<Page, AlertArguments>(ui, Page.AlertSignalName, OnAlert);
            });
        }

        /// <summary>Runs the action on the UI thread and waits for it.</summary>
        public static void Run(Action action) => ui.Send(_ => action(), null);

        public static T Run<T>(Func<T> func)
        {
            T result = default;
            Run(() => { result = func(); });
            return result;
        }

        /// <summary>
        /// Waits until the UI thread has nothing left to do: no queued work, no async void handler
        /// still running, no timer, animation or web view load pending.
        /// </summary>
        public static bool WaitIdle(TimeSpan timeout)
        {
            var end = DateTime.UtcNow + timeout;
            int quiet = 0;
            while (DateTime.UtcNow < end)
            {
                quiet = ui.IsIdle && timers == 0 && loads == 0 && HostTicker.Running == 0 ? quiet + 1 : 0;
                if (quiet == 3)
                    return true;
                Thread.Sleep(15);
            }
            return false;
        }

        /// <summary>Exceptions that reached the UI thread unhandled (a phone would have crashed).</summary>
        public static List<Exception> Errors { get { lock (errors) return new List<Exception>(errors); } }

        /// <summary>Uris handed to the system browser by Device.OpenUri.</summary>
        public static List<Uri> OpenedUris { get { lock (openedUris) return new List<Uri>(openedUris); } }

        static void Report(Exception e)
        {
            lock (errors)
                errors.Add(e);
            Console.WriteLine("unhandled exception on the UI thread: " + e);
        }

        static void Print(string line) => Console.WriteLine("[host] " + line);

        static void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            Interlocked.Increment(ref timers);
            Timer timer = null;
            timer = new Timer(_ => ui.Post(__ =>
            {
                bool again = false;
                try { again = callback(); }
                finally
                {
                    if (again)
                        timer.Change(interval, Timeout.InfiniteTimeSpan);
                    else
                    {
                        timer.Dispose();
                        Interlocked.Decrement(ref timers);
                    }
                }
            }, null));
            timer.Change(interval, Timeout.InfiniteTimeSpan);
        }

        /// <summary>The one UI thread: a queue of work with a SynchronizationContext, so awaits come back to it.</summary>
        sealed class UiThread : SynchronizationContext
        {
            readonly BlockingCollection<(SendOrPostCallback, object)> queue = new BlockingCollection<(SendOrPostCallback, object)>();
            readonly Thread thread;
            int operations, busy;

            public UiThread()
            {
                thread = new Thread(Loop) { IsBackground = true, Name = "UI" };
                thread.Start();
            }

            public bool IsCurrent => Thread.CurrentThread == thread;

            public bool IsIdle => queue.Count == 0 && Volatile.Read(ref busy) == 0 && Volatile.Read(ref operations) == 0;

            public override void Post(SendOrPostCallback d, object state) => queue.Add((d, state));

            public override void Send(SendOrPostCallback d, object state)
            {
                if (IsCurrent)
                {
                    d(state);
                    return;
                }
                Exception error = null;
                using (var done = new ManualResetEventSlim())
                {
                    Post(s =>
                    {
                        try { d(s); }
                        catch (Exception e) { error = e; }
                        finally { done.Set(); }
                    }, state);
                    done.Wait();
                }
                if (error != null)
                    ExceptionDispatchInfo.Capture(error).Throw();
            }

            // Async void methods (the app's event handlers and OnAppearing) count themselves here.
            public override void OperationStarted() => Interlocked.Increment(ref operations);

            public override void OperationCompleted() => Interlocked.Decrement(ref operations);

            public override SynchronizationContext CreateCopy() => this;

            void Loop()
            {
                SetSynchronizationContext(this);
                foreach (var (d, state) in queue.GetConsumingEnumerable())
                {
                    Interlocked.Exchange(ref busy, 1);
                    try
                    {
                        d(state);
                        Refresh();
                    }
                    catch (Exception e)
                    {
                        Report(e);
                    }
                    finally
                    {
                        Interlocked.Exchange(ref busy, 0);
                    }
                }
            }
        }

        sealed class PlatformServices : IPlatformServices
        {
            readonly string storageFolder;

            public PlatformServices(string storageFolder)
            {
                this.storageFolder = storageFolder;
            }

            public bool IsInvokeRequired => !ui.IsCurrent;

            public string RuntimePlatform => Device.GTK;

            public OSAppTheme RequestedTheme => OSAppTheme.Light;

            public void BeginInvokeOnMainThread(Action action) => ui.Post(_ => action(), null);

            public Ticker CreateTicker() => new HostTicker();

            public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

            public string GetHash(string input) => GetMD5Hash(input);

            public string GetMD5Hash(string input)
            {
                using (var md5 = MD5.Create())
                    return BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(input))).Replace("-", "");
            }

            public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
            {
                switch (size)
                {
                    case NamedSize.Micro: return 10;
                    case NamedSize.Small: return 12;
                    case NamedSize.Medium: return 16;
                    case NamedSize.Large: return 20;
                    default: return 14;
                }
            }

            public Color GetNamedColor(string name) => Color.Default;

            public async Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken)
            {
                var response = await web.GetAsync(uri, cancellationToken);
                return response.IsSuccessStatusCode ? await response.Content.ReadAsStreamAsync() : null;
            }

            public IIsolatedStorageFile GetUserStoreForApplication() => new FolderStore(storageFolder);

            public void OpenUriAction(Uri uri)
            {
                lock (openedUris)
                    openedUris.Add(uri);
                Print("open in the system browser: " + uri);
            }

            public void StartTimer(TimeSpan interval, Func<bool> callback) => Host.StartTimer(interval, callback);

            public void QuitApplication() => Print("quit");

            // Nothing is drawn, so every view measures as a small fixed box.
            public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) =>
                new SizeRequest(new Size(40, 20));
        }

        /// <summary>Drives Forms animations from a 16 ms timer on the UI thread.</summary>
        sealed class HostTicker : Ticker
        {
            public static int Running;
            Timer timer;

            protected override void EnableTimer()
            {
                if (timer != null)
                    return;
                Interlocked.Increment(ref Running);
                timer = new Timer(_ => ui.Post(__ => SendSignals(-1), null), null, 0, 16);
            }

            protected override void DisableTimer()
            {
                if (timer == null)
                    return;
                timer.Dispose();
                timer = null;
                Interlocked.Decrement(ref Running);
            }
        }

        sealed class ScreenInfo : DeviceInfo
        {
            readonly Size size;

            public ScreenInfo(Size size)
            {
                this.size = size;
            }

            public override Size PixelScreenSize => size;

            public override Size ScaledScreenSize => size;

            public override double ScalingFactor => 1;
        }

        sealed class SystemResources : ISystemResourcesProvider
        {
            public IResourceDictionary GetSystemResources() => new ResourceDictionary();
        }

        /// <summary>The application's own storage (image cache and such), kept in a folder.</summary>
        sealed class FolderStore : IIsolatedStorageFile
        {
            readonly string root;

            public FolderStore(string root)
            {
                this.root = root;
            }

            string Full(string path) => Path.Combine(root, path);

            public Task CreateDirectoryAsync(string path)
            {
                Directory.CreateDirectory(Full(path));
                return Task.CompletedTask;
            }

            public Task<bool> GetDirectoryExistsAsync(string path) => Task.FromResult(Directory.Exists(Full(path)));

            public Task<bool> GetFileExistsAsync(string path) => Task.FromResult(File.Exists(Full(path)));

            public Task<DateTimeOffset> GetLastWriteTimeAsync(string path) => Task.FromResult(new DateTimeOffset(File.GetLastWriteTimeUtc(Full(path))));

            public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access) =>
                OpenFileAsync(path, mode, access, FileShare.Read);

            public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access, FileShare share) =>
                Task.FromResult<Stream>(new FileStream(Full(path), mode, access, share));
        }
    }
}
