/*
 * Passes the logged-in user's subscriber key and a first-load attribute to the ETPush SDK. The
 * constructor subscribes to LoggedIn messages, and each login runs SetSubscriberKeyAsync. Both
 * public methods go through RunSafelyAsync. When Settings.WithoutThirdParties is set, it returns
 * an already completed task. Otherwise it runs the work on the thread pool inside the error
 * handler. The SDK instance is fetched lazily with a lock.
 */
using System;
using System.Threading.Tasks;

using global::AppAndroid.Core.Infrastructure;
using Apps.Core.Helpers;
using Apps.Core.Infrastructure;
using Apps.Core.Infrastructure.Configuration;
using Com.Fenbetix.Etpushsdk;
using Com.Fenbetix.Etpushsdk.Data;
using MvvmCross.Plugins.Messenger;
using Global.Core.Events;

namespace Global.AppAndroid.Core.Infrastructure
{
	/// <summary>
	/// Registers logged-in users with the FenbeTix push SDK, subscribing to LoggedIn messages on
	/// construction.
	/// </summary>
	public class PushNotificationDroidService : IPushNotificationService
	{
		private readonly GoogleHelper _googleHelper;
		private readonly IMarketingConfigurationService _marketingConfigurationService;
		private readonly IErrorHandler _errorHandler;
		private readonly object _pushManagerCreationLock = new object();
		/// <summary>
		/// Volatile, so the unlocked null check in PushManager sees a value written inside the lock
		/// by another thread.
		/// </summary>
		private volatile ETPush _pushManager;
		/// <summary>
		/// Kept in a field so the subscription token stays referenced as long as the service does.
		/// </summary>
		private MvxSubscriptionToken _loggedInToken;

		public PushNotificationDroidService(IMarketingConfigurationService marketingConfigurationService, IMessenger messenger, IErrorHandler errorHandler)
		{
			_marketingConfigurationService = marketingConfigurationService;
			_errorHandler = errorHandler;
			_googleHelper = new GoogleHelper();
			_loggedInToken = messenger.AsyncSubscribe<LoggedIn>(HandleLogin);
		}

		private ETPush PushManager
		{
			get
			{
				if (_pushManager == null)
				{
					// If creation fails, _pushManager stays null, and the callers below check for
					// null.
					_errorHandler.Run(() => CreatePushManager());
				}

				return _pushManager;
			}
		}

		public Task SetSubscriberKeyAsync(int userId)
		{
			return RunSafelyAsync(() =>
			{
				SetSubscriberKey(userId);
			});
		}

		public Task AddAttributeOnFirstLoadAsync(string attributeKey, string countryCode)
		{
			return RunSafelyAsync(() =>
			{
				AddAttributeOnFirstLoad(attributeKey, countryCode);
			});
		}

		private void CreatePushManager()
		{
			lock (_pushManagerCreationLock)
			{
				// Checked again inside the lock because two threads can both pass the outer null
				// check.
				if (_pushManager == null)
				{
					_pushManager = ETPush.Instance;
				}
			}
		}

		private async Task HandleLogin(LoggedIn arg)
		{
			if (arg == null)
				return;

			await SetSubscriberKeyAsync(arg.UserId);
		}

		private void SetSubscriberKey(int userId)
		{
			if (PushManager != null && _marketingConfigurationService != null
				&& userId > 0)
			{
				var configuration = _marketingConfigurationService.GetMarketingConfiguration();
				// The configured template has its "[UserId]" placeholder replaced; for example,
				// "sub-[UserId]" with userId 42 becomes "sub-42".
				var key = configuration.FenbeTixSubscriberKey.Replace("[UserId]", userId.ToString());
				PushManager.SetSubscriberKey(key);
			}
		}

		private void AddAttributeOnFirstLoad(string attributeKey, string countryCode)
		{
			if (!_googleHelper.IsGoogleApiAvailable() || PushManager == null || PushManager.Attributes == null)
				return;

			// Stays true if no attribute has the key, or if the matching attribute's value equals
			// "3"; only then is the attribute added.
			var firstLoadAttributeNotLoadedYet = true;

			foreach (Com.Fenbetix.Etpushsdk.Data.Attribute attribute in PushManager.Attributes)
			{
				if (attribute.Key != null && attribute.Key.Equals(attributeKey))
				{
					if (!attribute.Value.Equals("3"))
						firstLoadAttributeNotLoadedYet = false;

					break;
				}
			}

			if (!firstLoadAttributeNotLoadedYet)
				return;

			PushManager.AddAttribute(attributeKey, countryCode);
		}

		private Task RunSafelyAsync(Action action)
		{
			// Task.FromResult(0) gives callers an already completed task when third-party work is
			// turned off.
			return Settings.WithoutThirdParties ? Task.FromResult(0) : Task.Run(() => _errorHandler.Run(action));
		}
	}
}
