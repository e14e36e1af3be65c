/*
 * Moves a page's fullscreen video into the activity's video container and back. When the WebView
 * offers a custom view, the normal content is hidden, the video view is added to fill the
 * container, and the header is customised. Hiding reverses these steps, tells the WebView through
 * its callback, and clears the saved view and callback. The header view model is loaded once
 * through the view model locator and then reused.
 */
using System;
using Android.Graphics;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using Apps.Core.Infrastructure.Mvvm;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.ViewModels;

namespace Global.AppAndroid.Core.Infrastructure.Webview
{
    public class VideoWebChromeClient : WebChromeClient
    {
        private readonly View _activityNonVideoView;
        private readonly ViewGroup _activityVideoView;
        /// <summary>
        /// Lets OnHideCustomView do nothing unless a video was shown.
        /// </summary>
        private bool _isVideoFullscreen;
        private FrameLayout _videoViewContainer;
        private ICustomViewCallback _videoViewCallback;

        private IHeaderViewModel _headerViewModel;

        public VideoWebChromeClient()
        {
        }

        public VideoWebChromeClient(View view, ViewGroup formsViewGroup) : this()
        {
            _activityNonVideoView = view;
            _activityVideoView = formsViewGroup;
        }

        public override void OnShowCustomView(View view, ICustomViewCallback callback)
        {
            base.OnShowCustomView(view, callback);

            var frame = view as FrameLayout;
            _isVideoFullscreen = true;
            _videoViewContainer = frame;
            _videoViewCallback = callback;

            // The show and hide customizations differ only in their last argument: true here and
            // false on hide.
            GetHeaderViewModel()?.ApplyCustomization(new ShellCustomization(false, false, false, false, false, false,
                false, default(Func<bool>), true, false, false, false, true));

            _activityNonVideoView.Visibility = ViewStates.Invisible;
            _activityVideoView.AddView(_videoViewContainer, new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent));
            _activityVideoView.Visibility = ViewStates.Visible;
        }

        public override void OnHideCustomView()
        {
            base.OnHideCustomView();

            if (!_isVideoFullscreen)
            {
                return;
            }

            GetHeaderViewModel()?.ApplyCustomization(new ShellCustomization(false, false, false, false, false, false,
                false, default(Func<bool>), true, false, false, false, false));

            _activityVideoView.Visibility = ViewStates.Invisible;
            //remove the view
            _activityVideoView.RemoveView(_videoViewContainer);

            // show the main view
            _activityNonVideoView.Visibility = ViewStates.Visible;
            if (_videoViewCallback != null)
            {
                // Tells the WebView its video view is gone, after the view has been removed and
                // the page shown again.
                _videoViewCallback.OnCustomViewHidden();
            }
            _isVideoFullscreen = false;
            _videoViewContainer = null;
            _videoViewCallback = null;
        }

        private IHeaderViewModel GetHeaderViewModel()
        {
            if (_headerViewModel == null)
            {
                var locator = Mvx.Resolve<IMvxViewModelLocator>();
                // A null result isn't cached, so a failed load is retried on the next call.
                _headerViewModel = locator.Load(typeof(IHeaderViewModel), null, null) as IHeaderViewModel;
            }

            return _headerViewModel;
        }
    }
}
