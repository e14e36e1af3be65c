/*
 * Refreshable view model: a delay in milliseconds, a settable refreshing flag, and a refresh
 * method whose two options default to false.
 */
using System.Threading.Tasks;

namespace Sport.Apps.Core.ViewModels
{
	public interface IRefresh
	{
		int RefreshDelayInMilliSeconds { get; }
		bool IsRefreshing { get; set; }

		Task Refresh(bool forceRefresh = false, bool showsLoadingBar = false);
	}
}
