/*
 * Maps API selections into app selection view models laid out as a grid. MapSelectionsVm sorts by
 * Line, renumbers lines as consecutive visual rows starting at 1, and counts distinct columns.
 * Each item is built through virtual Create methods, which a subclass can override to create a
 * more specific type while reusing the MapInto helpers. Lite mapping fills only identity, display
 * name, line and column, and formatted odds.
 */
using Sport.Apps.Core.Builders;
using Sport.Apps.Core.Services;
using Sport.Apps.Core.Vm;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Sport.Common.Extensions;
using Sport.WebApi.Model;

namespace Sport.Apps.Core.Builders
{
    public class SelectionsBuilder : ISelectionsBuilder
    {
        private readonly ISportOddsService _sportOddsService;
        
        public SelectionsBuilder(ISportOddsService sportOddsService)
        {
            _sportOddsService = sportOddsService;
        }

        public AppSelectionsVms MapSelectionsVm(List<ISelectionVm> apiSelectionVms, bool is1X2Label = false)
        {
            // Null input gives null, not an empty collection.
            if (apiSelectionVms == null)
                return null;

            var selectionVmList = new ObservableCollection<AppSelectionVm>();

            // Counts distinct Column values over all selections, so columns 1, 2, 1, 3 give 3.
            // Every item receives this same value.
            var nbMaxColumns = apiSelectionVms.Select(x => x.Column).Distinct().Count();
            var currentLine = -1;
            var vLine = 0;

            // OrderBy is stable, so selections within a line keep their input order.
            foreach (var apiSelectionVm in apiSelectionVms.OrderBy(x => x.Line))
            {
                if (apiSelectionVm.Line != currentLine)
                {
                    vLine++;
                    currentLine = apiSelectionVm.Line;
                }

                selectionVmList.Add(CreateAppSelectionVm(apiSelectionVm, vLine, nbMaxColumns, is1X2Label));
            }

            var selectionVms = new AppSelectionsVms
            {
                AppSelectionsVm = selectionVmList
            };

            return selectionVms;
        }


        protected virtual AppSelectionVm CreateAppSelectionVm(ISelectionVm apiSelectionVm, int currentLine, int nbMaxColumns, bool is1X2Label)
        {
            // Override with more specific instanciation
            var appSelectionVm = new AppSelectionVm();
            MapIntoAppSelectionVm(appSelectionVm, apiSelectionVm, currentLine, nbMaxColumns, is1X2Label);
            return appSelectionVm;
        }

        protected void MapIntoAppSelectionVm(AppSelectionVm appSelectionVm, ISelectionVm apiSelectionVm, int currentLine, int nbMaxColumns, bool is1X2Label)
        {
            MapIntoLiteAppSelectionVm(appSelectionVm, apiSelectionVm);
            // Must run after the lite mapping, because it overwrites the API Line with the visual
            // row number. OddsDecimalToCompare keeps the raw odds while Odds holds the formatted
            // text.
            appSelectionVm.Line = currentLine;
            appSelectionVm.NbColumnsLayout = nbMaxColumns;
            appSelectionVm.OddsDecimalToCompare = apiSelectionVm.Odds;
        }

        public AppSelectionVm MapLiteSelectionVm(ISelectionVm apiSelectionVm)
        {
            return CreateLiteAppSelectionVm(apiSelectionVm);
        }

        protected virtual AppSelectionVm CreateLiteAppSelectionVm(ISelectionVm apiSelectionVm)
        {
            // override with more specific instanciation
            var selection = new AppSelectionVm();
            MapIntoLiteAppSelectionVm(selection,apiSelectionVm);
            return selection;

        }

        protected void MapIntoLiteAppSelectionVm(AppSelectionVm appSelectionVm, ISelectionVm apiSelectionVm)
        {
            if (apiSelectionVm == null) return;
            if (appSelectionVm == null) return;

            appSelectionVm.Id = apiSelectionVm.Id;
            appSelectionVm.Name = apiSelectionVm.Name;
            // A non-blank Label1X2 wins. Otherwise SelectionHelper builds the name from Name,
            // Handicap and IsHandicapDisplay.
            appSelectionVm.DisplayName = !string.IsNullOrWhiteSpace(apiSelectionVm.Label1X2)
                ? apiSelectionVm.Label1X2
                : SelectionHelper.ComputeSelectionName(apiSelectionVm.Name, apiSelectionVm.Handicap,
                    apiSelectionVm.IsHandicapDisplay);
            appSelectionVm.Line = apiSelectionVm.Line;
            appSelectionVm.Column = apiSelectionVm.Column;

            // Without an odds service, Odds is left unset.
            if (_sportOddsService != null)
            {
                appSelectionVm.Odds = _sportOddsService.FormatOdds(apiSelectionVm.Odds, true);
            }
        }
    }
}
