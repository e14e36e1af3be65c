using Xunit;

namespace Tests.SportJobs
{
    /// <summary>
    /// The main tabs follow the server's bet settings: once they are loaded a guest has the Grids tab, which shows
    /// the server's grids page.
    /// </summary>
    public class GridsTabTests : IClassFixture<BettingPhone>
    {
        private readonly BettingPhone _phone;

        public GridsTabTests(BettingPhone phone)
        {
            _phone = phone;
        }

        [Fact]
        public void AGuestHasTheGridsTabOfTheSettingsWhichShowsTheGridsPage()
        {
            var title = (string)_phone.Store.Translations["fr"]["sport"]["Grid"];
            Assert.Contains("tab_title TextView \"" + title + "\"", _phone.Do("screen"));

            var grids = _phone.Do("item sport_tabs 5").Replace("\r", "").Split('\n');
            Assert.Contains(grids, line => line.Contains("grids_colossus_webview BindableWebView url=") && line.EndsWith("/web/sport/grids-view"));
        }
    }
}
