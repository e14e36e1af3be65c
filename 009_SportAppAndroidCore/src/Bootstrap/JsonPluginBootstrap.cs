/*
 * Registers the MvvmCross Json plugin loader as a plugin bootstrap action.
 */
using Cirrious.CrossCore.Plugins;

namespace Sport.AppAndroid.Core.Bootstrap
{
    public class JsonPluginBootstrap : MvxPluginBootstrapAction<MvvmCross.Plugins.Json.PluginLoader>
    {
    }
}
