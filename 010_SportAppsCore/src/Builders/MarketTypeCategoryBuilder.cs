/*
 * Builds the category tabs that filter an event's markets. MapApiMarketTypeCategories maps the API
 * categories ordered by Position and preselects the "All" code. SetLiveMarketTypeCategory
 * recomputes the tabs from the event's current markets. It recounts markets per category while
 * skipping suspended ones, adds a synthetic "All" entry and possibly a multi-boost entry, and
 * orders the result by the original category codes. It depends on OrgMarketTypeCategories from the
 * initial mapping and overwrites Count on those same objects.
 */
using System.Collections.Generic;
using Sport.Apps.Core.Builders;
using Sport.Apps.Core.Services;
using Sport.Apps.Core.Vm;
using System.Collections.ObjectModel;
using System.Linq;
using Sport.Apps.Core.Helpers;
using Sport.Business.Enumerations.Translations;
using Sport.WebApi.Model;

namespace Sport.Apps.Core.Builders
{
    public class MarketTypeCategoryBuilder : IMarketTypeCategoryBuilder
    {
        /// <summary>
        /// Compared against the API category codes to pick out the catch-all tab and the
        /// multi-boost tab.
        /// </summary>
        private const string CodeAll = "All";
        private const string CodeMultiBoost = "MultipleBoost";

        public ObservableCollection<AppMarketTypeCategoryVm> MapApiMarketTypeCategories(IEnumerable<MarketTypeCategoryVm> apiMarketTypeCategories, AppMarketTypeCategoryVm.ApplyMarketTypeCategoryFilterDelegate selectedFilterAction = null)
        {
            var appMarketTypeCategoriesVms = new ObservableCollection<AppMarketTypeCategoryVm>();

            
            // Materialises the input once so it is not enumerated twice. A null input throws here
            // in ToList.
            IList<MarketTypeCategoryVm> categories = apiMarketTypeCategories as IList<MarketTypeCategoryVm> ??
                                           apiMarketTypeCategories.ToList();

            // Two or fewer categories give an empty collection, so no tabs are built. Three
            // categories map all three.
            if (categories.Count > 2)
            {
                foreach (var marketTypeCategory in categories)
                {
                    appMarketTypeCategoriesVms.Add(MapApiMarketTypeCategory(marketTypeCategory, selectedFilterAction));
                }
            }

            // orderby is a stable sort, so categories with equal Position keep their API order.
            var orderedResult = from x in appMarketTypeCategoriesVms orderby x.Position select x;

            return new ObservableCollection<AppMarketTypeCategoryVm>(orderedResult.ToList());
        }

        private AppMarketTypeCategoryVm MapApiMarketTypeCategory(MarketTypeCategoryVm apiMarketTypeCategoryVm, AppMarketTypeCategoryVm.ApplyMarketTypeCategoryFilterDelegate selectedFilterAction = null)
        {
            var appMarketTypeCategory = new AppMarketTypeCategoryVm(selectedFilterAction)
                                            {
                                                Code = apiMarketTypeCategoryVm.Code,
                                                Label = apiMarketTypeCategoryVm.Code == CodeAll ? SportTranslationKeys.AllMarkets.Translate() : apiMarketTypeCategoryVm.Name,
                                                Count = apiMarketTypeCategoryVm.MarketTypesCount,
                                                Position = apiMarketTypeCategoryVm.Position,
                                                Selected = (apiMarketTypeCategoryVm.Code == CodeAll)
                                            };
            return appMarketTypeCategory;
        }

