/*
 * Converts live-event summaries from the web API into lightweight view models for live lists.
 * Static mappers on the lite view-model types split each event into event, scoreboard and market
 * parts, using the translations service for the score and the selections builder for the market.
 * The list method and the AppLivesVm method both reuse the single-event mapping.
 */
namespace Sport.Apps.Core.Builders
{
    using System.Collections.Generic;
    using System.Linq;
    using Sport.Apps.Core.Services;
    using Sport.Apps.Core.Vm;
    using Sport.Apps.Core.Vm.Live;
    using Sport.WebApi.Model;

    public class LiveEventBuilder : ILiveEventBuilder
    {
        private readonly ITranslationsService _translationsService;
        private readonly ISelectionsBuilder _selectionsBuilder;

        public LiveEventBuilder(ITranslationsService translationsService, ISelectionsBuilder selectionsBuilder)
        {
            this._translationsService = translationsService;
            this._selectionsBuilder = selectionsBuilder;
        }

        /// <summary>
        /// Returns null for a null event instead of throwing.
        /// </summary>
        public AppLiveLiteVm MapApiEventToAppLiveLiteVmAsync(LiveResumeVm eventFromApi)
        {
            if (eventFromApi == null)
                    return null;

            var appLiveEventVm = new AppLiveLiteVm
            {
                LiveLiteEvent = AppLiveLiteEventVm.MapApiEventToAppLiveLiteEventVm(eventFromApi),
                LiveLiteScore = AppLiveLiteScoreVm.MapApiLiteScoreboardToAppLiveLiteScoreVmAsync(eventFromApi.Scoreboard, this._translationsService),
                LiveLiteMarketVm = AppLiveLiteMarketVm.MapApiMarketToAppLiveLiteEventVm(eventFromApi, this._selectionsBuilder),
            };

            return appLiveEventVm;
        }

        /// <summary>
        /// A null sequence gives an empty list. Because the single-event mapping turns a null
        /// element into null, the result can contain null entries.
        /// </summary>
        public List<AppLiveLiteVm> MapApiEventsToAppLiveLiteVmAsync(IEnumerable<LiveResumeVm> liveEventsFromApi)
        {
            var result = new List<AppLiveLiteVm>();

            if (liveEventsFromApi == null)
                return result;

            var temp = liveEventsFromApi.Select(MapApiEventToAppLiveLiteVmAsync);
            if (temp != null)
                result.AddRange(temp);

            return result;
        }

        /// <summary>
        /// IsHome only records forHome; the events are mapped the same way either way.
        /// </summary>
        public AppLivesVm MapApiEventsToAppLivesVmAsync(IEnumerable<LiveResumeVm> liveEventsFromApi, bool forHome)
        {
            var result = new AppLivesVm
            {
                LiveEvents = this.MapApiEventsToAppLiveLiteVmAsync(liveEventsFromApi),
                IsHome = forHome
            };

            return result;
        }
    }
}
