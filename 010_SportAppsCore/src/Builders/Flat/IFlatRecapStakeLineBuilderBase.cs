/*
 * Generic contract that fills a caller-supplied observable collection of recap stake lines from a
 * bet placement recap; both type parameters are constrained to the shared base types.
 */
using System.Collections.ObjectModel;
using Sport.Apps.Core.Vm;

namespace Sport.Apps.Core.Builders.Flat
{
    public interface IFlatRecapStakeLineBuilderBase<TAppFlatRecapStakeLine, TAppRecapBetPlacementVm>
        where TAppFlatRecapStakeLine : AppFlatRecapStakeLine
        where TAppRecapBetPlacementVm : AppRecapBetPlacementVm
    {
        void BuildFlatStakesRecap(ObservableCollection<TAppFlatRecapStakeLine> flatStakesRecap, TAppRecapBetPlacementVm recap);
    }
}
