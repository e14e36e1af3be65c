/*
 * Turns event-market view models into dictionaries of flat display lines keyed by GroupMarketKey:
 * one key per long-date string for calendar listings, or one key per market-type group for
 * outrights. Each public ConvertTo method groups the input through an extension method, then
 * passes each group to a matching Map method that emits the lines. The calendar path builds
 * header, event-market and bet-now lines itself, while the outright path gets its market lines
 * from the injected selections helper.
 */
using System.Collections.Generic;
using System.Linq;
using Sport.Apps.Core.Helpers;
using Sport.Apps.Core.Infrastructure;
using Sport.Apps.Core.Vm;
using Sport.Apps.Core.Vm.Calendar;
using Sport.Apps.Core.Vm.Flat;

namespace Sport.Apps.Core.Builders.Flat
{
	public class FlatEventMarketBuilder : IFlatEventMarketBuilder
	{
		private readonly IFlatSelectionsHelper _flatSelectionsHelper;
		private readonly ISportUserContext _sportUserContext;

		public FlatEventMarketBuilder(IFlatSelectionsHelper flatSelectionsHelper, ISportUserContext sportUserContext)
		{
			_flatSelectionsHelper = flatSelectionsHelper;
			_sportUserContext = sportUserContext;
		}

		/// <summary>
		/// Null or empty input yields an empty dictionary that uses the default key comparer,
		/// unlike the populated result below.
		/// </summary>
		public Dictionary<GroupMarketKey, List<AppFlatLine>> ConvertToFlat(List<AppEventMarketVm> appEventMarketVms)
		{
			if (appEventMarketVms == null || appEventMarketVms.Count == 0)
				return new Dictionary<GroupMarketKey, List<AppFlatLine>>();

			var eventMarketsGroupedByDate = appEventMarketVms.GroupByCompetitionDate();

			// We expect to have 0/1 events per line
			var dictionary = new Dictionary<GroupMarketKey, List<AppFlatLine>>(new GroupMarketKeyComparer());

			// Keys are long-date strings ("D" pattern, current culture), so two groups on the same
			// day, such as two competitions both playing that day, share one key; the second
			// group's lines, including its own header line, are appended to the first list.
			foreach (var eventMarketsGroup in eventMarketsGroupedByDate)
			{
				// We retrieve the date of the current group.
				var key = eventMarketsGroup.Key.Date;

				// If the current key already exists and its from the same group, the two list of eventMarketLines are merged
				// (we do not want to have two date (sample: Today / Today)
				if (dictionary.TryGetValue(new GroupMarketKey(key.ToString("D")), out var lines))
				{
					lines.AddRange(MapEventMarketVmsToCalendarLines(eventMarketsGroup));
					continue;
				}
					
				// The date is not present yet, we add a new group.
				dictionary.Add(new GroupMarketKey(key.ToString("D")),
					MapEventMarketVmsToCalendarLines(eventMarketsGroup).ToList());
			}

			return dictionary;
		}

		/// <summary>
		/// Mapping AppMatchWithMarketsVms to AppFlatLines
		/// </summary>
		/// <param name="eventMarketsVm"></param>
		/// <returns></returns>
		public IEnumerable<AppFlatLine> MapEventMarketVmsToCalendarLines(IGrouping<object, AppEventMarketVm> eventMarketsVm)
		{
			var result = new List<AppFlatLine>();

			// The header takes its id, date, sport and competition from the first element only.
			var firstEventMarket = eventMarketsVm.FirstOrDefault();
			var header = new DateCompetitionHeaderLine
			{
				NavigationId = firstEventMarket.Id,
				Date = firstEventMarket.Date,
				SportImageUrl = firstEventMarket.Sport.ImageUrl,
				SportName = firstEventMarket.Sport.Name,
				CompetitionName = firstEventMarket.Competition.Name
			};
			
			result.Add(header);

			foreach (var eventMarketVm in eventMarketsVm)
			{
				// A null Selections counts as zero, which sends the event to the bet-now branch
				// instead of a selection line.
				var numberOfSelections = eventMarketVm.Selections?.AppSelectionsVm.Count() ?? 0;
				if (numberOfSelections > 0)
				{
					var line = new EventMarketLine
					{
						Id = eventMarketVm.Id,
						NavigationId = eventMarketVm.Id,
						NumOfSelections = numberOfSelections,
						EventName = eventMarketVm.Name,
						HasLiveStreaming = eventMarketVm.HasLiveStreaming && _sportUserContext.HasLiveStreaming,
						Selection1 = GetSelection(numberOfSelections, eventMarketVm, 0),
						Selection2 = GetSelection(numberOfSelections, eventMarketVm, 1),
						Selection3 = GetSelection(numberOfSelections, eventMarketVm, 2)
					};

					result.Add(line);
				}
				else
				{
					var line = new BetNowButtonLine
					{
						EventName = eventMarketVm.Name,
						NavigationId = eventMarketVm.Id,
						HasLiveStreaming = eventMarketVm.HasLiveStreaming && _sportUserContext.HasLiveStreaming,
					};

					result.Add(line);
				}
			}

			return result;
		}

		/// <summary>
		/// Returns null when Selections is null or the index is at or past numberOfSelections; for
		/// example, with 2 selections index 2 gives null, so Selection3 of that line stays empty.
		/// ElementAt walks the sequence again on each call.
		/// </summary>
		private static AppSelectionVm GetSelection(int numberOfSelections, AppEventMarketVm eventMarket, int index)
			=> eventMarket != null &&
			   eventMarket.Selections != null &&
			   numberOfSelections > index
				? eventMarket.Selections.AppSelectionsVm.ElementAt(index)
				: null;

		public Dictionary<GroupMarketKey, List<AppFlatLine>> ConvertToFlatForOutrights(List<AppEventMarketVm> appEventMarketVms)
		{
			if (appEventMarketVms == null || appEventMarketVms.Count == 0)
				return new Dictionary<GroupMarketKey, List<AppFlatLine>>();

			var eventMarketsGroupedByDate = appEventMarketVms.GroupByMarketType();

			// We expect to have 0/1 events per line
			var dictionary = new Dictionary<GroupMarketKey, List<AppFlatLine>>();

			foreach (var eventMarketsGroup in eventMarketsGroupedByDate)
			{
				// displayAllSelections is passed as true only when the whole input holds exactly
				// one event market. Add throws if two groups share a key under the default
				// comparer.
				dictionary.Add(eventMarketsGroup.Key, MapEventMarketVmsToOutrightLines(eventMarketsGroup, appEventMarketVms.Count() == 1).ToList());
			}

			return dictionary;
		}

		/// <summary>
		/// Mapping AppMatchWithMarketsVms to AppFlatLines
		/// </summary>
		/// <param name="eventMarketsVm"></param>
		/// <param name="displayAllSelections"></param>
		/// <returns></returns>
		public IEnumerable<AppFlatLine> MapEventMarketVmsToOutrightLines(IGrouping<object, AppEventMarketVm> eventMarketsVm, bool displayAllSelections = false)
		{
			var result = new List<AppFlatLine>();

			foreach (var eventMarketVm in eventMarketsVm)
			{
				var eventHeader = new AppFlatEventTitle(eventMarketVm.Name)
				{
					NavigationId = eventMarketVm.Id
				};
				result.Add(eventHeader);

				// Each event's title line comes directly before its market lines, so events never
				// interleave.
				result.AddRange(_flatSelectionsHelper.CreateAppMarketLines(eventMarketVm, displayAllSelections, false));
			}

			return result;
		}
	}
}
