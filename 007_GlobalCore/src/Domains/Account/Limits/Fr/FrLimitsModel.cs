/*
 * Limit values to submit; each is nullable, so any of them may be left unset.
 */
namespace Global.Core.Domains.Account.Limits.Fr
{
    public class FrLimitsModel : ILimitsModel
    {
        public decimal? WeeklyMaxBet { get; set; }

        public int? WeeklyMaxDeposit { get; set; }

        public decimal? WithdrawThreshold { get; set; }

        public decimal? AmountToKeep { get; set; }
    }
}
