/*
 * Contract for the live view model. MapLiveVm builds it from a live payload, receiving an existing
 * AppLiveVm, expand/collapse delegates and an optional filter action. LiveVmRefreshed applies an
 * update payload to an existing view model and returns an AppLiveVm.
 */
using Sport.WebApi.Model;
using Sport.Apps.Core.Delegates;
using Sport.Apps.Core.Vm;
using Sport.WebApi.Model.Shared;

namespace Sport.Apps.Core.Builders
{
    public interface ILiveBuilder
    {
        AppLiveVm MapLiveVm(LiteLiveVmComents myLiveVm, Delegate.ExecuteActionWithId applyExpandCollapseOnDisplayedMarket,
            Delegate.ExecuteActionWithId applyExpandCollapseOnDisplayedReasonsToBet, AppLiveVm appLiveVm, AppMarketTypeCategoryVm.ApplyMarketTypeCategoryFilterDelegate selectedFilterAction = null);

        AppLiveVm LiveVmRefreshed(AppLiveVm appLiveVm, LiteLiveUpdateVmComents liteLiveUpdateVmComents, Delegate.ExecuteActionWithId applyExpandCollapseOnDisplayedMarket, Delegate.ExecuteActionWithId applyExpandCollapseOnDisplayedReasonsToBet);
    }
}
