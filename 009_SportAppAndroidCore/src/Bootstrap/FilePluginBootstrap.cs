/*
 * Registers the MvvmCross File plugin loader as a plugin bootstrap action.
 */
using Cirrious.CrossCore.Plugins;

namespace Sport.AppAndroid.Core.Bootstrap
{
    public class FilePluginBootstrap : MvxPluginBootstrapAction<MvvmCross.Plugins.File.PluginLoader>
    {
    }
}
