namespace Global.Core.Domains.Account.Limits
{
    /// <summary>
    /// The limits in force for the user; null means no limit.
    /// </summary>
    public interface IUserLimits
    {
        decimal? WeeklyMaxBet { get; }

        int? WeeklyMaxDeposit { get; }

        decimal? WithdrawThreshold { get; }

        decimal? AmountToKeep { get; }
    }
}
