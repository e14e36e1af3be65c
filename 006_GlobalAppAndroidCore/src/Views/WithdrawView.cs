/*
 * Withdraw web screen for WithdrawWebViewModel that extends BaseWebView to accept third-party
 * cookies in its WebView.
 */
using Cirrious.MvvmCross.Droid.FullFragging;
using Cirrious.MvvmCross.ViewModels;
using Global.AppAndroid.Core.Infrastructure.Webview;
using Global.Core.ViewModels;

using Android.OS;
using Android.Webkit;
namespace Global.AppAndroid.Core.Views
{
    [MvxOwnedViewModelFragment]
    [MvxViewFor(typeof(WithdrawWebViewModel))]
    public class WithdrawView : BaseWebView
    {
        public override void OnStart()
        {

            // SetAcceptThirdPartyCookies exists only from API 21, so older versions skip the call,
            // and it runs before base.OnStart.
            if ((int)Build.VERSION.SdkInt >= 21)
            {
                CookieManager.Instance.SetAcceptThirdPartyCookies(WebView, true);
            }

            base.OnStart();
        }
    }
}
