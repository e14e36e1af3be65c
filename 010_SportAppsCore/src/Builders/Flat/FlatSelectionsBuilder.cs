using System.Collections.ObjectModel;
using Sport.Apps.Core.Helpers;
using Sport.Apps.Core.Vm;

namespace Sport.Apps.Core.Builders.Flat
{
    /// <summary>
    /// Builder for creating collection of Api FlatSelection objects
    /// </summary>
    public class FlatSelectionsBuilder : IFlatSelectionsBuilder
    {
        private readonly IFlatSelectionsHelper _flatSelectionsHelper;

        public FlatSelectionsBuilder(IFlatSelectionsHelper flatSelectionsHelper)
        {
            _flatSelectionsHelper = flatSelectionsHelper;
        }

        /// <summary>
        /// Rows are ordered header, then suspended and reasons-to-bet notices, then selections.
        /// </summary>
        public ObservableCollection<AppFlatLine> ConvertToFlat(AppMarketVm appMarket, bool displayAllSelections = false)
        {
            // Add header line
            var flatSelections = new ObservableCollection<AppFlatLine>
                                     {
                                         _flatSelectionsHelper.CreateAppMarketHeaderLine(appMarket)
                                     };

            // Add others lines
            flatSelections.AddRange(_flatSelectionsHelper.CreateAppMarketLinesOthers(appMarket));

            // Add all selections
            flatSelections.AddRange(_flatSelectionsHelper.CreateAppMarketLines(appMarket, displayAllSelections));

            // Return if no app market lines has been added, remove the header line
            return flatSelections.Count == 1 ? new ObservableCollection<AppFlatLine>() : flatSelections;
        }
    }
}
