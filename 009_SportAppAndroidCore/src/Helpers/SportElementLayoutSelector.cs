/*
 * Chooses the Android layout resource for each row of a flattened sport list from the row's
 * FlatLineIdType. Most types map to one fixed layout. Market type filters, home carousels and
 * calendar event markets inspect the concrete row object to pick a variant. None and any type
 * without a case throw, so every new FlatLineIdSport value needs a case here.
 */
using System;
using Sport.Apps.Core.Enumerations;
using Sport.Apps.Core.Vm;

using AppFlatHomeCarousel = Sport.Apps.Core.Vm.Home.AppFlatHomeCarousel;
using CalendarEventMarketLine = Sport.Apps.Core.Vm.Calendar.EventMarketLine;
using LiveCalendarEventMarketLine = Sport.Apps.Core.Vm.Calendar.LiveEventMarketLine;

namespace Sport.AppAndroid.Core.Helpers
{
    public class SportElementLayoutSelector
    {
        /// <summary>
        /// Returns a Resource.Layout id; appFlatLine must not be null, since its FlatLineIdType is
        /// read first.
        /// </summary>
        public static int GetFlatTemplateId(AppFlatLine appFlatLine)
        {
            switch (appFlatLine.FlatLineIdType)
            {
                case FlatLineIdSport.MarketTypeCategoryFilter:
                    // Rows that are not an AppFlatMarketTypeCategoriesVm, or have nothing to
                    // display, get sport_empty instead of the filter item.
                    var appFlatMarketTypeCategoriesVm = appFlatLine as AppFlatMarketTypeCategoriesVm;
                    return (appFlatMarketTypeCategoriesVm != null && appFlatMarketTypeCategoriesVm.HasItemsToDisplay ? Resource.Layout.sport_flat_market_type_categories_filter_item : Resource.Layout.sport_empty);
                case FlatLineIdSport.MatchHeader:
                    return Resource.Layout.sport_flat_match_header;
                case FlatLineIdSport.MarketHeader:
                    return Resource.Layout.sport_flat_market_header_item;
                case FlatLineIdSport.BettorLogic:
                   return Resource.Layout.sport_flat_bettorlogic_item;
                case FlatLineIdSport.SelectionX1:
                    return Resource.Layout.sport_flat_market_x1_item;
                case FlatLineIdSport.SelectionX2:
                    return Resource.Layout.sport_flat_market_x2_item;
                case FlatLineIdSport.SelectionX3:
                    return Resource.Layout.sport_flat_market_x3_item;
                case FlatLineIdSport.SeeMore:
                    return Resource.Layout.sport_flat_market_see_more_item;
                case FlatLineIdSport.SeeLess:
                    return Resource.Layout.sport_flat_market_see_less_item;
                case FlatLineIdSport.MarketCarousel:
                    return Resource.Layout.sport_flat_market_triple_selection_carousel_layout;
                case FlatLineIdSport.Suspended:
                    return Resource.Layout.sport_flat_market_suspended_layout;
                case FlatLineIdSport.HomeCarousel:
                    // A null cast result is allowed here, because GetHomeCarouselTemplateId falls
                    // back to the plain carousel item.
                    var homeCarouselLine = appFlatLine as AppFlatHomeCarousel;
                    return GetHomeCarouselTemplateId(homeCarouselLine);
                case FlatLineIdSport.PreLiveCompetitionHeader:
                    return Resource.Layout.sport_date_competition_header_item;
                case FlatLineIdSport.EventMarket:
                    // A null cast result reaches NumOfSelections and throws.
                    var eventMarketLine = appFlatLine as CalendarEventMarketLine;
                    return GetEventMarketTemplateId(eventMarketLine);
                case FlatLineIdSport.LiveEventMarket:
                    // A row that is not a live calendar line throws inside
                    // GetLiveEventMarketTemplateId, in the same way as the calendar case.
                    var liveEvenMarketLine = appFlatLine as LiveCalendarEventMarketLine;
                    return GetLiveEventMarketTemplateId(liveEvenMarketLine);
                case FlatLineIdSport.BetNow:
                    return Resource.Layout.sport_flat_market_bet_now_item;
                case FlatLineIdSport.BetNowNoEvent:
                    return Resource.Layout.sport_flat_market_bet_now_no_event_item;
                case FlatLineIdSport.LiveCompetitionHeader:
                    return Resource.Layout.sport_live_flat_competition_item;
                case FlatLineIdSport.LiteLiveEvent:
                    return Resource.Layout.sport_live_flat_liteScore_item;
                case FlatLineIdSport.SeeMoreLive:
                    return Resource.Layout.sport_lives_see_more_item;
                case FlatLineIdSport.SeeMoreBets:
                    return Resource.Layout.sport_prelives_see_more_item;
                case FlatLineIdSport.NoContent:
                    return Resource.Layout.sport_home_nocontent;
                case FlatLineIdSport.SeeOutright:
                    return Resource.Layout.sport_outrights_bet_now_item;
                case FlatLineIdSport.EventTitle:
                    return Resource.Layout.sport_event_title;
                case FlatLineIdSport.NoEventAvailable:
                    return Resource.Layout.sport_no_event_available;
                case FlatLineIdSport.CashOutTitle:
                    return Resource.Layout.sport_cashout_title_layout;
                case FlatLineIdSport.CashOutSlider:
                    return Resource.Layout.sport_cashout_slider_layout;
                case FlatLineIdSport.CashOutBetDetails:
                    return Resource.Layout.sport_cashout_bet_detail_layout;
                case FlatLineIdSport.CashOutNoBets:
                    return Resource.Layout.sport_cashout_nobets_layout;
                case FlatLineIdSport.None:
                default:
                    // Reached for None and for any enum value without a case above.
                    throw new Exception("FlatLineType have no Layout defined");
            }
        }

