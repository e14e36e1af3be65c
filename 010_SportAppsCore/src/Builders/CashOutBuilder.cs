/*
 * Applies a periodic cash-out update to the screen's AppCashOutVm and hands the visual list work
 * to the injected IFlatCashOutBuilder. UpdateVms runs under a semaphore and works in a fixed
 * order: it removes bets whose stake id is no longer in the update's states, rewrites bets whose
 * fields or details changed, appends new bets and refreshes live scoreboards. It then replaces the
 * stored states and refreshes secondary controls with the resulting bet count. Each change is made
 * to CashOutBets first and then mirrored through the flat builder, which keeps the two in step.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Apps.Core.Helpers;
using Cirrious.CrossCore;
using Sport.Apps.Core.Builders.Flat;
using Sport.Apps.Core.Delegates;
using Sport.Apps.Core.Vm;
using Sport.WebApi.Model.Scoreboards;
using Sport.WebApi.Model.Shared;

namespace Sport.Apps.Core.Builders
{
    public class CashOutBuilder : ICashOutBuilder
    {
        private readonly IFlatCashOutBuilder _flatCashOutBuilder;
        /// <summary>
        /// Serializes UpdateVms calls so that two updates never edit CashOutBets or the flat model
        /// at the same time.
        /// </summary>
        private readonly SecureSemaphoreSlim _semaphoreSlim = new SecureSemaphoreSlim();

        public CashOutBuilder(IFlatCashOutBuilder flatCashOutBuilder)
        {
            _flatCashOutBuilder = flatCashOutBuilder;
        }

        /// <summary>
        /// Builds the initial flat model for the screen, banner URL included, by passing straight
        /// through to the flat builder.
        /// </summary>
        public void InitVms(AppCashOutVm flatCashOutVm, string bannerUrl)
        {
            _flatCashOutBuilder.InitFlatModel(flatCashOutVm, bannerUrl);
        }

        public async Task UpdateVms(CashOutUpdateVm cashOutUpdateVm, AppCashOutVm flatCashoutVm, Delegate.ExecuteActionAsync<PlaceCashOutModel> processCashOutAsync)
        {
            try
            {
                // When access is not granted, the whole update body is skipped, secondary controls
                // included.
                var hasAccess = await _semaphoreSlim.WaitAsync();
                if (hasAccess)
                {
                    if (cashOutUpdateVm != null)
                    {
                        // Removal runs first so the updates and additions below work only on bets
                        // still meant to be shown. Additions come after updates, so HandleUpdates
                        // looks up only bets that were already on screen.
                        HandleRemoval(cashOutUpdateVm.CashOutStates, flatCashoutVm);
                        HandleUpdates(cashOutUpdateVm.UpdatedCashOutBets, flatCashoutVm, processCashOutAsync);
                        HandleNewItems(cashOutUpdateVm.NewCashOutBets, flatCashoutVm, processCashOutAsync);

                        UpdateLiveMatches(flatCashoutVm, cashOutUpdateVm.UpdatedLiteScoreboards);

                        //update cashout states
                        flatCashoutVm.CashOutStates.Clear();
                        // States are replaced wholesale after the bets, so the stored list always
                        // matches the latest snapshot received.
                        flatCashoutVm.CashOutStates.AddRange(cashOutUpdateVm.CashOutStates);
                    }
                    //update secondary controls
                    _flatCashOutBuilder.UpdateSecondaryControls(flatCashoutVm, flatCashoutVm.CashOutBets.Count);
                }
            }
            finally
            {
                _semaphoreSlim.Release();
            }
        }

        /// <summary>
        /// Drops every cached bet whose Id is not a StakeId in the given states, from both
        /// CashOutBets and the flat model.
        /// </summary>
        private void HandleRemoval(IEnumerable<CashOutState> cashOutStates, AppCashOutVm flatCashoutVm)
        {
            //this list contains the ids of the cashouts that are available and not suspended, that is, the ones that are supposed to be on screen
            var stakesIdsAvailableOnScreen = new HashSet<int>(cashOutStates.Select(x => x.StakeId));

            //we check which elements visible on screen are not on the list, so they should be removed
            var cashOutNumberCached = flatCashoutVm.CashOutBets.Count;
            // The index advances only for kept bets; after RemoveAt, the next bet slides into the
            // same index and the cached count shrinks. Example: ids [1, 2, 3] with states {1, 3}:
            // index 0 keeps 1, index 1 removes 2, index 1 then keeps 3, and a count of 2 ends the
            // loop.
            for (var index = 0; index < cashOutNumberCached;)
            {
                var cachedCashOut = flatCashoutVm.CashOutBets[index];
                if (stakesIdsAvailableOnScreen.Contains(cachedCashOut.Id))
                {
                    index++;
                    continue;
                }
                
                // The bet is taken out of the list first, then the flat builder is told by Id to
                // drop its row.
                flatCashoutVm.CashOutBets.RemoveAt(index);
                _flatCashOutBuilder.RemoveItem(cachedCashOut.Id, flatCashoutVm);
                cashOutNumberCached--;
            }
        }

        private void HandleNewItems(List<CashOutBet> newCashOutBets, AppCashOutVm flatCashoutVm, Delegate.ExecuteActionAsync<PlaceCashOutModel> processCashOutAsync)
        {
            // An empty list does nothing, so the flat builder is called only when there is
            // something to add.
            if (!newCashOutBets.Any())
                return;
            _flatCashOutBuilder.AddItems(newCashOutBets, flatCashoutVm, processCashOutAsync);
        }

        /// <summary>
        /// Updates are keyed by bet Id. Bets that are not on screen are logged and skipped, and
        /// bets with no detected change are left alone so their rows are not rebuilt.
        /// </summary>
        private void HandleUpdates(Dictionary<int, CashOutElementsUpdated> cashOutUpdates, AppCashOutVm flatCashoutVm, Delegate.ExecuteActionAsync<PlaceCashOutModel> processCashOutAsync)
        {
            //get only updates for our cashouts on screen
            foreach (var update in cashOutUpdates)
            {
                var updateId = update.Key;
                var cashOutToUpdate = flatCashoutVm.CashOutBets.FirstOrDefault(x => x.Id == updateId);
                //the update is in the list previously retrieved by the background task that asks for data at regular intervals, but there is no longer a cashout to update, weird, don't do anything
                if (cashOutToUpdate == null)
                {
                    Mvx.Warning("CashOutBuilder: missing CashOutVm with id {0}.", updateId);
                    continue;
                }
                if (!HasDifferences(update.Value, cashOutToUpdate))
                {
                    continue;
                }
                // The bet is changed in place, then its flat row is replaced so the view shows the
                // new values.
                UpdateCashOutBet(update.Value, cashOutToUpdate);
                _flatCashOutBuilder.ReplaceItem(cashOutToUpdate, flatCashoutVm, processCashOutAsync);
            }
        }
        
        /// <summary>
        /// Compares the top-level fields and, for each detail, the prelive/live flags and the
        /// ended result.
        /// </summary>
        private bool HasDifferences(CashOutElementsUpdated cashOutUpdated, CashOutBet cashOutBet)
        {
            // A null on either side counts as no difference, so the caller skips the update.
            if(cashOutUpdated == null || cashOutBet == null)
            {
                return false;
            }

            var hasGeneralDifferences = cashOutBet.IsPreliveOnLive != cashOutUpdated.IsPreliveOnLive ||
               cashOutBet.IsSuspended != cashOutUpdated.IsSuspended ||
               cashOutBet.IsPartialCashoutAllowed != cashOutUpdated.IsPartialCashoutAllowed ||
               cashOutBet.MinimumCashOutable != cashOutUpdated.MinimumCashOutable ||
               cashOutBet.MaximumCashOutable != cashOutUpdated.MaximumCashOutable ||
               cashOutBet.Stake != cashOutUpdated.Stake || 
               cashOutBet.PotentialWinnings != cashOutUpdated.PotentialWinnings ||
               cashOutBet.HasDonePartialCashout != cashOutUpdated.HasDonePartialCashout;

            //something may also have changed in the details
            bool hasDetailsDifferences = false;
            foreach(var betDetailsUpdated in cashOutUpdated.UpdatedBetDetails)
            {
                // Details are matched by SelectionId against the update's ChoiceId; updated
                // details with no matching selection are ignored.
                var betDetailsIndex = cashOutBet.Details.FirstOrDefault(x => x.SelectionResources.SelectionId == betDetailsUpdated.ChoiceId);
                if(betDetailsIndex == null)
                {
                    continue;
                }

                // The flag is reassigned on every pass, so the loop breaks at the first changed
                // detail to keep it true.
                hasDetailsDifferences = betDetailsIndex.IsPrelivePlayingLive != betDetailsUpdated.IsPrelivePlayingLive || betDetailsIndex.PreLivePlayingLiveMatchId != betDetailsUpdated.PreLivePlayingLiveMatchId || HasDifferences(betDetailsUpdated, betDetailsIndex);
                if(hasDetailsDifferences)
                {
                    break;
                }
            }
            return hasGeneralDifferences || hasDetailsDifferences;
        }

        private bool HasDifferences(BetDetailsUpdated update, CashOutBetDetails betDetails)
        {
            if(update == null || betDetails == null)
            {
                return false;
            }
            //if event is in progress, updated details may have ended info
            if(betDetails.EndedBetDetailInfo == null && update.EndedBetDetailInfo == null)
            {
                return false;
            }
            // Both sides present with the same Result means no change. One side present and the
            // other absent, or two different Results, counts as a change.
            if(betDetails.EndedBetDetailInfo != null && update.EndedBetDetailInfo != null && betDetails.EndedBetDetailInfo.Result == update.EndedBetDetailInfo.Result)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Copies the same top-level fields that HasDifferences compares, then updates the details.
        /// </summary>
        private void UpdateCashOutBet(CashOutElementsUpdated cashOutUpdated, CashOutBet cashOutBet)
        {
            if (cashOutBet == null || cashOutUpdated == null)
            {
                return;
            }
            cashOutBet.IsPreliveOnLive = cashOutUpdated.IsPreliveOnLive;
            cashOutBet.IsSuspended = cashOutUpdated.IsSuspended;
            cashOutBet.IsPartialCashoutAllowed = cashOutUpdated.IsPartialCashoutAllowed;
            cashOutBet.MinimumCashOutable = cashOutUpdated.MinimumCashOutable;
            cashOutBet.MaximumCashOutable = cashOutUpdated.MaximumCashOutable;
            cashOutBet.Stake = cashOutUpdated.Stake;
            cashOutBet.PotentialWinnings = cashOutUpdated.PotentialWinnings;
            cashOutBet.HasDonePartialCashout = cashOutUpdated.HasDonePartialCashout;

            UpdateCashOutBetDetails(cashOutUpdated, cashOutBet);
        }

        private void UpdateCashOutBetDetails(CashOutElementsUpdated cashOutBetUpdated, CashOutBet cashOutBet)
        {
            foreach(var betDetailsUpdated in cashOutBetUpdated.UpdatedBetDetails)
            {
                var betDetailsToUpdate = cashOutBet.Details.FirstOrDefault(x => x.SelectionResources.SelectionId == betDetailsUpdated.ChoiceId);
                if(betDetailsToUpdate == null)
                {
                    continue;
                }
                // The ended info is replaced only when it differs, while the live flag and the
                // live match id are copied every time.
                if(HasDifferences(betDetailsUpdated, betDetailsToUpdate))
                {
                    betDetailsToUpdate.EndedBetDetailInfo = betDetailsUpdated.EndedBetDetailInfo;
                }
                betDetailsToUpdate.IsPrelivePlayingLive = betDetailsUpdated.IsPrelivePlayingLive;
                betDetailsToUpdate.PreLivePlayingLiveMatchId = betDetailsUpdated.PreLivePlayingLiveMatchId;
            }
        }

        /// <summary>
        /// Passes the changed scoreboards, keyed by int, to the flat builder to refresh the live
        /// match rows.
        /// </summary>
        private void UpdateLiveMatches(AppCashOutVm flatCashoutVm, Dictionary<int, LiteScoreboardVm> updatedScoreboards)
        {
            _flatCashOutBuilder.UpdateLives(flatCashoutVm, updatedScoreboards);
        }
    }
}
