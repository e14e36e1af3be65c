/*
 * Registers the MvvmCross DownloadCache plugin loader as a bootstrap action.
 */
using Cirrious.CrossCore.Plugins;

namespace Sport.AppAndroid.Core.Bootstrap {
    public class DownloadCachePluginBootstrap
        : MvxPluginBootstrapAction<MvvmCross.Plugins.DownloadCache.PluginLoader>
    {
    }
}
