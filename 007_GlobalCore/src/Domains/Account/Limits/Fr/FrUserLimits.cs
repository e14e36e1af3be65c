/*
 * Limits read from the server, with the same four nullable fields as FrLimitsModel.
 */
namespace Global.Core.Domains.Account.Limits.Fr
{
    public class FrUserLimits : IUserLimits
    {

        public decimal? WeeklyMaxBet { get; set; }


        public int? WeeklyMaxDeposit { get; set; }


        public decimal? WithdrawThreshold { get; set; }


        public decimal? AmountToKeep { get; set; }
    }
}
