/*
 * Promotion screen for PromotionViewModel that reuses BaseWebView and overrides only CanGoBack.
 */
using Android.Graphics;
using Android.OS;
using Android.Webkit;
using Cirrious.MvvmCross.Droid.FullFragging;
using Cirrious.MvvmCross.ViewModels;
using Global.Core.ViewModels;
using Global.AppAndroid.Core.Infrastructure.Webview;
using Global.Core.ViewModels.SideMenu;

namespace Global.AppAndroid.Core.Views.SideMenu
{
    [MvxOwnedViewModelFragment]
    [MvxViewFor(typeof(PromotionViewModel))]
    public class PromotionView : BaseWebView
    { 
        /// <summary>
        /// Always false, whatever the base implementation would report for this web view.
        /// </summary>
        public override bool CanGoBack
        {
            get
            {
                return false;
            }
        }
    }
}
