/*
 * Declares the sport API calls the app makes: favorite competitions, left menu, sports,
 * translations, competitions, lives, events, betting, bet settings, tax context and cash-out.
 * Every call returns a Task and takes a cancellation token, and most reads also take a
 * forceRefresh flag. Results are either view models, API model types or raw JSON strings. The two
 * GetCachedAsync overloads read by an IHttpRequestDescriptor, the same type the proxy switcher
 * takes.
 */
namespace Sport.Apps.Core.WebApi
{
	using System.Collections.Generic;
	using System.Threading;
	using System.Threading.Tasks;

	using global::Apps.Core.Infrastructure.Translations;
	using global::Apps.Core.WebApi;

	using Sport.Apps.Core.Vm;
	using Sport.Apps.Core.WebApi.Filters;
	using Sport.WebApi.Model;
	using Sport.WebApi.Model.Shared;

	public interface ISportApiClientProxy
	{
		Task<IEnumerable<int>> GetFavoriteCompetitionsAsync(CancellationToken cancellationToken);
		Task<bool> AddFavoriteCompetitionAsync(int competitionId, CancellationToken cancellationToken);
		Task<bool> RemoveFavoriteCompetitionAsync(int competitionId, CancellationToken cancellationToken);
		Task<LeftMenu> GetLeftMenuAsync(CancellationToken cancellationToken, bool forceRefresh);
		Task<List<SportVm>> GetSportsAsync(CancellationToken cancellationToken, bool forceRefresh);
		Task<TranslationsDictionary> GetTranslationsAsync(CancellationToken cancellationToken, bool forceRefresh);
		Task<CompetitionVm> GetCompetitionAsync(int competitionId, CancellationToken cancellationToken, bool forceRefresh);
		Task<CompetitionVm> GetCompetitionOutrightsAsync(int competitionId, CancellationToken cancellationToken, bool forceRefresh);
		Task<LiteLiveVmComents> GetLiveAsync(int liveId, CancellationToken cancellationToken, bool forceRefresh);
		/// <summary>
		/// Returns raw JSON text, unlike GetLiveAsync, which takes the same id but returns a typed
		/// result.
		/// </summary>
		Task<string> GetFullLiveJsonAsync(int liveId, CancellationToken cancellationToken);
		/// <summary>
		/// The filters argument defaults to null, so callers may leave it out; the same holds for
		/// GetEventsAsync.
		/// </summary>
		Task<IEnumerable<LiveResumeVm>> GetLivesAsync(CancellationToken cancellationToken, bool forceRefresh, LivesFilterProperties filters = null );
		Task<List<LiveResumeVm>> GetHomeLivesAsync(CancellationToken cancellationToken, bool forceRefresh);
		Task<HomeBoxesMarketsVm> GetHomeBoxesAsync(CancellationToken cancellationToken, bool forceRefresh);
		Task<CarouselVm> GetHomeCarouselAsync(CancellationToken cancellationToken, bool forceRefresh);
		/// <summary>
		/// Takes a whole AppLiveVm rather than a live id, and returns JSON text.
		/// </summary>
		Task<string> GetRefreshLiveJsonAsync(AppLiveVm live, CancellationToken cancellationToken);
		Task<EventVm> GetEventAsync(int eventId, CancellationToken cancellationToken, bool forceRefresh);
		Task<IEnumerable<EventVm>> GetEventsAsync(CancellationToken cancellationToken, bool forceRefresh, EventsFilterProperties filters = null );
		Task<BetResultApi> PlaceBetAsync(BettingSlipVm placeBetRequest, CancellationToken cancellationToken);
		/// <summary>
		/// Takes both an event id and a sport id and yields an int, with no forceRefresh flag.
		/// </summary>
		Task<int> GetEndedLiveRedirect(int eventId, int sportId, CancellationToken cancellationToken);
		/// <summary>
		/// Has the same BettingSlipVm input and BetResultApi result as PlaceBetAsync.
		/// </summary>
		Task<BetResultApi> CheckLiveAsync(BettingSlipVm placeBetRequest, CancellationToken cancellationToken);
		/// <summary>
		/// Takes the selections as a list plus two flags and yields a sequence of
		/// UpdatedCartSelection.
		/// </summary>
		Task<IEnumerable<UpdatedCartSelection>> RefreshSelectionsAsync(bool isPrelive, List<IAppSelectionBettingSlipVm> selectionsToRefresh, bool isLoadTranslations, CancellationToken cancellationToken);
		/// <summary>
		/// Generic read deserialized as T; isVolatile defaults to true, so callers must pass false
		/// explicitly to clear it.
		/// </summary>
		Task<T> GetCachedAsync<T>(IHttpRequestDescriptor prd, CancellationToken ct, bool forceRefresh, bool isVolatile = true);
		/// <summary>
		/// Same descriptor-based read yielding a string, with no isVolatile parameter.
		/// </summary>
		Task<string> GetCachedAsync(IHttpRequestDescriptor prd, CancellationToken ct, bool forceRefresh);

		Task<BetSettings> GetDefaultBetSettingsAsync(CancellationToken cancellationToken, bool forceRefresh);
		/// <summary>
		/// Takes isLogIn where GetDefaultBetSettingsAsync takes forceRefresh; both yield
		/// BetSettings.
		/// </summary>
		Task<BetSettings> GetBetSettingsAsync(CancellationToken cancellationToken, bool isLogIn);
		Task<BettingPermissionResponse> GetBettingAllowedAsync(CancellationToken cancellationToken);
		/// <summary>
		/// Identifies a ticket by a numeric stake id and a string reference together.
		/// </summary>
		Task<ItStakeVm> GetTicketInfoAsync(int stakeId, string stakeReference, CancellationToken cancellationToken);
		Task<TaxOnWinningResult> GetTaxContextAsync(CancellationToken cancellationToken, bool forceRefresh);
		Task<int> GetCashOutCountAsync(CancellationToken cancellationToken, bool forceRefresh);
		/// <summary>
		/// Takes a list of cash-out states and yields a single CashOutUpdateVm.
		/// </summary>
		Task<CashOutUpdateVm> RefreshStakesToCashoutAsync(List<CashOutState> cashOutStates, CancellationToken cancellationToken, bool forceRefresh);
		/// <summary>
		/// Neither this check nor PlaceCashOutAsync takes a forceRefresh flag.
		/// </summary>
		Task<CashOutCheckResult> CheckCashOutAsync(int stakeId, bool isLive, CancellationToken cancellationToken);
		Task<CashOutResultVm> PlaceCashOutAsync(PlaceCashOutModel placeCashOutDto, CancellationToken cancellationToken);
	}
}
