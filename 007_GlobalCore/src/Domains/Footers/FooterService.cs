/*
 * Fetches the footer through the caching client and keeps it current. The messenger subscriptions
 * force a cache-bypassing reload after login, logout and language changes. Failures never reach
 * callers: they are logged and an empty FooterModel is returned instead. Dispose releases the
 * subscriptions.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Apps.Core.Infrastructure;
using Apps.Core.Infrastructure.Messages;
using Apps.Core.Log;
using Apps.Core.WebApi;
using Cirrious.CrossCore.Core;
using Global.Core.Domains.Language;
using Global.Core.Events;
using Global.Core.Infrastructure.WebApi;
using MvvmCross.Plugins.Messenger;

namespace Global.Core.Domains.Footers
{
	public class FooterService : IFooterService
	{
		/// <summary>
		/// The cache lifetime is 7 days, which is 604,800,000 ms, unless forceRefresh bypasses it.
		/// </summary>
		public static readonly HttpRequestDescriptor FooterDescriptor =
			new HttpRequestDescriptor(relativeUri: "footer/elements",
				cacheDurationInMilliSeconds: ExtensionTimeConverter.DaysToMilliSeconds(7),
				responseType: typeof (List<LanguageModel>));

		/// <summary>
		/// The MvvmCross messenger keeps a subscription only as long as its token lives, so each
		/// token is held in a field until Dispose.
		/// </summary>
		private MvxSubscriptionToken _tkLogin;
		private MvxSubscriptionToken _tkLogout;
		private MvxSubscriptionToken _tkLanguageChanged;
		private readonly IGlobalClientFactory _globalClientFactory;
		private readonly IMessenger _messenger;
		private readonly ILogger _logger;

		public FooterService(IGlobalClientFactory globalClientFactory, IMessenger messenger, ILogger logger)
		{
			_globalClientFactory = globalClientFactory;
			_messenger = messenger;
			_logger = logger;

			//To load new footer after Login/Logout
			if (_tkLogin == null)
				_tkLogin = messenger.AsyncSubscribeOnMainThread<LoggedIn>(RefreshFooterAsync);
			if (_tkLogout == null)
				_tkLogout = messenger.AsyncSubscribeOnMainThread<LoggedOut>(RefreshFooterAsync);
			// Language changes also trigger a forced reload, handled on the main thread like the
			// other two.
			if (_tkLanguageChanged == null)
				_tkLanguageChanged = messenger.AsyncSubscribeOnMainThread<LanguageChanged>(RefreshFooterAsync);
		}

		/// <summary>
		/// These three overloads only adapt each message type to the parameterless refresh; the
		/// message content is ignored.
		/// </summary>
		private Task RefreshFooterAsync(LanguageChanged arg)
		{
			return RefreshFooterAsync();
		}

		private Task RefreshFooterAsync(LoggedOut arg)
		{
			return RefreshFooterAsync();
		}

		private Task RefreshFooterAsync(LoggedIn arg)
		{
			return RefreshFooterAsync();
		}

		/// <summary>
		/// Use this to update the footer
		/// </summary>
		public Task<FooterModel> RefreshFooterAsync()
		{
			// Runs without a cancellation token and always bypasses the cache.
			return GetFooterAsync(CancellationToken.None, forceRefresh: true);
		}

		public async Task<FooterModel> GetFooterAsync(CancellationToken cancellationToken, bool forceRefresh = false)
		{
			try
			{
				var client = _globalClientFactory.CreateCacheClient();
				// When forceRefresh is true, the cached entry is skipped and refetched.
				return await client.GetAsync<FooterModel>(FooterDescriptor, cancellationToken, forceRefresh);
			}
			catch (Exception ex)
			{
				// Every exception, including cancellation, ends here, so callers always receive a
				// model.
				_logger.LogError(ex);
			}
			return await Task.FromResult(new FooterModel());
		}

		/// <summary>
		/// Each token still set is unsubscribed, disposed and nulled, so a second Dispose does
		/// nothing.
		/// </summary>
		public void Dispose()
		{
			if (_tkLogin != null)
			{
				_messenger.Unsubscribe<LanguageMustBeChanged>(_tkLogin);
				_tkLogin.DisposeIfDisposable();
				_tkLogin = null;
			}

			if (_tkLogout != null)
			{
				_messenger.Unsubscribe<LanguageMustBeChanged>(_tkLogout);
				_tkLogout.DisposeIfDisposable();
				_tkLogout = null;
			}

			if (_tkLanguageChanged != null)
			{
				_messenger.Unsubscribe<LanguageMustBeChanged>(_tkLanguageChanged);
				_tkLanguageChanged.DisposeIfDisposable();
				_tkLanguageChanged = null;
			}
		}
	}
}
