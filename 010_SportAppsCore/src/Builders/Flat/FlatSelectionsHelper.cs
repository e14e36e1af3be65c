/*
 * Turns a market view model into the flat lines a list shows: a header line, optional suspended
 * and reason-to-bet lines, then selection lines laid out by the market's layout.
 * CreateAppMarketLines picks the Slider, Columns or Normal builder. Columns and Normal show at
 * most three rows until the market is expanded or all selections are requested, and then add a
 * see-more or see-less line bound to the market's expand/collapse delegate. Slider packs the
 * selections into one carousel line, grouped by column. Every selection line holds a fresh copy of
 * the source selection with its column layout set to match the line kind, and a null source
 * becomes an invisible placeholder.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Sport.Apps.Core.Delegates;
using Sport.Apps.Core.Helpers;
using Sport.Apps.Core.Vm;
using Sport.Apps.Core.Vm.Flat;

namespace Sport.Apps.Core.Builders.Flat
{
    /// <summary>
    /// Helper for creating Flat collection of selections
    /// </summary>
    public class FlatSelectionsHelper : IFlatSelectionsHelper
    {
        public const int NumberOfLineForSeeMoreAppears = 3;
        /// <summary>
        /// This cap is used in three places: the rows a collapsed Columns or Normal market shows,
        /// the count above which a see-more or see-less line appears, and the number of lines per
        /// column kept in each Slider carousel page.
        /// </summary>
        public const int NumberOfMarketLineInSliderTemplate = 3;

        #region Functions methods

        /// <summary>
        /// Returns the selection lines only; the header comes from CreateAppMarketHeaderLine and
        /// the suspended or reason-to-bet lines from CreateAppMarketLinesOthers.
        /// displayAllSelections shows every row with no toggle line, and the Slider branch ignores
        /// it.
        /// </summary>
        public ObservableCollection<AppFlatLine> CreateAppMarketLines(AppBaseMarketVm appBaseMarketVm, bool displayAllSelections = false, bool forceNormalLayout = false)
        {
            // The override goes into a local, so forceNormalLayout lists a Slider or Columns
            // market one selection per row without changing the market's own MarketTypeLayout.
            Sport.WebApi.Model.MarketTypeLayout selectedMarketLayout = appBaseMarketVm.MarketTypeLayout;

            // Force the normal layout
            if (forceNormalLayout)
                selectedMarketLayout = Sport.WebApi.Model.MarketTypeLayout.Normal;

            // Slider builds a carousel, Columns builds rows by Line, and any other layout falls
            // back to the normal one-selection-per-row list.
            switch (selectedMarketLayout)
            {
                case Sport.WebApi.Model.MarketTypeLayout.Slider:
                    return CreateFlatMarketWithSelectionsSliders(appBaseMarketVm);
                case Sport.WebApi.Model.MarketTypeLayout.Columns:
                    return CreateFlatMarketWithSelectionsColumns(appBaseMarketVm, displayAllSelections);
                default:
                    return CreateFlatMarketWithSelectionsNormal(appBaseMarketVm, displayAllSelections);
            }
        }

        /// <summary>
        /// The header receives the market Id and the market's
        /// ApplyExpandCollapseOnDisplayedReasonToBet delegate through its constructor, while the
        /// see-more lines get ApplyExpandCollapseOnDisplayedMarket instead.
        /// </summary>
        public AppFlatMarketHeaderVm CreateAppMarketHeaderLine(AppMarketVm appMarket)
        {
            return new AppFlatMarketHeaderVm(appMarket.Id, appMarket.ApplyExpandCollapseOnDisplayedReasonToBet)
                       {
                           MarketName = appMarket.MarketName,
                           Position = appMarket.Position,
                           Categories = appMarket.Categories,
                           IsBettorLogic = appMarket.AppReasonsToBet != null && ContainsReasonsToBet(appMarket.AppReasonsToBet.ReasonsToBet),
                           IsMultiBoostEnabled = appMarket.IsMultiBoostEnabled,
                           IsReasonToBetVisible = appMarket.AppReasonsToBet != null && appMarket.AppReasonsToBet.IsVisible,
                           IsAvailableForCashOut = appMarket.IsAvailableForCashOut
                       };
        }

        /// <summary>
        /// Runs lazily as an iterator and yields zero, one or two lines, with the suspended line
        /// always before the reason-to-bet line; a market can be suspended and show reasons at the
        /// same time.
        /// </summary>
        public IEnumerable<AppFlatLine> CreateAppMarketLinesOthers(AppMarketVm appMarket)
        {
            if (appMarket.IsSuspended)
            {
                yield return CreateFlatSuspendedMarket();
            }

            // The reason-to-bet line appears exactly when the header's IsBettorLogic and
            // IsReasonToBetVisible would both be true.
            if (appMarket.AppReasonsToBet != null && appMarket.AppReasonsToBet.IsVisible && appMarket.AppReasonsToBet.ReasonsToBet.Any())
            {
                yield return CreateFlatReasonToBet(appMarket);
            }
        }

        private static bool ContainsReasonsToBet(IEnumerable<string> reasonsToBet)
        {
            return reasonsToBet != null && reasonsToBet.Any();
        }

        private static ObservableCollection<AppFlatLine> CreateFlatMarketWithSelectionsColumns(AppBaseMarketVm appBaseMarketVm, bool displayAllSelections = false)
        {
            var appFlatMarkets = new ObservableCollection<AppFlatLine>();
            // A null market, Selections or AppSelectionsVm gives an empty list with no toggle
            // line.
            if (appBaseMarketVm == null || appBaseMarketVm.Selections == null || appBaseMarketVm.Selections.AppSelectionsVm == null) return appFlatMarkets;

            ObservableCollection<AppSelectionVm> apiSelections = appBaseMarketVm.Selections.AppSelectionsVm;

            // When the market is collapsed, the loop always asks for three lines, even if the
            // market has fewer; a line number with no selections makes CreateSelectionLineColumn
            // return null.
            int marketLinesToDisplay = displayAllSelections || appBaseMarketVm.IsExpandedSeeMore ? appBaseMarketVm.NumberOfLinesForSelectionsDisplay : NumberOfMarketLineInSliderTemplate;

            for (int lineNumber = 1; lineNumber <= marketLinesToDisplay; lineNumber++)
            {
                int tmp = lineNumber;
                appFlatMarkets.AddSafely(CreateSelectionLineColumn(apiSelections, tmp));
            }

            // Return if no see more to display
            if (displayAllSelections || appBaseMarketVm.NumberOfLinesForSelectionsDisplay <= NumberOfMarketLineInSliderTemplate)
                return appFlatMarkets;

            // Reached only when there are more than three lines and displayAllSelections is off. A
            // collapsed market offers see more, an expanded one see less, and both are tied to the
            // market by MarketId.
            appFlatMarkets.AddSafely(!appBaseMarketVm.IsExpandedSeeMore
                                         ? CreateSeeMoreLine(appBaseMarketVm.MarketId, appBaseMarketVm.ApplyExpandCollapseOnDisplayedMarket)
                                         : CreateSeeLessLine(appBaseMarketVm.MarketId, appBaseMarketVm.ApplyExpandCollapseOnDisplayedMarket));

            return appFlatMarkets;
        }

        /// <summary>
        /// Gives one X1 line per selection, in AppSelectionsVm order. For example, SelectionsCount
        /// 7 gives three lines plus see more when collapsed and seven lines plus see less when
        /// expanded, while SelectionsCount 3 gives three lines and no toggle.
        /// </summary>
        private static ObservableCollection<AppFlatLine> CreateFlatMarketWithSelectionsNormal(AppBaseMarketVm appBaseMarketVm, bool displayAllSelections = false)
        {
            var appFlatMarkets = new ObservableCollection<AppFlatLine>();
            if (appBaseMarketVm == null || appBaseMarketVm.Selections == null || appBaseMarketVm.Selections.AppSelectionsVm == null) return appFlatMarkets;

            // The loop bound is SelectionsCount, not AppSelectionsVm.Count, so SelectionsCount
            // must not exceed the number of items in AppSelectionsVm or the indexer throws.
            int selectionToDisplayCount = displayAllSelections || appBaseMarketVm.SelectionsCount <= NumberOfMarketLineInSliderTemplate || appBaseMarketVm.IsExpandedSeeMore
                                              ? appBaseMarketVm.SelectionsCount
                                              : NumberOfMarketLineInSliderTemplate;

            for (int selectionIndex = 0; selectionIndex < selectionToDisplayCount; selectionIndex++)
            {
                AppSelectionVm selection = appBaseMarketVm.Selections.AppSelectionsVm[selectionIndex];

                appFlatMarkets.AddSafely(CreateFlatSelectionLine(selection));
            }

            // Return if no see more to display
            if (displayAllSelections || appBaseMarketVm.SelectionsCount <= NumberOfMarketLineInSliderTemplate)
                return appFlatMarkets;

            // Same toggle rule as the Columns layout, but counted in selections rather than lines.
            appFlatMarkets.AddSafely(!appBaseMarketVm.IsExpandedSeeMore
                                         ? CreateSeeMoreLine(appBaseMarketVm.MarketId, appBaseMarketVm.ApplyExpandCollapseOnDisplayedMarket)
                                         : CreateSeeLessLine(appBaseMarketVm.MarketId, appBaseMarketVm.ApplyExpandCollapseOnDisplayedMarket));

            return appFlatMarkets;
        }

        private static ObservableCollection<AppFlatLine> CreateFlatMarketWithSelectionsSliders(AppBaseMarketVm appMarket)
        {
            var appFlatMarkets = new ObservableCollection<AppFlatLine>();
            // As in the other layouts, a null AppSelectionsVm returns an empty collection before
            // reaching the foreach in CreateFlatMarkets.
            if (appMarket == null || appMarket.Selections == null || appMarket.Selections.AppSelectionsVm == null) return appFlatMarkets;

            // The sequence is lazy, so the selection copies are made when the foreach below first
            // enumerates the GroupBy.
            IEnumerable<AppFlatLine> appFlatLines = CreateFlatMarkets(appMarket);

            var marketCarousel = new AppFlatMarketCarousel();
            // The cast holds because CreateFlatMarkets yields only AppFlatSelectionX1Vm lines.
            // LINQ GroupBy keeps the groups in the order each column is first met, so page order
            // follows the first selection of each column, not the column number.
            IEnumerable<IGrouping<int, AppFlatSelectionX1Vm>> dtoFlatMarketsX2GroupedByColumn = appFlatLines.Cast<AppFlatSelectionX1Vm>().GroupBy(x => x.SelectionX1.Column, x => x);
            int index = 0;
            foreach (IGrouping<int, AppFlatSelectionX1Vm> apiFlatMarketsGroupedByLine in dtoFlatMarketsX2GroupedByColumn)
            {
                // Sorting by Line puts a column's rows top to bottom before the three-line cut.
                List<AppFlatSelectionX1Vm> dtoFlatMarketLines = apiFlatMarketsGroupedByLine.OrderBy(x => x.SelectionX1.Line).ToList();
                var carouselSelections = new ObservableCollection<AppFlatSelectionX1Vm>();

                // Keeps at most three lines per column; a column with fewer lines fills a shorter
                // page.
                for (int i = 0; i < NumberOfMarketLineInSliderTemplate && i < dtoFlatMarketLines.Count; i++)
                    carouselSelections.AddSafely(dtoFlatMarketLines[i]);

                // Pages are keyed by a running index from 0 in group order, not by the Column
                // value.
                marketCarousel.Triplet.Add(index, new AppFlatMarketCarouselSelections(carouselSelections));
                index++;
            }

            // The whole carousel is one flat line, so a Slider market never gets see more or see
            // less lines.
            appFlatMarkets.AddSafely(marketCarousel);
            return appFlatMarkets;
        }

        #endregion

        #region Helper methods

        /// <summary>
        /// Maps each selection, in order, to a single-slot AppFlatSelectionX1Vm, whatever its
        /// NbColumnsLayout.
        /// </summary>
        private static IEnumerable<AppFlatLine> CreateFlatMarkets(AppBaseMarketVm appMarket)
        {
            if (appMarket == null || appMarket.Selections == null)
            {
                yield break;
            }

            foreach (AppSelectionVm selectionVm in appMarket.Selections.AppSelectionsVm)
            {
                 yield return CreateFlatSelectionLine(selectionVm);
            }
        }

        /// <summary>
        /// Builds a line with no market data; CreateAppMarketLinesOthers places it before any
        /// reason-to-bet line.
        /// </summary>
        private static AppFlatLine CreateFlatSuspendedMarket()
        {
            return new AppFlatSuspendedLine();
        }

        private static AppFlatLine CreateFlatReasonToBet(AppMarketVm appMarket)
        {
            // The only caller, CreateAppMarketLinesOthers, checks the same conditions first, so
            // this method never returns null when called from there.
            if (appMarket == null || appMarket.AppReasonsToBet == null || !appMarket.AppReasonsToBet.ReasonsToBet.Any())
                return null;

            return new AppFlatReasonToBet(appMarket.AppReasonsToBet.ReasonsToBet);
        }

        /// <summary>
        /// Create line in column mode
        /// </summary>
        private static AppFlatLine CreateSelectionLineColumn(IEnumerable<AppSelectionVm> selections, int rowNumber)
        {
            // ToList runs the filter once, so Any, First and the FirstOrDefault lookups below read
            // the same list instead of scanning the selections again.
            IEnumerable<AppSelectionVm> selectionVms = selections.Where(x => x.Line == rowNumber).ToList();

            if (!selectionVms.Any())
                return null;

            // The first matching selection's NbColumnsLayout decides the line kind for the whole
            // row; the other selections on that Line are not checked against it.
            switch (selectionVms.First().NbColumnsLayout)
            {
                case 1:
                    // Only the first selection of the row is used, and any others on the same Line
                    // are left out.
                    AppSelectionVm selectionVm = selectionVms.FirstOrDefault();
                    return CreateFlatSelectionLine(selectionVm);

                case 2:
                    // The Column 1 selection goes in the first slot, and the first selection in
                    // any other column, including 0 or 3, goes in the second; a missing one
                    // becomes an invisible placeholder.
                    AppSelectionVm firstSelection = selectionVms.FirstOrDefault(x => x.Column == 1);
                    AppSelectionVm secondSelection = selectionVms.FirstOrDefault(x => x.Column != 1);
                    return CreateFlatSelectionLine(firstSelection, secondSelection);

                case 3:
                    // Columns are matched exactly, so a row with selections in columns 1 and 3
                    // gives an X3 line whose middle slot is an invisible placeholder.
                    AppSelectionVm selectionX1 = selectionVms.FirstOrDefault(x => x.Column == 1);
                    AppSelectionVm selectionX2 = selectionVms.FirstOrDefault(x => x.Column == 2);
                    AppSelectionVm selectionX3 = selectionVms.FirstOrDefault(x => x.Column == 3);
                    return CreateFlatSelectionLine(selectionX1, selectionX2, selectionX3);
                // Any other NbColumnsLayout, such as 0 or 4, yields no line for this row.
                default:
                    return null;
            }
        }

        /// <summary>
        /// Both toggle lines carry only the parent market Id and the expand/collapse delegate; the
        /// callers choose between them by IsExpandedSeeMore.
        /// </summary>
        private static AppFlatLine CreateSeeMoreLine(int parentMarketId, Delegate.ExecuteActionWithId applyExpandCollapseOnDisplayedMarket)
        {
            return new AppFlatMarketSeeMoreVm(parentMarketId, applyExpandCollapseOnDisplayedMarket);
        }

        private static AppFlatLine CreateSeeLessLine(int parentMarketId, Delegate.ExecuteActionWithId applyExpandCollapseOnDisplayedMarket)
        {
            return new AppFlatMarketSeeLessVm(parentMarketId, applyExpandCollapseOnDisplayedMarket);
        }

        /// <summary>
        /// Builds a new AppSelectionVm rather than passing the source on, copying Id, Name,
        /// DisplayName, Column, Line, Odds and the increase and decrease flags. NbColumnsLayout is
        /// set to 1 and IsVisible to true, and the source's other properties are not copied. A null
        /// source gives an invisible placeholder.
        /// </summary>
        private static AppFlatLine CreateFlatSelectionLine(AppSelectionVm apiSelectionX1)
        {
            return new AppFlatSelectionX1Vm
                       {
                           SelectionX1 = apiSelectionX1 != null
                                             ? new AppSelectionVm
                                                   {
                                                       Id = apiSelectionX1.Id,
                                                       Name = apiSelectionX1.Name,
                                                       DisplayName = apiSelectionX1.DisplayName,
                                                       Column = apiSelectionX1.Column,
                                                       NbColumnsLayout = 1,
                                                       Line = apiSelectionX1.Line,
                                                       Odds = apiSelectionX1.Odds,
                                                       IsDecrease = apiSelectionX1.IsDecrease,
                                                       IsIncrease = apiSelectionX1.IsIncrease,
                                                       IsVisible = true
                                                   }
                                             : new AppSelectionVm { IsVisible = false, NbColumnsLayout = 1 }
                       };
        }

        /// <summary>
        /// The same copy as the single-selection overload, but for two slots, with NbColumnsLayout
        /// set to 2 on both slots, placeholders included.
        /// </summary>
        private static AppFlatLine CreateFlatSelectionLine(AppSelectionVm apiSelectionX1, AppSelectionVm apiSelectionX2)
        {
            return new AppFlatSelectionX2Vm
                       {
                           SelectionX1 = apiSelectionX1 != null
                                             ? new AppSelectionVm
                                                   {
                                                       Id = apiSelectionX1.Id,
                                                       Name = apiSelectionX1.Name,
                                                       DisplayName = apiSelectionX1.DisplayName,
                                                       Column = apiSelectionX1.Column,
                                                       NbColumnsLayout = 2,
                                                       Line = apiSelectionX1.Line,
                                                       Odds = apiSelectionX1.Odds,
                                                       IsDecrease = apiSelectionX1.IsDecrease,
                                                       IsIncrease = apiSelectionX1.IsIncrease,
                                                       IsVisible = true
                                                   }
                                             : new AppSelectionVm { IsVisible = false, NbColumnsLayout = 2 },
                           SelectionX2 = apiSelectionX2 != null
                                             ? new AppSelectionVm
                                                   {
                                                       Id = apiSelectionX2.Id,
                                                       Name = apiSelectionX2.Name,
                                                       DisplayName = apiSelectionX2.DisplayName,
                                                       Column = apiSelectionX2.Column,
                                                       NbColumnsLayout = 2,
                                                       Line = apiSelectionX2.Line,
                                                       Odds = apiSelectionX2.Odds,
                                                       IsDecrease = apiSelectionX2.IsDecrease,
                                                       IsIncrease = apiSelectionX2.IsIncrease,
                                                       IsVisible = true
                                                   }
                                             : new AppSelectionVm { IsVisible = false, NbColumnsLayout = 2 }
                       };
        }

        /// <summary>
        /// The three-slot version of the same copy, with NbColumnsLayout 3; in the Columns layout,
        /// rows with fewer than three filled columns keep their slot positions through the
        /// invisible placeholders.
        /// </summary>
        private static AppFlatLine CreateFlatSelectionLine(AppSelectionVm apiSelectionX1, AppSelectionVm apiSelectionX2, AppSelectionVm apiSelectionX3)
        {
            return new AppFlatSelectionX3Vm
                       {
                           SelectionX1 = apiSelectionX1 != null
                                             ? new AppSelectionVm
                                                   {
                                                       Id = apiSelectionX1.Id,
                                                       Name = apiSelectionX1.Name,
                                                       DisplayName = apiSelectionX1.DisplayName,
                                                       Column = apiSelectionX1.Column,
                                                       NbColumnsLayout = 3,
                                                       Line = apiSelectionX1.Line,
                                                       Odds = apiSelectionX1.Odds,
                                                       IsDecrease = apiSelectionX1.IsDecrease,
                                                       IsIncrease = apiSelectionX1.IsIncrease,
                                                       IsVisible = true
                                                   }
                                             : new AppSelectionVm { IsVisible = false, NbColumnsLayout = 3 },
                           SelectionX2 = apiSelectionX2 != null
                                             ? new AppSelectionVm
                                                   {
                                                       Id = apiSelectionX2.Id,
                                                       Name = apiSelectionX2.Name,
                                                       DisplayName = apiSelectionX2.DisplayName,
                                                       Column = apiSelectionX2.Column,
                                                       NbColumnsLayout = 3,
                                                       Line = apiSelectionX2.Line,
                                                       Odds = apiSelectionX2.Odds,
                                                       IsDecrease = apiSelectionX2.IsDecrease,
                                                       IsIncrease = apiSelectionX2.IsIncrease,
                                                       IsVisible = true
                                                   }
                                             : new AppSelectionVm { IsVisible = false, NbColumnsLayout = 3 },
                           SelectionX3 = apiSelectionX3 != null
                                             ? new AppSelectionVm
                                                   {
                                                       Id = apiSelectionX3.Id,
                                                       Name = apiSelectionX3.Name,
                                                       DisplayName = apiSelectionX3.DisplayName,
                                                       Column = apiSelectionX3.Column,
                                                       NbColumnsLayout = 3,
                                                       Line = apiSelectionX3.Line,
                                                       Odds = apiSelectionX3.Odds,
                                                       IsDecrease = apiSelectionX3.IsDecrease,
                                                       IsIncrease = apiSelectionX3.IsIncrease,
                                                       IsVisible = true
                                                   }
                                             : new AppSelectionVm { IsVisible = false, NbColumnsLayout = 3 }
                       };
        }

        #endregion
    }
}
