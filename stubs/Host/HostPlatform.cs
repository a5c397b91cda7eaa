// Stand-in for the phone's Xamarin.Forms platform (what Forms.Init does on Android): Device.PlatformServices
// (RuntimePlatform Android, idiom Phone, main-thread calls, timers), the system resources, and an IDeserializer
// that keeps Application.Properties in a file beside the app's SQLite file.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics.Tracing;
using System.IO;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace TelriNor.Host
{
    public static class HostPlatform
    {
        static readonly MainThread mainThread = new MainThread();
        static readonly HttpCalls httpCalls = new HttpCalls();

        /// <summary>Where the phone keeps the app's data: the folder of the SQLite file.</summary>
        public static string DataFolder => Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData, Environment.SpecialFolderOption.Create);

        public static string PropertiesFile => Path.Combine(DataFolder, "Properties.json");

        public static void Init()
        {
            Directory.CreateDirectory(DataFolder);
            // Loaded before DependencyService first scans the assemblies, so its XAML resource loader is registered.
            _ = typeof(Xamarin.Forms.Xaml.Extensions).Assembly;
            Device.PlatformServices = new PlatformServices();
            Device.Info = new PhoneInfo();
            Device.SetIdiom(TargetIdiom.Phone);
            Device.SetFlags(new List<string>());
            DependencyService.Register<ISystemResourcesProvider, SystemResources>();
            DependencyService.Register<IDeserializer, PropertiesStore>();
        }

        /// <summary>Saves one property before the app starts, in the app's saved properties.</summary>
        public static void SaveProperty(string key, object value)
        {
            var store = new PropertiesStore();
            var properties = store.DeserializePropertiesAsync().Result;
            properties[key] = value;
            store.SerializePropertiesAsync(properties);
        }

        /// <summary>Writes the saved properties, as the phone does when the app goes to sleep.</summary>
        public static void SaveProperties() => Application.Current?.SavePropertiesAsync().Wait();

        /// <summary>Makes the calling thread the main thread and runs an action on it.</summary>
        public static void RunOnMainThread(Action action) => mainThread.Run(action);

        /// <summary>Runs the main thread's queued work until the app has settled: nothing queued and nothing
        /// posted for a quiet spell while no HTTP call is in flight.</summary>
        public static void Settle() => mainThread.Settle(httpCalls.Active);

        /// <summary>Counts the HTTP calls under way, from the events that .NET's HTTP client reports as it
        /// starts a request and once it has read the answer.</summary>
        sealed class HttpCalls : EventListener
        {
            int inFlight, events, seen;

            /// <summary>True while a call is under way, or when one started or ended since the last look.</summary>
            public bool Active()
            {
                var now = Volatile.Read(ref events);
                var changed = now != seen;
                seen = now;
                return changed || Volatile.Read(ref inFlight) > 0;
            }

            protected override void OnEventSourceCreated(EventSource source)
            {
                if (source.Name == "System.Net.Http")
                    EnableEvents(source, EventLevel.Informational);
            }

            protected override void OnEventWritten(EventWrittenEventArgs e)
            {
                if (e.EventName == "RequestStart")
                    Interlocked.Increment(ref inFlight);
                else if (e.EventName == "RequestStop")
                    Interlocked.Decrement(ref inFlight);
                else
                    return;
                Interlocked.Increment(ref events);
            }
        }

        sealed class MainThread : SynchronizationContext
        {
            readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();
            int threadId = -1;

            public bool IsCurrent => Thread.CurrentThread.ManagedThreadId == threadId;

            public override void Post(SendOrPostCallback d, object state) => queue.Add(() => d(state));

            public override void Send(SendOrPostCallback d, object state)
            {
                if (IsCurrent) d(state);
                else { var done = new ManualResetEventSlim(); queue.Add(() => { d(state); done.Set(); }); done.Wait(); }
            }

            public void Run(Action action)
            {
                var previous = Current;
                threadId = Thread.CurrentThread.ManagedThreadId;
                SetSynchronizationContext(this);
                try { action(); }
                finally { SetSynchronizationContext(previous); }
            }

            public void Settle(Func<bool> busy)
            {
                Run(() =>
                {
                    var quietSince = DateTime.UtcNow;
                    var deadline = DateTime.UtcNow.AddSeconds(20);
                    var quiet = TimeSpan.FromMilliseconds(100);
                    while (DateTime.UtcNow < deadline)
                    {
                        if (queue.TryTake(out var work, 20))
                        {
                            work();
                            quietSince = DateTime.UtcNow;
                        }
                        else if (busy())
                        {
                            // The answer is handed on to the app just after the call ends: wait a little longer.
                            quietSince = DateTime.UtcNow;
                            quiet = TimeSpan.FromMilliseconds(300);
                        }
                        else if (DateTime.UtcNow - quietSince > quiet)
                            return;
                    }
                });
            }
        }

        sealed class PlatformServices : IPlatformServices
        {
            static readonly HttpClient http = new HttpClient();

            public bool IsInvokeRequired => !mainThread.IsCurrent;

            public string RuntimePlatform => Device.Android;

            /// <summary>
            /// The theme is always Light here, where Android reads the system's night mode.
            /// </summary>
            public OSAppTheme RequestedTheme => OSAppTheme.Light;

            public void BeginInvokeOnMainThread(Action action)
            {
                // When already on the main thread the action runs at once, before this call
                // returns; Android's platform always posts it to the main looper to run later.
                if (mainThread.IsCurrent) action();
                else mainThread.Post(_ => action(), null);
            }

            public Ticker CreateTicker() => new PhoneTicker();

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
                    case NamedSize.Title: return 24;
                    case NamedSize.Header: return 32;
                    default: return 14;
                }
            }

            public Color GetNamedColor(string name) => Color.Default;

            /// <summary>
            /// The cancellation token is ignored here, so a cancelled download still runs to the
            /// end; Android's platform passes it on to its HTTP request.
            /// </summary>
            public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => http.GetStreamAsync(uri);

            public IIsolatedStorageFile GetUserStoreForApplication() => new AppStore();

            /// <summary>
            /// Opening a link does nothing here, where Android starts a view activity for the URI.
            /// </summary>
            public void OpenUriAction(Uri uri) { }

            public void StartTimer(TimeSpan interval, Func<bool> callback)
            {
                Timer timer = null;
                timer = new Timer(_ => mainThread.Post(__ =>
                {
                    if (callback()) timer.Change(interval, Timeout.InfiniteTimeSpan);
                    else timer.Dispose();
                }, null), null, interval, Timeout.InfiniteTimeSpan);
            }

            public void QuitApplication() { }

            /// <summary>
            /// Every native view measures 100 by 40 whatever its content or constraints, where
            /// Android measures the real view.
            /// </summary>
            public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest(new Size(100, 40));
        }

        /// <summary>The app's private storage (Xamarin.Forms caches downloaded images there): a folder beside its data.</summary>
        sealed class AppStore : IIsolatedStorageFile
        {
            static string PathOf(string path) => Path.Combine(DataFolder, "Store", path);

            public Task CreateDirectoryAsync(string path) => Task.FromResult(Directory.CreateDirectory(PathOf(path)));

            public Task<bool> GetDirectoryExistsAsync(string path) => Task.FromResult(Directory.Exists(PathOf(path)));

            public Task<bool> GetFileExistsAsync(string path) => Task.FromResult(File.Exists(PathOf(path)));

            public Task<DateTimeOffset> GetLastWriteTimeAsync(string path) => Task.FromResult(new DateTimeOffset(File.GetLastWriteTimeUtc(PathOf(path))));

            public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access) => OpenFileAsync(path, mode, access, FileShare.Read);

            public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access, FileShare share) =>
                Task.FromResult<Stream>(new FileStream(PathOf(path), mode, access, share));
        }

        sealed class PhoneTicker : Ticker
        {
            Timer timer;

            protected override void EnableTimer() =>
                timer = new Timer(_ => mainThread.Post(__ => SendSignals(), null), null, 16, 16);

            protected override void DisableTimer() => timer?.Dispose();
        }

        sealed class PhoneInfo : DeviceInfo
        {
            /// <summary>
            /// A fixed 1080 by 1920 screen at density 3 (1080 / 3 = 360, 1920 / 3 = 640), not read
            /// from a device as on Android.
            /// </summary>
            public override Size PixelScreenSize => new Size(1080, 1920);

            public override Size ScaledScreenSize => new Size(360, 640);

            public override double ScalingFactor => 3;
        }

        sealed class SystemResources : ISystemResourcesProvider
        {
            /// <summary>
            /// An empty dictionary, so the Device.Styles keys find no platform style here, unlike
            /// Android, which supplies them.
            /// </summary>
            public IResourceDictionary GetSystemResources() => new ResourceDictionary();
        }

        sealed class PropertiesStore : IDeserializer
        {
            public Task<IDictionary<string, object>> DeserializePropertiesAsync()
            {
                // Values saved as JSON come back as Newtonsoft types (whole numbers as long,
                // objects as JObject), unlike the Forms deserializer, which keeps each value's
                // .NET type through DataContractSerializer.
                IDictionary<string, object> properties = File.Exists(PropertiesFile)
                    ? JsonConvert.DeserializeObject<Dictionary<string, object>>(File.ReadAllText(PropertiesFile))
                    : new Dictionary<string, object>();
                return Task.FromResult(properties);
            }

            public Task SerializePropertiesAsync(IDictionary<string, object> properties)
            {
                File.WriteAllText(PropertiesFile, JsonConvert.SerializeObject(properties));
                return Task.CompletedTask;
            }
        }
    }
}
