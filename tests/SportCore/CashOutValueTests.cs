/*
 * Tests the cash-out arithmetic and the cash-out list. CashOutCalculator's static methods are
 * checked with worked amounts; the list test feeds a CashOutBuilder one bet with two details and a
 * scoreboard for one match, then reads the order of the detail lines.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Global.Core.Domains.Auth;
using Sport.Apps.Core.Builders;
using Sport.Apps.Core.Builders.Flat;
using Sport.Apps.Core.Calculators;
using Sport.Apps.Core.Services;
using Sport.Apps.Core.Vm;
using Sport.Apps.Core.Vm.Flat.CashOut;
using Sport.Business.Enumerations.Scoreboards;
using Sport.WebApi.Model;
using Sport.WebApi.Model.Scoreboards;
using Sport.WebApi.Model.Shared;
using Tests.Support;
using Xunit;

namespace Tests.SportCore
{
    /// <summary>
    /// The value of a cash-out: the stake it takes back and the amount offered for a part of the
    /// stake once the offer is updated.
    /// </summary>
    public class CashOutValueTests
    {
        /// <summary>
        /// stake × target ÷ maximum: 10 × 5 ÷ 20 = 2.5; 3 × 2 ÷ 7 ≈ 0.857 gives 0.86, so the result
        /// is rounded to cents; a zero maximum gives 0.
        /// </summary>
        [Theory]
        [InlineData(10, 20, 5, 2.5)]
        [InlineData(3, 7, 2, 0.86)]
        [InlineData(10, 0, 5, 0)]
        public void TheStakeWithdrawnFollowsTheShareOfTheMaximum(double stake, double maximum, double target, double expected)
        {
            // Attribute arguments cannot be decimal, so the cases come in as doubles and are cast
            // here.
            Assert.Equal((decimal)expected, CashOutCalculator.GetStakeToWithdrawValue((decimal)stake, (decimal)maximum, (decimal)target));
        }

        private static CashOutBet Offer(decimal stake, decimal minimum, decimal maximum, bool suspended = false, bool partial = true)
        {
            // By default the offer is neither suspended nor closed to partial cash-out.
            return new CashOutBet { Stake = stake, MinimumCashOutable = minimum, MaximumCashOutable = maximum, IsSuspended = suspended, IsPartialCashoutAllowed = partial };
        }

        [Fact]
        public void APartOfTheStakeIsOfferedItsShareOfTheUpdatedMaximumWithinTheBounds()
        {
            // Half of the 10 stake gets half the maximum: 5 ÷ 10 × 30 = 15.
            Assert.Equal(15m, CashOutCalculator.GetCashOutAmountUpdated(5m, 10m, Offer(10m, 2m, 30m)));
            // 0.5 ÷ 10 × 30 = 1.5 is below the 2 minimum, so the minimum is offered.
            Assert.Equal(2m, CashOutCalculator.GetCashOutAmountUpdated(0.5m, 10m, Offer(10m, 2m, 30m)));
            // The whole stake gets the whole maximum.
            Assert.Equal(30m, CashOutCalculator.GetCashOutAmountUpdated(10m, 10m, Offer(10m, 2m, 30m)));
        }

        [Fact]
        public void AnOfferThatChangedGivesItsMaximum()
        {
            // The second argument, 8, no longer matches the offer's stake of 10.
            Assert.Equal(30m, CashOutCalculator.GetCashOutAmountUpdated(5m, 8m, Offer(10m, 2m, 30m)));
            // A part of 12 exceeds the 10 stake.
            Assert.Equal(30m, CashOutCalculator.GetCashOutAmountUpdated(12m, 10m, Offer(10m, 2m, 30m)));
            Assert.Equal(30m, CashOutCalculator.GetCashOutAmountUpdated(5m, 10m, Offer(10m, 2m, 30m, suspended: true)));
            Assert.Equal(30m, CashOutCalculator.GetCashOutAmountUpdated(5m, 10m, Offer(10m, 2m, 30m, partial: false)));
        }
    }

    /// <summary>
    /// The cash-out list: each bet's slider, then its details, those whose match is live first.
    /// </summary>
    [Collection("Mvx")]
    public class CashOutListTests
    {
        private static CashOutBetDetails Detail(int matchId)
        {
            // The selection id is ten times the match id, keeping each detail's selection
            // distinct.
            return new CashOutBetDetails
            {
                MatchId = matchId, Odds = 2m, EventDate = new DateTime(2026, 12, 20, 20, 0, 0),
                SelectionResources = new BetDetailSelectionResources { SelectionId = matchId * 10, EventLabel = "Match " + matchId, Sport = new SportVm { Id = 1, Name = "Football" } }
            };
        }

        [Fact]
        public async Task ADetailWhoseMatchIsNotLiveWaitsBehindTheOneThatIs()
        {
            // The host is built only for what its construction sets up; the instance is not kept.
            new SportHost(SportHost.Settings());
            var builder = new CashOutBuilder(new FlatCashOutBuilder(Fake<ITranslationsService>.Make().Object, Fake<IUserContext>.Make().Object));
            var list = new AppCashOutVm();
            builder.InitVms(list, null);
            var bet = new CashOutBet { Id = 7, Stake = 10m, MaximumCashOutable = 9m, Details = new List<CashOutBetDetails> { Detail(1), Detail(2) } };
            // The state's StakeId matches the bet's Id of 7.
            var update = new CashOutUpdateVm { NewCashOutBets = { bet }, CashOutStates = { new CashOutState { StakeId = 7 } } };
            // The scoreboard is keyed by match id, so only match 2 gets one and counts as live;
            // match 1 has none.
            update.UpdatedLiteScoreboards[2] = new LiteScoreboardVm { LiveId = 20, Type = LiteScoreboardType.NoScore };

            await builder.UpdateVms(update, list, null);

            // The list also holds the bet's slider line, hence the filter to detail lines.
            var details = list.FlatLinesInner.OfType<AppFlatCashOutBetDetail>().ToList();
            // Match 2 comes first although the bet lists it second.
            Assert.Equal(new[] { 2, 1 }, details.Select(d => d.MatchId));
            Assert.True(details[0].IsLive);
            Assert.True(details[1].IsPreLive);
        }
    }
}
