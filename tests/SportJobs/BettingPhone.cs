using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Apps.Core.WebApi.CacheHttpAsync;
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
    public sealed class BettingPhone : IDisposable
    {
        private readonly WebApplication _server = ServerApp.Start();
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "betting-tests-" + Guid.NewGuid().ToString("N"));
        private readonly string _dataDirectory = Context.DataDirectory;
        private readonly StringWriter _screen = new StringWriter();
        private Phone _phone;

        public BettingPhone()
        {
            Resources.Folder = BootTests.PointResourcesAt(_server.BaseUrl(), Path.Combine(_folder, "Resources"));
            Boot();
            if (Descriptors.Any(d => d.BaseUri != null && d.BaseUri != _server.BaseUrl() + "sport/api/"))
            {
                ForgetServer();
                Restart();
            }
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
        /// The app is swiped away and started again on the same phone storage.
        /// </summary>
        public string Restart()
        {
            Stop();
            Boot();
            return _screen.ToString();
        }

        private void Boot()
        {
            _phone = new Phone(_screen);
            UiThread.Run(() =>
            {
                _phone.Boot(Path.Combine(_folder, "data"));
                _screen.GetStringBuilder().Clear();
                _phone.PrintScreen();
            });
        }

        /// <summary>
        /// The app's shared request descriptors keep the server of the first boot in this process (a new process
        /// would make them anew); they are made to forget it for a boot against another server.
        /// </summary>
        private static IEnumerable<ICacheHttpRequestDescriptor> Descriptors => Sport.Apps.Core.WebApi.SportRequestDescriptors.Descriptors.Values;

        private static void ForgetServer()
        {
            foreach (var descriptor in Descriptors)
                descriptor.BaseUri = null;
        }

        private static void Stop()
        {
            UiThread.Run(() => ActivityHost.Current.RemoveTask());
            ActivityHost.Current = new ActivityHost();
            MvxSingleton.ClearAllSingletons();
        }

        public void Dispose()
        {
            ForgetServer();
            Stop();
            Resources.Folder = null;
            Context.DataDirectory = _dataDirectory;
            _server.StopAsync().Wait();
            Directory.Delete(_folder, true);
        }
    }
}
