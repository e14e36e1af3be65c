/*
 * Registers the MvvmCross Email plugin loader as a plugin bootstrap action.
 */
using Cirrious.CrossCore.Plugins;

namespace Sport.AppAndroid.Core.Bootstrap
{
    public class EmailPluginBootstrap : MvxPluginBootstrapAction<MvvmCross.Plugins.Email.PluginLoader>
    {
    }
}
