using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests.SportJobs
{
    /// <summary>
    /// Bets placed one after the other in one run of the app: a single, a multiple, a system, then a live single;
    /// the balance, the cash-out badge and the server's records follow each.
    /// </summary>
    public class BetPlacementTests : IClassFixture<BettingPhone>
    {
        private const string Odds = "sport_calendar_threecol_row1_col1_odd";
        private const string OpenSlip = "tap sport_bettingslip_smallmode_open_bettingslip_button";
        private const string Place = "tap sport_bs_place_bet_button";
        private const string CloseRecap = "tap sport_bs_recapbetplacementzone_recap_zone_close_recap_button";
        private readonly BettingPhone _phone;

        public BetPlacementTests(BettingPhone phone)
        {
            _phone = phone;
            // The live odds hold still while the bets are placed (they move once a period).
            _phone.Store.Sport["liveOddsPeriod"] = 86400;
        }

        [Fact]
        public void SingleMultipleSystemAndLiveBetsPlaceInARow()
        {
            _phone.LogIn();
            Placed("150,00 €", "1", "tap " + Odds, OpenSlip, "tap sport_bs_stake_edit_text", "tap btn41", Place);
            Placed("140,00 €", "2", CloseRecap, "tap " + Odds + " 1", "tap sport_calendar_twocol_row1_col1_odd", OpenSlip,
                "tap stake_edit_text_control", "tap btn41", Place);
            // Three picks, the system 2/3 at 10 € a combination; system bets are not cashed out.
            Placed("110,00 €", "2", CloseRecap, "tap " + Odds, "tap " + Odds + " 1", "tap sport_calendar_twocol_row1_col1_odd", OpenSlip,
                "tap sport_bs_system", "tap stake_edit_text_control 1", "tap btn41", Place);
            // A live pick of the home's lives, placed after the server's delay.
            Placed("100,00 €", "3", CloseRecap, "tap sport_calendar_twocol_row1_col1_no_event_odd", OpenSlip,
                "tap sport_bs_stake_edit_text", "tap btn41", Place);

            var bets = _phone.Store.Users.Single(u => u.Login == "jdupont").Bets;
            Assert.Equal(new[] { "simple", "multi", "system", "simple" }, bets.Select(b => b.Kind));
            Assert.Equal(new[] { 10m, 10m, 30m, 10m }, bets.Select(b => b.Stake));
            Assert.True(bets.Last().IsLive);
        }

        private void Placed(string balance, string badge, params string[] lines)
        {
            var screen = _phone.DoUntil(s => s.Contains("balance TextView \"" + balance + "\"") && CashOutBadge(s) == badge, lines);
            Assert.Contains("balance TextView \"" + balance + "\"", screen);
            Assert.Equal(badge, CashOutBadge(screen));
        }

        private static string CashOutBadge(string screen)
        {
            var badge = Regex.Match(screen, "tab_title TextView \"Cash-out\"\\s+badge TextView \"(\\d+)\"");
            return badge.Success ? badge.Groups[1].Value : null;
        }
    }
}
