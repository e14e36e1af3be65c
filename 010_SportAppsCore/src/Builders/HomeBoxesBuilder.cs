/*
 * Builds the home screen's box sections as sticky groups, each made of a header and then flat
 * lines. MapHomeBoxesMarketsVm adds up to three groups in a fixed order (popular, last-minute,
 * favorites), one for each market list that is present. MapToFlatHomeBox turns each list into
 * lines: a date/competition header line per market, then a market line holding up to three
 * selections mapped by the injected ISelectionsBuilder. The injected ISportUserContext shows the
 * favorites group only to authenticated users and sets the live streaming flag from the user's
 * streaming access.
 */
using System;
using System.Collections.Generic;
using Sport.Apps.Core.Enumerations;
using Sport.Apps.Core.Infrastructure;
using Sport.Apps.Core.Vm;
using Sport.Apps.Core.Vm.Calendar;
using Sport.Business.Enumerations.Translations;
using Apps.Core.Infrastructure;
using Sport.WebApi.Model;
using Sport.WebApi.Model.Shared;

namespace Sport.Apps.Core.Builders
{
    public class HomeBoxesBuilder : IHomeBoxesBetBuilder
    {
        private readonly ISelectionsBuilder _selectionsBuilder;
        private readonly ISportUserContext _sportUserContext;

        public HomeBoxesBuilder(ISelectionsBuilder selectionsBuilder, ISportUserContext sportUserContext)
        {
            _selectionsBuilder = selectionsBuilder;
            _sportUserContext = sportUserContext;
        }

        /// <summary>
        /// A missing list leaves its group out, while an empty list still gives a group that holds
        /// one NoContent line. The popular and last-minute headers set a mobile translation key,
        /// whereas the favorites header sets HeaderTranslationKey.
        /// </summary>
        public List<AppStickyGroup<AppStickyHeader, AppFlatLine>> MapHomeBoxesMarketsVm(HomeBoxesMarketsVm apiHomeBoxesMarkets)
        {
            var appOfferingStickyGroups = new List<AppStickyGroup<AppStickyHeader, AppFlatLine>>();

            if (apiHomeBoxesMarkets.PopularMarkets != null)
            {
                appOfferingStickyGroups.Add(new AppStickyGroup<AppStickyHeader, AppFlatLine>(
                    new AppStickyHeader
                    {
                        HeaderMobileTranslationKey = SportMobileTranslationKeys.PopularBets,
                        HeaderIdSportType = FlatHeaderIdSport.PopularBets
                    }, MapToFlatHomeBox(apiHomeBoxesMarkets.PopularMarkets, true)));
            }

            if (apiHomeBoxesMarkets.LastMinutesMarkets != null)
            {
                // Only the last-minute group can end with a see-more line, and only when the API
                // reports that more last-minute markets exist.
                var seeMoreType = apiHomeBoxesMarkets.HasMoreLastMinutesMarkets ? FlatLineIdSport.SeeMoreBets : FlatLineIdSport.None;

                appOfferingStickyGroups.Add(new AppStickyGroup<AppStickyHeader, AppFlatLine>(
                    new AppStickyHeader
                    {
                        HeaderMobileTranslationKey = SportMobileTranslationKeys.LastMinuteListTitle,
                        HeaderIdSportType = FlatHeaderIdSport.LastMinutes
                    }, MapToFlatHomeBox(apiHomeBoxesMarkets.LastMinutesMarkets, true, seeMoreType)));
            }

            // Favorites are shown only to authenticated users, even when the API returns favorite
            // markets.
            if (apiHomeBoxesMarkets.FavoritesMarkets != null && _sportUserContext.Authenticated)
            {
                appOfferingStickyGroups.Add(new AppStickyGroup<AppStickyHeader, AppFlatLine>(
                    new AppStickyHeader
                    {
                        HeaderTranslationKey = SportTranslationKeys.BoxFavorites,
                        HeaderIdSportType = FlatHeaderIdSport.Favorites
                    }, MapToFlatHomeBox(apiHomeBoxesMarkets.FavoritesMarkets, true)));
            }

            return appOfferingStickyGroups;
        }
        
