using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Server;
using Sport.Apps.Core.Helpers;
using Sport.Business.Enumerations.Translations;
using Xunit;

namespace Tests.SportJobs
{
    /// <summary>
    /// What the detail screens' tests read on the phone's screen.
    /// </summary>
    internal static class DetailScreens
    {
        private const string SlipBar = "sport_bettingslip_smallmode_open_bettingslip_button Button";

        public static string Odds(Store store, SelectionData selection) => store.Odds(selection).ToString("0.00", CultureInfo.GetCultureInfo("fr-FR"));

        /// <summary>A pick's row: its name, then its odds button with the server's odds.</summary>
        public static bool HasPick(string screen, Store store, SelectionData selection) => Regex.IsMatch(screen,
            Regex.Escape("sport_odd_text TextView \"" + selection.Name + "\"") + "\\r?\\n *" + Regex.Escape("sport_odd_value SelectionOddsButton \"" + Odds(store, selection) + "\""));

        /// <summary>The screen after the command, once it shows what the app is awaited to show (or after 20 s).</summary>
        public static string Awaited(BettingPhone phone, string command, Func<string, bool> shown)
        {
            var screen = phone.Do(command);
            var start = DateTime.Now;
            while (!shown(screen) && DateTime.Now - start < TimeSpan.FromSeconds(20))
                screen = phone.Do("wait 500");
            return screen;
        }

        /// <summary>The competition's page, from the sports tab (whose list comes in its own time).</summary>
        public static string OpenCompetition(BettingPhone phone, SportData sport, CompetitionData competition)
        {
            var sports = Awaited(phone, "item sport_tabs 1", s => s.Contains("sport_sports_sport_name TextView \"" + sport.Name + "\""));
            if (!sports.Contains("sport_sports_competition_name TextView \"" + competition.Name + "\""))
                phone.Do("item sport_sports_accordion " + phone.Store.Sports.IndexOf(sport));
            return phone.Do("item sport_sports_accordion " + (phone.Store.Sports.IndexOf(sport) + sport.Competitions.IndexOf(competition) + 1));
        }

        public static int SlipCount(string screen) => int.Parse(screen.Substring(screen.LastIndexOf(SlipBar, StringComparison.Ordinal) + SlipBar.Length + 2).Split('"')[0]);
    }

    /// <summary>
    /// A match of the home: its markets with the server's odds, its category filter, "see more" on a market
    /// with many picks; its odds buttons fill the small slip.
    /// </summary>
    public class MatchScreenTests : IClassFixture<BettingPhone>
    {
        private readonly BettingPhone _phone;

        public MatchScreenTests(BettingPhone phone)
        {
            _phone = phone;
        }

        [Fact]
        public void AMatchOfTheHomeShowsItsMarketsByCategoryAndMorePicksOnDemand()
        {
            var store = _phone.Store;
            var match = store.OpenEvents().First(e => e.Popular && !store.IsLive(e) && !e.Outright);
            var big = match.Markets.First(m => m.Selections.Count > 3);
            var slip = DetailScreens.SlipCount(_phone.Do("screen"));

            var screen = _phone.Do("tap sport_calendar_match_threecol");
            Assert.Contains("fragments: HeaderView, SportBettingSlipSmallModeFragment, SportMatchFragment", screen);
            Assert.Contains("sport_event_eventname TextView \"" + match.Name + "\"", screen);
            foreach (var market in match.Markets)
            {
                Assert.Contains("sport_bet_title TextView \"" + market.Name + "\"", screen);
                foreach (var selection in market.Selections.Take(3))
                    Assert.True(DetailScreens.HasPick(screen, store, selection), selection.Name);
            }
            Assert.False(DetailScreens.HasPick(screen, store, big.Selections[3]));

            screen = _phone.Do("tap sport_flat_market_see_more_item");
            foreach (var selection in big.Selections)
                Assert.True(DetailScreens.HasPick(screen, store, selection), selection.Name);

            // The categories: all markets first, then each category of the match's markets.
            var category = match.Markets.Last(m => m.Cat != big.Cat).Cat;
            screen = _phone.Do("tap sport_betcategory " + (match.Markets.Select(m => m.Cat).Distinct().ToList().IndexOf(category) + 1));
            foreach (var market in match.Markets)
                Assert.Equal(market.Cat == category, screen.Contains("sport_bet_title TextView \"" + market.Name + "\""));

            Assert.Equal(slip + 1, DetailScreens.SlipCount(_phone.Do("tap sport_odd_value")));
        }
    }

    /// <summary>
    /// The header's back button returns to the screen before: from a match (a detail screen) and from the log-in (a
    /// global screen) to the home.
    /// </summary>
    public class HeaderBackTests : IClassFixture<BettingPhone>
    {
        private readonly BettingPhone _phone;

