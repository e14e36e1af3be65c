/*
 * Filter that adds cash out filter visibility and a flag to show only matches with cash out.
 */
namespace Sport.Apps.Core.ViewModels
{
	public interface ICashOutFilter : IFilter
	{
		bool IsCashOutFilterVisible { get; }
		bool DisplayOnlyMatchesHavingCashOut { get; }
	}
}
