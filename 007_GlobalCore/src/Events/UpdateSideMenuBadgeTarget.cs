/*
 * Menu entries whose badge can be updated; Mailbox is 0, the default.
 */
using Global.Core.Domains.SideMenu;

namespace Global.Core.Events
{
    public enum UpdateSideMenuBadgeTarget
    {
        Mailbox = 0,
        EndedBets = 1
    }
}
