using System.Linq;
using Xunit;

namespace Tests.SportJobs
{
    /// <summary>
    /// A partial cash-out from the Cash-out tab: the slider sets the amount, the server pays it and the bet stays in
    /// the list with the rest of its stake.
    /// </summary>
    public class CashOutTests : IClassFixture<BettingPhone>
    {
        private readonly BettingPhone _phone;

        public CashOutTests(BettingPhone phone)
        {
            _phone = phone;
        }

        [Fact]
        public void APartialCashOutWithTheSliderPaysTheAmountShownAndLeavesTheRest()
        {
            _phone.LogIn();
            _phone.Do("tap sport_calendar_threecol_row1_col1_odd", "tap sport_bettingslip_smallmode_open_bettingslip_button",
                "tap sport_bs_stake_edit_text", "tap btn41", "tap sport_bs_place_bet_button");
            var screen = _phone.Do("tap sport_bs_recapbetplacementzone_recap_zone_close_recap_button", "item sport_tabs 3",
                "tap sport_cashout_switcher", "drag sport_cashout_slider 400");
            // The seek bar counts cents above 1 €: 400 is 5 €, shown over the thumb and on the button.
            Assert.Contains("sport_cashout_btn Button \"Cash-out 5,00 €\"", screen);
            Assert.Contains("sport_remaining_cashout TextView \"5,00 €\"", screen);

            screen = _phone.Do("tap sport_cashout_btn");
            Assert.Contains("cashout_confirm_text TextView \"Vous allez encaisser 5,00 € (mise engagée : 5,26 €).\"", screen);
            screen = _phone.DoUntil(s => s.Contains("cashout_dialog_close"), "tap cashout_confirm_yes");
            Assert.Contains("cashout_dialog_text TextView \"Cash-out de 5,00 € effectué.\"", screen);

            screen = _phone.DoUntil(s => s.Contains("balance TextView \"155,00 €\""), "tap cashout_dialog_close");
            Assert.Contains("balance TextView \"155,00 €\"", screen);
            Assert.Contains("sport_bs_event_line TextView \"Paris SG - Marseille\"", screen);
            Assert.Contains("stakeAmountValue TextView \"4,74 €\"", screen);
            var bet = _phone.Store.Users.Single(u => u.Login == "jdupont").Bets.Single();
            Assert.Equal(5m, bet.CashedOut);
            Assert.Equal(4.74m, bet.Stake);
            Assert.False(bet.Closed);

            // A live bet's cash-out waits for the server's delay, telling meanwhile what it pays.
            _phone.DoUntil(s => s.Contains("balance TextView \"145,00 €\""), "item sport_tabs 0", "tap sport_calendar_twocol_row1_col1_no_event_odd",
                "tap sport_bettingslip_smallmode_open_bettingslip_button", "tap sport_bs_stake_edit_text", "tap btn41", "tap sport_bs_place_bet_button");
            screen = _phone.Do("tap sport_bs_recapbetplacementzone_recap_zone_close_recap_button", "item sport_tabs 3", "tap sport_cashout_btn 1", "tap cashout_confirm_yes");
            Assert.Matches("sport_cashout_processing_dialog TextView \"Cash-out de [0-9,]+ € en cours \\(mise retirée : 10,00 €\\)…\"", screen);

            // The offer changes between the confirmation and the yes: the pop-up tells the amount asked and the new one,
            // which a yes then pays.
            _phone.DoUntil(s => s.Contains("cashout_dialog_close"), "screen");
            screen = _phone.Do("tap cashout_dialog_close", "tap sport_cashout_btn");
            Assert.Contains("cashout_confirm_text TextView \"Vous allez encaisser 4,50 € (mise engagée : 4,74 €).\"", screen);
            _phone.Store.Selections[bet.Selections.Single().Key].BaseOdds += 1;
            screen = _phone.DoUntil(s => s.Contains("l'offre a changé"), "tap cashout_confirm_yes");
            Assert.Contains("cashout_confirm_text2 TextView \"Au lieu de 4,50 €, encaisser 2,80 € (mise retirée : 4,74 €) ?\"", screen);
            screen = _phone.DoUntil(s => s.Contains("cashout_dialog_close"), "tap cashout_confirm_yes");
            Assert.Contains("cashout_dialog_text TextView \"Cash-out de 2,80 € effectué.\"", screen);
        }
    }
}
