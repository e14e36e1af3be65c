/*
 * Keeps an event's full market list and a separate displayed list derived from it by filters. The
 * full list is private and exposed only read-only. AddNewMarket and RemoveOldMarket change the
 * full list without touching the displayed list, which changes only when a filter is applied or
 * ReinitAppMarketListChanged copies everything again. The toggle methods find markets by id in the
 * full list, so they also reach markets that are filtered out.
 */
using System.Collections.ObjectModel;
using System.Linq;
using Sport.Apps.Core.Helpers;

namespace Sport.Apps.Core.Vm
{
    public class AppMarketsVm
    {
        /// <summary>
        /// A separate collection holding the same market objects as the full list; only the filter
        /// methods set its membership.
        /// </summary>
        public ObservableCollection<AppMarketVm> DisplayedMarketsVms;
        /// <summary>
        /// Read-only wrapper over _allMarketsVms, so it reflects later additions and removals.
        /// </summary>
        public ReadOnlyObservableCollection<AppMarketVm> AllMarketsVms;
        private ObservableCollection<AppMarketVm> _allMarketsVms = new ObservableCollection<AppMarketVm>();

        public AppMarketsVm()
        {
            AllMarketsVms = new ReadOnlyObservableCollection<AppMarketVm>(_allMarketsVms);
            // Copies the current items into a new collection, so later changes to the full list do
            // not reach the displayed list.
            DisplayedMarketsVms = new ObservableCollection<AppMarketVm>(_allMarketsVms);
        }

        public AppMarketsVm(ObservableCollection<AppMarketVm> allMarketVms)
        {
            // Keeps the caller's collection itself, so changes the caller makes to it also show in
            // AllMarketsVms.
            _allMarketsVms = allMarketVms;
            AllMarketsVms = new ReadOnlyObservableCollection<AppMarketVm>(_allMarketsVms);
            DisplayedMarketsVms = new ObservableCollection<AppMarketVm>(_allMarketsVms);
        }

        #region Live Methods

        public void AddNewMarket(AppMarketVm amv)
        {
            _allMarketsVms.Add(amv);
        }

        public void RemoveOldMarket(AppMarketVm amv)
        {
            _allMarketsVms.Remove(amv);
        }

        #endregion

        #region DisplayedMarketsVms Methods

        /// <summary>
        /// "All" restores every market. "MultipleBoost" keeps markets with IsMultiBoostEnabled. Any
        /// other code keeps markets whose Categories contain exactly that code. E.g. code "Goals"
        /// over markets with categories {Goals}, {Corners} and {Goals, Half} keeps the first and
        /// third, in their original order.
        /// </summary>
        public void ApplyFilterOnDisplayedMarkets(string marketTypeCode)
        {
            if (marketTypeCode.Equals(AppMarketTypeCategoryVm.AllMarketTypeCategoryCode))
                ReinitAppMarketListChanged();
            else
            {
                // Cleared and refilled in place, so views bound to this collection instance see
                // the change.
                DisplayedMarketsVms.Clear();
                if (marketTypeCode.Equals(AppMarketTypeCategoryVm.MultipleBoostCategoryCode))
                {
                    DisplayedMarketsVms.AddRange(_allMarketsVms.Where(m=> m.IsMultiBoostEnabled));
                }
                else
                {
                    DisplayedMarketsVms.AddRange(
                    _allMarketsVms.Where(
                        x =>
                            x.Categories.Any(
                                category => category.Equals(marketTypeCode))));
                }
              }
        }

        /// <summary>
        /// Flips IsExpandedSeeMore on the market with that id; an unknown id does nothing.
        /// </summary>
        public void ApplySeeMoreExpandCollapseOnDisplayedMarket(int marketId)
        {
            AppMarketVm marketsVm = _allMarketsVms.FirstOrDefault(marketVm => marketVm.Id == marketId);
            if (marketsVm != null)
                marketsVm.IsExpandedSeeMore = !marketsVm.IsExpandedSeeMore;
        }

        /// <summary>
        /// Returns the resulting visibility. An unknown id gives false, as does a market with no
        /// AppReasonsToBet. A market whose reason list is empty is forced hidden. Otherwise
        /// visibility toggles, e.g. hidden becomes visible and the method returns true.
        /// </summary>
        public bool ApplyExpandCollapseOnDisplayedReasonsToBet(int marketId)
        {
            AppMarketVm marketVm = _allMarketsVms.FirstOrDefault(marketvm => marketvm.Id == marketId);
            if (marketVm == null)
                return false;
            if (marketVm.AppReasonsToBet != null)
            {
                if (marketVm.AppReasonsToBet.ReasonsToBet.Any())
                {
                    marketVm.AppReasonsToBet.IsVisible = !marketVm.AppReasonsToBet.IsVisible;
                }
                else
                {
                    marketVm.AppReasonsToBet.IsVisible = false;
                }
            }
            return marketVm.AppReasonsToBet != null && marketVm.AppReasonsToBet.IsVisible;
        }

        #endregion

        /// <summary>
        /// Clears, then adds every market in order, so the displayed list matches the full list
        /// while remaining the same collection instance.
        /// </summary>
        public void ReinitAppMarketListChanged()
        {
            DisplayedMarketsVms.Clear();
            DisplayedMarketsVms.AddRange(this._allMarketsVms);
        }
    }
}