        public void SetLiveMarketTypeCategory(ITranslationsService translationsService, AppEventVm appEventVm, AppMarketTypeCategoryVm.ApplyMarketTypeCategoryFilterDelegate selectedFilterAction = null)
        {
            var temp = new List<AppMarketTypeCategoryVm>();
            // Keeps the original code order, which decides the final tab order below.
            var originalCategoryCodes = appEventVm.OrgMarketTypeCategories.Select(c => c.Code).ToList();

            // i counts distinct categories found among unsuspended markets. mboCount and ttlCount
            // sum MarketsCountDisplay over those markets.
            var i = 0;
            var mboCount = 0;
            var ttlCount = 0;

            foreach (var m in appEventVm.Markets.AllMarketsVms)
            {
                if (m.IsSuspended)
                    continue;

                foreach (var category in m.Categories)
                {
                    // A category already collected adds this market's count to its running total.
                    var found = temp.FindIndex(m1 => m1.Code == category);
                    if (found != -1)
                    {
                        temp[found].Count += m.MarketsCountDisplay;
                    }
                    else
                    {
                        // Only codes present in the original categories are kept. The original
                        // object is reused with its Count reset, so it keeps its Selected state
                        // and OrgMarketTypeCategories sees the new counts.
                        var tempCategory = appEventVm.OrgMarketTypeCategories.FirstOrDefault(m1 => m1.Code == category);
                        if (tempCategory != null)
                        {
                            tempCategory.Count = m.MarketsCountDisplay;
                            temp.Add(tempCategory);
                            i++;
                        }
                    }
                }

                // Totals are summed per market, not per category. A market with count 3 in
                // categories A and B gives A=3 and B=3 but adds only 3 to ttlCount.
                if (m.IsMultiBoostEnabled)
                    mboCount += m.MarketsCountDisplay;

                ttlCount += m.MarketsCountDisplay;
            }

            // Fewer than two distinct matching categories clears the tabs entirely.
            if (i > 1)
            {
                // The synthetic "All" is selected only when no reused category is already
                // selected, so at most the existing selection remains.
                temp.Insert(0, new AppMarketTypeCategoryVm(selectedFilterAction)
                                   {
                                       Code = CodeAll,
                                       Label = SportTranslationKeys.AllMarkets.Translate(),
                                       Count = ttlCount,
                                       Position = 0,
                                       Selected = temp.All(categ => !categ.Selected)
                                   });

                if (appEventVm.IsMultiBoostEnabled)
                {
                    // The multi-boost tab is added only for an eligible event that has at least
                    // one multi-boost market and also has non-multi-boost markets. Position 1000
                    // sets it apart from the regular categories.
                    if (mboCount > 0 && appEventVm.HasNonMultiBoostMarkets)
                    {
                        temp.Add(new AppMarketTypeCategoryVm(selectedFilterAction)
                        {
                            Code = CodeMultiBoost,
                            Label = translationsService.TranslateAsync((int)SportMobileTranslationKeys.MultipleBoostFilter),
                            Count = mboCount,
                            Position = 1000,
                        });
                    }
                }

                var resultList = new ObservableCollection<AppMarketTypeCategoryVm>();
                // The synthetic "All" goes first only when the original codes lack "All".
                // Otherwise the next loop places it at the original "All" position, because it
                // sits at index 0 of temp.
                if (!originalCategoryCodes.Contains(CodeAll))
                {
                    var itemAll = temp.FirstOrDefault(c => c.Code == CodeAll);
                    if (itemAll != null)
                    {
                        resultList.Add(itemAll);
                    }
                }

                // Follows the original order. Categories without any unsuspended market are
                // missing from temp and are dropped.
                foreach (var code in originalCategoryCodes)
                {
                    var item = temp.FirstOrDefault(c => c.Code == code);
                    if (item != null)
                    {
                        resultList.Add(item);
                    }
                }

                // The multi-boost tab is appended last unless the original codes already placed
                // it.
                if (!originalCategoryCodes.Contains(CodeMultiBoost))
                {
                    var itemAll = temp.FirstOrDefault(c => c.Code == CodeMultiBoost);
                    if (itemAll != null)
                    {
                        resultList.Add(itemAll);
                    }
                }

                // Assigns a new collection, replacing the current one instead of editing it in
                // place.
                appEventVm.MarketTypeCategories = resultList;
            }
            else
            {
                appEventVm.MarketTypeCategories = new ObservableCollection<AppMarketTypeCategoryVm>();
            }
        }
    }
}
