/*
 * Contract mapping an API event to the app event view model, given expand/collapse delegates for
 * markets and reasons to bet, an optional filter action and a live flag.
 */
using Sport.Apps.Core.Vm;
using Sport.WebApi.Model;
using Sport.Apps.Core.Delegates;

namespace Sport.Apps.Core.Builders
{
    public interface IEventBuilder
    {
        AppEventVm MapEventVm(EventVm apiEventVm, Delegate.ExecuteActionWithId applyExpandCollapseOnDisplayedMarket,
            Delegate.ExecuteActionWithId applyExpandCollapseOnDisplayedReasonsToBet,
            AppMarketTypeCategoryVm.ApplyMarketTypeCategoryFilterDelegate selectedFilterAction = null, bool isLive = false);
    }
}
