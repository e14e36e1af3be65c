/*
 * Holds an event's markets and builds two views of them on demand. The first is a dictionary of
 * flat lines grouped by GroupMarketKey, made by the resolved flat builder, which uses its outright
 * conversion when constructed with isOutright. The second is a list of sticky groups with one
 * header per key. Both are cached after the first read. AppEventMarkets must be assigned before
 * either view is read, because its setter does not clear the caches.
 * ApplySeeMoreExpandCollapseOnDisplayedMarket toggles one market and refreshes both views.
 */
using System.Collections.Generic;
using System.Linq;
using Cirrious.CrossCore;
using Sport.Apps.Core.Builders.Flat;
using Sport.Apps.Core.Enumerations;
using Sport.WebApi.Model;

namespace Sport.Apps.Core.Vm
{
    public class AppEventMarketsVm
    {
        private readonly IFlatEventMarketBuilder _flatEventMarketBuilder;
        private readonly bool _isOutright;
        private List<AppEventMarketVm> _appEventMarkets;
        private Dictionary<GroupMarketKey, List<AppFlatLine>> _flatEventMarkets;
        private List<AppStickyGroup<AppStickyHeader, AppFlatLine>> _flatStickyGroupEvents;

        public AppEventMarketsVm(bool isOutright = false)
        {
            _flatEventMarketBuilder = Mvx.Resolve<IFlatEventMarketBuilder>();
            _isOutright = isOutright;
        }

        public List<AppEventMarketVm> AppEventMarkets
        {
            get { return _appEventMarkets; }
            set { _appEventMarkets = value; }
        }

        public Dictionary<GroupMarketKey, List<AppFlatLine>> FlatEventMarkets
        {
            get
            {
                if (_flatEventMarkets == null)
                {
                    // Built once on the first read. Later reads return this cached dictionary
                    // until ApplySeeMoreExpandCollapseOnDisplayedMarket rebuilds it.
                    _flatEventMarkets = _isOutright ? _flatEventMarketBuilder.ConvertToFlatForOutrights(AppEventMarkets) : _flatEventMarketBuilder.ConvertToFlat(_appEventMarkets);
                }

                return _flatEventMarkets;
            }
        }

        public List<AppStickyGroup<AppStickyHeader, AppFlatLine>> FlatStickyGroupEvents
        {
            get
            {
                // When the flat dictionary is empty and nothing was cached, this returns null
                // rather than an empty list.
                if (FlatEventMarkets.Count > 0 && _flatStickyGroupEvents == null)
                {
                    _flatStickyGroupEvents = new List<AppStickyGroup<AppStickyHeader, AppFlatLine>>();

                    foreach (KeyValuePair<GroupMarketKey, List<AppFlatLine>> appFlatLineses in FlatEventMarkets)
                    {
                        AppStickyHeader appStickyHeader = new AppStickyHeader() { HeaderName = appFlatLineses.Key.GroupKeyName };
                        // Only keys built with a date get the date as additional info and the
                        // NormalWithAdditionalInfo header type. Other headers keep the Normal
                        // default.
                        if (appFlatLineses.Key.ShowDate)
                        {
                            appStickyHeader.HeaderAdditionalInfo = appFlatLineses.Key.GroupKeyDate;
                            appStickyHeader.HeaderIdSportType = FlatHeaderIdSport.NormalWithAdditionalInfo;
                        }

                        _flatStickyGroupEvents.Add(new AppStickyGroup<AppStickyHeader, AppFlatLine>(appStickyHeader, appFlatLineses.Value));
                    }
                }

                return _flatStickyGroupEvents;
            }
        }

        //mantiene la posizione del market all'interno delle lista di markets
        //viene aggiornata sia la lista dei markets market sia lista dei market flat
        public void ApplySeeMoreExpandCollapseOnDisplayedMarket(int marketId)
        {
            // An unknown marketId leaves everything unchanged.
            AppEventMarketVm selectedMarket = AppEventMarkets.FirstOrDefault(marketVm => marketVm.MarketId == marketId);
            if (selectedMarket == null)
                return;

            var index = AppEventMarkets.IndexOf(selectedMarket);

            // The flag flips on each call, so expanded becomes collapsed and back.
            selectedMarket.IsExpandedSeeMore = !selectedMarket.IsExpandedSeeMore;

            AppEventMarkets.RemoveAt(index);
            AppEventMarkets.Insert(index, selectedMarket);

            // The flat dictionary is rebuilt at once so it reflects the toggled flag.
            _flatEventMarkets = _isOutright ? _flatEventMarketBuilder.ConvertToFlatForOutrights(AppEventMarkets) : _flatEventMarketBuilder.ConvertToFlat(_appEventMarkets);

            // Clearing the sticky groups makes the next read rebuild them from the new flat
            // dictionary.
            _flatStickyGroupEvents = null;
        }
    }
}
