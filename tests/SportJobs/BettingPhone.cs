using System;
using System.IO;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Cirrious.CrossCore;
using Device;
using Microsoft.AspNetCore.Builder;
using Server;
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
        private readonly WebApplication _server = BootTests.StartServer();
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "betting-tests-" + Guid.NewGuid().ToString("N"));
        private readonly string _dataDirectory = Context.DataDirectory;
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

        private static void Stop()
        {
            UiThread.Run(() => ActivityHost.Current.RemoveTask());
            ActivityHost.Current = new ActivityHost();
            MvxSingleton.ClearAllSingletons();
        }

        public void Dispose()
        {
            Stop();
            Resources.Folder = null;
            Context.DataDirectory = _dataDirectory;
            _server.StopAsync().Wait();
            Directory.Delete(_folder, true);
        }
    }
}
