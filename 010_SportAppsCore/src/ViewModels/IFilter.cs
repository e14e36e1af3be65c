/*
 * Base filter contract exposing a command for when the filter state changes.
 */
using System.Windows.Input;

namespace Sport.Apps.Core.ViewModels
{
	public interface IFilter
	{
		ICommand OnFiltersStateChanged { get; }
	}
}
