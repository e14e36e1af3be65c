using Cirrious.MvvmCross.Droid.FullFragging;
using Cirrious.MvvmCross.ViewModels;
using Global.AppAndroid.Core.Infrastructure.Webview;
using Global.Core.ViewModels;

namespace Global.AppAndroid.Core.Views
{
    /// <summary>
    /// Account Responsible Gaming View - View is started only with Custom mapping !!!
    /// </summary>
    [MvxOwnedViewModelFragment]
    [MvxViewFor(typeof(AccountResponsibleGamingViewModel))]
    public class AccountResponsibleGamingView : BaseWebView
    {
    }
}
