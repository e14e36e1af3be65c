/*
 * Adds to AppBaseMarketVm a position, the category codes that AppMarketsVm matches when filtering,
 * reasons to bet, and flags for suspension, multi boost and cash-out.
 */
using System.Collections.Generic;

namespace Sport.Apps.Core.Vm
{
    public class AppMarketVm : AppBaseMarketVm
    {
		#region Properties

        public int Position { get; set; }

	    public IEnumerable<string> Categories { get; set; }

        public AppReasonsToBet AppReasonsToBet { get; set; }

        public bool IsSuspended { get; set; }

        public bool IsMultiBoostEnabled { get; set; }

        public int MarketsCountDisplay { get; set; }

        public bool IsAvailableForCashOut { get; set; }

        #endregion
    }
    }
