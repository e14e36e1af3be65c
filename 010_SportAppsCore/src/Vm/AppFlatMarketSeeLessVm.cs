/*
 * See-less line that reuses the see-more line's command and market link, changing only its kind to
 * SeeLess after the base constructor has set SeeMore.
 */
using Sport.Apps.Core.Delegates;
using Sport.Apps.Core.Enumerations;

namespace Sport.Apps.Core.Vm
{
    public class AppFlatMarketSeeLessVm : AppFlatMarketSeeMoreVm
    {
        public AppFlatMarketSeeLessVm(int parentMarketId, Delegate.ExecuteActionWithId expandCollapseOnDisplayedMarket) : base(parentMarketId, expandCollapseOnDisplayedMarket)
        {
            FlatLineIdType = FlatLineIdSport.SeeLess;
        }
    }
}
