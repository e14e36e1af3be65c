/*
 * How a menu provider refreshes; the user-context-driven mode is 0, the default.
 */
namespace Global.Core.Domains.SideMenu
{
    public enum SideMenuRefreshMode
    {
        UserContextDrivenRefreshMode = 0,
        OnDemandRefreshMode = 1
    }
}
