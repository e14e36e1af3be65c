using System.Linq;
using Xunit;

namespace Tests.SportJobs
{
    /// <summary>
    /// The betting slip on the phone: odds buttons add and remove picks, the small slip bar counts them and the
    /// slip outlives a restart of the app.
    /// </summary>
    public class BettingSlipTests : IClassFixture<BettingPhone>
    {
        private const string Odds = "sport_calendar_threecol_row1_col1_odd";
        private const string SlipBar = "sport_bettingslip_smallmode_open_bettingslip_button Button";
        private readonly BettingPhone _phone;

        public BettingSlipTests(BettingPhone phone)
        {
            _phone = phone;
        }

        [Fact]
        public void AnOddsButtonPutsItsPickOnTheSlipWhichARestartKeeps()
        {
            Assert.Contains(SlipBar + " \"0\" disabled", _phone.Do("screen"));
            Assert.Contains(SlipBar + " \"1\"\n", _phone.Do("tap " + Odds).Replace("\r", ""));

            Assert.Contains(SlipBar + " \"1\"\n", _phone.Restart().Replace("\r", ""));
            // The first row of the home's popular bets.
            var store = _phone.Store;
            var pick = store.OpenEvents().First(e => e.Popular && !store.IsLive(e) && !e.Outright);
            var slip = _phone.Do("tap sport_bettingslip_smallmode_open_bettingslip_button");
            Assert.Contains("sport_bs_match_label TextView \"" + pick.Name + "\"", slip);

            Assert.Contains(SlipBar + " \"0\" disabled", _phone.Do("tap sport_bs_close_bt", "tap " + Odds));
        }

        [Fact]
        public void AStakeIsTypedAfterTheSlipSwitchesFromItsLivePickToItsUpcomingOne()
        {
            _phone.Do("tap " + Odds, "tap sport_calendar_twocol_row1_col1_no_event_odd", "tap sport_bettingslip_smallmode_open_bettingslip_button",
                "tap sport_bs_upcoming_bt");
            var slip = _phone.Do("tap sport_bs_stake_edit_text", "tap btn41");
            _phone.Do("tap sport_bs_close_bt", "tap " + Odds, "tap sport_calendar_twocol_row1_col1_no_event_odd");

            // The upcoming pick's stake field opens the slip's keypad.
            var store = _phone.Store;
            var pick = store.OpenEvents().First(e => e.Popular && !store.IsLive(e) && !e.Outright);
            Assert.Contains("sport_bs_match_label TextView \"" + pick.Name + "\"", slip);
            Assert.Contains("sport_bs_stake_edit_text EditTextWithPosition \"10\"", slip);
        }
    }
}
