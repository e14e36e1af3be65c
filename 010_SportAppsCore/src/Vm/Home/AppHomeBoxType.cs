/*
 * Home screen box kinds: popular, last minutes and favorites; None is the default value.
 */
namespace Sport.Apps.Core.Vm.Home
{
	public enum AppHomeBoxType
	{
		None,
		Popular,
		LastMinutes,
		Favorites
	}
}
