/*
 * Contract that flattens a list of market view models into an observable collection of lines.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Sport.Apps.Core.Vm;
using Sport.Apps.Core.Vm.Flat;

namespace Sport.Apps.Core.Builders.Flat
{
    public interface IFlatMarketsBuilder
    {
        ObservableCollection<AppFlatLine> ConvertToFlat(IList<AppMarketVm> markets);
    }
}
