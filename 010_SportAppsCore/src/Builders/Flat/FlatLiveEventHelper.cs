/*
 * Turns lists of live event view models into flat lists of display lines. Each event gets a
 * competition header, an event line with scores and streaming flag, and then either a market line
 * with up to three selections or a bet-now button when the market has no selections.
 * ConvertToFlatHome gives every event its own header and, from six entries up, swaps the last
 * entry for a see-more line. ConvertToFlat walks the groups from
 * GroupingHelper.GroupByCompetitionDate and adds a header only when the competition id changes.
 * When a previous list is passed, each selection is compared with its earlier odds and flagged as
 * increased or decreased.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cirrious.CrossCore;
using Sport.Apps.Core.Enumerations;
using Sport.Apps.Core.Infrastructure;
using Sport.Apps.Core.Vm;
using Sport.Apps.Core.Vm.Calendar;
using Sport.Apps.Core.Vm.Flat;
using Sport.Apps.Core.Vm.Live;

namespace Sport.Apps.Core.Builders.Flat
{
    public class FlatLiveEventHelper
    {
        /// <summary>
        /// Returns an empty list for null or empty input; otherwise each event adds three lines:
        /// header, event, and market or button. Only the last entry can be replaced, and only when
        /// there are at least six: with 5 events all five are rendered, with 6 events the first
        /// five are rendered followed by SeeMoreLive, and with 7 the first six are rendered
        /// followed by SeeMoreLive.
        /// </summary>
        public static List<AppFlatLine> ConvertToFlatHome(List<AppLiveLiteVm> appLiveLiteVms, List<AppLiveLiteVm> oldAppLiveLiteVms)
        {
            if (appLiveLiteVms == null || appLiveLiteVms.Count == 0)
                return new List<AppFlatLine>();

            // Resolved once per call from the MvvmCross container; streaming is shown only when
            // both the event and this user context allow it.
            var sportUserContext = Mvx.Resolve<ISportUserContext>();

            var flat = new List<AppFlatLine>();

            for (int i = 0; i < appLiveLiteVms.Count; i++)
            {
                var appLiveLiteVm = appLiveLiteVms[i];

                //See more button if there are more than 5 lives
                if (i == appLiveLiteVms.Count - 1 && i > 4)
                {
                    // The replaced event contributes no header, event or market line of its own.
                    flat.Add(new AppFlatLine(FlatLineIdSport.SeeMoreLive));
                    continue;
                }

                // Every event gets its own header here, even when consecutive events share a
                // competition.
                flat.Add(new AppFlatCompetitionHeaderVm
                {
                    CompetitionName = appLiveLiteVm.LiveLiteEvent.CompetitionName,
                    Date = appLiveLiteVm.LiveLiteEvent.Date,
                    SportImageUrl = appLiveLiteVm.LiveLiteEvent.SportImageUrl,
                    NavigationId = appLiveLiteVm.LiveLiteEvent.Id,
                    SportName = appLiveLiteVm.LiveLiteEvent.SportName
                });

                flat.Add(new AppFlatLiveLiteVm
                {
                    EventName = appLiveLiteVm.LiveLiteEvent.Name,
                    HasLiveStreaming = appLiveLiteVm.LiveLiteEvent.HasLiveStreaming && sportUserContext.HasLiveStreaming,
                    PeriodScores = appLiveLiteVm.LiveLiteScore.FlattenedPeriodScores,
                    ScorePeriodInformation = appLiveLiteVm.LiveLiteScore.ScorePeriodInformation,
                    NavigationId = appLiveLiteVm.LiveLiteEvent.Id,
                    ShootoutScores = appLiveLiteVm.LiveLiteScore.FlattenedShootoutScores
                });

                // A null Selections counts as zero, which leads to the bet-now button instead of a
                // market line.
                var numberOfSelection = appLiveLiteVm.LiveLiteMarketVm.Selections?.AppSelectionsVm.Count() ?? 0;
                if (numberOfSelection > 0)
                {
                    // All three slots are always set through GetSelection; slots beyond the count
                    // stay null, so with 2 selections Selection3 is null.
                    flat.Add(new LiveEventMarketLine
                    {
                        Id = appLiveLiteVm.LiveLiteMarketVm.Id,
                        NavigationId = appLiveLiteVm.LiveLiteMarketVm.Id,
                        NumOfSelections = numberOfSelection,
                        Selection1 = GetSelection(numberOfSelection, appLiveLiteVm.LiveLiteMarketVm, 0, oldAppLiveLiteVms),
                        Selection2 = GetSelection(numberOfSelection, appLiveLiteVm.LiveLiteMarketVm, 1, oldAppLiveLiteVms),
                        Selection3 = GetSelection(numberOfSelection, appLiveLiteVm.LiveLiteMarketVm, 2, oldAppLiveLiteVms)
                    });
                }
                else
                {
                    // Uses the market id for navigation, the same id a market line would carry.
                    var betNowBtn = new BetNowNoEventButtonLine { NavigationId = appLiveLiteVm.LiveLiteMarketVm.Id };
                    flat.Add(betNowBtn);
                }
            }

            return flat;
        }


        /// <summary>
        /// Same line layout as ConvertToFlatHome, but with no see-more entry and no cap on the
        /// number of events.
        /// </summary>
        public static List<AppFlatLine> ConvertToFlat(List<AppLiveLiteVm> appLiveLiteVms, List<AppLiveLiteVm> oldAppLiveLiteVms)
        {
            if (appLiveLiteVms == null || appLiveLiteVms.Count == 0)
                return new List<AppFlatLine>();

            var groupByCompetitionDate = Helpers.GroupingHelper.GroupByCompetitionDate(appLiveLiteVms);

            var sportUserContext = Mvx.Resolve<ISportUserContext>();

            var flat = new List<AppFlatLine>();

            foreach (var group in groupByCompetitionDate)
            {
                // Reset for each group so that the first event of every group gets a header. A
                // header repeats only when the competition id differs from the previous event: ids
                // A, A, B, A produce headers before the first, third and fourth events.
                var compId = -1;
                foreach (var appLiveLiteVm in group)
                {
                    if (compId != appLiveLiteVm.LiveLiteEvent.CompetitionId)
                    {
                        flat.Add(new AppFlatCompetitionHeaderVm
                        {
                            CompetitionName = appLiveLiteVm.LiveLiteEvent.CompetitionName,
                            Date = appLiveLiteVm.LiveLiteEvent.Date,
                            SportImageUrl = appLiveLiteVm.LiveLiteEvent.SportImageUrl,
                            NavigationId = appLiveLiteVm.LiveLiteEvent.Id,
                            SportName =
                                appLiveLiteVm.LiveLiteEvent.SportName
                        });
                    }

                    // Set after the comparison so that the next event is compared with this one.
                    compId = appLiveLiteVm.LiveLiteEvent.CompetitionId;

                    flat.Add(new AppFlatLiveLiteVm
                    {
                        EventName = appLiveLiteVm.LiveLiteEvent.Name,
                        HasLiveStreaming = appLiveLiteVm.LiveLiteEvent.HasLiveStreaming && sportUserContext.HasLiveStreaming,
                        PeriodScores = appLiveLiteVm.LiveLiteScore.FlattenedPeriodScores,
                        ScorePeriodInformation = appLiveLiteVm.LiveLiteScore.ScorePeriodInformation,
                        NavigationId = appLiveLiteVm.LiveLiteEvent.Id,
                        ShootoutScores = appLiveLiteVm.LiveLiteScore.FlattenedShootoutScores
                    });

                    var numberOfSelection = appLiveLiteVm.LiveLiteMarketVm.Selections?.AppSelectionsVm.Count() ?? 0;
                    if (numberOfSelection > 0)
                    {
                        flat.Add(new LiveEventMarketLine
                        {
                            Id = appLiveLiteVm.LiveLiteMarketVm.Id,
                            NavigationId = appLiveLiteVm.LiveLiteMarketVm.Id,
                            NumOfSelections = numberOfSelection,
                            Selection1 = GetSelection(numberOfSelection, appLiveLiteVm.LiveLiteMarketVm, 0, oldAppLiveLiteVms),
                            Selection2 = GetSelection(numberOfSelection, appLiveLiteVm.LiveLiteMarketVm, 1, oldAppLiveLiteVms),
                            Selection3 = GetSelection(numberOfSelection, appLiveLiteVm.LiveLiteMarketVm, 2, oldAppLiveLiteVms)
                        });
                    }
                    else
                    {
                        var betNowBtn = new BetNowNoEventButtonLine
                        {
                            NavigationId = appLiveLiteVm.LiveLiteMarketVm.Id
                        };
                        flat.Add(betNowBtn);
                    }
                }
            }

            return flat;
        }

        /// <summary>
        /// Returns null when the market or its selections are null or the index is not below the
        /// count; with numberOfSelections 2, index 2 gives null. Otherwise it returns the market's
        /// own selection instance, which SetIncreaseDecrease flags in place when a previous list is
        /// given.
        /// </summary>
        private static AppSelectionVm GetSelection(int numberOfSelections, AppLiveLiteMarketVm liveLiteMarketVm, int index, IEnumerable<AppLiveLiteVm> oldAppLiveLiteVms)
        {
            if (liveLiteMarketVm != null && liveLiteMarketVm.Selections != null && numberOfSelections > index)
            {
                var selection = liveLiteMarketVm.Selections.AppSelectionsVm[index];

                if (oldAppLiveLiteVms != null)
                    selection = SetIncreaseDecrease(selection, oldAppLiveLiteVms);

                return selection;
            }

            return null;
        }

        /// <summary>
        /// Scans the old events in order, and the first old market holding a selection with the
        /// same Id decides. Old odds higher than new set IsDecrease, lower set IsIncrease, equal
        /// set neither; for example old 2.10 and new 1.90 gives IsDecrease. The flags are only ever
        /// set to true here and never cleared, and a selection with no old match is returned
        /// unchanged.
        /// </summary>
        private static AppSelectionVm SetIncreaseDecrease(AppSelectionVm selection, IEnumerable<AppLiveLiteVm> oldAppLiveLiteVms)
        {
            foreach (var appLiveLiteVm in oldAppLiveLiteVms)
            {
                var liveLiteMarketVm = appLiveLiteVm.LiveLiteMarketVm;

                // Old events whose market or selection list is missing cannot hold a match.
                if (liveLiteMarketVm?.Selections == null || liveLiteMarketVm.Selections.AppSelectionsVm == null)
                    continue;

                var oldSelection = liveLiteMarketVm.Selections.AppSelectionsVm.FirstOrDefault(x => x.Id == selection.Id);

                if (oldSelection == null)
                    continue;

                if (oldSelection.OddsDecimalToCompare > selection.OddsDecimalToCompare)
                {
                    selection.IsDecrease = true;
                }
                else if (oldSelection.OddsDecimalToCompare < selection.OddsDecimalToCompare)
                {
                    selection.IsIncrease = true;
                }

                // Stops at the first match even when the odds are equal, so later old events are
                // never checked for that selection.
                break;
            }

            return selection;
        }
    }
}
