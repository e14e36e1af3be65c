/*
 * Finds a selection by id in several API shapes (events, market-and-event pairs, market lists,
 * articles) and turns it into a betting-slip selection view model. The search overloads return the
 * first match, or null when nothing matches. Event and market paths end in the MapSelectionApi
 * overload that validates its arguments, builds the object through the overridable
 * CreateSelectionBettingSlipVm and copies the keys. Articles use their own factory and field
 * mapping. UpdateLiveSelection patches an existing slip selection from a live update.
 */
namespace Sport.Apps.Core.Builders
{
    using System;
    using System.Collections.Generic;
    using Sport.Apps.Core.Vm;
    using Sport.WebApi.Model;

    public class SelectionBettingSlipBuilder : ISelectionBettingSlipBuilder
    {
        /// <summary>
        /// Searches the events in order with the non-live mapping and stops at the first event that
        /// holds the id. An empty sequence returns null.
        /// </summary>
        public IAppSelectionBettingSlipVm MapSelectionApi(
            int selectionId, 
            IEnumerable<EventVm> eventVms)
        {
            IAppSelectionBettingSlipVm result = null;

            foreach (var eventVm in eventVms)
            {
                result = this.MapSelectionApi(selectionId, eventVm);
                if (result != null)
                {
                    break;
                }
            }

            return result;
        }

