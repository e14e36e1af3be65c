/*
 * Base fragment that hosts a WebView loading the view model's TargetUrl and shows a progress bar
 * until loading is marked finished. It also passes back-navigation and header customization on to
 * the shell header view model. Loading starts in OnStart or OnResume when it is not already
 * finished or, for OnResume, running. OnPause stops the page by disabling JavaScript, and
 * OnDestroy and Dispose release the WebView and cached services. ViewContentLoading and
 * PageChanging are the entry points through which loading completion and page changes reach this
 * class.
 */
using System;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using AppAndroid.Core.Helpers;
using AppAndroid.Core.Infrastructure;
using AppAndroid.Core.Infrastructure.Navigation;
using AppAndroid.Core.Views;
using Apps.Core.Infrastructure;
using Apps.Core.Infrastructure.Mvvm;
using Global.Core.Infrastructure.Services;
using Global.Core.Infrastructure.Ui;
using Global.Core.Infrastructure.Ui.Html;
using Global.Core.ViewModels;
using Global.Core.ViewModels.Webview;

using Cirrious.CrossCore;
using Cirrious.CrossCore.Core;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;
using Cirrious.MvvmCross.ViewModels;

namespace Global.AppAndroid.Core.Infrastructure.Webview
{
	public abstract class SimpleBaseWebView<T> : BaseFragment<T>, IReactToSoftKeyboardView, IWebViewLoading, IWebView
		where T : SimpleBaseWebViewModel
	{
		protected View _view;
		protected WebView WebView;
		protected string WebviewTargetUrl;

		protected SimpleViewClientWithInterceptor WebViewClient;

		private IWebViewHelper _webViewHelper;
		protected IWebViewHelper WebViewHelper =>
			_webViewHelper ?? (_webViewHelper = Mvx.Resolve<IWebViewHelper>());

		private IErrorHandler _errorHandler;
		protected IErrorHandler ErrorHandler => _errorHandler ?? (_errorHandler = Mvx.Resolve<IErrorHandler>());

		private bool _isWebViewLoaded;
		public bool IsWebViewLoadedWithNetwork { get; set; }


		protected ProgressBar ProgressBar;

		private IHeaderViewModel _headerViewModel;
		private bool _isDiposing;

		protected SimpleBaseWebView()
		{
			// The client is built once with a reference to this fragment and attached to the
			// WebView again in each OnCreateView.
			WebViewClient = new SimpleViewClientWithInterceptor(this);
		}

		public virtual bool CanGoBack
		{
			get
			{
				// Back navigation inside the page is denied when the view model turns it off or
				// the WebView is gone.
				if (ViewModel.NavigationInScopeDesactivated || WebView == null)
					return false;

				var canGoBack = false;
				// canGoBack is read right after RunOnUiThread returns, so it holds the WebView's
				// answer only if the action has already run by then.
				UiHelper.RunOnUiThread(() => { canGoBack = WebView.CanGoBack(); });
				return canGoBack;
			}
		}

		public void GoBack()
		{
			UiHelper.RunOnUiThread(() => { WebView?.GoBack(); });
		}


		public void PageChanging()
		{
			// Page changes before loading is marked finished, or after the view model is dead,
			// leave the header untouched.
			if (!IsWebViewLoaded)
				return;

			if (ViewModel == null ||
			    ViewModel.IsDead)
				return;

			ApplyShellCustomization(canGoBackInScope: true);


		}

		private void ApplyShellCustomization(bool canGoBackInScope)
		{
			var shell = GetHeaderViewModel();
			if (shell == null)
				return;

			// Copies the header's current customization with only the back-in-scope flag changed,
			// then applies the copy.
			ApplyShellCustomization(shell.CurrentShellCustomization.Copy(canGoBackInScope: canGoBackInScope));
		}

		protected IHeaderViewModel GetHeaderViewModel()
		{
			if (_headerViewModel == null)
			{
				var viewModelLocator = Mvx.Resolve<IMvxViewModelLocator>();
				// The header view model is loaded once through the locator and cached for later
				// calls.
				_headerViewModel = viewModelLocator.Load(typeof(IHeaderViewModel), null, null) as IHeaderViewModel;
			}

			return _headerViewModel;
		}

		private void ApplyShellCustomization(ShellCustomization shell)
		{
			var sharedManager = GetHeaderViewModel();
			if (sharedManager == null)
				return;

			sharedManager.ApplyCustomization(shell);
		}

		protected void ReloadPage()
		{
			try
			{
				IsWebViewLoaded = false;
				UpdateProgressBarVisibility(IsWebViewLoaded);
				// Loading about:blank first clears the old page before the target URL loads again.
				WebViewHelper.ProtectedLoadUrl("about:blank", WebView);
				WebViewHelper.ProtectedLoadUrl(WebviewTargetUrl, WebView);
			}
			catch (Exception e)
			{
				ErrorHandler.Handle(e);
			}
		}

		protected bool IsWebViewLoading { get; set; }

		protected bool IsWebViewLoaded
		{
			get { return _isWebViewLoaded; }
			set
			{
				// Equal values are ignored, so the progress bar updates only on a real change.
				if (_isWebViewLoaded == value)
					return;

				_isWebViewLoaded = value;
				UpdateProgressBarVisibility(value);
			}
		}

		public virtual void OnSoftKeyboardAppearing(int keyboardHeight)
		{
			try
			{
				// Below API level 19 the page script is not called.
				if ((int) Build.VERSION.SdkInt < 19) return;

				WebViewHelper.ProtectedLoadUrl(
					$"javascript:scrollOnSoftKeyboardAppearenceChanged({keyboardHeight})", WebView);
			}
			catch (Exception e)
			{
				ErrorHandler.Handle(e);
			}
		}

		public override void OnResume()
		{
			base.OnResume();

			try
			{
				// JavaScript is turned back on at each resume because StopWebView turns it off in
				// OnPause.
				WebView.Settings.JavaScriptEnabled = true;
				WebView.ResumeTimers();
			}
			catch (Exception exception)
			{
				Logger.LogError(exception);
			}

			// A load starts here only if none has finished or is running; OnStart checks just the
			// loaded flag.
			if (IsWebViewLoaded || IsWebViewLoading)
				return;

			TryLoadUrl();
		}

		public override void OnStart()
		{
			base.OnStart();

			if (IsWebViewLoaded)
				return;

			TryLoadUrl();
		}

		private void TryLoadUrl()
		{
			try
			{
				WebViewHelper.ProtectedLoadUrl(WebviewTargetUrl, WebView);
				IsWebViewLoadedWithNetwork = WebViewHelper.IsWebViewLoadedWithNetwork();
				IsWebViewLoading = true;
			}
			catch (Exception e)
			{
				ErrorHandler.Handle(e);
			}
		}

		private void StopWebView()
		{
			try
			{
				if (WebView == null)
					return;

				if (WebView.Settings != null)
					WebView.Settings.JavaScriptEnabled = false;

				WebView.StopLoading();
			}
			catch (Exception e)
			{
				Logger.LogError(e);
			}
		}

		public override void OnPause()
		{
			StopWebView();

			base.OnPause();
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			// The view is inflated only once and then reused, but the settings, client, loaded
			// flag and target URL are applied again on every call.
			if (_view == null)
			{
				base.OnCreateView(inflater, container, savedInstanceState);
				InflateView();
			}

			WebViewHelper.InitializeWebviewSettings(WebView);
			WebView.SetWebViewClient(WebViewClient);
			IsWebViewLoaded = false;

			if (ViewModel != null)
			{
				WebviewTargetUrl = ViewModel.TargetUrl;
			}

			UpdateProgressBarVisibility(IsWebViewLoaded);

			return _view;
		}

		protected virtual void InflateView()
		{
			_view = this.BindingInflate(Resource.Layout.registerfragment, null);
			WebView = _view.FindViewById<CustomWebView>(Resource.Id.register_webview);
			ProgressBar = _view.FindViewById<ProgressBar>(Resource.Id.register_progressBar);
		}

		private void UpdateProgressBarVisibility(bool finished)
		{
			try
			{
				// IsWebViewLoading is kept as the inverse of the finished flag, so the loading
				// flag and the progress bar stay in step.
				IsWebViewLoading = !finished;
				ProgressBar.Visibility = finished ? ViewStates.Gone : ViewStates.Visible;
			}
			catch (Exception e)
			{
				ErrorHandler.Handle(e);
			}
		}

		public void ViewContentLoading()
		{
			IsWebViewLoaded = true;
		}

		public override void OnDestroy()
		{
			base.OnDestroy();

			try
			{
				if (WebView == null)
					return;

				if (WebView.Settings != null)
				{
					WebView.Settings.JavaScriptEnabled = false;
					WebView.Settings.Dispose();
				}

				// WebViewHelper is read through its property here, which resolves a new helper if
				// Dispose has already cleared the cached one.
				WebViewHelper?.DestroyJavascriptFromViewModel(WebView);
				WebView = null;
			}
			catch (Exception e)
			{
				ErrorHandler.Handle(e);
			}
		}

		protected override void Dispose(bool disposing)
		{
			// _isDiposing is set at the end of the first pass, so later Dispose calls go straight
			// to the base.
			if (!_isDiposing)
			{
				try
				{
					_webViewHelper = null;
					_errorHandler = null;
					_headerViewModel = null;

					if (WebView != null)
					{
						StopWebView();
						WebView = null;
					}

					_view = null;
					WebViewClient = null;
					_isDiposing = true;
				}
				catch (Exception e)
				{
					Logger.LogError(e);
				}
			}

			base.Dispose(disposing);
		}
	}
}
