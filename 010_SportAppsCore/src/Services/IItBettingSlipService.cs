using Sport.Apps.Core.Vm;

namespace Sport.Apps.Core.Services
{
    /// <summary>
    /// The Italian betting slip, whose recap carries the ticket info.
    /// </summary>
    public interface IItBettingSlipService : IBettingSlipServiceBase<ItAppRecapBetPlacementVm>
    {
    }
}
