/*
 * Contract mapping API markets, as a sequence or one at a time, into app market view models; both
 * take expand/collapse delegates for markets and reasons to bet, a live flag, and a flag for
 * displaying multi boost when eligible.
 */
using System.Collections.Generic;
using Sport.Apps.Core.Delegates;
using Sport.Apps.Core.Vm;
using Sport.WebApi.Model;

namespace Sport.Apps.Core.Builders
{
    public interface IMarketsBuilder
    {
        AppMarketsVm MapMarketsVm(IEnumerable<MarketVm> apiMarkets, Delegate.ExecuteActionWithId applyExpandCollapseOnDisplayedMarket,
                Delegate.ExecuteActionWithId applyExpandCollapseOnDisplayedReasonsToBet, bool isLive, bool displayMultiBoostIfEligible);


        AppMarketVm MapMarketVm(MarketVm apiMarketVm, Delegate.ExecuteActionWithId applyExpandCollapseOnDisplayedMarket,
                Delegate.ExecuteActionWithId applyExpandCollapseOnDisplayedReasonsToBet, bool isLive, bool displayMultiBoostIfEligible);
    }
}
