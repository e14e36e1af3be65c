/*
 * Two streaming playback states; Pause comes first, so it is the default value.
 */
namespace Sport.Apps.Core.Messages
{
	public enum StreamingState
	{
		Pause,
		Play
	}
}
