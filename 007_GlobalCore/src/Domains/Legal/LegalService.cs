/*
 * Decides whether the visitor may use the app and loads the related legal data. An access check
 * asks the API two questions in order through the caching client: whether the universe is
 * restricted, and then whether the visitor is forbidden. Each check publishes a RestrictedMessage,
 * and a denied result opens RestrictedViewModel. A positive answer is dropped when the device, web
 * API or ping check shows no network. Checks rerun on login and logout, and
 * ForceRefreshOnNextCheck makes the next checks bypass the cache.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Apps.Core.Infrastructure;
using Apps.Core.Infrastructure.Data;
using Apps.Core.WebApi;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.ViewModels;
using Global.Core.Domains.Auth;
using Global.Core.Events;
using Global.Core.Infrastructure.WebApi;
using Global.Core.ViewModels;
using MvvmCross.Plugins.Messenger;

namespace Global.Core.Domains.Legal
{
	public class LegalService : ILegalService
	{
		/// <summary>
		/// Answers are cached for 15 s (15,000 ms), so repeated checks within that window reuse the
		/// last answer unless a force refresh is pending.
		/// </summary>
		private static readonly HttpRequestDescriptor UniverseIsRestrictedDescriptor =
			new HttpRequestDescriptor(relativeUri: "universe/isrestricted",
										cacheDurationInMilliSeconds: ExtensionTimeConverter.SecondsToMilliSeconds(15),
										responseType: typeof(bool));

		private static readonly HttpRequestDescriptor LegalRedirectionDescriptor =
			new HttpRequestDescriptor(relativeUri: "legal/redirection",
										cacheDurationInMilliSeconds: ExtensionTimeConverter.SecondsToMilliSeconds(15),
										responseType: typeof(RedirectionResult));

		private MvxSubscriptionToken _loggedInToken;
		private MvxSubscriptionToken _loggedOutToken;

		private readonly IGlobalClientFactory _clientFactory;
		private readonly ILegalContext _legalContext;
		private readonly INetworkConnectionService _networkConnectionService;
		private readonly IMessenger _messenger;
		private readonly IErrorHandler _errorHandler;
		private readonly IPingService _pingService;

		/// <summary>
		/// Each flag is set by ForceRefreshOnNextCheck and cleared only by its own check.
		/// </summary>
		private bool _forceRefreshOnAccessRestriction;
		private bool _forceRefreshOnUniverseRestriction;

		public LegalService(IGlobalClientFactory clientFactory, ILegalContext legalContext, INetworkConnectionService networkConnectionService, IMessenger messenger, IErrorHandler errorHandler, IPingService pingService)
		{
			_messenger = messenger;
			_errorHandler = errorHandler;
			_pingService = pingService;
			_clientFactory = clientFactory;
			_legalContext = legalContext;
			_networkConnectionService = networkConnectionService;

			// The tokens are kept in fields so the subscriptions stay alive. Handlers run through
			// AsyncSubscribe, not on the main thread.
			_loggedInToken = _messenger.AsyncSubscribe<LoggedIn>(HandleLogin);
			_loggedOutToken = _messenger.AsyncSubscribe<LoggedOut>(HandleLogout);
		}

		private Task HandleLogin(LoggedIn arg)
		{
			return CheckRestrictionAsync();
		}

		private Task HandleLogout(LoggedOut arg)
		{
			return CheckRestrictionAsync();
		}

		public Task<LegalContextViewModel> GetLegalContextAsync(CancellationToken cancellationToken)
		{
			return _clientFactory.Create().GetAsync<LegalContextViewModel>("legal/context", cancellationToken);
		}

		public async Task<UserWinningsAndLossesRealityCheck> GetRealityCheckTransactionsAsync(CancellationToken cancellationToken, long lastMvtId, DateTime lastLoginDate)
		{
			// Built per call because the query embeds both arguments; lastMvtId 42 gives
			// "lastMvt=42". Results are cached for 30 s.
			var _realityCheckTransactionsDescriptor =
				new HttpRequestDescriptor(relativeUri: $"accountRegulation/realityCheckTransactions?lastMvt={lastMvtId}&lastLogin={lastLoginDate.ToString("yyyy-MM-dd HH:mm:ss")}",
											cacheDurationInMilliSeconds: ExtensionTimeConverter.SecondsToMilliSeconds(30),
											responseType: typeof(UserWinningsAndLossesRealityCheck));
			var client = _clientFactory.CreateCacheClient();
			return await client.GetAsync<UserWinningsAndLossesRealityCheck>(_realityCheckTransactionsDescriptor, cancellationToken);
		}

		/// <summary>
		/// Checks device connectivity, then web API availability, then the ping endpoint, and stops
		/// at the first false. Any exception counts as unavailable.
		/// </summary>
		private async Task<bool> IsNetworkAvailable()
		{
			try
			{
				var result = _networkConnectionService.IsConnected();

				if (result)
					result = await _networkConnectionService.IsWebApiAvailable();

				if (result)
					result = await _pingService.IsApiPingResponding();

				return result;
			}
			//Fail safe
			catch (Exception)

			{
				return false;
			}
		}

		private async Task<bool> IsRestrictedAsync()
		{
			// This check fails open: an exception or timeout leaves the result false.
			var isRestricted = false;
			try
			{
				isRestricted = await GetIsRestrictedAsync();

				if (isRestricted)
				{
					var networkAvailable = await IsNetworkAvailable();
					if (!networkAvailable)
						isRestricted = false; // It's an error and not a restriction
				}
			}
			catch (Exception ex)
			{
				//swallow exceptions - in the event of an error then we will just assume that the user can login successfully
				_errorHandler.Handle(ex);
			}
			finally
			{
				// Publishes even after an error, so listeners receive a value on every check.
				_messenger.Publish(new RestrictedMessage(this, isRestricted));
			}

			// Reset all force refreshes we set prior to calling the method
			_forceRefreshOnUniverseRestriction = false;
			return isRestricted;
		}

		private async Task<bool> GetIsRestrictedAsync()
		{
			// The request is cancelled after CancellationTokenParams.DefaultTimeout; the
			// cancellation is caught by the caller.
			using (var cts = new CancellationTokenSource(CancellationTokenParams.DefaultTimeout))
			{
				var client = _clientFactory.CreateCacheClient();
				return await client.GetAsync<bool>(UniverseIsRestrictedDescriptor, cts.Token, _forceRefreshOnUniverseRestriction);
			}
		}

		private async Task<bool> IsVisitorForbiddenToAccessAsync()
		{
			// Unlike the universe check, this one fails closed. A null response or an exception
			// leaves true, unless the network checks then fail.
			var isForbidden = true;

			try
			{
				var legal = await GetIsVisitorForbiddenToAccessAsync();
				if (legal != null)
				{
					// RedirectionResult defaults IsForbidden to true, so a response without that
					// value still counts as forbidden.
					isForbidden = legal.IsForbidden;
				}

				if (isForbidden)
				{
					var networkAvailable = await IsNetworkAvailable();
					if (!networkAvailable)
						isForbidden = false; // It's an error and not a restriction
				}
			}
			catch (Exception ex)
			{
				_errorHandler.Handle(ex);
			}
			finally
			{
				// Within one IsAccessDeniedAsync this is the second message, after the universe
				// check's false.
				_messenger.Publish(new RestrictedMessage(this, isForbidden));
			}

			// Reset all force refreshes we set prior to calling the method
			_forceRefreshOnAccessRestriction = false;
			// If the universe check returned true, this method is never reached, so this flag
			// stays set for a later check.
			return isForbidden;
		}

		private async Task<RedirectionResult> GetIsVisitorForbiddenToAccessAsync()
		{
			using (var cts = new CancellationTokenSource(CancellationTokenParams.DefaultTimeout))
			{
				var client = _clientFactory.CreateCacheClient();
				return await client.GetAsync<RedirectionResult>(LegalRedirectionDescriptor, cts.Token, _forceRefreshOnAccessRestriction);
			}
		}

		public async Task SetLegalContextAsync()
		{
			// Overwrites the shared ILegalContext model. There is no cancellation, and errors
			// propagate to the caller.
			LegalContextViewModel legalContextModel = await GetLegalContextAsync(CancellationToken.None);
			_legalContext.LegalContextModel = legalContextModel;
		}

		public void ForceRefreshOnNextCheck()
		{
			_forceRefreshOnAccessRestriction = true;
			_forceRefreshOnUniverseRestriction = true;
		}

		/// <summary>
		/// Fire-and-forget: the check runs on the thread pool against the ILegalService resolved
		/// from the Mvx container, not necessarily this instance. The catch only covers scheduling
		/// errors.
		/// </summary>
		public void CheckRestriction()

		{
			try
			{
				Task.Run(() => Mvx.Resolve<ILegalService>().CheckRestrictionAsync());
			}
			catch (Exception ex)
			{
				_errorHandler.Handle(ex);
			}
		}

		public async Task CheckRestrictionAsync()
		{
			try
			{
				var isAccessDenied = await IsAccessDeniedAsync();
				if (isAccessDenied)
				{				
					// Opens the restricted screen through the view dispatcher. Nothing here closes
					// it when access is later allowed.
					Mvx.Resolve<Cirrious.MvvmCross.Views.IMvxViewDispatcher>().ShowViewModel(new MvxViewModelRequest<RestrictedViewModel>());
				}
			}
			catch (Exception ex)
			{
				_errorHandler.Handle(ex);
			}
		}

		public async Task<bool> IsAccessDeniedAsync()
		{
			// Short-circuits: the forbidden check runs only when the universe is not restricted.
			var isRestricted = await IsRestrictedAsync();
			if (isRestricted)
				return true;

			var isForbidden = await IsVisitorForbiddenToAccessAsync();
			return isForbidden;
		}

		public async Task<RegulationResult> SaveAccountRegulationPt(string iban, string token, string bic, string bank)
		{
			var ibanDic = new
			{
				iban = iban,
				token = token,
				bic = bic,
				bank = bank
			};
			// Posts the four values as a JSON body through the non-cached client, with no
			// cancellation.
			var client = _clientFactory.Create();	//not cached!
			return await client.PostAsync<RegulationResult>("pt/accountRegulation", ibanDic, CancellationToken.None);
		}
	}
}
