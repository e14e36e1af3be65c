/*
 * Migration screen for PtMigrationViewModel, an owned-view-model fragment whose whole behaviour
 * comes from BaseWebView, with nothing overridden.
 */
using Android.OS;
using Android.Webkit;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.Droid.FullFragging;
using Cirrious.MvvmCross.ViewModels;
using Global.AppAndroid.Core.Infrastructure.Webview;
using Global.Core.ViewModels;

namespace Global.AppAndroid.Core.Views
{
    [MvxViewFor(typeof(PtMigrationViewModel))]
    [MvxOwnedViewModelFragment]
    public class PtMigrationView : BaseWebView
    {
    }
}
