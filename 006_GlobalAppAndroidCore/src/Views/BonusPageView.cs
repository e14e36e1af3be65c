/*
 * A web view fragment for BonusPageViewModel; all of its behavior comes from BaseWebView.
 */
using Global.AppAndroid.Core.Infrastructure.Webview;
using Global.Core.ViewModels;
using Cirrious.MvvmCross.ViewModels;
using Cirrious.MvvmCross.Droid.FullFragging;

namespace Global.AppAndroid.Core.Views
{
    [MvxViewFor(typeof(BonusPageViewModel))]
    [MvxOwnedViewModelFragment]
    public class BonusPageView : BaseWebView
    {
    }
}
