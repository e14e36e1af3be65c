/*
 * Groups three lists of market-and-event entries (favorites, last-minute, popular), plus a flag
 * telling whether more last-minute markets exist.
 */
using System.Collections.Generic;

namespace Sport.WebApi.Model
{
    public class HomeBoxesMarketsVm
    {
        public List<MarketEventVm> FavoritesMarkets { get; set; }
        public List<MarketEventVm> LastMinutesMarkets { get; set; }
        public List<MarketEventVm> PopularMarkets { get; set; }

        public bool HasMoreLastMinutesMarkets { get; set; }
    }
}
