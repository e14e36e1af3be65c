using Sport.Apps.Core.Calculators;
using Sport.WebApi.Model.Shared;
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
        /// For example, 10 × 5 / 20 = 2.5, and 3 × 2 / 7 = 0.857 rounds to 0.86. A maximum of 0
        /// gives 0 rather than a division by zero.
        /// </summary>
        [Theory]
        [InlineData(10, 20, 5, 2.5)]
        [InlineData(3, 7, 2, 0.86)]
        [InlineData(10, 0, 5, 0)]
        public void TheStakeWithdrawnFollowsTheShareOfTheMaximum(double stake, double maximum, double target, double expected)
        {
            // Attribute arguments cannot be decimal constants, so they arrive as double and are
            // cast here.
            Assert.Equal((decimal)expected, CashOutCalculator.GetStakeToWithdrawValue((decimal)stake, (decimal)maximum, (decimal)target));
        }

        /// <summary>
        /// By default the offer is neither suspended nor closed to partial cash-out.
        /// </summary>
        private static CashOutBet Offer(decimal stake, decimal minimum, decimal maximum, bool suspended = false, bool partial = true)
        {
            return new CashOutBet { Stake = stake, MinimumCashOutable = minimum, MaximumCashOutable = maximum, IsSuspended = suspended, IsPartialCashoutAllowed = partial };
        }

        [Fact]
        public void APartOfTheStakeIsOfferedItsShareOfTheUpdatedMaximumWithinTheBounds()
        {
            // Half of the stake gets half of 30. For 0.5, 1.5 is raised to the minimum of 2. The
            // full stake gets the maximum.
            Assert.Equal(15m, CashOutCalculator.GetCashOutAmountUpdated(5m, 10m, Offer(10m, 2m, 30m)));
            Assert.Equal(2m, CashOutCalculator.GetCashOutAmountUpdated(0.5m, 10m, Offer(10m, 2m, 30m)));
            Assert.Equal(30m, CashOutCalculator.GetCashOutAmountUpdated(10m, 10m, Offer(10m, 2m, 30m)));
        }

        [Fact]
        public void AnOfferThatChangedGivesItsMaximum()
        {
            // The offer's maximum is given when the stake passed differs from the offer's stake,
            // when the target exceeds the stake, when the offer is suspended, or when partial
            // cash-out is refused.
            Assert.Equal(30m, CashOutCalculator.GetCashOutAmountUpdated(5m, 8m, Offer(10m, 2m, 30m)));
            Assert.Equal(30m, CashOutCalculator.GetCashOutAmountUpdated(12m, 10m, Offer(10m, 2m, 30m)));
            Assert.Equal(30m, CashOutCalculator.GetCashOutAmountUpdated(5m, 10m, Offer(10m, 2m, 30m, suspended: true)));
            Assert.Equal(30m, CashOutCalculator.GetCashOutAmountUpdated(5m, 10m, Offer(10m, 2m, 30m, partial: false)));
        }
    }
}
