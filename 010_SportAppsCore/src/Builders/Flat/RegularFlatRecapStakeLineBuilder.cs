/*
 * Applies the shared recap flattening to the base line and recap view-model types, without
 * overriding anything.
 */
using Sport.Apps.Core.Enumerations;
using Sport.Apps.Core.Helpers;
using Sport.Apps.Core.Vm;

namespace Sport.Apps.Core.Builders.Flat
{
    public class RegularFlatRecapStakeLineBuilder : FlatRecapStakeLineBuilderBase<
        AppFlatRecapStakeLine,
        AppRecapBetPlacementVm>, IRegularFlatRecapStakeLineBuilder
    {
    }
}
