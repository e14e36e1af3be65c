/*
 * View model for one market: its name, layout, selections and expand/collapse callbacks. It also
 * derives two values, an effective market id and a cached count of selection display lines.
 */
using System.Linq;
using Sport.Apps.Core.Delegates;
using Sport.WebApi.Model;

namespace Sport.Apps.Core.Vm
{
    public class AppBaseMarketVm
    {
        public Delegate.ExecuteActionWithId ApplyExpandCollapseOnDisplayedMarket { get; set; }

        public Delegate.ExecuteActionWithId ApplyExpandCollapseOnDisplayedReasonToBet { get; set; }

        public int Id { get; set; }

        public string MarketName { get; set; }

        public MarketTypeLayout MarketTypeLayout { get; set; }

        public AppSelectionsVms Selections { get; set; }

        public bool IsExpandedSeeMore { get; set; }

        private int _marketId;

        public int MarketId
        {
            // Zero means unset, so the market id falls back to Id; any nonzero value set
            // explicitly wins.
            get { return _marketId == 0 ? Id : _marketId; }
            set { _marketId = value; }
        }

        private int _numberOfLinesForSelectionsDisplay = -1;

        public int NumberOfLinesForSelectionsDisplay
        {
            get
            {
                // -1 marks the value as not yet computed; the first read computes and caches it,
                // so later changes to Selections are not picked up.
                if (_numberOfLinesForSelectionsDisplay == -1)
                {
                     _numberOfLinesForSelectionsDisplay = new[] {
                        0
                        }
                        .Concat(
                         Selections.AppSelectionsVm.Select(appSelectionVm => appSelectionVm.Line)
                        )
                        .Max();
                }

                return _numberOfLinesForSelectionsDisplay;
            }
        }

        public int SelectionsCount => Selections != null && Selections.AppSelectionsVm != null 
            ? Selections.AppSelectionsVm.Count
            : 0;
    }
}
