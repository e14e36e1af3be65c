/*
 * Contract for market display lines: selection lines for a base market, with flags for showing all
 * selections or forcing the normal layout, a header line for a market, and the Others lines.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Sport.Apps.Core.Vm;
using Sport.Apps.Core.Vm.Flat;

namespace Sport.Apps.Core.Builders.Flat
{
    public interface IFlatSelectionsHelper
    {
        ObservableCollection<AppFlatLine> CreateAppMarketLines(AppBaseMarketVm appBaseMarketVm, bool displayAllSelections = false,
                bool forceNormalLayout = false);

        AppFlatMarketHeaderVm CreateAppMarketHeaderLine(AppMarketVm appMarket);

        IEnumerable<AppFlatLine> CreateAppMarketLinesOthers(AppMarketVm appMarket);
    }
}
