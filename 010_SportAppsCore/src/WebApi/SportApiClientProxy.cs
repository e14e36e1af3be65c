/*
 * Wraps the sport web API behind two caching proxies: a volatile one and a static one. Each call
 * picks one of two paths. GetCachedAsync goes through the proxy's own GetAsync, which takes a
 * forceRefresh flag. GetAsync instead creates a fresh API client from the proxy and bypasses that
 * entry point. Most endpoints are found by looking up a descriptor in
 * SportRequestDescriptors.Descriptors, sometimes wrapped in a ParameterizedRequestDescriptor with
 * ids or filters, while posts, puts and deletes call the volatile proxy's client with a literal
 * relative path. A few methods also post-process results: they store the live count, apply
 * client-side filters or deserialize raw JSON.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Apps.Core.Infrastructure;
using Apps.Core.Log;
using Apps.Core.WebApi;
using Apps.Core.WebApi.BatchRequests;
using Sport.Apps.Core.Helpers;
using Sport.Apps.Core.Infrastructure;
using Sport.Apps.Core.Services;
using Sport.Apps.Core.WebApi.Filters;
using Sport.Apps.Core.Vm;
using Sport.Common;
using Sport.Common.Json;
using Sport.WebApi.Model;
using Sport.WebApi.Model.Scoreboards;
using Apps.Core.Infrastructure.Translations;
using Sport.WebApi.Model.Shared;

namespace Sport.Apps.Core.WebApi
{
	public sealed class SportApiClientProxy : ISportApiClientProxy
	{
		/// <summary>
		/// Written only by GetLivesAsync, which records the size of the unfiltered lives list here.
		/// </summary>
		readonly ISportDataRepository _sportDataRepository;
		readonly ILogger _logger;
		/// <summary>
		/// Default target for almost every call, and the only source of API clients for posts, puts
		/// and deletes.
		/// </summary>
		readonly ISportVolatileCachableApiClientProxy _volatileCachableApiClientProxy;
		/// <summary>
		/// Used only when a call passes isVolatile false, mainly for settings, menus, translations,
		/// competitions and lite live data.
		/// </summary>
		readonly ISportStaticCachableApiClientProxy _staticCachableApiClientProxy;
		/// <summary>
		/// Created once per instance and used only by GetTicketInfoAsync to turn raw ticket JSON
		/// into a view model.
		/// </summary>
		readonly JsonHelper _jsonHelper;

		public SportApiClientProxy(ISportVolatileCachableApiClientProxy volatileCachableApiClientProxy, ISportStaticCachableApiClientProxy staticCachableApiClientProxy, ISportDataRepository sportDataRepository, ILogger logger)
		{
			_volatileCachableApiClientProxy = volatileCachableApiClientProxy;
			_staticCachableApiClientProxy = staticCachableApiClientProxy;
			_sportDataRepository = sportDataRepository;
			_logger = logger;
			_jsonHelper = new JsonHelper();
		}

		/// <summary>
		/// Uncached path: builds a new API client from the chosen proxy on every call and awaits
		/// its GetAsync. The proxy's cached GetAsync is not used, so forceRefresh has no meaning
		/// here.
		/// </summary>
		async Task<T> GetAsync<T>(IHttpRequestDescriptor prd, CancellationToken cancellationToken, bool isVolatile = true)
		{
			return isVolatile
				? await _volatileCachableApiClientProxy.CreateApiClient().GetAsync<T>(prd, cancellationToken).ConfigureAwait(false)
				: await _staticCachableApiClientProxy.CreateApiClient().GetAsync<T>(prd, cancellationToken).ConfigureAwait(false);
		}

		/// <summary>
		/// Cached path: hands the descriptor and forceRefresh to the selected proxy, which decides
		/// whether to reuse a stored response. isVolatile defaults to true, so callers that omit it
		/// hit the volatile proxy.
		/// </summary>
		public async Task<T> GetCachedAsync<T>(IHttpRequestDescriptor prd, CancellationToken ct, bool forceRefresh, bool isVolatile = true)
		{
			return isVolatile
				? await _volatileCachableApiClientProxy.GetAsync<T>(prd, ct, forceRefresh).ConfigureAwait(false)
				: await _staticCachableApiClientProxy.GetAsync<T>(prd, ct, forceRefresh).ConfigureAwait(false);
		}

		/// <summary>
		/// Untyped variant returning the raw string, and it always uses the volatile proxy.
		/// </summary>
		public Task<string> GetCachedAsync(IHttpRequestDescriptor prd, CancellationToken ct, bool forceRefresh)
		{
			return _volatileCachableApiClientProxy.GetAsync(prd, ct, forceRefresh);
		}

		#region Login

		public Task<BetSettings> GetDefaultBetSettingsAsync(CancellationToken cancellationToken, bool forceRefresh)
		{
			// Default bet settings are read from the static proxy.
			return this.GetCachedAsync<BetSettings>(SportRequestDescriptors.Descriptors[SportRequestIds.DefaultBetSettings], cancellationToken, forceRefresh, false);
		}

		public async Task<BetSettings> GetBetSettingsAsync(CancellationToken cancellationToken, bool isLogIn)
		{
			// A logged-in user gets their own settings through an uncached call on the static
			// proxy's client. Anyone else falls back to the cached defaults without forcing a
			// refresh.
			return isLogIn
				? await this.GetAsync<BetSettings>(SportRequestDescriptors.Descriptors[SportRequestIds.UserBetSettings], cancellationToken, isVolatile: false).ConfigureAwait(false)
				: await GetDefaultBetSettingsAsync(cancellationToken, false).ConfigureAwait(false);
		}

		public Task<BettingPermissionResponse> GetBettingAllowedAsync(CancellationToken cancellationToken)
		{ 
			// Posts with no body and returns the server's permission response as is.
			return _volatileCachableApiClientProxy.CreateApiClient().PostAsync<BettingPermissionResponse>("bets/isBettingAllowed", cancellationToken: cancellationToken);
		}

		#endregion Login

		#region Settings

		public Task<LeftMenu> GetLeftMenuAsync(CancellationToken cancellationToken, bool forceRefresh)
		{
			return this.GetCachedAsync<LeftMenu>(SportRequestDescriptors.Descriptors[SportRequestIds.LeftMenu], cancellationToken, forceRefresh, false);
		}

		public Task<TaxOnWinningResult> GetTaxContextAsync(CancellationToken cancellationToken, bool forceRefresh)
		{
			// Goes through the uncached GetAsync on the volatile proxy, so forceRefresh is not
			// passed anywhere.
			return this.GetAsync<TaxOnWinningResult>(SportRequestDescriptors.Descriptors[SportRequestIds.TaxSettings], cancellationToken);
		}

		#endregion Settings

		#region CashOut

		public Task<int> GetCashOutCountAsync(CancellationToken cancellationToken, bool forceRefresh)
		{
			// Uncached read on the volatile proxy; forceRefresh is not used.
			return this.GetAsync<int>(SportRequestDescriptors.Descriptors[SportRequestIds.CashoutCount], cancellationToken);
		}

		public async Task<CashOutUpdateVm> RefreshStakesToCashoutAsync(List<CashOutState> cashOutStates, CancellationToken cancellationToken, bool forceRefresh)
		{
			// The settings register ScoreboardVmConverter, so scoreboard view models in the post's
			// JSON are handled by that converter rather than default serialization.
			var settings = new SerializationCustomizationSettings()
				.AddJsonConverter(new ScoreboardVmConverter());
			return await _volatileCachableApiClientProxy.CreateApiClient().PostAsync<CashOutUpdateVm>("cashout/refresh", cashOutStates, cancellationToken, settings).ConfigureAwait(false);
		}
		
		public Task<CashOutCheckResult> CheckCashOutAsync(int stakeId, bool isLive, CancellationToken cancellationToken)
		{
			// The stake id and live flag become the descriptor's parameters, and the check is
			// never cached.
			return this.GetAsync<CashOutCheckResult>(new ParameterizedRequestDescriptor(SportRequestDescriptors.Descriptors[SportRequestIds.CashoutCheck], stakeId, isLive), cancellationToken);
		}

		public async Task<CashOutResultVm> PlaceCashOutAsync(PlaceCashOutModel placeCashOutDto, CancellationToken cancellationToken)
		{
			// Live stakes and prelive stakes that went live must pass a check before the cash-out
			// is placed. Other stakes are posted directly.
			if (placeCashOutDto.IsLive || placeCashOutDto.IsPreliveOnLive)
			{

				var cashOutCheckResult = await CheckCashOutAsync(placeCashOutDto.StakeId, placeCashOutDto.IsLive, cancellationToken);

				// The EncryptedDate from the check is copied onto the outgoing model, so the later
				// post carries the value the server returned.
				placeCashOutDto.EncryptedDate = cashOutCheckResult.EncryptedDate;

				// Delay is in seconds and Task.Delay takes milliseconds; a Delay of 3 waits 3000
				// ms. ContinueWith yields a Task wrapping the inner post task, so the first await
				// gets that inner task. If the token is cancelled during the wait, the delay or
				// continuation is cancelled and the post is not started.
				var  placeCashoutTask = await Task.Delay(cashOutCheckResult.Delay*1000, cancellationToken)
					.ContinueWith(t => PlaceCashOutInternalAsync(placeCashOutDto, cancellationToken), cancellationToken);

				// Second await unwraps the inner task to get the actual cash-out result.
				return await placeCashoutTask;
			}
			else
			{
				return await PlaceCashOutInternalAsync(placeCashOutDto, cancellationToken);
			}
		}

		async Task<CashOutResultVm> PlaceCashOutInternalAsync(PlaceCashOutModel placeCashOutDto, CancellationToken cancellationToken)
		{
			// Same converter setup as the cash-out refresh, so both cash-out posts serialize their
			// payloads the same way.
			var settings = new SerializationCustomizationSettings()
				.AddJsonConverter(new ScoreboardVmConverter());
			return await _volatileCachableApiClientProxy.CreateApiClient().PostAsync<CashOutResultVm>("cashout", placeCashOutDto, cancellationToken, settings);
		}

		#endregion CashOut

		public Task<IEnumerable<int>> GetFavoriteCompetitionsAsync(CancellationToken cancellationToken)
		{
			// Uncached read of the user's starred competition ids.
			return this.GetAsync<IEnumerable<int>>(SportRequestDescriptors.Descriptors[SportRequestIds.CompetitionFavorites], cancellationToken);
		}

		public async Task<bool> AddFavoriteCompetitionAsync(int competitionId, CancellationToken cancellationToken)
		{
			try
			{
				// The server answers with a key/value pair; success is judged by the key matching
				// the requested id.
				var competitionInfo = await _volatileCachableApiClientProxy.CreateApiClient().PutAsync<KeyValuePair<int, string>>($"competitions/{competitionId}/star", cancellationToken).ConfigureAwait(false);
				return competitionInfo.Key == competitionId;
			}
			catch(Exception ex)
			{
				// Any failure, including a network error or cancellation, is logged and turned
				// into a false result instead of being thrown.
				_logger.LogError(ex);
			}

			return false;
		}

		public async Task<bool> RemoveFavoriteCompetitionAsync(int competitionId, CancellationToken cancellationToken)
		{
            // No try/catch here, so exceptions from the delete reach the caller. A returned id
            // that differs from the requested one yields false.
            int deletedCompetitionId = await _volatileCachableApiClientProxy.CreateApiClient().DeleteAsync<int>($"competitions/{competitionId}/unstar", cancellationToken).ConfigureAwait(false);
			return deletedCompetitionId == competitionId;
		}

		public Task<List<SportVm>> GetSportsAsync(CancellationToken cancellationToken, bool forceRefresh)
		{
			// Sports come from the volatile cache, while translations below come from the static
			// one.
			return this.GetCachedAsync<List<SportVm>>(SportRequestDescriptors.Descriptors[SportRequestIds.Sports], cancellationToken, forceRefresh, true);
		}

		public Task<TranslationsDictionary> GetTranslationsAsync(CancellationToken cancellationToken, bool forceRefresh)
		{
			return this.GetCachedAsync<TranslationsDictionary>(SportRequestDescriptors.Descriptors[SportRequestIds.Translations], cancellationToken, forceRefresh, false);
		}

		#region Competition

		public Task<CompetitionVm> GetCompetitionAsync(int competitionId, CancellationToken cancellationToken, bool forceRefresh)
		{
            // The competition id is a descriptor parameter, so each competition has its own
            // request on the static proxy.
            return this.GetCachedAsync<CompetitionVm>(new ParameterizedRequestDescriptor(SportRequestDescriptors.Descriptors[SportRequestIds.Competition], competitionId), cancellationToken, forceRefresh, false);
		}

		public Task<CompetitionVm> GetCompetitionOutrightsAsync(int competitionId, CancellationToken cancellationToken, bool forceRefresh)
		{   
			return this.GetCachedAsync<CompetitionVm>(new ParameterizedRequestDescriptor(SportRequestDescriptors.Descriptors[SportRequestIds.CompetitionOutrights], competitionId), cancellationToken, forceRefresh, false);
		}
		#endregion Competition

		#region Lives

		public async Task<IEnumerable<LiveResumeVm>> GetLivesAsync(CancellationToken cancellationToken, bool forceRefresh, LivesFilterProperties filters = null)
		{
			// The descriptor lookup uses the indexer, so a missing Lives entry throws rather than
			// returning null.
			var rd = SportRequestDescriptors.Descriptors[SportRequestIds.Lives];

			// The filters are sent with the request and are also applied again locally after the
			// response arrives.
			var lives = await this.GetCachedAsync<List<LiveResumeVm>>(new ParameterizedRequestDescriptor(rd, filters), cancellationToken, forceRefresh, true).ConfigureAwait(false);

			// The count is stored only when a list came back. It is taken before local filtering,
			// so it reflects every live returned, not the filtered subset.
			if (lives != null)
			{
				_sportDataRepository.StoreLivesCount(lives.Count);
			}

			// The possibly null list and the possibly null filters go straight to
			// FiltersHelpers.ApplyFilters.
			return FiltersHelpers.ApplyFilters(filters, lives);
		}

		public Task<List<LiveResumeVm>> GetHomeLivesAsync(CancellationToken cancellationToken, bool forceRefresh)
		{
			var rd = SportRequestDescriptors.Descriptors[SportRequestIds.HomeLives];
			// Home lives use the volatile proxy, explicitly named.
			return this.GetCachedAsync<List<LiveResumeVm>>(rd, cancellationToken, forceRefresh, isVolatile: true);
		}

		public Task<HomeBoxesMarketsVm> GetHomeBoxesAsync(CancellationToken cancellationToken, bool forceRefresh)
		{
			var rd = SportRequestDescriptors.Descriptors[SportRequestIds.HomeBoxesMarkets];
			// isVolatile is omitted, so the default true selects the volatile proxy.
			return this.GetCachedAsync<HomeBoxesMarketsVm>(rd, cancellationToken, forceRefresh);
		}

		public Task<CarouselVm> GetHomeCarouselAsync(CancellationToken cancellationToken, bool forceRefresh)
		{
			var rd = SportRequestDescriptors.Descriptors[SportRequestIds.HomeCarousel];
			return this.GetCachedAsync<CarouselVm>(rd, cancellationToken, forceRefresh, isVolatile: false);
		}

		public Task<int> GetEndedLiveRedirect(int eventId, int sportId, CancellationToken cancellationToken)
		{
			// Uncached call whose descriptor is parameterized by event id and sport id, returning
			// an int.
			return this.GetAsync<int>(new ParameterizedRequestDescriptor(SportRequestDescriptors.Descriptors[SportRequestIds.LivesGetEndedLiveRedirect], eventId, sportId), cancellationToken);
        }

		public Task<LiteLiveVmComents> GetLiveAsync(int liveId, CancellationToken cancellationToken, bool forceRefresh = false)
		{
			// Unlike the other live endpoints, this one reads from the static proxy.
			return this.GetCachedAsync<LiteLiveVmComents>(new ParameterizedRequestDescriptor(SportRequestDescriptors.Descriptors[SportRequestIds.LiteLiveComents], liveId), cancellationToken, forceRefresh, isVolatile: false);
		}

		public async Task<string> GetFullLiveJsonAsync(int liveId, CancellationToken cancellationToken)
		{
			// Returns the raw JSON string from the volatile proxy's GetNoStoreJsonAsync without
			// deserializing it.
			var json = await _volatileCachableApiClientProxy.GetNoStoreJsonAsync(new ParameterizedRequestDescriptor(SportRequestDescriptors.Descriptors[SportRequestIds.LivesById], liveId), cancellationToken).ConfigureAwait(false);
			return json;
		}

		public async Task<string> GetRefreshLiveJsonAsync(AppLiveVm live, CancellationToken cancellationToken)
		{
			// With no live, or both LiveId and MatchId at zero, null is returned and no request is
			// made.
			if (live == null || (live.LiveId == 0 && live.MatchId == 0)) return null;

			// The refresh request carries the last comment and fun-fact ids, the team hash and the
			// selection states along with the ids.
			var json = await _volatileCachableApiClientProxy.GetNoStoreJsonAsync(
				new ParameterizedRequestDescriptor(SportRequestDescriptors.Descriptors[SportRequestIds.LivesRefresh],
					live.LiveId, live.MatchId, live.SportId,
					live.LastIdComments, live.LastIdFunfact, live.TeamHash, live.SelectionsStates),
				cancellationToken).ConfigureAwait(false);
			
			return json;
		}

		#endregion Lives

		#region Events

		public Task<EventVm> GetEventAsync(int eventId, CancellationToken cancellationToken, bool forceRefresh)
		{
			// Single events use the volatile cache keyed by the event id descriptor.
			return this.GetCachedAsync<EventVm>(new ParameterizedRequestDescriptor(SportRequestDescriptors.Descriptors[SportRequestIds.Event], eventId), cancellationToken, forceRefresh, isVolatile: true);
		}

		public async Task<IEnumerable<EventVm>> GetEventsAsync(CancellationToken cancellationToken, bool forceRefresh, EventsFilterProperties filters = null)
		{
			global::Apps.Core.WebApi.CacheHttpAsync.ICacheHttpRequestDescriptor requestDescriptor;

			// Unlike the other lookups, this one uses TryGetValue, so a missing FilteredEvents
			// descriptor gives null instead of an exception.
			if (!SportRequestDescriptors.Descriptors.TryGetValue(SportRequestIds.FilteredEvents, out requestDescriptor)) return null;

			IHttpRequestDescriptor httpDescriptor;
			// Without filters the descriptor is wrapped with no parameters. Otherwise the filters
			// object becomes its parameter.
			if (filters == null)
			{
				httpDescriptor = new ParameterizedRequestDescriptor(requestDescriptor);
			}
			else
			{
				httpDescriptor = new ParameterizedRequestDescriptor(requestDescriptor, filters);
			}

			var prelives = await this.GetCachedAsync<List<EventVm>>(httpDescriptor, cancellationToken, forceRefresh, isVolatile: true).ConfigureAwait(false);

			// Client-side filtering is applied to the cached list, as in GetLivesAsync, but no
			// count is stored.
			return FiltersHelpers.ApplyFilters(filters, prelives);
		}

		#endregion Events

        public Task<BetResultApi> PlaceBetAsync(BettingSlipVm placeBetRequest, CancellationToken cancellationToken)
		{
			// Bets are posted uncached through a new client from the volatile proxy.
			return _volatileCachableApiClientProxy.CreateApiClient().PostAsync<BetResultApi>("bets", placeBetRequest, cancellationToken);
		}

		public Task<BetResultApi> CheckLiveAsync(BettingSlipVm placeBetRequest, CancellationToken cancellationToken)
		{
			return _volatileCachableApiClientProxy.CreateApiClient().PostAsync<BetResultApi>("bets/live/check", placeBetRequest, cancellationToken);
		}

        public async Task<IEnumerable<UpdatedCartSelection>> RefreshSelectionsAsync(bool isPrelive, List<IAppSelectionBettingSlipVm> selectionsToRefresh, bool isLoadTranslations, CancellationToken cancellationToken)
        {
            // A null list, or one with a null element, is logged and answered with an empty
            // sequence, so callers never receive null from these guards.
            if (selectionsToRefresh == null)
            {
                Logger.LogError("selectionsToRefresh");
                return await Task.FromResult(Enumerable.Empty<UpdatedCartSelection>()).ConfigureAwait(false);
            }

            if (selectionsToRefresh.Any(s => s == null))
            {
                Logger.LogError("selectionsToRefresh Parameter (selectionsToRefresh) must not contain null elements.");
                return await Task.FromResult(Enumerable.Empty<UpdatedCartSelection>()).ConfigureAwait(false);
            }

            // An empty list returns an empty sequence without any request.
            if (!selectionsToRefresh.Any())
            {
                return await Task.FromResult(Enumerable.Empty<UpdatedCartSelection>()).ConfigureAwait(false);
            }

            // Only the selection ids and the translations flag are sent. The anonymous object is
            // turned into a query string that becomes the descriptor's parameter.
            var queryParameters = new { 
                isLoadTranslations = isLoadTranslations, 
                ids = selectionsToRefresh.Select(s => s.Id) 
            };

            // isPrelive picks the prelive or the live selection endpoint; both take the same query
            // string.
            var prd = isPrelive ? 
                new ParameterizedRequestDescriptor(SportRequestDescriptors.Descriptors[SportRequestIds.SelectionPreLive], queryParameters.ToQueryString()) : 
                new ParameterizedRequestDescriptor(SportRequestDescriptors.Descriptors[SportRequestIds.SelectionLive], queryParameters.ToQueryString());

            // Selection refreshes are never cached and always go through the volatile proxy's
            // client.
            var selections = await this.GetAsync<IEnumerable<UpdatedCartSelection>>(prd, cancellationToken).ConfigureAwait(false);

            return selections;
        }

		public async Task<ItStakeVm> GetTicketInfoAsync(int stakeId, string stakeReference, CancellationToken cancellationToken)
		{
			// The ticket is fetched by stake id and stake reference as raw JSON from the volatile
			// proxy.
			var json = await _volatileCachableApiClientProxy.GetNoStoreJsonAsync(
				new ParameterizedRequestDescriptor(SportRequestDescriptors.Descriptors[SportRequestIds.BetsTicket],
					stakeId, stakeReference),
				cancellationToken).ConfigureAwait(false);

			// Deserialized with empty customization settings, so no scoreboard converter is
			// registered here, unlike the cash-out calls.
			var stake = await _jsonHelper.DeserializeObjectAsync<ItStakeVm>(json, new SerializationCustomizationSettings()).ConfigureAwait(false);

			return stake;
		}
	}
}
