/*
 * Flat list line of the MarketTypeCategoryFilter kind that holds the categories to offer.
 */
using System.Collections.ObjectModel;
using System.Linq;
using Sport.Apps.Core.Enumerations;

namespace Sport.Apps.Core.Vm
{
    public class AppFlatMarketTypeCategoriesVm : AppFlatLine
    {
        public AppFlatMarketTypeCategoriesVm() : base(FlatLineIdSport.MarketTypeCategoryFilter) { }

        public ObservableCollection<AppMarketTypeCategoryVm> AppMarketTypeCategoriesVm { get; set; }

        public bool HasItemsToDisplay
        {
            // AppMarketTypeCategoriesVm must be assigned first, because Any on a null collection
            // throws ArgumentNullException.
            get { return AppMarketTypeCategoriesVm.Any(); }
        }
    }
}
