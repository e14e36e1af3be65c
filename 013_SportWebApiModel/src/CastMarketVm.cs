/*
 * A cast market made of two sub-markets and a list of named, indexed selection groups, built on
 * MarketVm.
 */
using System.Collections.Generic;

namespace Sport.WebApi.Model
{
    public class CastMarketVm : MarketVm
    {
        public int CastMarketId { get; set; }

        public List<SubCastSelectionGroupVm> Groups { get; set; }

        public SubCastMarketVm FirstSubMarket { get; set; }

        public SubCastMarketVm SecondSubMarket { get; set; }
    }

    /// <summary>
    /// A named sub-market and its sub-cast selections.
    /// </summary>
    public class SubCastMarketVm
    {
        public string Name { get; set; }
        public List<SubCastSelectionVm> subCastSelections { get; set; }
    }

    /// <summary>
    /// A selection group identified by its index, with a display name.
    /// </summary>
    public class SubCastSelectionGroupVm
    {
        public int Index { get; set; }
        public string Name { get; set; }
    }
}
