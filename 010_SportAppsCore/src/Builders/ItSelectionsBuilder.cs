/*
 * Specialises offer selection mapping so that every mapped selection is an ItAppSelectionVm. The
 * base mapping fills it first, and it then receives the AAMS legame flag, PalId and AvvId when the
 * API selection implements IItSelectionVm. The odds service is handed to the base class.
 */
using Sport.Apps.Core.Services;
using Sport.Apps.Core.Vm;
using Sport.WebApi.Model;

namespace Sport.Apps.Core.Builders
{
	public class ItSelectionsBuilder : SelectionsBuilder
	{
		public ItSelectionsBuilder(ISportOddsService sportOddsService) : base(sportOddsService)
		{
		}
		
		/// <summary>
		/// Line, column count and 1X2 label flag are only passed on to the base mapper; the AAMS
		/// step does not use them.
		/// </summary>
		protected override AppSelectionVm CreateAppSelectionVm(ISelectionVm apiSelectionVm, int currentLine, int nbMaxColumns, bool is1X2Label)
		{
			var apiSelectionItVm = apiSelectionVm as IItSelectionVm;
			var appSelectionVm = new ItAppSelectionVm();
			MapIntoAppSelectionVm(appSelectionVm, apiSelectionVm, currentLine, nbMaxColumns, is1X2Label);
			MapAamsSpecificData(appSelectionVm, apiSelectionItVm);
			return appSelectionVm;
		}

		protected override AppSelectionVm CreateLiteAppSelectionVm(ISelectionVm apiSelectionVm)
		{
			var apiSelectionItVm = apiSelectionVm as IItSelectionVm;
			var appSelectionVm = new ItAppSelectionVm();
			// Like the full mapping above, this passes the original selection, so a selection that is
			// not IItSelectionVm still reaches the base lite mapper.
			MapIntoLiteAppSelectionVm(appSelectionVm, apiSelectionVm);
			MapAamsSpecificData(appSelectionVm, apiSelectionItVm);
			return appSelectionVm;
		}

        private static void MapAamsSpecificData(ItAppSelectionVm appSelectionVm, IItSelectionVm itSelection)
        {
            // A selection without the AAMS interface keeps the defaults for these fields instead
            // of causing a failure.
            if (itSelection == null) return;

            appSelectionVm.IsLegame = itSelection.IsLegame;
            appSelectionVm.PalId = itSelection.PalId;
            appSelectionVm.AvvId = itSelection.AvvId;
		}
	}
}
