/*
 * Carries an incremental live update: per-market selection hashes, newly added markets, changed
 * elements and positions in integer-keyed dictionaries, and an ended flag. The constructor gives
 * every collection an empty instance, so callers can add to them without null checks.
 */
using System.Collections.Generic;

namespace Sport.WebApi.Model
{
    public class LiteLiveUpdateVm
    {
        public List<SelectionsState> SelectionsStates;

        public LiteLiveUpdateVm()
        {
            SelectionsStates = new List<SelectionsState>();
            NewMarketVms = new List<MarketVm>();
            UpdatedMarketsVm = new Dictionary<int, LiveElementsUpdated>();
            MarketPositions = new Dictionary<int, int>();
        }
        public List<MarketVm> NewMarketVms { get; set; }
        public Dictionary<int, LiveElementsUpdated> UpdatedMarketsVm { get; set; }
        public Dictionary<int, int> MarketPositions { get; set; }
        public bool IsEnded { get; set; }
    }
}
