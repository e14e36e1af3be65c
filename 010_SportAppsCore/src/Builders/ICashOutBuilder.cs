/*
 * Contract for the cash-out view model: InitVms sets it up with a banner URL, and UpdateVms
 * applies a cash-out update as a task, receiving an async delegate over PlaceCashOutModel.
 */
using Sport.Apps.Core.Delegates;
using Delegate = Sport.Apps.Core.Delegates.Delegate;
using Sport.Apps.Core.Vm;
using Sport.WebApi.Model.Shared;
using System;
using System.Threading.Tasks;

namespace Sport.Apps.Core.Builders
{
    public interface ICashOutBuilder
    {
        void InitVms(AppCashOutVm flatCashOutVm, string bannerUrl);

        Task UpdateVms(CashOutUpdateVm cashOutUpdateVm, AppCashOutVm flatCashoutVm, Delegate.ExecuteActionAsync<PlaceCashOutModel> processCashOutAsync);
    }
}
