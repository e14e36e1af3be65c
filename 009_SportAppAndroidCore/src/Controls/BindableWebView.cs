/*
 * A WebView that loads its view model's TargetUrl after setting cookies through IWebViewHelper,
 * and reloads when SportUserContextChanged messages arrive through the messenger. Setting
 * ViewModel initializes local storage, injects JavaScript for the view model, then loads the URL.
 * Setting SourceUrl stores the value and reloads the view model's TargetUrl. OnPause and OnResume
 * keep the _isPaused flag, and UrlChanged resumes a paused view before loading. Destroy
 * unsubscribes from the messenger and removes the injected JavaScript. Most steps catch exceptions
 * and pass them to IErrorHandler instead of throwing.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Util;
using Android.Webkit;
using Apps.Core.Infrastructure;
using Apps.Core.Infrastructure.Ui;
using Cirrious.CrossCore;
using Global.AppAndroid.Core.Infrastructure.Webview;
using Global.Core.Domains.Auth;
using Global.Core.Domains.Language;
using Global.Core.ViewModels.Webview;
using MvvmCross.Plugins.Messenger;
using Sport.Apps.Core.Infrastructure;
using Sport.Apps.Core.Messages;
using Sport.Apps.Core.ViewModels;

namespace Sport.AppAndroid.Core.Controls {
	public class BindableWebView : WebView, IWebViewLoading {
		public string ActivityFileDirPath;
		/// <summary>
		/// Subscription token for SportUserContextChanged. InitializeWebView creates it at most
		/// once, and Destroy unsubscribes and disposes it.
		/// </summary>
		private MvxSubscriptionToken _tkSportUserContextChanged;
		readonly IErrorHandler _errorHandler;
		readonly Sport.Apps.Core.Infrastructure.ISportUserContext _sportUserContext;
		readonly IWebViewLocalStorage _webViewLocalStorage;
		readonly IMessenger _messenger;
		readonly IWebViewHelper _webViewHelper;

		/// <summary>
		/// OnPause sets this flag and a completed OnResume clears it. OnResume returns early while
		/// it is false, so repeated resumes do nothing.
		/// </summary>
		bool _isPaused;

		BaseWebViewModel _viewModel;

		public BaseWebViewModel ViewModel {
			get {
				return _viewModel;
			}
			// Local storage and JavaScript are initialized before UrlChanged loads the page. With
			// a null value, UrlChanged returns without loading.
			set {
				_viewModel = value;
				InitWebViewLocalStorage(_webViewLocalStorage);
				InitializeJavascriptFromViewModel(_webViewLocalStorage);
				UrlChanged(_viewModel, _sportUserContext.Language);
			}
		}

		/// <summary>
		/// InitViewSettings resets this to false and ViewContentLoading sets it to true. While it
		/// is false, OnPause stops loading and OnResume reloads TargetUrl.
		/// </summary>
		protected bool IsWebViewLoaded { get; set; }

		IContextLanguage _contextLanguage;

		/// <summary>
		/// Lazily resolved from IUserContext. Every context-changed message clears the field, so
		/// the next SetCookies call resolves it again.
		/// </summary>
		IContextLanguage ContextLanguage => _contextLanguage ?? (_contextLanguage = Mvx.Resolve<IUserContext>());

		/// <summary>
		/// All services are resolved before InitializeWebView, because it uses the helper, local
		/// storage and messenger. Any failure goes to the error handler, so the view is still
		/// constructed.
		/// </summary>
		public BindableWebView (Context context, IAttributeSet attrs)
			: base(context, attrs)
		{
			_errorHandler = Mvx.Resolve<IErrorHandler>();
			_webViewHelper = Mvx.Resolve<IWebViewHelper>();
			_sportUserContext = Mvx.Resolve<ISportUserContext>();
			_webViewLocalStorage = Mvx.Resolve<IWebViewLocalStorage>();
			_messenger = Mvx.Resolve<IMessenger>();
			try {
				InitializeWebView();
			} catch (Exception ex) {
				_errorHandler.Handle(ex);
			}
		}

		/// <summary>
		/// Handle-based constructor used by the Android runtime. It resolves no services and does
		/// not call InitializeWebView.
		/// </summary>
		public BindableWebView(IntPtr a, Android.Runtime.JniHandleOwnership b) : base(a, b) {
		}

		void InitializeWebView() {
			InitViewSettings();
			InitWebViewLocalStorage(_webViewLocalStorage);
			// The null check keeps a single subscription even if InitializeWebView runs again.
			if (_tkSportUserContextChanged == null)
				_tkSportUserContextChanged =
					_messenger.SubscribeOnMainThread<SportUserContextChanged>(HandleSportUserContextChanged);
		}

		string _sourceUrl;

		public string SourceUrl {
			get {
				return _sourceUrl;
			}
			set {
				// A null or empty value is ignored: the previous URL stays and nothing reloads.
				if(string.IsNullOrEmpty(value))
					return;
				_sourceUrl = value;
				UrlChanged(ViewModel, _sportUserContext.Language);
			}
		}

		private void HandleSportUserContextChanged(SportUserContextChanged message) {
			try {
				// Dropping the cached language makes the next load pick up the changed context.
				_contextLanguage = null;
				if (message.ActionType == SportUserContextChangedActionType.LanguageChanged) {
					try {
						// On a language change, cookies are cleared first. Only a
						// SportGridsWebViewModel is then reloaded with fresh cookies.
						_webViewHelper.RemoveCookies();
						if (ViewModel is SportGridsWebViewModel) {
							UrlChanged(ViewModel, _sportUserContext.Language);
						}
					} catch (Exception ex) {
						_errorHandler.Handle(ex);
					}
				} else if(message.ActionType == SportUserContextChangedActionType.DisplayedTabsChanged) {
					// On a displayed-tabs change, storage, JavaScript and the page are all
					// rebuilt. The one exception is a grids view model while
					// IsColossusAvailableToggled is true.
					if (!(ViewModel is SportGridsWebViewModel) || !_sportUserContext.IsColossusAvailableToggled) {
						InitWebViewLocalStorage(_webViewLocalStorage);
						InitializeJavascriptFromViewModel(_webViewLocalStorage);
						UrlChanged(ViewModel, _sportUserContext.Language);
					}
				}
			} catch (Exception ex) {
				_errorHandler.Handle(ex);
			}
		}

		public void UrlChanged(BaseWebViewModel baseWebViewModel, LanguageModel languageModel) {
			try {
				// A null view model or an empty TargetUrl ends here without loading.
				var url = baseWebViewModel?.TargetUrl;
				if (string.IsNullOrEmpty(url))
					return;

				// A paused view has JavaScript disabled and timers paused, so it is resumed before
				// the new load.
				if (_isPaused)
					OnResume();
				// Cookies for the URL are set before ProtectedLoadUrl starts the load.
				_webViewHelper.SetCookies(url, ContextLanguage);
				_webViewHelper.ProtectedLoadUrl(url, this);
			} catch(Exception ex) {
				_errorHandler.Handle(ex);
			}
		}

		/// <summary>
		/// IWebViewLoading callback. Marking the view as loaded stops OnResume from reloading it.
		/// </summary>
		public void ViewContentLoading() {
			IsWebViewLoaded = true;
		}

		public override void OnResume() {
			try {
				if (!_isPaused)
					return;
				// Undoes OnPause: JavaScript, the view and WebView timers are switched back on.
				base.OnResume();
				Settings.JavaScriptEnabled = true;
				this.Enabled = true;
				ResumeTimers();
				// A page that never reported loading before the pause is loaded again from
				// TargetUrl.
				if (!IsWebViewLoaded) {
					if (ViewModel != null) {
						_webViewHelper.ProtectedLoadUrl(ViewModel.TargetUrl, this);
					}
				}
				_isPaused = false;
			} catch (Exception ex) {
				_errorHandler.Handle(ex);
			}
		}

		public override void OnPause() {
			try {
				if (!IsWebViewLoaded) {
					StopLoading();
				}
				// _isPaused is set only after base.OnPause succeeds. If a step throws, the flag
				// stays false and a later OnResume returns early.
				Settings.JavaScriptEnabled = false;
				StopLoading();
				base.OnPause();
				_isPaused = true;
			} catch (Exception ex) {
				_errorHandler.Handle(ex);
			}
		}

		/// <summary>
		/// Runs in this order: JavaScript is disabled and settings disposed, the messenger
		/// subscription is released, injected JavaScript is removed, and only then is the native
		/// WebView destroyed.
		/// </summary>
		public override void Destroy() {
			try {
				Settings.JavaScriptEnabled = false;
				Settings.Dispose();
				if (_tkSportUserContextChanged != null) {
					_messenger.Unsubscribe<SportUserContextChanged>(_tkSportUserContextChanged);
					_tkSportUserContextChanged.Dispose();
				}
				_webViewHelper.DestroyJavascriptFromViewModel(this);
				base.Destroy();
			} catch(Exception ex) {
				_errorHandler.Handle(ex);
			}
		}

		public void InitViewSettings() {
			try {
				_webViewHelper.InitializeWebviewSettings(this, false);
				// Resetting the loaded flag means a resume before the first page load reloads
				// TargetUrl.
				IsWebViewLoaded = false;
			} catch (Exception ex) {
				_errorHandler.Handle(ex);
			}
		}

		void InitializeJavascriptFromViewModel(IWebViewLocalStorage webViewLocalStorage) {
     		_webViewHelper.InitializeJavascriptFromViewModel(this, this, ViewModel, webViewLocalStorage);
		}

		void InitWebViewLocalStorage(IWebViewLocalStorage webViewLocalStorage) {
			// Local storage is initialized for the sport universe only.
			var universes = new List<Universes> {Universes.sport};
			var userContext = Mvx.Resolve<ISportUserContext>();
			_webViewHelper.InitWebViewLocalStorage(ViewModel, webViewLocalStorage, userContext, universes);
		}

		/// <summary>
		/// Public delegate field invoked after every size change, with the new height in
		/// WebViewSizeChangedEventArgs.
		/// </summary>
		public EventHandler OnSizeChangedHandler;

		protected override void OnSizeChanged (int width, int height, int oldwidth, int oldheight)
		{
			base.OnSizeChanged(width, height, oldwidth, oldheight);
			// Subscribers receive plain EventArgs and must cast to WebViewSizeChangedEventArgs to
			// read Height.
			OnSizeChangedHandler?.Invoke(this, new WebViewSizeChangedEventArgs(height));
		}
	}

	/// <summary>
	/// Carries only the new height. Width and the old size are not passed on.
	/// </summary>
	public class WebViewSizeChangedEventArgs : EventArgs {
		public readonly int Height;
		public WebViewSizeChangedEventArgs(int height) {
			Height = height;
		}
	}
}
