/*
 * Web-view screen for ResponsibleGamingViewModel. All its behaviour comes from BaseWebView, and
 * the attributes tie it to its owned view model.
 */
using Cirrious.CrossCore.Exceptions;
using Cirrious.MvvmCross.Droid.FullFragging;
using Cirrious.MvvmCross.ViewModels;
using Global.AppAndroid.Core.Infrastructure.Webview;
using Global.Core.ViewModels.SideMenu.Other;

namespace Global.AppAndroid.Core.Views.SideMenu.Other
{
    [MvxViewFor(typeof(ResponsibleGamingViewModel))]
    [MvxOwnedViewModelFragment]
    public class ResponsibleGamingView : BaseWebView
    {
    }
}
