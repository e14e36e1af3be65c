/*
 * Web page screen that keeps the view it first created and hides its loader when the page client
 * reports a finished load.
 */
using System;
using Android.OS;
using Android.Views;
using Global.Core.ViewModels.Webview;
using Cirrious.MvvmCross.Droid.FullFragging;
using Cirrious.MvvmCross.Droid.FullFragging.Fragments;
using Cirrious.MvvmCross.ViewModels;

namespace Global.AppAndroid.Core.Infrastructure.Webview
{
    [MvxViewFor(typeof(WebPageViewModel))]
    [MvxOwnedViewModelFragment]
    public class WebPageView : BaseWebView
    {
        #region Methods

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The view is built once per fragment instance, so the setup and subscriptions in
            // BaseWebView's OnCreateView run only on the first call.
            if (_view == null) _view = base.OnCreateView(inflater, container, savedInstanceState);
            // Removing before adding keeps exactly one handler attached, however often
            // OnCreateView runs.
            WebViewClient.WebViewLoaded -= HideLoader;
            WebViewClient.WebViewLoaded += HideLoader;
            return _view;
        }

        public override void OnDestroy()
        {
            WebViewClient.WebViewLoaded -= HideLoader;
            base.OnDestroy();
        }

        private void HideLoader(object sender, EventArgs e)
        {
            ViewContentLoading();
        }

        #endregion
    }
}
