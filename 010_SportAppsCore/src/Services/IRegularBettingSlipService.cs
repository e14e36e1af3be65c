using Sport.Apps.Core.Vm;

namespace Sport.Apps.Core.Services
{
    /// <summary>
    /// The betting slip of the regular markets, with the plain recap of the placed bets.
    /// </summary>
    public interface IRegularBettingSlipService : IBettingSlipServiceBase<AppRecapBetPlacementVm>
    {
    }
}
