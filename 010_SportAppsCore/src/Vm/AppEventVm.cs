/*
 * Holds one event's data, its markets and two flattened line lists for display. FlatEvent is built
 * lazily by the events builder on first read and then cached, so the two update methods patch
 * header lines inside that same cached list. FlatMarketsFiltered is instead rebuilt from
 * Markets.DisplayedMarketsVms on every read, so it follows the current market filter. Only the
 * two-argument constructor supplies the builders and an empty category collection; the
 * parameterless one sets Markets alone.
 */
using System.Collections.ObjectModel;
using System.Linq;
using Sport.Apps.Core.Builders.Flat;
using Sport.Apps.Core.Enumerations;

namespace Sport.Apps.Core.Vm
{
    public class AppEventVm
    {
        private readonly IFlatMarketsBuilder _flatMarketsBuilder;
        private readonly IFlatEventsBuilder _flatEventsBuilder;
        /// <summary>
        /// Null until the first FlatEvent read or GenerateFlatEvent call; after that FlatEvent
        /// returns this same instance.
        /// </summary>
        private ObservableCollection<AppFlatLine> _flatEvent;

        private AppMarketsVm _markets;

        public AppEventVm()
        {
            Markets = new AppMarketsVm();
        }

        public AppEventVm(IFlatMarketsBuilder flatMarketsBuilder, IFlatEventsBuilder flatEventsBuilder)
        {
            Markets = new AppMarketsVm();
            MarketTypeCategories = new ObservableCollection<AppMarketTypeCategoryVm>();
            _flatMarketsBuilder = flatMarketsBuilder;
            _flatEventsBuilder = flatEventsBuilder;
        }

        #region Properties

        /// <summary>
        /// Flat Lines from Event
        /// 1. Header
        /// 2. Various ViewItemType like Selections
        /// </summary>
        public ObservableCollection<AppFlatLine> FlatEvent
        {
            get
            {
                if (_flatEvent == null)
                {
                    // Built once; later reads reuse the same collection, so changes made to its
                    // lines reach views bound to it.
                    GenerateFlatEvent();
                }
                return _flatEvent;
            }
        }

        #endregion

        #region Public Methods

        public void GenerateFlatEvent()
        {
            // Passes this event with a null second argument. A null result becomes an empty
            // collection, so after this call FlatEvent never returns null.
            ObservableCollection<AppFlatLine> flat = _flatEventsBuilder.ConvertToFlat(this, null);
            if (flat != null)
                _flatEvent = new ObservableCollection<AppFlatLine>(flat);
            else
                _flatEvent = new ObservableCollection<AppFlatLine>();
        }

        /// <summary>
        /// Sets favourite state on the first match header line of the cached flat list. It returns
        /// with no change when there is no such line or when that line is not an
        /// AppFlatMatchHeaderVm.
        /// </summary>
        public void UpdateFlatMatchHeaderLine(bool authenticated, bool isFavorite)
        {
            // Reading through FlatEvent builds the list first if it has not been built yet.
            ObservableCollection<AppFlatLine> flatEvents = FlatEvent;

            var appFlatLine = flatEvents.FirstOrDefault(fl => fl.FlatLineIdType == FlatLineIdSport.MatchHeader);
            if (appFlatLine == null)
                // Header could be not valued
                return;

            var matchHeaderLine = appFlatLine as AppFlatMatchHeaderVm;
            if (matchHeaderLine == null)
                return;

            // A signed-out user gets null and a hidden icon whatever isFavorite is, e.g.
            // authenticated false with isFavorite true gives IsFavorite null.
            matchHeaderLine.IsFavorite = authenticated ? isFavorite : (bool?)null;
            matchHeaderLine.IsFavIconVisible = authenticated;
        }

        /// <summary>
        /// For each market header line, finds its market in Markets.AllMarketsVms by MarketId and
        /// copies whether that market's reasons to bet are visible. The search uses the full list,
        /// so hidden markets are matched too.
        /// </summary>
        public void UpdateFlatMarketHeaderLines()
        {
            ObservableCollection<AppFlatLine> flatEvents = FlatEvent;

            var matchHeaderLines = flatEvents.Where(fl => fl.FlatLineIdType == FlatLineIdSport.MarketHeader);
            foreach (AppFlatLine matchHeaderLine in matchHeaderLines)
            {
                var flatMarketHeaderVm = matchHeaderLine as AppFlatMarketHeaderVm;
                // The first market header line that is not an AppFlatMarketHeaderVm ends the whole
                // method, leaving the lines after it unchanged.
                if (flatMarketHeaderVm == null)
                    return;

                AppMarketVm market =
                    Markets.AllMarketsVms.FirstOrDefault(market2 => market2.Id == flatMarketHeaderVm.MarketId);

                // True only when the market has reasons to bet and they are marked visible; a
                // market without AppReasonsToBet gives false.
                flatMarketHeaderVm.IsReasonToBetVisible = market.AppReasonsToBet != null && market.AppReasonsToBet.IsVisible;
            }
        }

        #endregion

        #region Markets

        public string EventDate { get; set; }

        public string EventName { get; set; }

        public string CompetitionName { get; set; }

        public int CompetitionId { get; set; }

        public bool IsMultiBoostEnabled { get; set; }

        public bool HasLiveStreaming { get; set; }

        public bool HasNonMultiBoostMarkets { get; set; }

        public AppMarketsVm Markets
        {
            get { return _markets; }
            set { _markets = value; }
        }

        /// <summary>
        /// Rebuilt on every read from the displayed markets, so it reflects the latest filter;
        /// without a markets builder it yields an empty collection.
        /// </summary>
        public ObservableCollection<AppFlatLine> FlatMarketsFiltered
        {
            get
            {
                if (_flatMarketsBuilder == null)
                    return new ObservableCollection<AppFlatLine>();

                ObservableCollection<AppFlatLine> flat = _flatMarketsBuilder.ConvertToFlat(Markets.DisplayedMarketsVms);
                return flat;
            }
        }

        public ObservableCollection<AppMarketTypeCategoryVm> MarketTypeCategories { get; set; }

        public ObservableCollection<AppMarketTypeCategoryVm> OrgMarketTypeCategories { get; set; }

        /// <summary>
        /// Marks as selected only the categories whose Code equals code (ordinal, case-sensitive).
        /// It then assigns a new collection holding the same category objects in the same order.
        /// E.g. with codes All and Goals, code "Goals" selects only Goals.
        /// </summary>
        public void SetMarketTypeCategorySelected(string code)
        {
            var marketTypeCategories = new ObservableCollection<AppMarketTypeCategoryVm>();
            foreach (AppMarketTypeCategoryVm marketTypeCategory in MarketTypeCategories)
            {
                marketTypeCategory.Selected = marketTypeCategory.Code.Equals(code);
                marketTypeCategories.Add(marketTypeCategory);
            }
            MarketTypeCategories = marketTypeCategories;
        }

        #endregion
    }
}
