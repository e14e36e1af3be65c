/*
 * Exposes one read-only flag telling whether live streaming is available.
 */
namespace Sport.Apps.Core.Infrastructure
{
	public interface ILiveStreamingContext
	{
		bool HasLiveStreaming { get; }
	}
}
