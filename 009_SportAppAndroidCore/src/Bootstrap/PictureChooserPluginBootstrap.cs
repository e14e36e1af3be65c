/*
 * Registers the MvvmCross PictureChooser plugin loader as a bootstrap action.
 */
using Cirrious.CrossCore.Plugins;

namespace Sport.AppAndroid.Core.Bootstrap
{
    public class PictureChooserPluginBootstrap : MvxPluginBootstrapAction<MvvmCross.Plugins.PictureChooser.PluginLoader>
    {
    }
}
