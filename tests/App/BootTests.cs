using System;
using System.Globalization;
using System.IO;
using System.Linq;
using Android.Content;
using Android.Content.Res;
using Device;
using Newtonsoft.Json.Linq;
using Plugin.Settings;
using Server;
using Tests.SportJobs;
using Tests.Support;
using Xunit;

namespace Tests.App
{
    /// <summary>
    /// The app boots on the phone as the device boots it, against the server stand-in on a free
    /// loopback port (its configuration strings point there): the splash, which starts the device
    /// log, the start-up against the server, then the main screen with the server's home boxes and
    /// lives; the sports tab lists the server's sports.
    /// </summary>
    public class BootTests
    {
        [Fact]
        public void TheAppStartsOnTheHomeOfTheServersDataAndTheSportsTabListsTheSports()
        {
            var server = ServerApp.Start();
            var store = server.Store();
            // The competition's slide first on the carousel: it shows the date of the competition's first event.
            var carousel = (JArray)store.Sport["carousel"];
            var competition = carousel.First(a => (string)a["type"] == "Competition");
            competition.Remove();
            carousel.AddFirst(competition);
            var folder = Path.Combine(Path.GetTempPath(), "boot-tests-" + Guid.NewGuid().ToString("N"));
            var dataDirectory = Context.DataDirectory;
            var settingsFile = CrossSettings.FilePath;
            var screen = new StringWriter();
            var phone = new Phone(screen);
            var log = new StringWriter();
            var error = Console.Error;
            try
            {
                Resources.Folder = PointResourcesAt(server.BaseUrl(), Path.Combine(folder, "Resources"));
                Console.SetError(log);
                UiThread.Run(() =>
                {
                    phone.Boot(Path.Combine(folder, "data"));
                    phone.PrintScreen();
                });
                Console.SetError(error);
                // The splash has the device log start with the installed version.
                Assert.Contains("I/fr.evsavel.sport: fr.evsavel.sport 3.2.0 (320)", log.ToString());

                var home = screen.ToString();
                Assert.True(home.Contains("== SportMainActivity"), home);
                Assert.Contains("== SplashScreen", home);
                home = home.Substring(home.IndexOf("== SportMainActivity", StringComparison.Ordinal));
                var popular = store.OpenEvents().Where(e => e.Popular && !store.IsLive(e) && !e.Outright);
                var lives = store.OpenEvents().Where(store.IsLive).OrderBy(e => e.Competition.Top ? 0 : 1).Take(store.Setting<int>("homeLives"));
                foreach (var e in popular.Concat(lives))
                    Assert.Contains("\"" + e.Name + "\"", home);
                var first = store.Competitions[(int)competition["link"]].Events.Min(e => e.Date);
                Assert.Contains("TextView \"" + first.ToString("g", CultureInfo.GetCultureInfo("fr-FR")) + "\"", home);

                screen.GetStringBuilder().Clear();
                UiThread.Run(() => phone.Execute("item sport_tabs 1"));
                var sports = screen.ToString();
                Assert.Contains("sport_sports_accordion", sports);
                foreach (var sport in store.Sports)
                    Assert.Contains("sport_sports_sport_name TextView \"" + sport.Name + "\"", sports);
            }
            finally
            {
                Console.SetError(error);
                BettingPhone.Stop();
                Resources.Folder = null;
                Context.DataDirectory = dataDirectory;
                CrossSettings.FilePath = settingsFile;
                server.StopAsync().Wait();
                Directory.Delete(folder, true);
            }
        }

        /// <summary>
        /// A copy of the app's resources whose server addresses are those of the given server.
        /// </summary>
        internal static string PointResourcesAt(string baseUrl, string folder)
        {
            foreach (var file in Directory.GetFiles(Resources.Folder, "*", SearchOption.AllDirectories))
            {
                var copy = Path.Combine(folder, Path.GetRelativePath(Resources.Folder, file));
                Directory.CreateDirectory(Path.GetDirectoryName(copy));
                File.WriteAllText(copy, File.ReadAllText(file).Replace("http://127.0.0.1:5080/", baseUrl));
            }
            return folder;
        }
    }
}
