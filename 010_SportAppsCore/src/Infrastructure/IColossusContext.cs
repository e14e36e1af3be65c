/*
 * Read-only Colossus availability flags plus whether settings data has loaded.
 */
namespace Sport.Apps.Core.Infrastructure
{
	public interface IColossusContext
	{
		bool IsColossusAvailable { get; }
		bool IsColossusAvailableToggled { get; }
		bool IsSettingsDataLoaded { get; }
	}
}
