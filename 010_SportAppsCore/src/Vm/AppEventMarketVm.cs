/*
 * Builds a single-market view of an event from the API model. MapApiEventToEventMarketVm takes the
 * event's first market and maps its selections through the resolved selections builder. It then
 * copies the event's id, name, date, competition, sport and streaming flag.
 */
using System;
using System.Linq;
using Cirrious.CrossCore;
using Sport.Apps.Core.Builders;
using Sport.WebApi.Model;

namespace Sport.Apps.Core.Vm
{
    public class AppEventMarketVm : AppBaseMarketVm
    {
        private readonly ISelectionsBuilder _selectionsBuilder;

        public string Name { get; set; }
        public DateTime Date { get; set; }
        public AppCompetitionVm Competition { get; set; }
        public AppSportVm Sport { get; set; }
        public bool HasLiveStreaming { get; set; }


        public AppEventMarketVm()
        {
            // Resolved from the Mvx container, so ISelectionsBuilder must be registered before
            // this view model is created.
            _selectionsBuilder = Mvx.Resolve<ISelectionsBuilder>();
        }

        public void MapApiEventToEventMarketVm(EventVm eventFromApi)
        {
            MarketVm market = null;
            // Only the first market is used. With no market, or one without selections, Selections
            // becomes null and MarketName and MarketTypeLayout keep their previous values.
            market = eventFromApi.Markets.FirstOrDefault();

            // eventFromApi.Competition is dereferenced here, so it must be non-null.
            AppSportVm appSportVm = SportBuilder.MapApiSport(eventFromApi.Competition.Sport);
            AppCompetitionVm appCompetitionVm = CompetitionBuilder.MapApiCompetition(eventFromApi.Competition);
            AppSelectionsVms appSelectionsVms = null;
            if (market != null && market.Selections != null)
            {
                appSelectionsVms = _selectionsBuilder.MapSelectionsVm(market.Selections, true);
                MarketName = market.Name;
                MarketTypeLayout = market.MarketTypeLayout;
            }

            Id = eventFromApi.Id;
            Name = eventFromApi.Name;
            Date = eventFromApi.Date;
            Competition = appCompetitionVm;
            Sport = appSportVm;
            Selections = appSelectionsVms;
            HasLiveStreaming = eventFromApi.HasLiveStreaming;
        }
    }
}
