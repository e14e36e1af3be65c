/*
 * Read-only cash-out limits of a bet: suspension, partial permission, minimum and maximum cashable
 * amounts, and stake.
 */
namespace Sport.WebApi.Model.Shared
{
    public interface ICashOutVariables
    {
        bool IsSuspended { get; }
        bool IsPartialCashoutAllowed { get; }
        decimal MinimumCashOutable { get; }
        decimal MaximumCashOutable { get; }
        decimal Stake { get; }
    }
}
