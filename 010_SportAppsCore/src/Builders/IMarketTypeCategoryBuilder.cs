/*
 * Contract for market type categories: mapping API categories into an observable collection with
 * an optional filter action, and setting the live category on an event view model with the help of
 * the translations service.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Sport.Apps.Core.Services;
using Sport.Apps.Core.Vm;
using Sport.WebApi.Model;

namespace Sport.Apps.Core.Builders
{
    public interface IMarketTypeCategoryBuilder
    {
        ObservableCollection<AppMarketTypeCategoryVm> MapApiMarketTypeCategories(
            IEnumerable<MarketTypeCategoryVm> apiMarketTypeCategories,
            AppMarketTypeCategoryVm.ApplyMarketTypeCategoryFilterDelegate selectedFilterAction = null);

        void SetLiveMarketTypeCategory(ITranslationsService translationsService, AppEventVm appEventVm,
            AppMarketTypeCategoryVm.ApplyMarketTypeCategoryFilterDelegate selectedFilterAction = null);
    }
}
