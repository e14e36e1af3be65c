/*
 * One cash-out operation on a bet: the stake before, after and withdrawn, the amount paid, the
 * initial and current total odds, the date, a reference and full or total flags.
 */
using System;

namespace Sport.WebApi.Model
{
    public class CashOutStake
    {
        public int CashOutParameterId { get; set; }
        public bool IsFullCashOut { get; set; }
        public decimal StakeAmountBefore { get; set; }
        public decimal StakeAmountAfter { get; set; }
        public decimal StakeAmountWithdrawn { get; set; }
        public decimal CashOutAmount { get; set; }
        public decimal InitialTotalOdds { get; set; }
        public decimal CurrentTotalOdds { get; set; }
        public DateTime Date { get; set; }
        public long Reference { get; set; }
        public bool IsTotalCashOut { get; set; }
    }
}
