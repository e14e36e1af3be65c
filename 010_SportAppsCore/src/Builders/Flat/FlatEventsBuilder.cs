/*
 * Builds the flat line collection for one event page: a match header line first, then the lines
 * from the market-type-category builder, then the lines for the event's displayed markets, in that
 * order.
 */
using System.Collections.ObjectModel;
using Sport.Apps.Core.Helpers;
using Sport.Apps.Core.Infrastructure;
using Sport.Apps.Core.Vm;
using Sport.Apps.Core.Vm.Flat;

namespace Sport.Apps.Core.Builders.Flat
{
	public class FlatEventsBuilder : IFlatEventsBuilder
	{
		protected readonly IFlatMarketsBuilder FlatMarketsBuilder;
		protected readonly IFlatMarketTypeCategoriesBuilder FlatMarketTypeCategoriesBuilder;
		private readonly ISportUserContext _sportUserContext;

		public FlatEventsBuilder(IFlatMarketsBuilder flatMarketsBuilder, IFlatMarketTypeCategoriesBuilder flatMarketTypeCategoriesBuilder, ISportUserContext sportUserContext)
		{
			FlatMarketsBuilder = flatMarketsBuilder;
			FlatMarketTypeCategoriesBuilder = flatMarketTypeCategoriesBuilder;
			_sportUserContext = sportUserContext;
		}

		public ObservableCollection<AppFlatLine> ConvertToFlat(AppEventVm appEventVm, AppMarketTypeCategoryVm.ApplyMarketTypeCategoryFilterDelegate onSelectMarketTypeCategory = null)
		{
			// A null event yields an empty collection with no header line.
			if (appEventVm == null)
				return new ObservableCollection<AppFlatLine>();

			var flatLines = InitAppFlatLines(appEventVm);

			flatLines.AddRange(FlatMarketTypeCategoriesBuilder.ConvertToFlat(appEventVm.MarketTypeCategories, onSelectMarketTypeCategory));
			flatLines.AddRange(FlatMarketsBuilder.ConvertToFlat(appEventVm.Markets.DisplayedMarketsVms));

			return flatLines;
		}

		/// <summary>
		/// Virtual, so a derived builder can replace the leading lines; ConvertToFlat appends the
		/// category and market lines after whatever this returns.
		/// </summary>
		protected virtual ObservableCollection<AppFlatLine> InitAppFlatLines(AppEventVm appEventVm)
		{
			var result = new ObservableCollection<AppFlatLine>
			{
				new AppFlatMatchHeaderVm
				{
					// The multi-boost logo shows only when multi-boost is enabled and the event
					// has no non-multi-boost markets; live streaming needs both the event flag and
					// the user's flag.
					CompetitionName = appEventVm.CompetitionName,
					MatchDate = appEventVm.EventDate,
					MatchName = appEventVm.EventName,
					CompetitionId = appEventVm.CompetitionId,
					DisplayMultiBoostLogo = appEventVm.IsMultiBoostEnabled && !appEventVm.HasNonMultiBoostMarkets,
					HasLiveStreaming = appEventVm.HasLiveStreaming && _sportUserContext.HasLiveStreaming
				}
			};

			return result;
		}
	}
}
