/*
 * Holds the sport-specific user state: bet settings, tax context, favorite and top competitions,
 * and stake counters. One batch request fetches the left menu, the user or default bet settings
 * and the tax settings, and ReloadLeftMenuAndBetSettings rebuilds all of that state from the
 * response. It runs from InitializeAsync and on LoggedIn, LoggedOut and LanguageChanged messages.
 * Missing bet settings fall back to the anonymous defaults call and then to configured defaults
 * for the current language. After each reload, messages and the BetSettingsUpdated event inform
 * listeners. Favorite toggles go to the server before the local dictionary changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Apps.Core.Infrastructure;
using Apps.Core.Infrastructure.Data;
using Apps.Core.Infrastructure.Messages;
using Apps.Core.Infrastructure.Settings;
using Apps.Core.WebApi;
using Apps.Core.WebApi.BatchRequests;
using Cirrious.MvvmCross.Binding.ExtensionMethods;
using MvvmCross.Plugins.Messenger;
using Global.Core.Domains.Auth;
using Global.Core.Events;
using Sport.Apps.Core.Messages;
using Sport.Apps.Core.WebApi;
using Sport.Apps.Core.WebApi.BatchRequests;
using Sport.Business.Enumerations;
using Sport.WebApi.Model;

namespace Sport.Apps.Core.Infrastructure
{
    public class SportUserContext : ISportUserContext
    {
        private readonly ISportApiClientProxy _sportApiClientProxy;
        private readonly ISportBatchRequestApiClient _sportBatchRequestApiClient;
        private readonly INetworkConnectionService _networkConnectionService;
        private readonly IDefaultBetSettings _defaultBetSettingsService;
        protected readonly IUserContext UserContext;
        protected readonly IMessenger Messenger;
        protected readonly IErrorHandler ErrorHandler;
        private readonly IAppSettings _appSettings;
        /// <summary>
        /// The tokens are kept in fields so the messenger subscriptions made in the constructor
        /// stay alive as long as this object does.
        /// </summary>
        private readonly MvxSubscriptionToken _loggedInSubscriptionToken;
        private readonly MvxSubscriptionToken _loggedOutSubscriptionToken;
        private readonly MvxSubscriptionToken _languageChangedSubscriptionToken;
        private BetSettings _currentBetSettings;
        private BetSettings _configDefaultBetSettings;
        /// <summary>
        /// Becomes true only through the CurrentBetSettings setter, not when the getter falls back
        /// to the configured defaults.
        /// </summary>
        private bool _isBetSettingsLoaded = false;

        public BetSettings CurrentBetSettings
        {
            // Until settings are assigned, reads fall back to the configured defaults and keep
            // them, so every settings property below returns values before the first reload.
            get 
            {
                if (_currentBetSettings == null) _currentBetSettings = ConfigDefaultBetSettings;
                return _currentBetSettings;
            }
            set
            {
                // A null assignment is ignored, which leaves both the previous settings and the
                // loaded flag unchanged.
                if (value != null)
                {
                    _currentBetSettings = value;
                    _isBetSettingsLoaded = true;
                }
            }
        }
        private BetSettings ConfigDefaultBetSettings
        {
            get
            {
                // The first read uses the app settings language; ReloadConfigDefaultBetSettings
                // later replaces the result with defaults for the user's language when that is
                // known. If the service returns null, nothing is cached and the next read asks
                // again.
                return _configDefaultBetSettings ?? (_configDefaultBetSettings = _defaultBetSettingsService.GetDefaultBetSettings(_appSettings.LanguageCode));
            }
            set
            {
                if (value != null)
                {
                    _configDefaultBetSettings = value;
                }
            }
        }
        public SportTaxContext TaxContext { get; private set; }
        private Dictionary<int, string> _favorites = new Dictionary<int, string>();
        private IEnumerable<TopCompetitionItemVm> _topCompets = new List<TopCompetitionItemVm>();

        public SportUserContext(ISportApiClientProxy sportApiClientProxy, ISportBatchRequestApiClient sportBatchRequestApiClient, INetworkConnectionService networkConnectionService, IDefaultBetSettings defaultBetSettingsService, IUserContext userContext, IMessenger messenger, IErrorHandler errorHandler, IAppSettings appSettings)
        {
            _sportApiClientProxy = sportApiClientProxy;
            _sportBatchRequestApiClient = sportBatchRequestApiClient;
            _networkConnectionService = networkConnectionService;
            _defaultBetSettingsService = defaultBetSettingsService;
            UserContext = userContext;
            Messenger = messenger;
            ErrorHandler = errorHandler;            
            _appSettings = appSettings;
            // Each handler below catches its own exceptions and hands them to ErrorHandler, so a
            // failed reload does not escape into the messenger.
            _loggedInSubscriptionToken = Messenger.AsyncSubscribe<LoggedIn>(Handle);
            _loggedOutSubscriptionToken = Messenger.AsyncSubscribe<LoggedOut>(Handle);
            _languageChangedSubscriptionToken = Messenger.AsyncSubscribe<LanguageChanged>(Handle);
        }

        public virtual async Task InitializeAsync()
        {
            // Defaults are reloaded first so that, if the batch request yields no bet settings,
            // the fallback already matches the user's language. Exceptions from the reload are not
            // caught here and reach the caller.
            ReloadConfigDefaultBetSettings();
            await ReloadLeftMenuAndBetSettings(CancellationToken.None, true);
            // As after the other reloads, the side menu reads the sport items again.
            Messenger.Publish(new RefreshRequest(this));
        }
        private void ReloadConfigDefaultBetSettings()
        {
            // The user's language takes precedence over the app settings language. If the service
            // returns null, the setter ignores it and the earlier defaults stay.
            var languageCode = _appSettings.LanguageCode;
            if (UserContext != null && UserContext.Language != null)
            {
                languageCode = UserContext.Language.LanguageCode;
            }
            ConfigDefaultBetSettings = _defaultBetSettingsService.GetDefaultBetSettings(languageCode);
        }
        #region UserContext specific stuff
        public bool Authenticated
        {
            get { return UserContext.Authenticated; }
        }
        public Global.Core.Domains.Language.LanguageModel Language
        {
            get { return UserContext.Language; }
        }

        public string CurrencySymbol
        {
            get { return UserContext.CurrencySymbol; }
        }

        public string CurrencyCodeThreeLetters
        {
            get { return UserContext.CurrencyCodeThreeLetters; }
        }
        #endregion        
        #region Settings that are fetched from server side

        public decimal MinimumOddsLimit
        {
            get { return CurrentBetSettings.MinimumOddsLimit; }
        }

        public decimal MaximumOddsLimit
        {
            // Fixed at 50000, whatever the fetched settings say.
            get { return 50000; }
        }

        public decimal MinimumOddsLimitLive
        {
            get { return CurrentBetSettings.MinimumOddsLimitLive; }
        }

        public decimal MinimumStakeAmount
        {
            get { return CurrentBetSettings.MinimumStakeAmount; }
        }

        public decimal MaximumPreLiveStakeAmount
        {
            get { return CurrentBetSettings.MaximumPreLiveStakeAmount; }
        }

        public decimal MaximumLiveStakeAmount
        {
            get { return CurrentBetSettings.MaximumLiveStakeAmount; }
        }

        public int MaximumNumberOfStakes
        {
            get { return CurrentBetSettings.MaximumNumberOfStakes; }
        }

        public decimal MaximumPotentialWinningsLimit
        {
            get { return CurrentBetSettings.MaximumPotentialWinningsLimit; }
        }

        public OddsFormat OddsFormat
        {
            get { return CurrentBetSettings.OddsFormat; }
        }

        public OddsSeparator OddsSeparator
        {
            get { return CurrentBetSettings.OddsSeparator; }
        }

        /// <summary>
        /// Subclasses may override these; here betting is always allowed and no permission object
        /// is given.
        /// </summary>
        public virtual bool IsBettingAllowed { get { return true; } }

        public virtual BettingPermission BettingPermission { get { return null; } }

        public bool IsColossusAvailableToggled { get; private set; }
        private bool _isColossusAvailable;
        public virtual bool IsColossusAvailable
        {
            get { return _isColossusAvailable; }
            private set
            {
                // Records whether the latest assignment changed the value, not whether it ever
                // changed. Going from false to true sets the flag to true, and a following reload
                // that sets true again resets it to false.
                IsColossusAvailableToggled = _isColossusAvailable != value;
                _isColossusAvailable = value;
            }
        }
        private bool IsCashoutEnabledToggled { get; set; }
        private bool _isCashoutEnabled;
        public virtual bool IsCashoutEnabled
        {
            get { return _isCashoutEnabled; }
            private set
            {
                IsCashoutEnabledToggled = _isCashoutEnabled != value;
                _isCashoutEnabled = value;
            }
        }
        /// <summary>
        /// True when either tab-related setting changed during the most recent reload; it is read
        /// right after both are reassigned, to choose the message type.
        /// </summary>
        private bool IsDisplayedTabsChanged
        {
            get { return IsColossusAvailableToggled || IsCashoutEnabledToggled; }
        }
        public virtual bool HasCashoutOffer
        {
            get { return CurrentBetSettings.HasCashoutOffer; }
        }

        public int NumberOfBetsEligibleForCashout
        {
            get
            {
                return CurrentBetSettings.NumberOfBetsEligibleForCashout;
            }
        }
        /// <summary>
        /// False until bet settings have been assigned through CurrentBetSettings, even though
        /// earlier reads already return configured defaults.
        /// </summary>
        public bool IsSettingsDataLoaded
        {
            get { return _isBetSettingsLoaded; }
        }

        public MultipleBonusShortInfo MultipleBetBonus
        {
            get { return CurrentBetSettings.AppliedBetBonusInfo; }
        }

        public int PreLiveRefreshTimePeriodInSeconds
        {
            // Each refresh period comes from the current settings and is passed through the
            // network connection service, whose return value is what gets exposed.
            get { return _networkConnectionService.ApplyQualityOfServiceOnAutoRefreshes(CurrentBetSettings.PreLiveRefreshTimePeriodInSeconds); }
        }

        public int LiveRefreshTimePeriodInSeconds
        {
            get { return _networkConnectionService.ApplyQualityOfServiceOnAutoRefreshes(CurrentBetSettings.LiveRefreshTimePeriodInSeconds); }
        }

        public int AutoRefreshTimeInSecondsGeneral
        {
            get { return _networkConnectionService.ApplyQualityOfServiceOnAutoRefreshes(CurrentBetSettings.GeneralRefreshTimePeriodInSeconds); }
        }

        public int AutoRefreshTimeInSecondsPreLiveMatch
        {
            get { return _networkConnectionService.ApplyQualityOfServiceOnAutoRefreshes(CurrentBetSettings.PreLiveMatchRefreshTimePeriodInSeconds); }
        }

        public int AutoRefreshTimeInSecondsCashOut
        {
            get { return _networkConnectionService.ApplyQualityOfServiceOnAutoRefreshes(CurrentBetSettings.CashOutRefreshTimeInSeconds); }
        }

        #endregion

        /// <summary>
        /// Exposed read-only. Reloads swap in a new dictionary, while favorite toggles change the
        /// current one in place.
        /// </summary>
        public IReadOnlyDictionary<int, string> Favorites
        {
            get { return _favorites; }
        }

        public IEnumerable<TopCompetitionItemVm> TopCompetitions
        {
            get { return _topCompets; }
        }

        public int EndedStakesSinceLastVisitCount { get; set; }

        public int OngoingStake { get; set; }

        public bool HasLiveStreaming
        {
            get { return CurrentBetSettings.IsStreamingAvailable; }
        }

        /// <summary>
        /// Rebuilds the menu data, tax context and bet settings from one batch response, then
        /// recalculates the tab flags and notifies listeners. With no response, every menu value is
        /// reset to empty or zero, the tax context becomes none, and bet settings come from the
        /// fallbacks in GetDefaultSettingFromApi.
        /// </summary>
        private async Task ReloadLeftMenuAndBetSettings(CancellationToken cancellationToken, bool forceRefresh, bool isTriggeredByLanguageChange = false)
        {
            #region retreive in batch request the left menu and bet settings
            var authenticated = Authenticated;
            // Authenticated users get their own bet settings part; anonymous users get the default
            // one.
            var betSettingsRequestId = authenticated ? SportRequestIds.UserBetSettings : SportRequestIds.DefaultBetSettings;
            // Each part of the response is read by the position of its id in this array, so the
            // reads below depend on this array's order and content.
            var httpGetRequestIds = new[] { SportRequestIds.LeftMenu, betSettingsRequestId, SportRequestIds.TaxSettings };
            var br = _sportBatchRequestApiClient.CreateSimpleBatchRequest(httpGetRequestIds);
                                    
            LeftMenu leftMenu = null;
            // Because of ConfigureAwait(false), the rest of this method, including the state
            // updates, messages and event, may continue on a thread other than the caller's.
            var response = await _sportBatchRequestApiClient.SendAsync(br, cancellationToken).ConfigureAwait(false);
            if (response != null)
            {
                leftMenu = await response.ReadContentAndDeserializeResponseAsync<LeftMenu>(httpGetRequestIds.GetPosition(SportRequestIds.LeftMenu));
            }
            if (leftMenu != null)
            {
                var favorites = new Dictionary<int, string>();
                if (leftMenu.Favorites != null)
                {
                    foreach (var fav in leftMenu.Favorites)
                    {
                        // Copies into a fresh dictionary; with indexer assignment, a repeated key
                        // keeps its last label instead of throwing.
                        favorites[fav.Key] = fav.Value;
                    }
                }
                _favorites = favorites;
                _topCompets = leftMenu.TopCompetitions ?? new List<TopCompetitionItemVm>();
                EndedStakesSinceLastVisitCount = leftMenu.EndedStakesSinceLastVisitCount;
                OngoingStake = leftMenu.OngoingStake;
            }
            else
            {
                _favorites = new Dictionary<int, string>();
                _topCompets = new List<TopCompetitionItemVm>();
                EndedStakesSinceLastVisitCount = 0;
                OngoingStake = 0;
            }
            // Tax settings are read before bet settings, and the tab flags below are taken only
            // after CurrentBetSettings has been replaced.
            await InitTaxContext(response, httpGetRequestIds);
            await GetDefaultSettingFromApi(cancellationToken, response, httpGetRequestIds, betSettingsRequestId, authenticated);
            #endregion
            // let's adjust the UI
            IsColossusAvailable = CurrentBetSettings.IsColossusAvailable;
            IsCashoutEnabled = CurrentBetSettings.IsCashoutEnabled;
            if (IsDisplayedTabsChanged)
            {
                // Listeners get either DisplayedTabsChanged or None here. The login, logout and
                // language handlers then publish a second message with their own action type.
                Messenger.Publish(new SportUserContextChanged(this, SportUserContextChangedActionType.DisplayedTabsChanged, isTriggeredByLanguageChange));
            }
            else
            {
                Messenger.Publish(new SportUserContextChanged(this, SportUserContextChangedActionType.None, isTriggeredByLanguageChange));
            }
            TriggerBetSettingsUpdated();
        }

        /// <summary>
        /// Bet settings are chosen in three steps: the batch part for the chosen id, then a
        /// separate defaults call for anonymous users only, then the configured defaults. An
        /// authenticated user whose batch part is missing goes straight to the configured defaults.
        /// The result goes through the CurrentBetSettings setter, so it marks settings as loaded
        /// unless the final value is null.
        /// </summary>
        private async Task GetDefaultSettingFromApi(CancellationToken cancellationToken, BatchRequestResponse response, SportRequestIds[] httpGetRequestIds, SportRequestIds betSettingsRequestId, bool authenticated)
        {
            BetSettings userOrDefaultbetSettingsFromApi = null;
            if (response != null)
            {
                // Unlike the tax read, exceptions from this read are not caught and propagate out
                // of the reload.
                userOrDefaultbetSettingsFromApi = await response.ReadContentAndDeserializeResponseAsync<BetSettings>(httpGetRequestIds.GetPosition(betSettingsRequestId));
            }
            if (userOrDefaultbetSettingsFromApi == null)
            {
                // Note that the user bet settings are provided within the batch request if the user is authenticated.
                if (!authenticated)
                    userOrDefaultbetSettingsFromApi = await _sportApiClientProxy.GetDefaultBetSettingsAsync(cancellationToken, false);
            }
            if (userOrDefaultbetSettingsFromApi == null)
            {
                userOrDefaultbetSettingsFromApi = ConfigDefaultBetSettings;
            }
            CurrentBetSettings = userOrDefaultbetSettingsFromApi;
        }

        private async Task InitTaxContext(BatchRequestResponse response, SportRequestIds[] httpGetRequestIds)
        {
            // Reset first, so a missing response, a null tax part or a failed read all leave the
            // no-tax context.
            TaxContext = SportTaxContext.NoTaxContext;
            if (response != null)
            {
                try
                {
                    var tow = await response.ReadContentAndDeserializeResponseAsync<TaxOnWinningResult>(httpGetRequestIds.GetPosition(SportRequestIds.TaxSettings));
                    if (tow != null)
                    {
                        TaxContext = new SportTaxContext(tow);
                    }
                }
                catch
                {
                    TaxContext = SportTaxContext.NoTaxContext;
                }
            }
        }

        /// <summary>
        /// The null check covers the case of no subscribers. The event is protected, so only this
        /// class and its subclasses can attach.
        /// </summary>
        protected void TriggerBetSettingsUpdated()
        {
            if (BetSettingsUpdated != null)
            {
                BetSettingsUpdated(this, new EventArgs());
            }
        }

        protected event EventHandler BetSettingsUpdated;

        /// <summary>
        /// Login reloads with forceRefresh true, while logout and language change pass false. Each
        /// handler then announces its own change and asks for a refresh.
        /// </summary>
        protected virtual async Task Handle(LoggedIn message)
        {
            try
            {
                await ReloadLeftMenuAndBetSettings(CancellationToken.None, true);
                Messenger.Publish(new SportUserContextChanged(this, SportUserContextChangedActionType.LoggedIn));
                Messenger.Publish(new RefreshRequest(this));
            }
            catch (Exception ex)
            {
                ErrorHandler.Handle(ex);
            }
        }

        protected virtual async Task Handle(LoggedOut message)
        {
            try
            {
                await ReloadLeftMenuAndBetSettings(CancellationToken.None, false);
                Messenger.Publish(new SportUserContextChanged(this, SportUserContextChangedActionType.LoggedOut));
                Messenger.Publish(new RefreshRequest(this));
            }
            catch (Exception ex)
            {
                ErrorHandler.Handle(ex);
            }
        }

        private async Task Handle(LanguageChanged message)
        {
            try
            {
                // Defaults are refreshed before the reload so that any fallback uses the new
                // language.
                ReloadConfigDefaultBetSettings();
                await ReloadLeftMenuAndBetSettings(CancellationToken.None, false, isTriggeredByLanguageChange: true);
                Messenger.Publish(new SportUserContextChanged(this, SportUserContextChangedActionType.LanguageChanged));
                Messenger.Publish(new RefreshRequest(this));
            }
            catch (Exception ex)
            {
                ErrorHandler.Handle(ex);
            }
        }

        public bool IsFavoriteCompetition(int competitionId)
        {
            // A linear scan over the keys; it gives the same answer as a key lookup.
            return _favorites.Any(fav => fav.Key == competitionId);
        }

        public async Task<bool> ToggleFavoriteCompetitionAsync(int competitionId, string competitionLabel, CancellationToken cancellationToken)
        {
            try
            {
                // Anonymous users cannot toggle: false is returned without calling the server.
                if (!Authenticated) return false;

                var toggled = false;
                if (IsFavoriteCompetition(competitionId))
                {
                    toggled = await RemoveFavoriteCompetitionAsync(competitionId, cancellationToken);
                }
                else
                {
                    toggled = await AddFavoriteCompetitionAsync(competitionId, competitionLabel, cancellationToken);
                }
                // Messages are published only when the server accepted the change; a rejected or
                // failed call returns false with nothing published.
                if (toggled)
                {
                    Messenger.Publish(new SportUserContextChanged(this, SportUserContextChangedActionType.FavoritesChanged));
                    Messenger.Publish(new RefreshRequest(this));
                }
                return toggled;
            }
            catch (Exception ex)
            {
                ErrorHandler.Handle(ex);
                return false;
            }
        }
        /// <summary>
        /// The local dictionary is updated only after the server reports success, so a rejected or
        /// failed call leaves favorites as they were. Errors are handled here and turned into
        /// false.
        /// </summary>
        private async Task<bool> AddFavoriteCompetitionAsync(int competitionId, string competitionLabel, CancellationToken cancellationToken)
        {
            try
            {
                var added = await _sportApiClientProxy.AddFavoriteCompetitionAsync(competitionId, cancellationToken);
                if (!added) return false;

                _favorites[competitionId] = competitionLabel;
                return true;
            }
            catch (Exception ex)
            {
                ErrorHandler.Handle(ex);
                return false;
            }
        }

        private async Task<bool> RemoveFavoriteCompetitionAsync(int competitionId, CancellationToken cancellationToken)
        {
            try
            {
                var removed = await _sportApiClientProxy.RemoveFavoriteCompetitionAsync(competitionId, cancellationToken);
                if (!removed) return false;

                // Remove does nothing for an id that is not present.
                _favorites.Remove(competitionId);
                return true;
            }
            catch (Exception ex)
            {
                ErrorHandler.Handle(ex);
                return false;
            }
        }

    }
}
