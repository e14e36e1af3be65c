/*
 * Closes the betting slip service base over the plain recap view model.
 */
using Sport.Apps.Core.Vm;

namespace Sport.Apps.Core.Services
{
    public interface IPtBettingSlipService : IBettingSlipServiceBase<AppRecapBetPlacementVm>
    {
    }
}
