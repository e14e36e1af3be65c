using Global.Core.Domains.SideMenu;

namespace Sport.Apps.Core.Services
{
    /// <summary>
    /// The sport entries of the side menu.
    /// </summary>
    public interface ISportSideMenuItemProvider : ISideMenuItemProvider
    {
    }
}
