/*
 * Sport events contract: asynchronous navigation to a live or pre-live item by id, plus observable
 * sticky groups of AppStickyHeader headers and AppFlatLine rows.
 */
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Cirrious.MvvmCross.ViewModels;
using Sport.Apps.Core.Vm.Live;
using Sport.Apps.Core.Infrastructure;
using Sport.Apps.Core.Vm;

namespace Sport.Apps.Core.ViewModels
{
	public interface ISportEventsViewModel
	{
		Task NavigateToLive(int liveId);
		Task NavigateToPreLive(int preLiveId);
		ObservableCollection<AppStickyGroup<AppStickyHeader, AppFlatLine>> FlatStickyGroups { get; }
	}
}