        public IAppSelectionBettingSlipVm MapSelectionApi(
            int selectionId, 
            List<MarketEventVm> marketEventVms)
        {
            foreach (var marketEventVm in marketEventVms)
            {
                // Copies the pair's Competition onto its event before matching, so the input event
                // is changed for every pair scanned, not only for the matching one.
                marketEventVm.MarketEvent.Competition = marketEventVm.Competition;
                foreach (var selectionVm in marketEventVm.Market.Selections)
                {
                    if (selectionVm.Id == selectionId)
                    {
                        return this.MapSelectionApi(selectionVm, marketEventVm.Market, marketEventVm.MarketEvent, marketEventVm.Competition.Sport, false);
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Runs the same search as the non-live single-event overload, but the result is flagged
        /// live.
        /// </summary>
        public IAppSelectionBettingSlipVm MapLiveSelectionApi(
            int selectionId,
            EventVm eventVm)
        {
            return this.MapSelectionApiCore(selectionId, eventVm, true);
        }

        /// <summary>
        /// Checks the events in order and returns the first live mapping found, or null.
        /// </summary>
        public IAppSelectionBettingSlipVm MapLiveSelectionApi(
            int selectionId,
            IEnumerable<EventVm> eventVms)
        {
            foreach (var eventVm in eventVms)
            {
                var result = this.MapSelectionApiCore(selectionId, eventVm, true);
                if (result != null) return result;
            }

            return null;
        }

        public IAppSelectionBettingSlipVm MapSelectionApi(
            int selectionId,
            EventVm eventVm)
        {
            return this.MapSelectionApiCore(selectionId, eventVm, false);
        }

        /// <summary>
        /// The sport comes from liveEvent.Competition, so that chain must be non-null once a match
        /// is found. MapSelectionApiCore, by contrast, checks it before using it.
        /// </summary>
        public IAppSelectionBettingSlipVm MapLiveSelectionApi(
            int selectionId,
            List<MarketVm> marketVms,
            EventVm liveEvent)
        {
            foreach (var marketVm in marketVms)
            {
                foreach (var selectionVm in marketVm.Selections)
                {
                    if (selectionVm.Id == selectionId)
                    {
                        return this.MapSelectionApi(selectionVm, marketVm, liveEvent, liveEvent.Competition.Sport, true);
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Applies odds, handicap, name, the single-only flag and keys from each update entry with
        /// the same id. The loop does not stop at a match, so a later duplicate entry wins. If
        /// nothing matches, the slip selection is left unchanged.
        /// </summary>
        public void UpdateLiveSelection(
            IAppSelectionBettingSlipVm selectionBettingSlipVm, 
            LiveElementsUpdated liveElementsUpdated)
        {
            foreach (var selectionVm in liveElementsUpdated.ListSelection)
            {
                if (selectionVm.Id == selectionBettingSlipVm.Id)
                {
                    selectionBettingSlipVm.ChangeOdds(selectionVm.Odds);
                    selectionBettingSlipVm.ChangeHandicap(selectionVm.Handicap);
                    selectionBettingSlipVm.RawSelectionName = selectionVm.Name;
                    selectionBettingSlipVm.IsSingleOnly = selectionVm.IsSingleOnly;
                    LoadKeys(selectionBettingSlipVm, selectionVm.Keys);
                }
            }
        }

        public IAppSelectionBettingSlipVm MapSelectionApi(
            ISelectionVm selectionVm, 
            MarketVm marketVm, 
            EventVm eventVm, 
            SportVm sportVm, 
            bool isLive)
        {
            // Each required argument throws ArgumentNullException with its parameter name when it
            // is null, before anything is built.
            if (selectionVm == null) throw new ArgumentNullException("selectionVm");
            if (marketVm == null) throw new ArgumentNullException("marketVm");
            if (eventVm == null) throw new ArgumentNullException("eventVm");
            if (sportVm == null) throw new ArgumentNullException("sportVm");

            var result = this.CreateSelectionBettingSlipVm(selectionVm, marketVm, eventVm, sportVm, isLive);

            LoadKeys(result, selectionVm.Keys);

            return result;
        }

        /// <summary>
        /// An overridable factory: a subclass can return its own type and reuse
        /// MapIntoAppSelectionBettingSlipVm to fill the shared fields.
        /// </summary>
        protected virtual IAppSelectionBettingSlipVm CreateSelectionBettingSlipVm(
            ISelectionVm selectionVm,
            MarketVm marketVm,
            EventVm eventVm,
            SportVm sportVm,
            bool isLive)
        {
            // Odds, handicap and the handicap display flag go through the constructor; the
            // remaining fields are set afterwards.
            var result = new AppSelectionBettingSlipVm(selectionVm.Odds, selectionVm.Handicap, selectionVm.IsHandicapDisplay);
            MapIntoAppSelectionBettingSlipVm(result, selectionVm, marketVm, eventVm, sportVm, isLive);
            return result;
        }

	    protected void MapIntoAppSelectionBettingSlipVm(
		    AppSelectionBettingSlipVm appSelectionVm,
		    ISelectionVm selectionVm,
		    MarketVm marketVm,
		    EventVm eventVm,
		    SportVm sportVm,
		    bool isLive)
        {
            appSelectionVm.Id = selectionVm.Id;
            appSelectionVm.IsLive = isLive;
	        appSelectionVm.IsSingleOnly = selectionVm.IsSingleOnly;
		    appSelectionVm.IsAvailableForMbb = selectionVm.IsAvailableForMbb;
		    appSelectionVm.IsAvailableForCashOut = selectionVm.IsAvailableForCashOut;
            appSelectionVm.RawSelectionName = selectionVm.Name;
            appSelectionVm.MarketId = marketVm.Id;
            appSelectionVm.MarketName = marketVm.Name;
            appSelectionVm.EventName = eventVm.Name;
            appSelectionVm.EventId = eventVm.Id;
            appSelectionVm.SportId = sportVm.Id;
            appSelectionVm.SportName = sportVm.Name;
        }

        /// <summary>
        /// Returns null when the event has no markets or no selection matches. Competition and
        /// sport are checked only after a match, so an event that lacks them still returns null for
        /// ids it does not hold.
        /// </summary>
        private IAppSelectionBettingSlipVm MapSelectionApiCore(int selectionId, EventVm eventVm, bool isLive)
        {
            if (eventVm.Markets == null) return null;

            foreach (var market in eventVm.Markets)
            {
                foreach (var selectionVm in market.Selections)
                {
                    if (selectionVm.Id == selectionId)
                    {
                        if (eventVm.Competition == null || eventVm.Competition.Sport == null) throw new ArgumentNullException("eventVm");
                        return this.MapSelectionApi(selectionVm, market, eventVm, eventVm.Competition.Sport, isLive);
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Null keys leave result.Keys as it was; otherwise all three keys are overwritten.
        /// </summary>
        private static void LoadKeys(IAppSelectionBettingSlipVm result, Keys keys)
        {
            if (keys != null)
            {
                result.Keys.Key1 = keys.Key1;
                result.Keys.Key2 = keys.Key2;
                result.Keys.Key3 = keys.Key3;
            }
        }

        /// <summary>
        /// Articles with null or empty selection lists are skipped. The first article holding the
        /// id supplies the result.
        /// </summary>
        public IAppSelectionBettingSlipVm MapSelectionApi(int selectionId, List<ArticleVm> marketEventVms)
        {
            foreach (var articleVm in marketEventVms)
            {
                if (articleVm.Selections == null || articleVm.Selections.Count == 0)
                {
                    continue;
                }

                foreach (var selectionVm in articleVm.Selections)
                {
                    if (selectionVm.Id == selectionId)
                    {
	                    var selection = this.CreateBettingSlipSelectionForArticle(selectionVm, articleVm);
	                    LoadKeys(selection, selectionVm.Keys);
                        return selection;
                    }
                }
            }

            return null;
        }

	    /// <summary>
	    /// The overridable counterpart of CreateSelectionBettingSlipVm, for selections found in an
	    /// article.
	    /// </summary>
	    protected virtual IAppSelectionBettingSlipVm CreateBettingSlipSelectionForArticle(
		    ISelectionVm selectionVm,
			ArticleVm articleVm)
	    {
		    var result = new AppSelectionBettingSlipVm(selectionVm.Odds, selectionVm.Handicap, selectionVm.IsHandicapDisplay);
            MapIntoAppSelectionBettingSlipVmForArticle(result, selectionVm, articleVm);
		    return result;
	    }

	    /// <summary>
	    /// Articles carry no market id, so MarketId is set to 0. The event id comes from LinkId,
	    /// and the selection is always non-live.
	    /// </summary>
	    protected void MapIntoAppSelectionBettingSlipVmForArticle(
		    AppSelectionBettingSlipVm appSelectionVm, 
		    ISelectionVm selectionVm, 
		    ArticleVm articleVm)
	    {
		    appSelectionVm.Id = selectionVm.Id;
		    appSelectionVm.IsLive = false;
		    appSelectionVm.IsSingleOnly = selectionVm.IsSingleOnly;
		    appSelectionVm.RawSelectionName = selectionVm.Name;
		    appSelectionVm.MarketId = 0;
		    appSelectionVm.MarketName = articleVm.MarketName;
		    appSelectionVm.EventName = articleVm.EventName;
			appSelectionVm.EventId = articleVm.LinkId;
		    appSelectionVm.SportId = articleVm.Sport.Id;
		    appSelectionVm.SportName = articleVm.Sport.Name;
	    }
    }
}
