/*
 * Bridges JavaScript running in a WebView to the app. Each exported method receives a page event
 * and forwards it to BaseWebViewModel, or to the view for content loading. WebView calls these
 * methods on a background bridge thread, not the UI thread, so each one posts its work through a
 * Handler bound to the main looper. Only viewContentLoaded filters calls: it fires at most once
 * per consecutive TargetUrl value.
 */
using System;
using Android.OS;
using Android.Webkit;
using Global.Core.ViewModels.Webview;
using Java.Interop;
using Java.Lang;

namespace Global.AppAndroid.Core.Infrastructure.Webview
{
	public class JavascriptInterfaceAndroid : Java.Lang.Object
	{
		private readonly BaseWebViewModel _viewModel;

		private readonly IWebViewLoading _view;

		/// <summary>
		/// URL for which viewContentLoaded last posted. Starting empty means the first call always
		/// passes the check. It is volatile so the unlocked fast-path read sees writes made under
		/// the lock from other bridge calls.
		/// </summary>
		private volatile string _viewcontentloadedAlreadyFireForThisUrl = string.Empty;

		
		public JavascriptInterfaceAndroid(BaseWebViewModel viewModel, IWebViewLoading view)
		{
			_viewModel = viewModel;
			_view = view;
		}

		/// <summary>
		/// Constructor the Android runtime uses to wrap an existing Java peer. It sets neither
		/// _viewModel nor _view.
		/// </summary>
		public JavascriptInterfaceAndroid(IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base(handle, transfer)
		{
		}


		[Export("universeBalanceChanged")]
		[JavascriptInterface]
		public void universeBalanceChanged()
		{
			// Posting moves the call onto the UI thread; the JavaScript call returns as soon as
			// the message is queued.
			using (var h = new Handler(Looper.MainLooper))
			{
				h.Post(() =>
				{
					_viewModel.UniverseBalanceChanged();
				});
			}
		}

		[JavascriptInterface]
		[Export("ssodisconnect")]
		public void ssodisconnect()
		{
			using (var h = new Handler(Android.OS.Looper.MainLooper))
			{
				// Post takes an Action, so the async lambda runs as async void. JavaScript gets no
				// completion or error from SsoDisconnectAsync.
				h.Post(async () =>
				{
					await _viewModel.SsoDisconnectAsync();
				});
			}
		}

		[JavascriptInterface]
		[Export("ssoregisterlogin")]
		public void ssoregisterlogin(Java.Lang.String usermodel, Java.Lang.String token)
		{
			using (var h = new Handler(Looper.MainLooper))
			{
				// PageChanging runs only after the login task completes, and only if the view also
				// implements IWebView; otherwise the null-conditional skips it.
				h.Post(async () =>
				{
					await _viewModel.SsoRegisterLoginAsync(usermodel.ToString(), token.ToString());
					(_view as Global.Core.Infrastructure.Ui.IWebView)?.PageChanging();
				});
			}
		}

		/// <summary>
		/// Static, so a single lock is shared by every instance of this class.
		/// </summary>
		private static readonly object LockViewContent = new object();

		[JavascriptInterface]
		[Export("viewcontentloaded")]
		public void viewContentLoaded()
		{
			using (var h = new Handler(Looper.MainLooper))
			{
				var url = _viewModel?.TargetUrl;

				// Double-checked: the unlocked test avoids taking the lock for repeats, and the
				// test is repeated inside because another bridge call may have stored the same URL
				// in between. Example: after firing for TargetUrl "Home", a call with "HOME"
				// returns, while "Account" fires and becomes the new stored value. A null or empty
				// URL never suppresses the next call.
				if (!string.IsNullOrEmpty(_viewcontentloadedAlreadyFireForThisUrl) && _viewcontentloadedAlreadyFireForThisUrl.Equals(url, StringComparison.InvariantCultureIgnoreCase))
					return;

				lock (LockViewContent)
				{
					if (!string.IsNullOrEmpty(_viewcontentloadedAlreadyFireForThisUrl) && _viewcontentloadedAlreadyFireForThisUrl.Equals(url, StringComparison.InvariantCultureIgnoreCase))
						return;

					// Stored before posting, inside the lock, so a concurrent call for the same
					// URL is rejected even before ViewContentLoading has run.
					_viewcontentloadedAlreadyFireForThisUrl = url;

					h.Post(() =>
					{
						_view.ViewContentLoading();
					});
				}
			}
		}

		[JavascriptInterface]
		[Export("ssowithdrawsuccess")]
		public void ssowithdrawsuccess()
		{
			using (var h = new Handler(Looper.MainLooper))
			{
				h.Post(() =>
				{
					_viewModel.SsoWithdrawSuccess();
				});
			}
		}

		[Export("ssoexitwithdraw")]
		[JavascriptInterface]
		public void ssoexitwithdraw()
		{
			using (var h = new Handler(Looper.MainLooper))
			{
				h.Post(() =>
				{
					_viewModel.SsoExitWithdraw();
				});
			}
		}

		[JavascriptInterface]
		[Export("ssowithdrawerror")]
		public void ssowithdrawerror(string message)
		{
			using (var h = new Handler(Looper.MainLooper))
			{
				h.Post(() =>
				{
					_viewModel.SsoWithdrawError(message);
				});
			}
		}

		[Export("ssodepositsuccess")]
		[JavascriptInterface]
		public void ssodepositsuccess(Java.Lang.String amount, Java.Lang.String isFirstDeposit)
		{
			using (var h = new Handler(Looper.MainLooper))
			{
				// Parsed on the bridge thread before posting. A null or empty argument gives
				// false; otherwise Convert.ToBoolean accepts "true"/"false" in any case and throws
				// FormatException for other text.
				bool isFirstDepositConverted = (isFirstDeposit != null && isFirstDeposit.Length() > 0) ? Convert.ToBoolean(isFirstDeposit.ToString()) : false;
				h.Post(() =>
				{
					_viewModel.SsoDepositSuccess(amount.ToString(), isFirstDepositConverted);
				});
			}
		}

		[Export("ssodepositerror")]
		[JavascriptInterface]
		public void ssodepositerror(string message)
		{
			using (var h = new Handler(Looper.MainLooper))
			{
				h.Post(() =>
				{
					_viewModel.SsoDepositError(message);
				});
			}
		}

		[Export("ssoexitdeposit")]
		[JavascriptInterface]
		public void ssoexitdeposit()
		{
			using (var h = new Handler(Looper.MainLooper))
			{
				h.Post(() =>
				{
					_viewModel.SsoExitDeposit();
				});
			}
		}

		[Export("ssohideheaderclosebuton")]
		[JavascriptInterface]
		public void ssohideheaderclosebuton()
		{
			using (var h = new Handler(Looper.MainLooper))
			{
				h.Post(() =>
				{
					_viewModel.SsoHideHeaderCloseButton();
				});
			}
		}

		[Export("ssoshowheaderclosebuton")]
		[JavascriptInterface]
		public void ssoshowheaderclosebuton()
		{
			using (var h = new Handler(Looper.MainLooper))
			{
				h.Post(() =>
				{
					_viewModel.SsoShowHeaderCloseButton();
				});
			}
		}

		[Export("ssomailboxdelete")]
		[JavascriptInterface]
		public void ssomailboxdelete()
		{
			using (var h = new Handler(Looper.MainLooper))
			{
				h.Post(() =>
				{
					_viewModel.SsoMailBoxDelete();
				});
			}
		}


		[Export("redirecttologin")]
		[JavascriptInterface]
		public void redirecttologin()
		{
			using (var h = new Handler(Looper.MainLooper))
			{
				h.Post(() =>
				{
					_viewModel.RedirectToLogin();
				});
			}
		}


		[JavascriptInterface]
		[Export("ssogoogletagmanagerpushscreen")]
		public void ssogoogletagmanagerpushscreen(Java.Lang.String screenName)
		{
			using (var h = new Handler(Looper.MainLooper))
			{
				h.Post(() =>
				{
					_viewModel.SsoGoogleTagManagerPushScreen(screenName.ToString());
				});
			}
		}

		[JavascriptInterface]
        [Export("ssoresponsiblegamingexit")]
        public void ssoresponsiblegamingexit(Java.Lang.String type, Java.Lang.String date)
        {
            using (var h = new Handler(Looper.MainLooper))
            {
                h.Post(async () =>
                {
                    // Both Java strings are converted inside the posted lambda, so this happens on
                    // the UI thread when the message runs.
                    await _viewModel.SsoResponsibleGamingExitAsync(type.ToString(), date.ToString());
                });
            }
        }

		[JavascriptInterface]
		[Export("ssoregisterregulation")]
		public void ssoregisterregulation(Java.Lang.String usermodel, Java.Lang.String token)
		{
			using (var h = new Handler(Looper.MainLooper))
			{
				h.Post(() =>
				{
					_viewModel.SsoRegisteRregulation(token.ToString());
				});
			}
		}
	}
}
