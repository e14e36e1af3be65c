/*
 * Identifiers for flat line kinds, numbered explicitly from 0 to 32: match and market headers,
 * selection rows, see-more and see-less links, live and pre-live lines, home boxes and carousel,
 * bet-now buttons, and cash-out lines.
 */
namespace Sport.Apps.Core.Enumerations
{
    public enum FlatLineIdSport
    {
        None = 0,
        MatchHeader = 1,
        MarketTypeCategoryFilter = 2,
        MarketHeader = 3,
        MarketCarousel = 4,
        SelectionX1 = 5,
        SelectionX2 = 6,
        SelectionX3 = 7,
        SeeMore = 8,
        SeeLess = 9,
        /// <summary>
        /// FlatLiveEventHelper.ConvertToFlatHome adds a plain line of this kind in place of the
        /// last event when the list has six or more entries.
        /// </summary>
        SeeMoreLive = 10,
        SeeMoreBets = 11,
        LiveCompetitionHeader = 12,
        LiteLiveEvent = 13,
        Suspended = 14,
        PreLiveCompetitionHeader = 15,
        EventMarket = 16,
        LiveEventMarket = 17,
        EventTitle = 18,
        BettorLogic = 19,
        HomeBox = 20,
        HomeCarousel = 21,
        NoContent = 22,
        SeeOutright = 23,
        LiveComment = 24,
        BetNow = 25,
        BetNowNoEvent = 26,
        Footer = 27,
        NoEventAvailable = 28,
        CashOutTitle = 29,
        CashOutSlider = 30,
        CashOutBetDetails = 31,
        CashOutNoBets = 32
    }
}
