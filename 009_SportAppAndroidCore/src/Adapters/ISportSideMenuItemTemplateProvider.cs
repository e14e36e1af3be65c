using AppAndroid.Core.Adapters;

namespace Sport.AppAndroid.Core.Adapters
{
    /// <summary>
    /// The sport universe's side menu item templates, registered with the side menu template
    /// provider at start.
    /// </summary>
    public interface ISportSideMenuItemTemplateProvider : IItemTemplateProvider
    {
    }
}
