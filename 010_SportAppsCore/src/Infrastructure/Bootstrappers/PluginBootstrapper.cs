/*
 * Makes sure the MvvmCross File plugin is loaded, through its plugin loader.
 */
using MvvmCross.Plugins.File;

namespace Sport.Apps.Core.Infrastructure.Bootstrappers
{
    internal class PluginBootstrapper : IPluginBootstrapper
    {
        public void Initialize()
        {
            PluginLoader.Instance.EnsureLoaded();
        }
    }
}
