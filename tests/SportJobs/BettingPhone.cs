using System;
using System.IO;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Java.Util.Concurrent;
using Cirrious.CrossCore;
using Device;
using Microsoft.AspNetCore.Builder;
using Plugin.Settings;
using Server;
using Sport.Apps.Core.WebApi;
using Tests.App;
using Tests.Support;

namespace Tests.SportJobs
{
    /// <summary>
    /// The app booted on the phone as the boot test boots it, against the server stand-in on a free port; one per
    /// test class of the betting jobs.
    /// </summary>
    public class BettingPhone : IDisposable
    {
        private readonly WebApplication _server = ServerApp.Start();
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "betting-tests-" + Guid.NewGuid().ToString("N"));
        private readonly string _dataDirectory = Context.DataDirectory;
        private readonly string _settingsFile = CrossSettings.FilePath;
        private readonly StringWriter _screen = new StringWriter();
        private Phone _phone;

        public BettingPhone() : this(null)
        {
        }

        /// <summary>
        /// The server's data made ready before the app first starts (a job that the server's first answers open).
        /// </summary>
        protected BettingPhone(Action<Store> prepare)
        {
            prepare?.Invoke(Store);
            Resources.Folder = BootTests.PointResourcesAt(_server.BaseUrl(), Path.Combine(_folder, "Resources"));
            Boot();
        }

        public Store Store => _server.Store();

        public string BaseUrl => _server.BaseUrl();

        /// <summary>
        /// Carries out the device commands; the screen printed after the last one.
        /// </summary>
        public string Do(params string[] lines)
        {
            foreach (var line in lines)
            {
                _screen.GetStringBuilder().Clear();
                UiThread.Run(() => _phone.Execute(line));
            }
            return _screen.ToString();
        }

        /// <summary>
        /// Carries out the device commands, then lets the app run until its screen shows what is awaited (answers
        /// that come later, such as after a delay the server sets), at most 15 s; the screen printed last.
        /// </summary>
        public string DoUntil(Func<string, bool> shown, params string[] lines)
        {
            var screen = Do(lines);
            for (var end = DateTime.UtcNow.AddSeconds(15); !shown(screen) && DateTime.UtcNow < end;)
                screen = Do("wait 100");
            return screen;
        }

        /// <summary>
        /// jdupont logs in from the home's account button; the screen printed back on the home.
        /// </summary>
        public string LogIn()
        {
            return Do("tap btnMyAccount", "type global_login_login jdupont", "type global_login_pwd Paris2024!",
                "type global_login_birthdate 12/04/1985", "tap global_login_signin_btn");
        }

        /// <summary>
        /// The app is swiped away and started again on the same phone storage; the launch, if given, sets up how
        /// (a link, the extras of a push).
        /// </summary>
        public string Restart(Action<Phone> launch = null)
        {
            Stop();
            Boot(launch);
            return _screen.ToString();
        }

        private void Boot(Action<Phone> launch = null)
        {
            _phone = new Phone(_screen);
            launch?.Invoke(_phone);
            UiThread.Run(() =>
            {
                _phone.Boot(Path.Combine(_folder, "data"));
                _screen.GetStringBuilder().Clear();
                _phone.PrintScreen();
            });
        }

        /// <summary>
        /// The app's process ends: its task, its timers' threads, the answers it awaits and the work it posted, its
        /// singletons, and the server address its shared request descriptors were sent to (the next phone may boot
        /// against another server; a new process loads them anew).
        /// </summary>
        internal static void Stop()
        {
            UiThread.Run(() => ActivityHost.Current.RemoveTask());
            Executors.EndAll();
            for (var end = DateTime.UtcNow.AddSeconds(10); WebRequests.InFlight > 0 && DateTime.UtcNow < end;) Thread.Sleep(20);
            UiThread.Run(() => Looper.MainLooper.DropPending());
            ActivityHost.Current = new ActivityHost();
            MvxSingleton.ClearAllSingletons();
            foreach (var descriptor in SportRequestDescriptors.Descriptors.Values) descriptor.BaseUri = null;
        }

        public void Dispose()
        {
            Stop();
            Resources.Folder = null;
            Context.DataDirectory = _dataDirectory;
            CrossSettings.FilePath = _settingsFile;
            _server.StopAsync().Wait();
            Directory.Delete(_folder, true);
        }
    }
}
