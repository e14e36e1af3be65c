/*
 * Registration screen for RegisterViewModel that uses BaseWebView as is, with no members of its
 * own.
 */
using Cirrious.MvvmCross.Droid.FullFragging;
using Cirrious.MvvmCross.ViewModels;
using Global.AppAndroid.Core.Infrastructure.Webview;
using Global.Core.ViewModels;

namespace Global.AppAndroid.Core.Views
{
    [MvxOwnedViewModelFragment]
    [MvxViewFor(typeof(RegisterViewModel))]
    public class RegisterView : BaseWebView
    {
    }
}
