/*
 * Logs a user in and places one bet from the home's odds through the slip. It then checks that the
 * side menu's ongoing-bets page lists the bet, cashes it out from that page, and finds it on the
 * ended page as cashed. Every step uses the class fixture's phone, so each screen follows the one
 * before.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Tests.GlobalJobs;
using Xunit;

namespace Tests.SportJobs
{
    /// <summary>
    /// The side menu's ongoing and ended bets: the server's pages of the user's bets, here one placed on the slip, then
    /// cashed out from the page's cash-out link.
    /// </summary>
    public class MyBetsTests : IClassFixture<BettingPhone>
    {
        private readonly BettingPhone _phone;

        public MyBetsTests(BettingPhone phone)
        {
            _phone = phone;
        }

        [Fact]
        public void TheOngoingAndEndedBetsShowTheBetPlacedOnTheSlip()
        {
            _phone.LogIn();
            _phone.Do("tap sport_calendar_threecol_row1_col1_odd", "tap sport_bettingslip_smallmode_open_bettingslip_button",
                "tap sport_bs_stake_edit_text", "tap btn41", "tap sport_bs_place_bet_button", "tap sport_bs_recapbetplacementzone_recap_zone_close_recap_button");
            // Single requires the user to hold exactly one bet, with exactly one pick on it.
            var bet = Menu.User(_phone).Bets.Single();
            var pick = _phone.Store.Selections[bet.Selections.Single().Key];

            var ongoing = _phone.Do("tap MenuButton", "item sidemenulist 0");
            // The reference comes first; the pick's event and name, joined by " : ", may come
            // anywhere after it.
            Assert.Matches(Regex.Escape("url=" + _phone.BaseUrl + "web/sport/bets/ongoing") + @"\s+page ""Mes paris en cours Simple "
                + bet.Reference + ".*" + Regex.Escape(pick.Market.Event.Name + " : " + pick.Name), ongoing);

            var cashOut = _phone.Do("js navigateToCashout", "tap sport_cashout_btn");
            _phone.DoUntil(s => s.Contains("cashout_dialog_close"), "tap cashout_confirm_yes");
            _phone.Do("tap cashout_dialog_close");
            // If the bet is not closed, the cash-out screen is the failure message.
            Assert.True(bet.Closed, cashOut);

            var ended = _phone.Do("tap MenuButton", "item sidemenulist 1");
            Assert.Matches(Regex.Escape("url=" + _phone.BaseUrl + "web/sport/bets/ended") + @"\s+page ""Mes paris terminés Simple "
                + bet.Reference + ".*Encaissé", ended);
        }
    }
}
