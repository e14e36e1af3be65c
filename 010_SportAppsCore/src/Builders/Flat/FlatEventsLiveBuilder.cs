/*
 * Live variant of the flat events builder that hands its dependencies to the base unchanged and
 * overrides only how flat lines start.
 */
using Sport.Apps.Core.Infrastructure;
using Sport.Apps.Core.Vm;
using Sport.WebApi.Model;

namespace Sport.Apps.Core.Builders.Flat
{
	public class FlatEventsLiveBuilder : FlatEventsBuilder, IFlatEventsLiveBuilder
	{

		public FlatEventsLiveBuilder(IFlatMarketsBuilder flatMarketsBuilder, IFlatMarketTypeCategoriesBuilder flatMarketTypeCategoriesBuilder, ISportUserContext sportUserContext)
			: base(flatMarketsBuilder, flatMarketTypeCategoriesBuilder, sportUserContext)
		{
		}


		protected override System.Collections.ObjectModel.ObservableCollection<AppFlatLine> InitAppFlatLines(AppEventVm appEventVm)
		{
			// A new, empty collection per call, so no two events share a list; appEventVm is not
			// read.
			return new System.Collections.ObjectModel.ObservableCollection<AppFlatLine>();
		}

	}
}
