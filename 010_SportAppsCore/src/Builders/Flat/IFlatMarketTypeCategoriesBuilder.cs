/*
 * Contract that flattens market type categories into an observable list of flat lines, with an
 * optional filter action delegate that defaults to null.
 */
using System.Collections.ObjectModel;
using Sport.Apps.Core.Vm;
using Sport.Apps.Core.Vm.Flat;

namespace Sport.Apps.Core.Builders.Flat
{
    public interface IFlatMarketTypeCategoriesBuilder
    {
        ObservableCollection<AppFlatLine> ConvertToFlat(ObservableCollection<AppMarketTypeCategoryVm> marketTypeCategoriesVm,
                AppMarketTypeCategoryVm.ApplyMarketTypeCategoryFilterDelegate selectedFilterAction = null);
    }
}
