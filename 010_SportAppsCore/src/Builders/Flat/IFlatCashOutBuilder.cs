/*
 * Contract for building and updating the flat cash-out view model: initialising it with a banner
 * URL, adding, replacing and removing bets (removal is by stake id), refreshing live scoreboards
 * passed in an int-keyed dictionary, and updating secondary controls from a bet count. Add and
 * replace also receive an async delegate over PlaceCashOutModel.
 */
using Sport.Apps.Core.Delegates;
using Delegate = Sport.Apps.Core.Delegates.Delegate;
using Sport.Apps.Core.Vm;
using Sport.WebApi.Model.Scoreboards;
using Sport.WebApi.Model.Shared;
using System;
using System.Collections.Generic;

namespace Sport.Apps.Core.Builders.Flat
{
    public interface IFlatCashOutBuilder
    {
        void UpdateLives(AppCashOutVm flatCashOutVm, Dictionary<int, LiteScoreboardVm> updatedScoreboards);

        void AddItems(List<CashOutBet> cashOutBets, AppCashOutVm flatCashoutVm, Delegate.ExecuteActionAsync<PlaceCashOutModel> processCashOutAsync);

        void ReplaceItem(CashOutBet cashOutBet, AppCashOutVm flatCashoutVm, Delegate.ExecuteActionAsync<PlaceCashOutModel> processCashOutAsync);


        void RemoveItem(int stakeId, AppCashOutVm flatCashoutVm);

        void InitFlatModel(AppCashOutVm flatCashOutVm, string bannerUrl);

        void UpdateSecondaryControls(AppCashOutVm flatCashOutVm, int nbBetsForCashout);
    }
}
