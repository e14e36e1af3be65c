/*
 * Builds, for each test, a fresh MvvmCross container with the global registrations and the FR auth
 * and user-context ones. One Phone object serves every platform interface, and Screens serves as
 * the view dispatcher. HTTP calls from the code under test go through Client, which strips the API
 * base path and hands the request to Answer; Answer records the request, looks up the route table
 * and answers 404 when no route matches. Tests read back Requests, Body, Snackbars, Messages,
 * Errors, Timers and Screens. The container and settings are process-wide, so a host must be built
 * before any Get, and hosts must not run in parallel.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Apps.Core.Enumerations;
using Apps.Core.Infrastructure;
using Apps.Core.Infrastructure.Configuration;
using Apps.Core.Infrastructure.Data;
using Apps.Core.Infrastructure.Settings;
using Apps.Core.Infrastructure.Translations;
using Apps.Core.Infrastructure.Ui;
using Apps.Core.Log;
using Apps.Core.MvvmCross.Plugins.SecureStorage;
using Apps.Core.Tasks;
using Apps.Core.WebApi;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Core;
using Cirrious.CrossCore.IoC;
using Cirrious.MvvmCross.ViewModels;
using Cirrious.MvvmCross.Views;
using Global.Core.Domains;
using Global.Core.Domains.Auth;
using Global.Core.Domains.Auth.Fr;
using Global.Core.Domains.Translations;
using Global.Core.Infrastructure;
using Global.Core.Infrastructure.Settings;
using Global.Core.Infrastructure.StateMachine;
using MvvmCross.Plugins.File;
using MvvmCross.Plugins.Messenger;
using Newtonsoft.Json;
using Plugin.Settings;
using Xunit;
using ITimer = Global.Core.Domains.ITimer;

namespace Tests.GlobalCore
{
    /// <summary>
    /// Every host clears the singletons and settings keys, so two tests running at once would
    /// overwrite each other's container.
    /// </summary>
    [CollectionDefinition("Global", DisableParallelization = true)]
    public class GlobalCollection
    {
    }

    /// <summary>
    /// The FR app's global part in the container, as its set-up registers it, over a phone that
    /// answers the global API from the routes a test gives. Test doubles stand for the platform
    /// only: HTTP, screens (message boxes, snackbars, navigation), secure storage and timers.
    /// </summary>
    public class GlobalTestHost : IDisposable
    {
        /// <summary>
        /// One temporary folder for the whole test run, with a random name so separate runs do not
        /// share settings or files.
        /// </summary>
        private static readonly string AppData = Path.Combine(Path.GetTempPath(), "globalcore-tests-" + Guid.NewGuid().ToString("N"));

        static GlobalTestHost()
        {
            // The static constructor runs before the first host is built, so the settings file
            // path is set before any constructor touches CrossSettings.Current.
            CrossSettings.FilePath = Path.Combine(AppData, "settings.json");
        }

        /// <summary>
        /// Keyed by "METHOD path" without the leading slash or query; the handler gets the request
        /// and its body text.
        /// </summary>
        public readonly Dictionary<string, Func<HttpRequestMessage, string, object>> Routes = new Dictionary<string, Func<HttpRequestMessage, string, object>>();
        private readonly List<string> _requests = new List<string>();

        /// <summary>
        /// "METHOD path?query" and the body of each request, in order.
        /// </summary>
        public List<string> Requests
        {
            // Returns a copy taken under the lock, so a test can enumerate it while Answer adds to
            // the list.
            get { lock (_requests) return _requests.ToList(); }
        }
        /// <summary>
        /// Message-box calls, recorded as "title: content".
        /// </summary>
        public readonly List<string> Messages = new List<string>();
        public readonly List<Tuple<string, SnackbarMessageType>> Snackbars = new List<Tuple<string, SnackbarMessageType>>();
        /// <summary>
        /// Filled by Phone's error-handler methods; most tests end by asserting it is empty.
        /// </summary>
        public readonly List<Exception> Errors = new List<Exception>();
        public readonly Screens Screens;
        public readonly List<FakeTimer> Timers = new List<FakeTimer>();

        public GlobalTestHost()
        {
            // Clearing the singletons before initialising a new container keeps registrations and
            // lazily built services from an earlier test out of this one.
            MvxSingleton.ClearAllSingletons();
            MvxSimpleIoCContainer.Initialize();
            Screens = new Screens();
            Mvx.RegisterSingleton<IMvxViewDispatcher>(Screens);
            // Values an earlier test stored under these keys would otherwise carry over, since the
            // settings file is shared by the whole run.
            foreach (var key in new[] { "Token", "serializedUserContext", "idleStartTime", "settingsUpdateKey" })
                CrossSettings.Current.Remove(key);
            // Handshake and translations always answer; a test can replace either with Route,
            // which overwrites the entry.
            Route("POST pub/handshake", (r, b) => new { token = "t0", siteCode = "frfr", languageCode = "fr", culture = "fr-FR", currency = "EUR", currencySymbol = "€" });
            Route("GET translation", (r, b) => new Dictionary<string, string>());

            // One Phone under every platform interface, so all of them record into this host.
            var phone = new Phone(this);
            Mvx.RegisterSingleton<IConfigurationService>(phone);
            Mvx.RegisterSingleton<IHttpHelper>(phone);
            Mvx.RegisterSingleton<INetworkConnectionService>(phone);
            Mvx.RegisterSingleton<ILogger>(phone);
            Mvx.RegisterSingleton<IErrorHandler>(phone);
            Mvx.RegisterSingleton<ISnackbarService>(phone);
            Mvx.RegisterSingleton<IMessageBoxService>(phone);
            Mvx.RegisterSingleton<IMvxProtectedData>(phone);
            Mvx.RegisterSingleton<ITimestampedDataProvider>(phone);
            Mvx.RegisterSingleton<ITimerFactory>(phone);
            Mvx.RegisterSingleton<IPingService>(phone);
            Mvx.RegisterSingleton<IDeviceInfo>(phone);
            Mvx.RegisterSingleton<IMvxMessenger>(new MvxMessengerHub());
            // A new subfolder for each host, so files written by one test are not read by the
            // next.
            Mvx.RegisterSingleton<IMvxFileStore>(new MvxFileStore(Path.Combine(AppData, Guid.NewGuid().ToString("N"))));
            Mvx.LazyConstructAndRegisterSingleton<IAsyncHelper, AsyncHelper>();

            // The global registrations come first, then the FR ones.
            GlobalDependencyConfigurator.RegisterTypes();
            // The FR registrations of 005's DependencyConfigurator that these tests use.
            Mvx.LazyConstructAndRegisterSingleton<IAppSettings, AppSettingsFr>();
            // The FR interfaces resolve by casting the IAuthService and IUserContext singletons,
            // so both names give the same object and the same credentials and log-in state.
            Mvx.LazyConstructAndRegisterSingleton<IAuthService>(() => Mvx.IocConstruct<FrAuthService>());
            Mvx.LazyConstructAndRegisterSingleton(() => (IFrAuthService)Mvx.Resolve<IAuthService>());
            Mvx.LazyConstructAndRegisterSingleton<IUserContext>(() => Mvx.IocConstruct<FrUserContext>());
            Mvx.LazyConstructAndRegisterSingleton(() => (IFrUserContext)Mvx.Resolve<IUserContext>());
            Mvx.LazyConstructAndRegisterSingleton<IFrAuthApiClient, FrAuthApiClient>();
            // Started at launch by the crash-recovery bootstrapper.
            Get<IApplicationStateMachineService>().Start();
        }

        /// <summary>
        /// A log-in sets the app's culture for every thread; other tests get theirs back.
        /// </summary>
        public void Dispose()
        {
            // Only the cultures are reset here; the container and settings keys are reset by the
            // next host's constructor.
            System.Globalization.CultureInfo.DefaultThreadCurrentCulture = null;
            System.Globalization.CultureInfo.DefaultThreadCurrentUICulture = null;
        }

        public T Get<T>() where T : class
        {
            return Mvx.Resolve<T>();
        }

        /// <summary>
        /// A route is "METHOD path" without the query; it gives the object sent back as JSON, or an
        /// HTTP status code.
        /// </summary>
        public void Route(string route, Func<HttpRequestMessage, string, object> answer)
        {
            // A second call for the same route replaces the first answer.
            Routes[route] = answer;
        }

        /// <summary>
        /// Loads the global texts as the app's start-up does.
        /// </summary>
        public Task LoadTranslationsAsync()
        {
            var translations = Get<ITranslationService>();
            // The global bootstrapper is the only one given, so only the global texts are loaded.
            translations.Initialize(new List<ITranslationBootstrapper> { Get<IGlobalTranslationsBootstrapper>() });
            return translations.GetAllTranslationsAsync(CancellationToken.None);
        }

        /// <summary>
        /// Waits for work that a message started on its own.
        /// </summary>
        public static async Task WaitUntil(Func<bool> condition)
        {
            // Up to 100 polls 50 ms apart, about 5 s, then a final assert, so a condition that
            // never holds fails the test.
            for (var i = 0; i < 100 && !condition(); i++)
                await Task.Delay(50);
            Assert.True(condition());
        }

        public string Body(string request)
        {
            // Takes the latest request starting with the prefix and splits at its first newline
            // only, so newlines inside the body survive. Last throws when no request matches.
            return Requests.Last(r => r.StartsWith(request)).Split(new[] { '\n' }, 2)[1];
        }

        private HttpResponseMessage Answer(HttpRequestMessage request)
        {
            // Reads the content synchronously with .Result, since Client answers synchronously.
            var body = request.Content == null ? string.Empty : request.Content.ReadAsStringAsync().Result;
            // The route uses the path alone while the record keeps the query, so a route matches a
            // request whatever its query holds and a test can still look for a parameter such as
            // lastMvt=41 in Requests.
            var route = request.Method.Method + " " + request.RequestUri.AbsolutePath.TrimStart('/');
            // Recorded before the lookup, so requests with no route are logged too.
            lock (_requests) _requests.Add(request.Method.Method + " " + request.RequestUri.PathAndQuery.TrimStart('/') + "\n" + body);
            Func<HttpRequestMessage, string, object> answer;
            if (!Routes.TryGetValue(route, out answer))
                return new HttpResponseMessage(HttpStatusCode.NotFound) { RequestMessage = request };
            var result = answer(request, body);
            // A handler that returns an HttpStatusCode gets that status with no content.
            if (result is HttpStatusCode)
                return new HttpResponseMessage((HttpStatusCode)result) { RequestMessage = request };
            // Any other result is serialised with Json.NET as a 200 answer; a null result becomes
            // the text null.
            return new HttpResponseMessage(HttpStatusCode.OK)
            {
                RequestMessage = request,
                Content = new StringContent(JsonConvert.SerializeObject(result), Encoding.UTF8, "application/json")
            };
        }

        /// <summary>
        /// The platform services the global part needs from the phone.
        /// </summary>
        private class Phone : IConfigurationService, IHttpHelper, INetworkConnectionService, ILogger, IErrorHandler, ISnackbarService,
            IMessageBoxService, IMvxProtectedData, ITimestampedDataProvider, ITimerFactory, IPingService, IDeviceInfo
        {
            private readonly GlobalTestHost _host;
            /// <summary>
            /// In-memory, so protected values last for one host only.
            /// </summary>
            private readonly Dictionary<string, string> _protected = new Dictionary<string, string>();

            public Phone(GlobalTestHost host) { _host = host; }

            public ApplicationConfiguration GetApplicationConfiguration()
            {
                return new ApplicationConfiguration { ChannelId = (int)ChannelId.EvsavelFrAndroidApp, UniverseId = 1, ApplicationName = "fr", ApplicationTitle = "Paris FR" };
            }

            /// <summary>
            /// No server listens on these addresses; every client Phone creates answers from the
            /// host in process.
            /// </summary>
            public Uri WebApiBaseUrlGlobal => new Uri("http://127.0.0.1:5001/api/");
            public Uri WebApiBaseUrlUniverse => new Uri("http://127.0.0.1:5002/api/");
            public Uri WebAppBaseUrlUniverse => new Uri("http://127.0.0.1:5002/");
            public Uri WebAppBaseUrlGlobal => new Uri("http://127.0.0.1:5001/");
            public Uri WebAppSsoBaseUrlGlobal => new Uri("http://127.0.0.1:5001/sso/");
            public string XamarinInsightKey => null;
            public int ApiTimeoutInSeconds => 5;
            public bool IsProduction => false;
            public int GridsTimeoutInSeconds => 5;

            /// <summary>
            /// Each client, whatever its base URI, routes through the same host.
            /// </summary>
            public IHttpClientWrapper CreateHttpClient(Uri baseUri) { return new Client(_host, baseUri); }
            public void AddOrUpdateTokenToXClientHeaderCollection(Token token) { }
            public void AddOrUpdateHeaders(HttpRequestMessage request) { }

            /// <summary>
            /// The network and API are always reported as reachable, so no code path waits for
            /// connectivity.
            /// </summary>
            public bool IsConnected() { return true; }
            public Task<bool> IsApiPingResponding() { return Task.FromResult(true); }
            public string OSVersion => "10.0";
            public string GetFormatted() { return "Android 10.0"; }
            public Task<bool> IsWebApiAvailable() { return Task.FromResult(true); }
            public bool IsNetworkConnectedIfNotThenDisplay() { return true; }
            public int ApplyQualityOfServiceOnAutoRefreshes(int refreshDelay) { return refreshDelay; }
            public void DisplayNetworkErrorInSnackBar() { }
            /// <summary>
            /// Only AddNotification reaches Snackbars; this method records nothing.
            /// </summary>
            public void DisplayErrorInSnackBar(string message, SnackbarMessageType type = SnackbarMessageType.Info, string buttonLabel = "", Action callback = null, int? popupTimeout = null) { }

            public void LogError(string message) { }
            public void LogError(Exception exception, bool isFatal = false) { }

            /// <summary>
            /// Every handler variant funnels here, including HandleAndAllowRetry, which never calls
            /// the retry function.
            /// </summary>
            public void Handle(Exception exception) { lock (_host.Errors) _host.Errors.Add(exception); }
            public void HandleFatal(Exception exception) { Handle(exception); }
            public void HandleSafely(Exception exception) { Handle(exception); }
            public void HandleQuietly(Exception exception) { Handle(exception); }
            public void HandleFatalSafely(Exception exception) { Handle(exception); }
            public Task HandleAndAllowRetry(Exception exception, Func<Task> retryAsyncFunc) { Handle(exception); return Task.FromResult(0); }
            public Task ShowFatalMessageAsync(Exception exception, string title = "", string message = "", string closeText = "", int delayInSeconds = 5) { Handle(exception); return Task.FromResult(0); }
            /// <summary>
            /// Exceptions from the action are recorded in Errors rather than rethrown.
            /// </summary>
            public void Run(Action action) { try { action(); } catch (Exception ex) { Handle(ex); } }
            public Action Wrap(Action action) { return () => Run(action); }

            public void AddNotification(string message, SnackbarMessageType type, string buttonLabel = null, Action callback = null, int? popupTimeout = null)
            {
                // Records the text and type; Clear empties the list.
                _host.Snackbars.Add(Tuple.Create(message, type));
            }
            public void Clear() { _host.Snackbars.Clear(); }
            public void DequeueCurrent() { }
            public void DismissNotification(string message, SnackbarMessageType type = SnackbarMessageType.Info) { }

            public Task ShowAsync(string title, string content, string okLabel = "OK") { _host.Messages.Add(title + ": " + content); return Task.FromResult(0); }
            /// <summary>
            /// Always answers true, as if the user pressed OK.
            /// </summary>
            public Task<bool> AskAsync(string title, string content, string okLabel = "OK", string noLabel = "NO") { _host.Messages.Add(title + ": " + content); return Task.FromResult(true); }
            public Task ShowWithCustomButtonsAsync(string title, string content, string okLabel = "OK") { return ShowAsync(title, content, okLabel); }

            public void Protect(string key, string value) { _protected[key] = value; }
            public string Unprotect(string key) { string value; return _protected.TryGetValue(key, out value) ? value : null; }
            public void Remove(string key) { _protected.Remove(key); }

            public List<ITimestampedDataStorage> Items { get; } = new List<ITimestampedDataStorage>();
            public void Register(ITimestampedDataStorage timestampedData) { Items.Add(timestampedData); }
            /// <summary>
            /// Flushes every registered storage concurrently.
            /// </summary>
            public Task FlushAll() { return Task.WhenAll(Items.Select(i => i.FlushTablesAsync())); }
            public Task ResetAsync() { return FlushAll(); }

            public ITimer CreateTimer(int delayInMilliSeconds, Action action)
            {
                // Nothing here ever calls Action; the timer only records its delay and running
                // state, and the host keeps it in Timers.
                var timer = new FakeTimer { Delay = delayInMilliSeconds, Action = action };
                _host.Timers.Add(timer);
                return timer;
            }
        }

        private class Client : IHttpClientWrapper
        {
            private readonly GlobalTestHost _host;
            private readonly Uri _baseUri;

            public Client(GlobalTestHost host, Uri baseUri) { _host = host; _baseUri = baseUri; }

            public Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
            {
                // A relative URI is first made absolute against the client's base URI.
                if (!request.RequestUri.IsAbsoluteUri)
                    request.RequestUri = new Uri(_baseUri, request.RequestUri);
                if (request.RequestUri.AbsolutePath.StartsWith(_baseUri.AbsolutePath))
                    request.RequestUri = new Uri(_baseUri.GetLeftPart(UriPartial.Authority) + "/" + request.RequestUri.PathAndQuery.Substring(_baseUri.AbsolutePath.Length));
                // Answered at once on the calling thread; the cancellation token is not used.
                return Task.FromResult(_host.Answer(request));
            }
        }
    }

    /// <summary>
    /// Reset marks the timer running and Stop marks it stopped; no time passes.
    /// </summary>
    public class FakeTimer : ITimer
    {
        public int Delay;
        public Action Action;
        public bool IsRunning;

        public void Reset() { IsRunning = true; }
        public void Stop() { IsRunning = false; }
    }

    /// <summary>
    /// The screens: navigation requests and presentation changes are recorded, main-thread work runs
    /// at once.
    /// </summary>
    public class Screens : MvxMainThreadDispatcher, IMvxViewDispatcher
    {
        public readonly List<MvxViewModelRequest> Shown = new List<MvxViewModelRequest>();
        public readonly List<MvxPresentationHint> Hints = new List<MvxPresentationHint>();

        /// <summary>
        /// Runs the action inline on the calling thread, so main-thread work is finished when the
        /// call returns.
        /// </summary>
        public bool RequestMainThreadAction(Action action) { action(); return true; }
        /// <summary>
        /// Navigation and presentation changes are only recorded in Shown and Hints.
        /// </summary>
        public bool ShowViewModel(MvxViewModelRequest request) { Shown.Add(request); return true; }
        public bool ChangePresentation(MvxPresentationHint hint) { Hints.Add(hint); return true; }
    }
}
