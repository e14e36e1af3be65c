/*
 * Item visibility by login state; Always is 0, the default.
 */
namespace Global.Core.Domains.SideMenu
{
    public enum MenuItemDisplay
    {
        Always = 0,
        AnonymousOnly = 1,
        LoggedOnly = 2
    }
}
