/*
 * Closes the base stake line builder over the It recap types.
 */
using Sport.Apps.Core.Vm;
using Sport.Apps.Core.Vm.Flat.It;

namespace Sport.Apps.Core.Builders.Flat.It
{
    public interface IItFlatRecapStakeLineBuilder : IFlatRecapStakeLineBuilderBase<ItAppFlatRecapStakeLine, ItAppRecapBetPlacementVm>
    {
    }
}
