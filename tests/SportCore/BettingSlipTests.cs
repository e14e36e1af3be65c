/*
 * Drives a BettingSlipService built by SportHost through its selections, stakes, tax and refresh,
 * and checks each figure it returns against one worked out by hand. Each test builds its own host,
 * so the container and the slip start empty. SportHost.Selection gives each pick the event id 100
 * plus its id, so distinct ids are distinct events unless a test sets EventId itself. The limits
 * are those of SportHost.Settings: three stakes, stakes from 1 to 100 before the match and up to
 * 50 live, odds from 1.1 and winnings up to 1000. Tests that use a multiple call
 * ComputeMultipleValidity once their picks are in, before they read the multiple or give it a
 * stake.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Sport.Apps.Core.Infrastructure;
using Sport.Apps.Core.Vm;
using Sport.WebApi.Model;
using Xunit;

namespace Tests.SportCore
{
    /// <summary>
    /// The betting slip of the sport universe: its selections, its three kinds of bets, the
    /// limits of the user's bet settings and the winnings after tax.
    /// </summary>
    [Collection("Mvx")]
    public class BettingSlipTests
    {
        [Fact]
        public void ASelectionIsAddedThenRemovedAndTheSlipKeepsItsLimit()
        {
            var host = new SportHost(SportHost.Settings());
            var slip = host.Slip;

            // ToggleSelection returns true when the pick ends up in the slip, and false when it is
            // taken out or refused.
            Assert.True(slip.ToggleSelection(SportHost.Selection(1, 2m)));
            Assert.True(slip.ToggleSelection(SportHost.Selection(2, 3m)));
            Assert.True(slip.IsSelectionInBettingSlip(1));

            // The same selection again takes it out of the slip.
            Assert.False(slip.ToggleSelection(SportHost.Selection(1, 2m)));
            // GetSelections lists only the picks of the current mode, here the pre-live one.
            Assert.Equal(new[] { 2 }, slip.GetSelections().Select(s => s.Id));

            // Odds of 1 are not a bet; beyond MaximumNumberOfStakes (3) nothing is added.
            Assert.False(slip.ToggleSelection(SportHost.Selection(3, 1m)));
            Assert.True(slip.ToggleSelection(SportHost.Selection(4, 1.5m)));
            Assert.True(slip.ToggleSelection(SportHost.Selection(5, 1.5m)));
            // Picks 2, 4 and 5 already fill the three places, so pick 6 is refused.
            Assert.False(slip.ToggleSelection(SportHost.Selection(6, 1.5m)));
            Assert.Equal(3, slip.GetNumberOfSelections());

            // A live pick switches the slip to the live selections.
            host.SportUserContext.CurrentBetSettings.MaximumNumberOfStakes = 4;
            // The limit was raised to 4 just above, because this live pick is the fourth selection
            // of the slip as a whole.
            Assert.True(slip.ToggleSelection(SportHost.Selection(7, 2m, isLive: true)));
            Assert.False(slip.CurrentModeIsPreLive());
            Assert.Equal(new[] { 7 }, slip.GetSelections().Select(s => s.Id));
            // GetNumberOfAllSelections counts both modes: 2, 4 and 5 before the match plus 7 live.
            Assert.Equal(4, slip.GetNumberOfAllSelections());
        }

        [Fact]
        public void SingleMultipleAndSystemStakesAddUp()
        {
            var slip = new SportHost(SportHost.Settings()).Slip;
            var first = SportHost.Selection(1, 2m);
            slip.ToggleSelection(first);
            slip.ToggleSelection(SportHost.Selection(2, 3m));
            slip.ToggleSelection(SportHost.Selection(3, 1.5m));
            slip.ComputeMultipleValidity();

            // The stake is set on the selection object after it was added, and the slip reads it
            // from there: 10 at odds 2 wins 20.
            first.SimpleStake = 10m;
            Assert.Equal(20m, slip.GetSinglePotentialWinnings(false));

            // The multiple pays the product of the odds: 2 x 3 x 1.5 = 9.
            Assert.True(slip.IsMultipleValid());
            Assert.Equal(9m, slip.GetMultipleOdds());
            // The stake is set only after ComputeMultipleValidity has run, since the slip ignores
            // the stake of an invalid multiple.
            slip.SetMultipleStake(5m);

            // The 2/3 system: three doubles, 6 + 3 + 4.5 = 13.5 when all win.
            var system = slip.GetSystemsAvailable().Single(s => s.Code == "System2");
            // Three picks taken two at a time give 3 combinations.
            Assert.Equal(3, system.NumberOfCombinaisons);
            Assert.Equal(13.5m, system.MaxWinningOdds);
            slip.SetSelectedSystem(system);
            // The system stake is per combination, so the total below counts it three times.
            slip.SetSystemStake(2m);

            Assert.Equal(10m + 5m + 2m * 3, slip.GetTotalStake());
            // One single (only the first pick has a stake), one multiple and the three doubles of
            // the system.
            Assert.Equal(1 + 1 + 3, slip.GetNumberOfBets());
            // 10 x 2 = 20 for the single, 5 x 9 = 45 for the multiple, 2 x 13.5 = 27 for the
            // system; nothing is taxed, since the host starts with no tax context.
            Assert.Equal(20m + 45m + 27m, slip.GetPotentialWinnings());
        }

        [Fact]
        public void TwoPicksOfOneEventMakeNoMultiple()
        {
            var slip = new SportHost(SportHost.Settings()).Slip;
            var home = SportHost.Selection(1, 2m);
            var draw = SportHost.Selection(2, 3m);
            // Both picks now belong to event 101, which is what makes the multiple invalid.
            draw.EventId = home.EventId;
            slip.ToggleSelection(home);
            slip.ToggleSelection(draw);
            slip.ComputeMultipleValidity();
            slip.SetMultipleStake(5m);

            Assert.False(slip.IsMultipleValid());
            // The multiple stake of 5 is not counted because the multiple is invalid, and no
            // single has a stake, so the total is 0.
            Assert.Equal(0m, slip.GetTotalStake());
        }

        /// <summary>
        /// Each row breaks at most one limit of SportHost.Settings: 0.5 is under the minimum stake
        /// of 1, 150 is over the pre-live maximum of 100, 90 x 20 = 1800 is over the winnings limit
        /// of 1000, 1.05 is under the minimum odds of 1.1, and 10 at 2 breaks none.
        /// </summary>
        [Theory]
        [InlineData(0.5, 2, true, false, false, false)]
        [InlineData(150, 2, false, true, false, false)]
        [InlineData(90, 20, false, false, true, false)]
        [InlineData(10, 1.05, false, false, false, true)]
        [InlineData(10, 2, false, false, false, false)]
        public void StakesAreCheckedAgainstTheBetSettings(double stake, double odds, bool tooLow, bool tooHigh, bool winningsTooHigh, bool oddsTooLow)
        {
            var slip = new SportHost(SportHost.Settings()).Slip;
            // The stake and odds come in as double because attribute arguments cannot be decimal,
            // and are converted here.
            var selection = SportHost.Selection(1, (decimal)odds);
            slip.ToggleSelection(selection);
            selection.SimpleStake = (decimal)stake;

            // The four flags asserted below are set by this call.
            slip.CheckStakeAmountsAndWinnings();

            Assert.Equal(tooLow, slip.SomeStakesAreTooLow);
            Assert.Equal(tooHigh, slip.SomeStakesAreTooHigh);
            Assert.Equal(winningsTooHigh, slip.SomePotentialWinningsAreTooHigh);
            Assert.Equal(oddsTooLow, slip.SomeOddsAreTooLow);
        }

        [Fact]
        public void LiveStakesHaveTheirOwnMaximum()
        {
            var slip = new SportHost(SportHost.Settings()).Slip;
            var selection = SportHost.Selection(1, 2m, isLive: true);
            slip.ToggleSelection(selection);
            // 60 is within the pre-live maximum of 100 but over the live maximum of 50.
            selection.SimpleStake = 60m;

            slip.CheckStakeAmountsAndWinnings();

            Assert.True(slip.SomeStakesAreTooHigh);
        }

        [Fact]
        public void EachTaxBracketTaxesWhatThePreviousBracketsLeft()
        {
            // The tax context is used on its own, without a slip; the winnings of 100 pass through
            // all three brackets.
            var tax = new SportTaxContext(new TaxOnWinningResult
            {
                IsActive = true,
                TaxInfos = new Dictionary<double, double> { { 0, 10 }, { 10, 10 }, { 20, 10 } }
            });

            // 100 is taxed 10, then 10 % of the 90 left (9), then 10 % of the 81 left (8.1).
            Assert.Equal(27.1m, tax.ComputeTax(false, 100m, new[] { 2m }));
        }

        [Fact]
        public void PotentialWinningsAreNetOfTaxUnlessTheMultipleIsTaxFree()
        {
            var host = new SportHost(SportHost.Settings());
            // The assignment goes to the property that TaxedSportUserContext declares, which is
            // how the slip is given this tax.
            host.SportUserContext.TaxContext = new SportTaxContext(new TaxOnWinningResult
            {
                IsActive = true,
                TaxInfos = new Dictionary<double, double> { { 0, 20 } },
                IsTaxFree = true,
                MinimumOdds = 1.5,
                MinimumSelections = 3
            });
            var slip = host.Slip;
            var first = SportHost.Selection(1, 2m);
            slip.ToggleSelection(first);
            slip.ToggleSelection(SportHost.Selection(2, 3m));
            slip.ComputeMultipleValidity();

            // A single of 10 at 2 wins 20, taxed 20 %.
            first.SimpleStake = 10m;
            // 10 x 2 = 20, less 20 % tax, is 16.
            Assert.Equal(16m, slip.GetPotentialWinnings());

            // A multiple of two picks is below the three picks at 1.5 that make it tax free.
            first.SimpleStake = 0m;
            slip.SetMultipleStake(10m);
            // Two picks give odds of 2 x 3 = 6; 10 staked wins 60, less 20 %, is 48.
            Assert.Equal(48m, slip.GetPotentialWinnings());

            // A third pick at 1.5 makes three picks at the minimum odds, so the multiple at odds 9
            // pays 10 x 9 = 90 with no tax.
            slip.ToggleSelection(SportHost.Selection(3, 1.5m));
            slip.ComputeMultipleValidity();
            slip.SetMultipleStake(10m);
            Assert.Equal(90m, slip.GetPotentialWinnings());
        }

        [Fact]
        public async Task RefreshedOddsAreMergedIntoTheSlip()
        {
            var host = new SportHost(SportHost.Settings());
            var kept = SportHost.Selection(1, 2m);
            host.Slip.ToggleSelection(kept);
            host.Slip.ToggleSelection(SportHost.Selection(2, 3m));
            List<IAppSelectionBettingSlipVm> asked = null;
            // The fake answers RefreshSelectionsAsync; args[1] is the list of selections the slip
            // sent.
            host.Api.On(nameof(Sport.Apps.Core.WebApi.ISportApiClientProxy.RefreshSelectionsAsync), args =>
            {
                asked = (List<IAppSelectionBettingSlipVm>)args[1];
                // The answer names only pick 1, with new odds, a handicap and a status.
                IEnumerable<UpdatedCartSelection> refreshed = new[]
                {
                    new UpdatedCartSelection { Id = 1, Odds = 2.5m, Handicap = 1m, Status = EnumSelectionStatus.Suspended }
                };
                return Task.FromResult(refreshed);
            });

            await host.Slip.RefreshPreLiveSelectionsAsync();

            // Both picks were sent, in the order they were added.
            Assert.Equal(new[] { 1, 2 }, asked.Select(s => s.Id));
            Assert.Equal(2.5m, kept.Odds);
            Assert.Equal(2m, kept.PreviousOdds);
            // The old odds of 2 are kept as PreviousOdds, and the rise from 2 to 2.5 is flagged.
            Assert.True(kept.OddsHasIncreased);
            Assert.Equal(1m, kept.Handicap);
            Assert.Equal(EnumSelectionStatus.Suspended, kept.Status);
            // The selection the server no longer offers leaves the slip.
            Assert.Equal(new[] { 1 }, host.Slip.GetAllSelections().Select(s => s.Id));
            // No exception reached the error handler during the refresh.
            Assert.Empty(host.Errors);
        }
    }
}
