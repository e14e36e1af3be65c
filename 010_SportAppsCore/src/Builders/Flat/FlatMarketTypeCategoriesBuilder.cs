/*
 * Wraps a whole collection of market type category view models in a single
 * AppFlatMarketTypeCategoriesVm line, so all the categories take up one row of the flat list.
 */
using System.Collections.ObjectModel;
using System.Linq;
using Sport.Apps.Core.Vm;
using Sport.Apps.Core.Vm.Flat;

namespace Sport.Apps.Core.Builders.Flat
{
    public class FlatMarketTypeCategoriesBuilder : IFlatMarketTypeCategoriesBuilder
    {
        public ObservableCollection<AppFlatLine> ConvertToFlat(ObservableCollection<AppMarketTypeCategoryVm> marketTypeCategoriesVm,
                                                               AppMarketTypeCategoryVm.ApplyMarketTypeCategoryFilterDelegate selectedFilterAction = null)
        {
            // A null or empty input gives an empty list rather than a line that holds no
            // categories.
            if (marketTypeCategoriesVm == null || !marketTypeCategoriesVm.Any()) return new ObservableCollection<AppFlatLine>();
            var _marketTypeCategoriesVm = new ObservableCollection<AppFlatLine>
                              {
                                  new AppFlatMarketTypeCategoriesVm { AppMarketTypeCategoriesVm = marketTypeCategoriesVm }
                              };

            return _marketTypeCategoriesVm;
        }
    }
}