        public HeaderBackTests(BettingPhone phone)
        {
            _phone = phone;
        }

        [Fact]
        public void TheHeadersBackButtonReturnsToTheScreenBefore()
        {
            Assert.StartsWith("== SportDetailActivity", _phone.Do("tap sport_calendar_match_threecol"));
            Assert.StartsWith("== SportMainActivity", _phone.Do("tap btnBack"));
            Assert.StartsWith("== GlobalActivity", _phone.Do("tap btnMyAccount"));
            Assert.StartsWith("== SportMainActivity", _phone.Do("tap btnBack"));
        }
    }

    /// <summary>
    /// A competition's outrights, from its page: each pick with its odds; an odds button fills the small slip.
    /// </summary>
    public class OutrightsScreenTests : IClassFixture<BettingPhone>
    {
        private readonly BettingPhone _phone;

        public OutrightsScreenTests(BettingPhone phone)
        {
            _phone = phone;
        }

        [Fact]
        public void ACompetitionsOutrightsShowEachPickWithItsOdds()
        {
            var store = _phone.Store;
            var competition = store.Sports[0].Competitions.First(c => c.Events.Any(e => e.Outright));
            var outright = competition.Events.First(e => e.Outright);
            var slip = DetailScreens.SlipCount(_phone.Do("screen"));

            var screen = DetailScreens.OpenCompetition(_phone, store.Sports[0], competition);
            Assert.Contains("sport_competition_header_competition_name TextView \"" + competition.Name + "\"", screen);
            foreach (var e in competition.Events.Where(e => !e.Outright))
                Assert.Contains("\"" + e.Name + "\"", screen);
            Assert.Matches("bet_now_outright Button \"[^#\"]+\"", screen);

            screen = _phone.Do("tap bet_now_outright");
            Assert.Contains("fragments: HeaderView, SportBettingSlipSmallModeFragment, SportOutrightsFragment", screen);
            Assert.Contains("sport_bet_now_event_name TextView \"" + outright.Name + "\"", screen);
            foreach (var selection in outright.Markets.SelectMany(m => m.Selections))
                Assert.True(DetailScreens.HasPick(screen, store, selection), selection.Name);

            Assert.Equal(slip + 1, DetailScreens.SlipCount(_phone.Do("tap sport_odd_value 1")));
        }
    }

    /// <summary>
    /// A live from the Direct tab: its scoreboard page and its live markets, whose odds follow the server's.
    /// </summary>
    public class LiveScreenTests : IClassFixture<BettingPhone>
    {
        private readonly BettingPhone _phone;

        public LiveScreenTests(BettingPhone phone)
        {
            _phone = phone;
        }

        [Fact]
        public void ALiveShowsItsScoreboardAndItsMarketsWhoseOddsFollowTheServers()
        {
            var store = _phone.Store;
            store.Sport["settings"]["LiveRefreshTimePeriodInSeconds"] = 2;
            var live = store.OpenEvents().First(store.IsLive);
            var selection = live.Markets[0].Selections[0];

            var screen = _phone.Do("item sport_tabs 2", "item sport_live_upcoming_events_list 1");
            Assert.Contains("fragments: HeaderView, SportBettingSlipSmallModeFragment, SportLiveFragment", screen);
            Assert.Matches("live_scoreboard_webview_id BindableWebView url=http://[^ ]*/web/sport/LiveHeader/" + live.Id + "\\?", screen);
            foreach (var market in live.Markets)
                Assert.Contains("sport_bet_title TextView \"" + market.Name + "\"", screen);
            Assert.True(DetailScreens.HasPick(screen, store, selection), screen);

            // The live odds swing once a period; a period later the screen shows the new odds.
            var before = DetailScreens.Odds(store, selection);
            var shift = TimeSpan.FromSeconds(store.Setting<double>("liveOddsPeriod"));
            store.Clock = () => DateTime.Now + shift;
            Assert.NotEqual(before, DetailScreens.Odds(store, selection));
            screen = DetailScreens.Awaited(_phone, "wait 500", s => DetailScreens.HasPick(s, store, selection));
            Assert.True(DetailScreens.HasPick(screen, store, selection), screen);
            // The odds buttons made by a refresh during a wait take a tap.
            Assert.Equal(1, DetailScreens.SlipCount(_phone.Do("wait 1500", "tap sport_odd_value")));
        }
    }

    /// <summary>
    /// A logged-in user's competition: its star makes it one of the user's favourites on the server and in the
    /// home's favourites box, a second tap undoes it.
    /// </summary>
    public class FavouriteCompetitionTests : IClassFixture<BettingPhone>
    {
        private readonly BettingPhone _phone;

