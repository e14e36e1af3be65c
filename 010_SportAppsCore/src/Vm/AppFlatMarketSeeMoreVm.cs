/*
 * Line placed under a market to toggle that market's expanded state. It keeps the market id and a
 * delegate from its creator, and its command calls that delegate with the id.
 * AppFlatMarketSeeLessVm inherits all of this and changes only the line kind.
 */
using Apps.Core.Infrastructure.Commands;
using Sport.Apps.Core.Delegates;
using Sport.Apps.Core.Enumerations;
using Cirrious.MvvmCross.ViewModels;

namespace Sport.Apps.Core.Vm
{
    public class AppFlatMarketSeeMoreVm : AppFlatLine
    {
        private readonly Delegate.ExecuteActionWithId _expandCollapseOnDisplayedMarket;
        private IMvxCommand _mvxExpandCollapseOnDisplayedMarket;

        public AppFlatMarketSeeMoreVm(int parentMarketId, Delegate.ExecuteActionWithId expandCollapseOnDisplayedMarket) : base(FlatLineIdSport.SeeMore)
        {
            _expandCollapseOnDisplayedMarket = expandCollapseOnDisplayedMarket;
            MarketId = parentMarketId;
        }

        public int MarketId { get; set; }

        #region Commands

        public IMvxCommand ExpandCollapseOnDisplayedMarket
        {
            get
            {
                // Built lazily once and then reused. The lambda reads MarketId at run time, so it
                // passes the current value rather than the one given at construction.
                _mvxExpandCollapseOnDisplayedMarket = _mvxExpandCollapseOnDisplayedMarket ??
                                                    new Command(() => _expandCollapseOnDisplayedMarket(MarketId));

                return _mvxExpandCollapseOnDisplayedMarket;
            }
        }

        #endregion

    }
}
