/*
 * Totals of the stake cashed out and the amount paid for it; both start at zero.
 */
namespace Sport.WebApi.Model
{
    public class CashOutStakeSummary
    {
        public decimal CashedOutStakeAmount { get; set; }
        public decimal CashedOutAmount { get; set; }

        public CashOutStakeSummary()
        {
            CashedOutStakeAmount = 0;
            CashedOutAmount = 0;
        }
    }
}
