/*
 * Flattens a list of market view models into one observable list of display lines. Each market is
 * handed in turn to the injected selections builder, and the lines it returns are appended in
 * market order. The flag passed along is true only when the list holds exactly one market. An
 * empty list gives an empty collection.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Sport.Apps.Core.Helpers;
using Sport.Apps.Core.Vm;

namespace Sport.Apps.Core.Builders.Flat
{
    public class FlatMarketsBuilder : IFlatMarketsBuilder
    {
        private readonly IFlatSelectionsBuilder _flatSelectionsBuilder;

        public FlatMarketsBuilder(IFlatSelectionsBuilder flatSelectionsBuilder)
        {
            _flatSelectionsBuilder = flatSelectionsBuilder;
        }

        public ObservableCollection<AppFlatLine> ConvertToFlat(IList<AppMarketVm> markets)
        {
            var flatMarkets = new ObservableCollection<AppFlatLine>();

            // if we have only one market, we don't need to show it's header
            var hasOnlyOneMarket = markets.Count == 1;

            foreach (var appMarketVm in markets)
            {
                var marketVm = appMarketVm;

                // The same flag goes to every market, so with a single market the selections
                // builder is told that no market header is needed.
                var flatSelections = _flatSelectionsBuilder.ConvertToFlat(marketVm, hasOnlyOneMarket);

                flatMarkets.AddRange(flatSelections);
            }

            return flatMarkets;
        }
    }
}
