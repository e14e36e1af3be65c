/*
 * Contract building betting-slip selection view models, mostly from a selection id looked up in
 * different API shapes: several events, market-events, articles, one event, or the markets of a
 * live event. One overload instead maps an already-found selection with its market, event, sport
 * and live flag. Live lookups have their own methods, and UpdateLiveSelection applies live element
 * updates to an existing slip selection.
 */
using System.Collections.Generic;
using Sport.Apps.Core.Vm;
using Sport.WebApi.Model;

namespace Sport.Apps.Core.Builders
{
    public interface ISelectionBettingSlipBuilder
    {
        IAppSelectionBettingSlipVm MapSelectionApi(int selectionId, IEnumerable<EventVm> eventVms);
        IAppSelectionBettingSlipVm MapSelectionApi(int selectionId, List<MarketEventVm> marketEventVms);

        IAppSelectionBettingSlipVm MapLiveSelectionApi(int selectionId, EventVm eventVm);
        IAppSelectionBettingSlipVm MapLiveSelectionApi(int selectionId, IEnumerable<EventVm> eventVms);

        IAppSelectionBettingSlipVm MapSelectionApi(int selectionId, EventVm eventVm);
        IAppSelectionBettingSlipVm MapLiveSelectionApi(int selectionId, List<MarketVm> marketVms, EventVm liveEvent);

        IAppSelectionBettingSlipVm MapSelectionApi(ISelectionVm selectionVm, MarketVm marketVm, EventVm eventVm,
               SportVm sportVm, bool isLive);

        IAppSelectionBettingSlipVm MapSelectionApi(int selectionId, List<ArticleVm> marketEventVms);

        void UpdateLiveSelection(IAppSelectionBettingSlipVm selectionBettingSlipVm,
            LiveElementsUpdated liveElementsUpdated);
    }
}
