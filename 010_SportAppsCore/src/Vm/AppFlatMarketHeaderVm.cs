/*
 * Market header line of a flattened list, of kind MarketHeader and tied to its market by MarketId.
 * Its plain properties carry the market's display state, such as IsReasonToBetVisible, which
 * AppEventVm.UpdateFlatMarketHeaderLines refreshes from the market. Its command hands MarketId to
 * the delegate given at construction, so the owner of that delegate decides how the reasons to bet
 * expand or collapse.
 */
using System.Collections.Generic;
using Apps.Core.Infrastructure.Commands;
using Sport.Apps.Core.Delegates;
using Sport.Apps.Core.Enumerations;
using Cirrious.MvvmCross.ViewModels;

namespace Sport.Apps.Core.Vm
{
    public class AppFlatMarketHeaderVm : AppFlatLine
    {
        /// <summary>
        /// Callback supplied by the creator; the command below calls it with this line's market id.
        /// </summary>
        private readonly Delegate.ExecuteActionWithId _expandCollapseOnDisplayedReasonToBet;
        private IMvxCommand _mvxExpandCollapseOnDisplayedReasonToBet;

        public AppFlatMarketHeaderVm(int parentMarketId,
            Delegate.ExecuteActionWithId expandCollapseOnDisplayedReasonToBet)
            : base(FlatLineIdSport.MarketHeader)
        {
            _expandCollapseOnDisplayedReasonToBet = expandCollapseOnDisplayedReasonToBet;
            MarketId = parentMarketId;
        }

        public int Position { get; set; }

        public string MarketName { get; set; }

        public IEnumerable<string> Categories { get; set; }

        public bool IsBettorLogic { get; set; }

        public bool IsMultiBoostEnabled { get; set; }

        public int MarketId { get; set; }

        public bool IsReasonToBetVisible { get; set; }

        public bool IsAvailableForCashOut { get; set; }

        #region Commands

        /// <summary>
        /// Gets Reason To Bet Toggle
        /// </summary>
        public IMvxCommand ExpandCollapseOnDisplayedReasonToBet
        {
            get
            {
                // Created on the first read and reused afterwards. The lambda reads MarketId when
                // it runs, so a later change to MarketId is what reaches the delegate.
                _mvxExpandCollapseOnDisplayedReasonToBet = _mvxExpandCollapseOnDisplayedReasonToBet ??
                                                         new Command(() =>
                                                             _expandCollapseOnDisplayedReasonToBet(MarketId));

                return _mvxExpandCollapseOnDisplayedReasonToBet;
            }
        }

        #endregion
    }
}