        public FavouriteCompetitionTests(BettingPhone phone)
        {
            _phone = phone;
        }

        internal static UserData LogIn(BettingPhone phone)
        {
            var user = phone.Store.Users.First(u => u.Activated && !u.TermsToAccept);
            phone.Do("tap btnMyAccount", "type global_login_login " + user.Login, "type global_login_pwd " + user.Password,
                "type global_login_birthdate " + DateTime.Parse(user.BirthDate, CultureInfo.InvariantCulture).ToString("dd/MM/yyyy"), "tap global_login_signin_btn");
            return user;
        }

        /// <summary>The home's favourites box once the home, shown again by one back, has read the server's.</summary>
        private string FavouritesBox(Func<string, bool> until)
        {
            Assert.StartsWith("== SportMainActivity", _phone.Do("back"));
            return Box(DetailScreens.Awaited(_phone, "item sport_tabs 0", s => Box(s).Length > 0 && until(Box(s))));
        }

        private static string Box(string home)
        {
            // The box's title as the app writes it.
            var start = home.IndexOf("TextView \"" + SportTranslationKeys.BoxFavorites.Translate() + "\"", StringComparison.Ordinal);
            var end = start < 0 ? -1 : home.IndexOf("global_footer", start, StringComparison.Ordinal);
            return end < 0 ? string.Empty : home.Substring(start, end - start);
        }

        [Fact]
        public void TheStarOfACompetitionMakesItAFavouriteOfTheUserAndOfTheHomesBoxThenUndoesIt()
        {
            var store = _phone.Store;
            // The home reads its boxes again as soon as it is shown.
            store.Sport["settings"]["GeneralRefreshTimePeriodInSeconds"] = 2;
            var user = LogIn(_phone);
            var football = store.Sports[0];
            var competition = football.Competitions.First(c => !user.Favorites.Contains(c.Id));
            var match = competition.Events.First(e => store.IsOpen(e) && !store.IsLive(e) && !e.Outright).Name;

            var screen = DetailScreens.OpenCompetition(_phone, football, competition);
            Assert.Contains("sport_competition_header_competition_name TextView \"" + competition.Name + "\"", screen);
            foreach (var e in competition.Events.Where(e => store.IsOpen(e) && !e.Outright))
                Assert.Contains("\"" + e.Name + "\"", screen);
            Assert.Contains("sport_competition_header_favorite_icon ImageView image=sport_favorite_unselected", screen);

            Assert.Contains("sport_competition_header_favorite_icon ImageView image=sport_favorite_selected", _phone.Do("tap sport_competition_header_favorite_icon"));
            Assert.Contains(competition.Id, user.Favorites);
            Assert.Contains(match, FavouritesBox(box => box.Contains(match)));

            DetailScreens.OpenCompetition(_phone, football, competition);
            Assert.Contains("sport_competition_header_favorite_icon ImageView image=sport_favorite_unselected", _phone.Do("tap sport_competition_header_favorite_icon"));
            Assert.DoesNotContain(competition.Id, user.Favorites);
            Assert.DoesNotContain(match, FavouritesBox(box => !box.Contains(match)));
        }
    }

    /// <summary>
    /// The cash-out tab's banner opens the page that explains cash-out, with the server's content.
    /// </summary>
    public class CashoutDiscoverTests : IClassFixture<BettingPhone>
    {
        private readonly BettingPhone _phone;

        public CashoutDiscoverTests(BettingPhone phone)
        {
            _phone = phone;
        }

        [Fact]
        public void TheCashoutBannerOpensTheDiscoverPageWithTheServersContent()
        {
            FavouriteCompetitionTests.LogIn(_phone);
            var text = (string)_phone.Store.Content["contentPages"]["discover-cashout"]["details"][0][1];

            var screen = _phone.Do("item sport_tabs 3", "tap sport_cashout_banner_image");
            Assert.Contains("fragments: HeaderView, SportCashoutDiscoverFragment", screen);
            Assert.Contains("discover_cashout_webview CustomWebView url=data:text/html \"" + Regex.Replace(text, "<[^>]*>", "").Trim() + "\"", screen);

            // Its view destroyed and created again, the page shows its content again.
            Tests.Support.UiThread.Run(() =>
            {
                var fragments = Android.App.ActivityHost.Current.Top.FragmentManager;
                var discover = fragments.Fragments.OfType<Sport.AppAndroid.Core.Views.SportCashoutDiscoverFragment>().Single();
                fragments.BeginTransaction().Detach(discover).Commit();
                fragments.BeginTransaction().Attach(discover).Commit();
            });
            Assert.Contains("discover_cashout_webview CustomWebView url=data:text/html \"" + Regex.Replace(text, "<[^>]*>", "").Trim() + "\"", _phone.Do("screen"));
        }
    }
}
