/*
 * Contract that flattens one event view model into an observable list of lines, optionally given a
 * market type category filter delegate.
 */
using System.Collections.ObjectModel;
using Sport.Apps.Core.Vm;
using Sport.Apps.Core.Vm.Flat;

namespace Sport.Apps.Core.Builders.Flat
{
    public interface IFlatEventsBuilder
    {
        ObservableCollection<AppFlatLine> ConvertToFlat(AppEventVm appEventVm,
            AppMarketTypeCategoryVm.ApplyMarketTypeCategoryFilterDelegate onSelectMarketTypeCategory = null);
    }
}
