using Cirrious.MvvmCross.Droid.FullFragging;
using Cirrious.MvvmCross.ViewModels;
using Global.AppAndroid.Core.Infrastructure.Webview;
using Global.Core.ViewModels;

namespace Global.AppAndroid.Core.Views
{
    /// <summary>
    /// Web page screen for DepositViewModel; all behaviour comes from BaseWebView.
    /// </summary>
    [MvxViewFor(typeof(DepositViewModel))]
    [MvxOwnedViewModelFragment]
    public class DepositView : BaseWebView
    {
    }
}
