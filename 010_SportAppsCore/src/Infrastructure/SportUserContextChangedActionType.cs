/*
 * Kinds of user context change, such as favorites, login, logout, betting permission, tabs or
 * language.
 */
namespace Sport.Apps.Core.Infrastructure
{
	public enum SportUserContextChangedActionType
	{
		None,
		FavoritesChanged,
		LoggedIn,
		LoggedOut,
		BettingAllowedChanged,
		DisplayedTabsChanged,
		LanguageChanged
	}
}
