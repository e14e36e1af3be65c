/*
 * Holds a bet's cash-out history: the individual stakes plus a summary. Both flags are computed
 * from the stakes list.
 */
using System.Collections.Generic;
using System.Linq;

namespace Sport.WebApi.Model
{
    public class BetCashOut
    {
        public IEnumerable<CashOutStake> CashOutStakes { get; set; }
        public CashOutStakeSummary CashOutStakeSummary { get; set; }

        public bool IsCashOutPresented
        {
            // The constructor sets an empty list, so this is false by default. Setting
            // CashOutStakes to null makes Any() throw.
            get { return CashOutStakes.Any(); }
        }

        public bool IsTotalCashOut
        {
            get { return CashOutStakes.Any(c => c.IsTotalCashOut); }
        }

        public BetCashOut()
        {
            CashOutStakeSummary = new CashOutStakeSummary();
            CashOutStakes = new List<CashOutStake>();
        }
    }
}
