/*
 * Badge update actions; DecAndRefresh is 0, the default for an unset action.
 */
using Global.Core.Domains.SideMenu;

namespace Global.Core.Events
{
    public enum UpdateSideMenuBadgeAction
    {
        DecAndRefresh = 0,
        Refresh = 1
    }
}
