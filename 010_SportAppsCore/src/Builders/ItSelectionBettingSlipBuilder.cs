/*
 * Specialises betting slip selection creation for selections that carry AAMS data. Both overrides
 * build an ItAppSelectionBettingSlipVm from the selection's odds and handicap values and let the
 * base class map the common fields. They then copy the legame flag, PalId and AvvId when the input
 * implements IItSelectionVm.
 */
using Sport.Apps.Core.Vm;
using Sport.WebApi.Model;

namespace Sport.Apps.Core.Builders
{
	public class ItSelectionBettingSlipBuilder : SelectionBettingSlipBuilder
	{
		/// <summary>
		/// Used for event selections; the isLive flag and the market, event and sport context go
		/// unchanged to the base mapper.
		/// </summary>
		protected override IAppSelectionBettingSlipVm CreateSelectionBettingSlipVm(ISelectionVm selectionVm, MarketVm marketVm,
			EventVm eventVm, SportVm sportVm, bool isLive)
		{
			var apiSelectionItVm = selectionVm as IItSelectionVm;
			var appSelectionVm = new ItAppSelectionBettingSlipVm(selectionVm.Odds, selectionVm.Handicap, selectionVm.IsHandicapDisplay);
			MapIntoAppSelectionBettingSlipVm(appSelectionVm, selectionVm, marketVm, eventVm, sportVm, isLive);
			MapAamsSpecificData(appSelectionVm, apiSelectionItVm);
			return appSelectionVm;
		}

		protected override IAppSelectionBettingSlipVm CreateBettingSlipSelectionForArticle(ISelectionVm selectionVm, ArticleVm articleVm)
		{
			var apiSelectionItVm = selectionVm as IItSelectionVm;
			var appSelectionVm = new ItAppSelectionBettingSlipVm(selectionVm.Odds, selectionVm.Handicap, selectionVm.IsHandicapDisplay);
			// The original selection is passed here, so an input that is not IItSelectionVm is
			// still mapped by the base article mapper.
			MapIntoAppSelectionBettingSlipVmForArticle(appSelectionVm, selectionVm, articleVm);
			MapAamsSpecificData(appSelectionVm, apiSelectionItVm);
			return appSelectionVm;
		}

        private static void MapAamsSpecificData(IItAppSelectionBettingSlipVm appSelectionVm, IItSelectionVm itSelection)
        {
            // Selections without the AAMS interface keep the view model's default values for these
            // three fields.
            if (itSelection == null) return;
            
            appSelectionVm.IsLegame = itSelection.IsLegame;
            appSelectionVm.PalId = itSelection.PalId;
            appSelectionVm.AvvId = itSelection.AvvId;
		}
	}
}
