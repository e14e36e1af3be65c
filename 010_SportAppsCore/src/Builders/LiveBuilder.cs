/*
 * Turns live-event data into an AppLiveVm and keeps that same object current as refresh updates
 * arrive. MapLiveVm fills it for the first display and hands the event and its markets to the
 * injected event builder. LiveVmRefreshed applies each update in a fixed order: drop markets no
 * longer listed, clear the previous refresh's odds arrows, replace the selections of updated
 * markets while flagging odds moves, add unseen markets, then reorder by position. Both paths end
 * by encoding the selection states into a query-string fragment stored on the view model.
 */
namespace Sport.Apps.Core.Builders
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Text;
    using Sport.Apps.Core.Delegates;
    using Delegate = Sport.Apps.Core.Delegates.Delegate;
    using Sport.Apps.Core.Vm;
    using Sport.WebApi.Model;
    using Sport.WebApi.Model.Shared;

    public class LiveBuilder : ILiveBuilder
    {
        /// <summary>
        /// The event builder is used only for the first mapping, the selections builder only for
        /// updated markets and the markets builder only for markets first seen in an update.
        /// </summary>
        private readonly IEventLiveBuilder _eventBuilder;
        private readonly ISelectionsBuilder _selectionsBuilder;
        private readonly IMarketsBuilder _marketsBuilder;

        public LiveBuilder(
            IEventLiveBuilder eventBuilder,
            ISelectionsBuilder selectionsBuilder,
            IMarketsBuilder marketsBuilder)
        {
            _eventBuilder = eventBuilder;
            _selectionsBuilder = selectionsBuilder;
            _marketsBuilder = marketsBuilder;
        }

        /// <summary>
        /// Writes into the appLiveVm passed in and returns that same instance. A null MatchId
        /// becomes 0, and LiveEvent must have Competition and Sport set, because the sport id is
        /// read through them.
        /// </summary>
        public AppLiveVm MapLiveVm(
            LiteLiveVmComents myLiveVm,
            Delegate.ExecuteActionWithId applyExpandCollapseOnDisplayedMarket,
            Delegate.ExecuteActionWithId applyExpandCollapseOnDisplayedReasonsToBet,
            AppLiveVm appLiveVm,
            AppMarketTypeCategoryVm.ApplyMarketTypeCategoryFilterDelegate selectedFilterAction = null)
        {
            appLiveVm.AppEventVm = _eventBuilder.MapEventVm(myLiveVm.LiveEvent, applyExpandCollapseOnDisplayedMarket, applyExpandCollapseOnDisplayedReasonsToBet, selectedFilterAction, true);
            appLiveVm.RefreshDelay = myLiveVm.RefreshDelay;
            appLiveVm.LiveId = myLiveVm.LiveEvent.Id;
            appLiveVm.MatchId = myLiveVm.LiveEvent.MatchId ?? 0;
            appLiveVm.SportId = myLiveVm.LiveEvent.Competition.Sport.Id;
            appLiveVm.BetradarId = myLiveVm.BetradarId;
            appLiveVm.BetradarScoreboardCoverageLevel = myLiveVm.BetradarScoreboardCoverageLevel;
            appLiveVm.BetradarCoverageMinimumLevel = myLiveVm.BetradarCoverageMinimumLevel;
            appLiveVm.SelectionsStates = GetSelectionState(myLiveVm.SelectionsStates);
            appLiveVm.Contestant1 = myLiveVm.Contestant1;
            appLiveVm.Contestant2 = myLiveVm.Contestant2;

            return appLiveVm;
        }

        /// <summary>
        /// Builds percent-encoded query parameters, two per state, with brackets written as %5B and
        /// %5D. For example, one state with market 12 and hash abc gives
        /// &amp;l%5B0%5D%5BM%5D=12&amp;l%5B0%5D%5BS%5D=abc. An empty list yields an empty string.
        /// </summary>
        private static string GetSelectionState(IReadOnlyList<SelectionsState> listSelectionsStates)
        {
            var selectionStatesFormatted = new StringBuilder();
            for (var i = 0; i < listSelectionsStates.Count; i++)
            {
                selectionStatesFormatted.Append("&l%5B");
                selectionStatesFormatted.Append(i);
                selectionStatesFormatted.Append("%5D%5BM%5D=");
                selectionStatesFormatted.Append(listSelectionsStates[i].MarketId);
                selectionStatesFormatted.Append("&l%5B");
                selectionStatesFormatted.Append(i);
                selectionStatesFormatted.Append("%5D%5BS%5D=");
                selectionStatesFormatted.Append(listSelectionsStates[i].SelectionsHash);
            }

            return selectionStatesFormatted.ToString();
        }

        #region Live refreshed

        /// <summary>
        /// Changes appLiveVm in place and returns it. Arrows are cleared before UpdateMarkets so
        /// that only odds moves from this update stay flagged. Positions are applied last so that
        /// markets added in this update are included when the list is re-sorted.
        /// </summary>
        public AppLiveVm LiveVmRefreshed(
            AppLiveVm appLiveVm,
            LiteLiveUpdateVmComents liteLiveUpdateVmComents,
            Delegate.ExecuteActionWithId applyExpandCollapseOnDisplayedMarket,
            Delegate.ExecuteActionWithId applyExpandCollapseOnDisplayedReasonsToBet)
        {
            RemoveOldMarkets(ref appLiveVm, liteLiveUpdateVmComents);
            ReInitializeSelectionsArrow(ref appLiveVm);
            this.UpdateMarkets(ref appLiveVm, liteLiveUpdateVmComents);
            this.AddNewMarkets(ref appLiveVm, liteLiveUpdateVmComents, applyExpandCollapseOnDisplayedMarket, applyExpandCollapseOnDisplayedReasonsToBet);
            this.UpdateLivePositions(ref appLiveVm, liteLiveUpdateVmComents);

            appLiveVm.SelectionsStates = GetSelectionState(liteLiveUpdateVmComents.SelectionsStates);

            return appLiveVm;
        }

        /// <summary>
        /// A market is kept only if some entry in SelectionsStates carries its id, so an update
        /// with no selection states removes every market. ToList collects the matches first, so
        /// removal does not run while the query is being enumerated.
        /// </summary>
        private static void RemoveOldMarkets(ref AppLiveVm appLiveVm, LiteLiveUpdateVm lluv)
        {
            var oldAppMarkets = appLiveVm.AppEventVm.Markets.AllMarketsVms.Where(market => lluv.SelectionsStates.All(s => s.MarketId != market.Id)).ToList();
            foreach (var m in oldAppMarkets)
            {
                appLiveVm.AppEventVm.Markets.RemoveOldMarket(m);
            }

            // The list-changed reset runs only when something was removed and at least one market
            // remains.
            if (oldAppMarkets.Any() && appLiveVm.AppEventVm.Markets.AllMarketsVms.Any())
            {
                appLiveVm.AppEventVm.Markets.ReinitAppMarketListChanged();
            }
        }

        /// <summary>
        /// Clears the increase and decrease flags left by the previous refresh. Markets with no
        /// selections are skipped. The list-changed reset runs once for each market in which at
        /// least one selection had an arrow.
        /// </summary>
        private static void ReInitializeSelectionsArrow(ref AppLiveVm appLiveVm)
        {
            foreach (var appMarket in appLiveVm.AppEventVm.Markets.AllMarketsVms)
            {
                var reinit = false;

                if (appMarket.Selections == null)
                {
                    continue;
                }

                foreach (var s in appMarket.Selections.AppSelectionsVm)
                {
                    if (s.IsDecrease || s.IsIncrease)
                    {
                        reinit = true;
                        s.ReinitializeArrows();
                    }
                }

                if (reinit) appLiveVm.AppEventVm.Markets.ReinitAppMarketListChanged();
            }
        }

        /// <summary>
        /// Ids in the update that are not displayed are ignored, and SingleOrDefault throws if two
        /// displayed markets share an id. The list-changed reset runs once for each matched market,
        /// after its selections and reasons to bet are replaced.
        /// </summary>
        private void UpdateMarkets(ref AppLiveVm appLiveVm, LiteLiveUpdateVm lluv)
        {
            foreach (var updatedMarket in lluv.UpdatedMarketsVm)
            {
                var appMarket = appLiveVm.AppEventVm.Markets.AllMarketsVms.SingleOrDefault(m => m.Id == updatedMarket.Key);
                if (appMarket == null)
                {
                    continue;
                }

                var newSelections = this._selectionsBuilder.MapSelectionsVm(updatedMarket.Value.ListSelection, false);

                // An update with no selections marks the market suspended and empties its
                // selections instead of keeping the stale ones.
                if (newSelections.AppSelectionsVm.Count == 0)
                {
                    appMarket.IsSuspended = true;
                    appMarket.Selections = new AppSelectionsVms();
                }
                else
                {
                    appMarket.IsSuspended = false;
                    var oldSelections = appMarket.Selections;
                    appMarket.Selections = oldSelections == null ? newSelections : this.CompareOdds(oldSelections, newSelections);
                }

                var newReasonsToBet = updatedMarket.Value.LiveReason;

                // New reasons are kept only when the update has at least one and Equals does not
                // match the current list. An update that fails this check leaves the market with
                // an empty reasons list.
                if (newReasonsToBet != null && newReasonsToBet.Count > 0 && !Equals(newReasonsToBet, appMarket.AppReasonsToBet.ReasonsToBet))
                {
                    appMarket.AppReasonsToBet.ReasonsToBet = newReasonsToBet;
                }
                else
                {
                    appMarket.AppReasonsToBet.ReasonsToBet = new List<string>();
                }

                appLiveVm.AppEventVm.Markets.ReinitAppMarketListChanged();
            }
        }

        /// <summary>
        /// Flags each new selection whose id existed before. With old 2.10 and new 1.95 it sets
        /// IsDecrease; with old 1.95 and new 2.10 it sets IsIncrease; equal odds set neither flag.
        /// Selections new to the market are left unflagged, and the new set is the one returned.
        /// </summary>
        private AppSelectionsVms CompareOdds(AppSelectionsVms oldSelections, AppSelectionsVms newSelections)
        {
            foreach (var newSelection in newSelections.AppSelectionsVm)
            {
                if (!oldSelections.AppSelectionsVm.Any(s => s.Id == newSelection.Id))
                {
                    continue;
                }

                var oldOdd = oldSelections.AppSelectionsVm.SingleOrDefault(s => s.Id == newSelection.Id);
                if (oldOdd.OddsDecimalToCompare > newSelection.OddsDecimalToCompare)
                {
                    newSelection.IsDecrease = true;
                }
                else if (oldOdd.OddsDecimalToCompare < newSelection.OddsDecimalToCompare)
                {
                    newSelection.IsIncrease = true;
                }
            }

            return newSelections;
        }

        /// <summary>
        /// Adds markets whose id is not yet present. Markets that already exist are skipped, and the
        /// list-changed reset runs once if any market was added.
        /// </summary>
        private void AddNewMarkets(ref AppLiveVm appLiveVm, LiteLiveUpdateVm lluv, Delegate.ExecuteActionWithId applyExpandCollapseOnDisplayedMarket, Delegate.ExecuteActionWithId applyExpandCollapseOnDisplayedReasonsToBet)
        {
            var markedId = false;

            foreach (var newMarket in lluv.NewMarketVms)
            {
                if (appLiveVm.AppEventVm.Markets.AllMarketsVms.All(m => m.Id != newMarket.Id))
                {
                    var appMarket = _marketsBuilder.MapMarketVm(newMarket, applyExpandCollapseOnDisplayedMarket, applyExpandCollapseOnDisplayedReasonsToBet, true, appLiveVm.AppEventVm.HasNonMultiBoostMarkets);
                    appLiveVm.AppEventVm.Markets.AddNewMarket(appMarket);
                    markedId = true;
                }
                else
                {
                    continue;
                }
            }

            if (markedId) appLiveVm.AppEventVm.Markets.ReinitAppMarketListChanged();
        }

        /// <summary>
        /// Skips positions for ids that are not displayed and positions that have not changed. If
        /// any position changed, Markets is replaced by a new AppMarketsVm sorted by Position.
        /// OrderBy is stable, so ties keep their order. For example, A=1, B=2 and C=3 with C set to
        /// 0 gives the order C, A, B.
        /// </summary>
        private void UpdateLivePositions(ref AppLiveVm appLiveVm, LiteLiveUpdateVm lluv)
        {
            var dirty = false;

            foreach (var position in lluv.MarketPositions)
            {
                if (!appLiveVm.AppEventVm.Markets.AllMarketsVms.Any(m => m.Id == position.Key)) continue;

                var oldPosition = appLiveVm.AppEventVm.Markets.AllMarketsVms.SingleOrDefault(m => m.Id == position.Key).Position;
                if (oldPosition == position.Value)
                {
                    continue;
                }

                appLiveVm.AppEventVm.Markets.AllMarketsVms.SingleOrDefault(m => m.Id == position.Key).Position = position.Value;
                dirty = true;
            }

            if (dirty)
            {
                appLiveVm.AppEventVm.Markets = new AppMarketsVm(new ObservableCollection<AppMarketVm>(appLiveVm.AppEventVm.Markets.AllMarketsVms.OrderBy(x => x.Position)));
                appLiveVm.AppEventVm.Markets.ReinitAppMarketListChanged();
            }
        }

        #endregion
    }
}