        private List<AppFlatLine> MapToFlatHomeBox(List<MarketEventVm> apiMarkets, bool isCountDown = false, FlatLineIdSport seeMoreType = FlatLineIdSport.None)
        {
            var flatMarkets = new List<AppFlatLine>();
            // For an empty list a single NoContent line is returned, and no see-more line is added
            // whatever seeMoreType is.
            if (apiMarkets.Count == 0)
            {
                flatMarkets.Add(new AppFlatLine(FlatLineIdSport.NoContent));
                return flatMarkets;
            }

            foreach (var marketFromApi in apiMarkets)
            {
				// Each market is mapped inside its own try block, so a market with missing event,
				// competition or sport data is logged and skipped while the rest still appear. If
				// the failure comes after the header line has been added, that header stays in the
				// list without a market line.
				try
                {
                    //event line
                    var dateCompetitionHeaderLine = isCountDown ? new CountDownDateCompetitionHeaderLine() : new DateCompetitionHeaderLine();
                    dateCompetitionHeaderLine.Date = marketFromApi.MarketEvent.Date;
                    dateCompetitionHeaderLine.NavigationId = marketFromApi.MarketEvent.Id;

                    // The image is a local resource named after the sport id. For example, sport
                    // id 5 gives the URL res:sport_sport_list_icon5 and the info string sportId_5.
                    var imgName = String.Format("sport_sport_list_icon{0}", marketFromApi.Competition.Sport.Id);
                    dateCompetitionHeaderLine.SportImageUrl = "res:" + imgName;
                    dateCompetitionHeaderLine.SportIdInfo = "sportId_" + marketFromApi.Competition.Sport.Id;
                    dateCompetitionHeaderLine.SportName = marketFromApi.Competition.Sport.Name;
                    dateCompetitionHeaderLine.CompetitionName = marketFromApi.Competition.Name;
                    
                    flatMarkets.Add(dateCompetitionHeaderLine);

                    var appSelectionsVms = _selectionsBuilder.MapSelectionsVm(marketFromApi.Market.Selections, true);
                    var numOfSelections = appSelectionsVms.AppSelectionsVm?.Count ?? 0;

                    //market line
                    if (appSelectionsVms.AppSelectionsVm != null)
                    {
                        // Only the first three selections fill the slots, while NumOfSelections
                        // keeps the full count; with two selections, Selection3 is null. Live
                        // streaming is flagged only when both the event and the user context allow
                        // it.
                        var eventMarket = new EventMarketLine
                        {
                            Id = marketFromApi.MarketEvent.Id,
                            NavigationId = marketFromApi.MarketEvent.Id,
                            EventName = marketFromApi.MarketEvent.Name,
                            HasLiveStreaming = marketFromApi.MarketEvent != null && marketFromApi.MarketEvent.HasLiveStreaming && _sportUserContext.HasLiveStreaming,
                            NumOfSelections = numOfSelections,
                            Selection1 = numOfSelections > 0 ? appSelectionsVms.AppSelectionsVm[0] : null,
                            Selection2 = numOfSelections > 1 ? appSelectionsVms.AppSelectionsVm[1] : null,
                            Selection3 = numOfSelections > 2 ? appSelectionsVms.AppSelectionsVm[2] : null
                        };
                        flatMarkets.Add(eventMarket);
                    }
                }
                catch (Exception ex)
                {
                    Logger.LogError(ex, false);
                }
            }

            // This is added after all market lines, so the see-more line closes the group.
            if (apiMarkets.Count > 0 && seeMoreType != FlatLineIdSport.None)
            {
                flatMarkets.Add(new AppFlatLine(seeMoreType));
            }

            return flatMarkets;
        }
    }
}
