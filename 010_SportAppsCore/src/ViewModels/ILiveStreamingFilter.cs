/*
 * Live streaming filter visibility and a show-only-live-streaming flag; it does not extend
 * IFilter.
 */
namespace Sport.Apps.Core.ViewModels
{
	public interface ILiveStreamingFilter
	{
		bool IsLiveStreamingFilterVisible { get; }
		bool DisplayLiveStreamingFilterOnly { get; }
	}
}