        /// <summary>
        /// Picks the richest carousel layout the row can fill by checking three selections, then
        /// two, then one, then a live score. For example, a row with SelectionX2 and SelectionX1
        /// set but no SelectionX3 gets the two-selection layout. A null row, or one with none of
        /// these set, gets the plain carousel item.
        /// </summary>
        private static int GetHomeCarouselTemplateId(AppFlatHomeCarousel carouselLine)
        {
            if (carouselLine == null)
                return Resource.Layout.sport_home_carousel_item;
            if (carouselLine.SelectionX3 != null)
                return Resource.Layout.sport_home_carousel_item_three_selections;
            if (carouselLine.SelectionX2 != null)
                return Resource.Layout.sport_home_carousel_item_two_selections;
            if (carouselLine.SelectionX1 != null)
                return Resource.Layout.sport_home_carousel_item_one_selection;
            if (carouselLine.LiveLiteScore != null)
                return Resource.Layout.sport_home_carousel_item_live;

            return Resource.Layout.sport_home_carousel_item;
        }

        /// <summary>
        /// Two or three selections get a matching grid layout; any other count, including 0, 1 or
        /// more than 3, falls back to the bet-now row.
        /// </summary>
        private static int GetEventMarketTemplateId(CalendarEventMarketLine line)
        {
            switch (line.NumOfSelections)
            {
                case 2:
                    return Resource.Layout.sport_calendar_flat_x2_item;
                case 3:
                    return Resource.Layout.sport_calendar_flat_x3_item;
                default:
                    return Resource.Layout.sport_flat_market_bet_now_item;
            }
        }

        /// <summary>
        /// Live counterpart of GetEventMarketTemplateId that uses the no-event variants: 3
        /// selections give sport_calendar_flat_x3_no_event_item, and 4 give the bet-now no-event
        /// row.
        /// </summary>
        private static int GetLiveEventMarketTemplateId(LiveCalendarEventMarketLine line)
        {
            switch (line.NumOfSelections)
            {
                case 2:
                    return Resource.Layout.sport_calendar_flat_x2_no_event_item;
                case 3:
                    return Resource.Layout.sport_calendar_flat_x3_no_event_item;
                default:
                    return Resource.Layout.sport_flat_market_bet_now_no_event_item;
            }
        }
    }
}
