/*
 * Registers the MvvmCross Messenger plugin loader as a plugin bootstrap action.
 */
using Cirrious.CrossCore.Plugins;

namespace Sport.AppAndroid.Core.Bootstrap
{
    public class MessengerPluginBootstrap : MvxPluginBootstrapAction<MvvmCross.Plugins.Messenger.PluginLoader>
    {
    }
}
