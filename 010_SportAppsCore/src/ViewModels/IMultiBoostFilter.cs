/*
 * Filter that adds multi boost filter visibility and a flag to show only multi boost matches.
 */
namespace Sport.Apps.Core.ViewModels
{
	public interface IMultiBoostFilter : IFilter
	{
		bool IsMultiBoostFilterVisible { get; }
		bool DisplayMultiBoostMatchesOnly { get; }
	}
}
