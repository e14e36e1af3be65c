using AppAndroid.Core.Adapters;

namespace Global.AppAndroid.Core.Views.SideMenu
{
    /// <summary>
    /// The side-menu templates of the global items, registered with the side-menu template provider
    /// at start.
    /// </summary>
    public interface IGlobalSideMenuItemTemplateProvider : IItemTemplateProvider
    {
    }
}
