namespace Global.Core.Domains.SideMenu
{
    /// <summary>
    /// The provider of the global side-menu items (mailbox, promotions, languages, other...).
    /// </summary>
    public interface IGlobalSideMenuItemProvider : ISideMenuItemProvider
    {
    }
}
