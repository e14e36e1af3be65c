/*
 * Maps an event's API markets into app market view models, with each market's selections mapped
 * through the injected selections builder. MapMarketsVm maps every market and sorts them by
 * Position. It then makes the reasons-to-bet panel of the first qualifying market visible and
 * wraps the result in AppMarketsVm. The expand/collapse delegates are stored on each market so
 * that market can call back into its owner.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Sport.Apps.Core.Builders;
using Sport.Apps.Core.Delegates;
using Sport.Apps.Core.Vm;
using Sport.WebApi.Model;

namespace Sport.Apps.Core.Builders
{
    public class MarketsBuilder : IMarketsBuilder
    {
        private readonly ISelectionsBuilder _selectionsBuilder;

        public MarketsBuilder(ISelectionsBuilder selectionsBuilder)
        {
            _selectionsBuilder = selectionsBuilder;
        }

        public AppMarketsVm MapMarketsVm(IEnumerable<MarketVm> apiMarkets, Delegate.ExecuteActionWithId applyExpandCollapseOnDisplayedMarket, Delegate.ExecuteActionWithId applyExpandCollapseOnDisplayedReasonsToBet, bool isLive, bool displayMultiBoostIfEligible)
        {
            //build market list
            var marketsVmList = new List<AppMarketVm>();

            // Null markets give an AppMarketsVm wrapping an empty collection.
            if (apiMarkets != null)
            {
                foreach (var apiMarket in apiMarkets)
                {
                    marketsVmList.Add(MapMarketVm(apiMarket, applyExpandCollapseOnDisplayedMarket, applyExpandCollapseOnDisplayedReasonsToBet, isLive, displayMultiBoostIfEligible));
                }
            }

            
            // Sorting happens before OpenFirstReasonToBet, so "first" means the market with the
            // lowest Position. The stable orderby keeps API order for equal positions.
            var marketVms = new AppMarketsVm(OpenFirstReasonToBet(new ObservableCollection<AppMarketVm>(from x in marketsVmList orderby x.Position select x)));
            
            return marketVms;
        }

        public AppMarketVm MapMarketVm(MarketVm apiMarketVm, Delegate.ExecuteActionWithId applyExpandCollapseOnDisplayedMarket, Delegate.ExecuteActionWithId applyExpandCollapseOnDisplayedReasonsToBet, bool isLive, bool displayMultiBoostIfEligible)
        {
            var appMarketVm = new AppMarketVm
            {
               Id = apiMarketVm.Id,
               MarketName = apiMarketVm.Name,
               Position = apiMarketVm.Position,
               Categories = apiMarketVm.Categories,
               MarketTypeLayout = apiMarketVm.MarketTypeLayout,
               Selections = _selectionsBuilder.MapSelectionsVm(apiMarketVm.Selections),
               IsExpandedSeeMore = false,
               ApplyExpandCollapseOnDisplayedMarket = applyExpandCollapseOnDisplayedMarket,
               ApplyExpandCollapseOnDisplayedReasonToBet = applyExpandCollapseOnDisplayedReasonsToBet,
               AppReasonsToBet = new AppReasonsToBet(apiMarketVm.ReasonsToBet, isLive),
               IsSuspended = apiMarketVm.IsSuspended,
               IsMultiBoostEnabled = displayMultiBoostIfEligible && apiMarketVm.IsEligibleForMbb,
               MarketsCountDisplay = apiMarketVm.MarketsCountDisplay,
               IsAvailableForCashOut = apiMarketVm.IsAvailableForCashOut
            };

            return appMarketVm;
        }

        /// <summary>
        /// Makes visible only the first market, in collection order, that has a reasons object
        /// containing at least one reason. Other markets are left untouched, and the same
        /// collection is returned.
        /// </summary>
        private ObservableCollection<AppMarketVm> OpenFirstReasonToBet(ObservableCollection<AppMarketVm> appMarketsVm)
        {
            foreach (var market in appMarketsVm)
            {
                if (market.AppReasonsToBet != null && market.AppReasonsToBet.ReasonsToBet.Any())
                {
                    market.AppReasonsToBet.IsVisible = true;
                    break;
                }
            }
            return appMarketsVm;
        }
    }
}
