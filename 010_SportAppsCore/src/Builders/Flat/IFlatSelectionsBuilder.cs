/*
 * Contract that flattens one market's selections into lines, with a display-all-selections flag
 * that is off by default.
 */
using System.Collections.ObjectModel;
using Sport.Apps.Core.Vm;

namespace Sport.Apps.Core.Builders.Flat
{
    public interface IFlatSelectionsBuilder
    {
        ObservableCollection<AppFlatLine> ConvertToFlat(AppMarketVm appMarket, bool displayAllSelections = false);
    }
}
