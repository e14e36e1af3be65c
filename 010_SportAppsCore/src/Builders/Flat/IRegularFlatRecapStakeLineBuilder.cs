/*
 * Closes the base stake line builder over the regular recap types.
 */
using Sport.Apps.Core.Vm;

namespace Sport.Apps.Core.Builders.Flat
{
    public interface IRegularFlatRecapStakeLineBuilder : IFlatRecapStakeLineBuilderBase<AppFlatRecapStakeLine, AppRecapBetPlacementVm>
    {
    }
}
