/*
 * Exposes the command a view runs for pull-to-refresh gestures.
 */
using System.Windows.Input;

namespace Sport.Apps.Core.ViewModels
{
	public interface IPullToRefresh
	{
		ICommand PullToRefreshCommand { get; }
	}
}
