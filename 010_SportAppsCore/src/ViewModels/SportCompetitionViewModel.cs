/*
 * Shows one betting competition: it loads the competition from the API, turns its pre-live events,
 * an optional outright link and its live events into the flat sticky groups the base class
 * displays, and lets a signed-in user mark the competition as a favorite. Loading awaits the
 * pre-live fetch first because that call sets CompetitionVm, and the live, betting-slip and
 * navigation code all read it afterwards. Its messenger subscriptions follow visibility: they are
 * made in SetIsVisible(true) and dropped when the page is hidden or killed. LoadNavigationIds
 * finds the sibling competitions of the same sport for left and right paging.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using Apps.Core.Infrastructure;
using Apps.Core.Infrastructure.Commands;
using Apps.Core.Infrastructure.Mvvm;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Core;
using MvvmCross.Plugins.Messenger;
using Cirrious.MvvmCross.ViewModels;
using Sport.Apps.Core.Builders;
using Sport.Apps.Core.Infrastructure;
using Sport.Apps.Core.Messages;
using Sport.Apps.Core.Services;
using Sport.Apps.Core.Vm;
using Sport.Apps.Core.Vm.Flat;
using Sport.Apps.Core.Vm.Live;
using Sport.Apps.Core.WebApi;
using Sport.Business.Enumerations.Translations;
using Sport.WebApi.Model;
using Sport.WebApi.Model.Shared;

namespace Sport.Apps.Core.ViewModels
{
    public class SportCompetitionViewModel : SportBaseWithFlatStickyGroupsViewModel, IToggleFavoriteViewModel, IAutomationTestTagging
    {
        /// <summary>
        /// Both tokens are null while unsubscribed, and SubscribeToMessages checks that to avoid
        /// subscribing twice.
        /// </summary>
        private MvxSubscriptionToken _sportUserContextChangedSubscriptionToken;
        private MvxSubscriptionToken _betNowToken;

        private readonly ILiveEventBuilder _liveEventBuilder;
        protected readonly IEventMarketBuilder EventMarketBuilder;

        protected readonly ISportApiClientProxy SportApiClientProxy;
        protected readonly ISelectionBettingSlipBuilder SelectionBettingSlipBuilder;

        private int _competitionId;

        public bool ShowOutrightsOnly;

        public SportCompetitionViewModel(ISportUserContext sportUserContext,
            IEventMarketBuilder eventMarketBuilder,
            ISportApiClientProxy sportApiClientProxy, 
            ILiveEventBuilder liveEventBuilder,
            ISelectionBettingSlipBuilder selectionBettingSlipBuilder) : base(sportUserContext)
        {
            EventMarketBuilder = eventMarketBuilder;
            SportApiClientProxy = sportApiClientProxy;
            _liveEventBuilder = liveEventBuilder;
            SelectionBettingSlipBuilder = selectionBettingSlipBuilder;
        }

        /// <summary>
        /// Drops any live subscriptions before the base teardown so the messenger no longer calls
        /// into this instance.
        /// </summary>
        public override void KillMe()
        {
            if (Messenger != null)
            {
                if (_sportUserContextChangedSubscriptionToken != null)
                    Messenger.Unsubscribe<SportUserContextChanged>(_sportUserContextChangedSubscriptionToken);

                if (_betNowToken != null)
                    Messenger.Unsubscribe<BetNowClickMessage>(_betNowToken);
            }

            base.KillMe();
        }

        #region Data

        /// <summary>
        /// The setter raises the two favorite-related properties because both are computed from
        /// this id.
        /// </summary>
        public int CompetitionId
        {
            get { return _competitionId; }
            protected set { _competitionId = value; RaisePropertyChanged(() => IsFavorite); RaisePropertyChanged(() => IsFavIconVisible); }
        }

        public bool IsFavIconVisible
        {
            // The icon shows only for an authenticated user and a positive id; an id of 0 (nothing
            // loaded yet) hides it.
            get { return (SportUserContext.Authenticated && CompetitionId > 0); }
        }

        public bool IsFavorite
        {
            get { return SportUserContext.Authenticated && SportUserContext.IsFavoriteCompetition(CompetitionId); }
        }

        private ICommand _onFavIconClickCommand;
        public ICommand OnFavIconClickCommand
        {
            // The command is built on first access and then reused.
            get { return _onFavIconClickCommand = _onFavIconClickCommand ?? new AsyncCommand(OnFavIconClick); }
        }

        /// <summary>
        /// IsFavorite is raised only when the toggle reports success; any exception goes to
        /// ErrorHandler instead of escaping the command.
        /// </summary>
        public async Task OnFavIconClick()
        {
            try
            {
                var isToggled = await ToggleFavoriteAsync(CompetitionId, CompetitionName);
                if (isToggled)
                {
                    RaisePropertyChanged(() => IsFavorite);
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.Handle(ex);
            }
        }

        public bool IsMultipleBoostIconVisible
        {
            get { return CompetitionVm != null && CompetitionVm.IsEligibleForMbb; }
        }

        public bool IsCashOutIconVisible
        {
            get { return CompetitionVm != null && CompetitionVm.IsAvailableForCashOut; }
        }

        /// <summary>
        /// Only favorite, login and logout changes can affect the favorite icon; every other action
        /// type is ignored.
        /// </summary>
        private void Handle(SportUserContextChanged evt)
        {
            switch (evt.ActionType)
            {
                case SportUserContextChangedActionType.FavoritesChanged:
                case SportUserContextChangedActionType.LoggedIn:
                case SportUserContextChangedActionType.LoggedOut:
                    RaisePropertyChanged(() => IsFavIconVisible);
                    RaisePropertyChanged(() => IsFavorite);
                    break;
            }
        }

        private AppEventMarketsVm _appEventMarketsVm;
        public AppEventMarketsVm AppEventMarketsVm
        {
            get
            {
                return _appEventMarketsVm;
            }
            set
            {
                _appEventMarketsVm = value;
                RaisePropertyChanged(() => AppEventMarketsVm);
            }
        }

        private AppLivesVm _appLivesVm;
        public AppLivesVm AppLivesVm
        {
            get
            {
                return _appLivesVm;
            }
            set
            {
                _appLivesVm = value;
                RaisePropertyChanged(() => AppLivesVm);
            }
        }

        /// <summary>
        /// The setter raises every property derived from the competition, so the name, sport icon
        /// and badge bindings refresh when new data arrives.
        /// </summary>
        private CompetitionVm _competitionVm;
        public CompetitionVm CompetitionVm
        {
            get { return _competitionVm; }
            protected set
            {
                _competitionVm = value;
                RaisePropertyChanged(() => CompetitionName);
                RaisePropertyChanged(() => SportImageUrl);
                RaisePropertyChanged(() => IsMultipleBoostIconVisible);
                RaisePropertyChanged(() => IsCashOutIconVisible);
            }
        }

        public string CompetitionName
        {
            get { return CompetitionVm != null ? CompetitionVm.Name : string.Empty; }
        }

        public string SportImageUrl
        {
            // The icon resource name is the sport id appended to a fixed prefix; for sport id 5 it
            // is "res:sport_sport_list_icon5".
            get { return CompetitionVm != null ? string.Format("res:sport_sport_list_icon{0}",CompetitionVm.Sport.Id) : string.Empty; }
        }

        #endregion

        #region Mvvm

        /// <summary>
        /// Ids of zero or below are ignored, leaving CompetitionId as it was.
        /// </summary>
        public void Init(SportNavigationArgs parameters)
        {
            if(parameters.NavigationId > 0)CompetitionId = parameters.NavigationId;
        }

        /// <summary>
        /// Supplies the base class with the competition id as this page's identity.
        /// </summary>
        protected override int Id
        {
            get { return CompetitionId; }
        }

        #region Loading

        /// <summary>
        /// Builds the live section from the LiveResumes of the CompetitionVm that LoadPreLives set,
        /// and returns false when there is no competition or no live events.
        /// </summary>
        private bool LoadLives()
        {
            try
            {
                // The finally block decrements the counter again, which keeps it balanced on both
                // early returns.
                CounterLoading++;

                if (CompetitionVm == null)
                    return false;
                
                if (CompetitionVm.LiveResumes == null || !CompetitionVm.LiveResumes.Any())
                    return false;

                var liveEvents = _liveEventBuilder.MapApiEventsToAppLiveLiteVmAsync(CompetitionVm.LiveResumes);
                // The previous live list, or an empty list on the first load, goes into the new
                // AppLivesVm alongside the new events.
                var oldLiveEvents = AppLivesVm == null ? new List<AppLiveLiteVm>() : AppLivesVm.LiveEvents ?? new List<AppLiveLiteVm>();

                AppLivesVm = new AppLivesVm
                {
                    LiveEvents = liveEvents,
                    OldLiveEvents = oldLiveEvents
                };

                if (AppLivesVm.FlatStickyGroupLiveEvents != null)
                {
                    // Inserting at index 0 puts the live group above the pre-live and outright
                    // groups that LoadPreLives has already added.
                    TmpFlatStickyGroups.Insert(0, AppLivesVm.FlatStickyGroupLiveEvents);
                }
            }
            finally
            {
                CounterLoading--;
            }

            return true;
        }

        /// <summary>
        /// Returns true if there are pre-live events or an outright, so a competition that has only
        /// outrights still counts as having content.
        /// </summary>
        private async Task<bool> LoadPreLives(bool forceRefresh, bool showsLoadingBar)
        {
            var isAnyPreLive = false;

            // Replaces CompetitionVm before anything else runs, and the setter refreshes the
            // header bindings; a null result stops the pre-live and outright steps.
            CompetitionVm = await ExecuteAsync(ct => SportApiClientProxy.GetCompetitionAsync(CompetitionId, ct, forceRefresh), false, showsLoadingBar);
            if (CompetitionVm == null)
                return false;

            if (CompetitionVm.PreLiveEvents != null && CompetitionVm.PreLiveEvents.Any())
            {
                isAnyPreLive = true;
                var eventMarketVms = EventMarketBuilder.MapApiEventsToEventMarketVms(CompetitionVm.PreLiveEvents).ToList();

                AppEventMarketsVm = new AppEventMarketsVm
                {
                    AppEventMarkets = eventMarketVms
                };

                if (AppEventMarketsVm.FlatStickyGroupEvents != null)
                {
                    foreach (var flatStickyGroup in AppEventMarketsVm.FlatStickyGroupEvents)
                    {
                        TmpFlatStickyGroups.Add(flatStickyGroup);
                    }
                }
            }

            // An outright competition gets its own sticky group, added after the pre-live groups,
            // holding one button that opens the outright page.
            if (CompetitionVm.HasOutright)
            {
                var appFlatSeeOutrightButton = new AppFlatSeeOutrightButton(new Command(NavigateToOutright))
                {
                    NavigationId = CompetitionId
                };

                var appFlatLinesSeeOutright = new List<AppFlatLine> {appFlatSeeOutrightButton};

                var outrightNavigationStickyGroup = new AppStickyGroup<AppStickyHeader, AppFlatLine>(new AppStickyHeader { HeaderMobileTranslationKey = SportMobileTranslationKeys.Outright }, appFlatLinesSeeOutright);
                TmpFlatStickyGroups.Add(outrightNavigationStickyGroup);
                return true;
            }
            return isAnyPreLive;
        }

        /// <summary>
        /// IsLoadingData blocks overlapping calls, so a second call made while a load is running
        /// returns at once.
        /// </summary>
        public override async Task Loading(bool forceRefresh = false, bool showsLoadingBar = true, bool isRefresh = false)
        {
            if (IsLoadingData)
                return;

            OnEventDataLoadingStarted(null);

            try
            {
                IsLoadingData = true;

                // Groups are collected in the temporary list and are only published by
                // SynchronizeGroups after both loads finish.
                ClearTmpFlatStickyGroups();

                // A non-zero NavigationId, set by the host page, overrides the id given by Init or
                // restored from the bundle.
                if(NavigationId != 0)
                    CompetitionId = NavigationId;

                // The loading bar is shown only when this is not a refresh; LoadPreLives must
                // finish before LoadLives reads CompetitionVm.
                var isAnyPreLivesTask = LoadPreLives(forceRefresh, !isRefresh);
                var isAnyPreLives = await isAnyPreLivesTask;
                var isAnyLives = LoadLives();

                SynchronizeGroups();
                IsFirstLoadingDataDone = true;

                // A visible page with no live events, no pre-live events and no outright sends the
                // user back to the root.
                if (!isAnyLives && !isAnyPreLives && IsVisible)
                    GoBackToRoot();
            }
            finally
            {
                IsLoadingData = false;
                OnEventDataLoadingDone(null);
            }
            
        }

        protected override bool IsLoadingSuccess()
        {
            // Any live data, pre-live data or an outright counts as a successful load.
            return AppLivesVm != null || AppEventMarketsVm != null || (CompetitionVm != null && CompetitionVm.HasOutright);
        }

        /// <summary>
        /// Lists the other competitions of the same sport by Position and splits them around this
        /// one: with positions A, B, C, D and C current, A and B go to LeftNavigationIds and D goes
        /// to RightNavigationIds.
        /// </summary>
        protected override async Task LoadNavigationIds()
        {
            var competitionId = CompetitionVm.Id;
            var sportId = CompetitionVm.Sport.Id;

            try
            {
                // If the sports list is null or the sport is not found, no ids are added.
                var sportVms = await ExecuteAsync(ct => SportApiClientProxy.GetSportsAsync(ct, false), false, false);

                if (sportVms != null)
                {
                    var sportCompetitionsVm = sportVms.FirstOrDefault(s => s.Id == sportId);

                    if (sportCompetitionsVm != null)
                    {
                        var fillingLeftSide = true;

                        foreach (var competitionVm in sportCompetitionsVm.Competitions.OrderBy(c=>c.Position))
                        {
                            if (competitionVm.Id == competitionId)
                                fillingLeftSide = false;
                            else
                            {
                                if (fillingLeftSide)
                                    LeftNavigationIds.Add(competitionVm.Id);
                                else
                                    RightNavigationIds.Add(competitionVm.Id);
                            }
                        }
                    }
                }
            }
            finally
            {
                // The flag is set in finally, so it becomes true even when the fetch throws;
                // SportDetailViewModel waits for a change to this property to set LoadDone.
                LoadNavigationIdsDone = true;
            }
        }
        #endregion
        /// <summary>
        /// Opens the outrights page inside SportDetailViewModel, which chooses
        /// SportOutrightsViewModel because that name appears in the full type name passed as
        /// ViewModelType.
        /// </summary>
        public void NavigateToOutright()
        {
            var args = new SportNavigationArgs()
            {
                NavigationId = CompetitionId,
                ViewModelType = typeof(SportOutrightsViewModel).FullName
            };

            ShowViewModel<SportDetailViewModel>(args);
        }

        #endregion

        #region ISelectionBettingSlipAddable

        /// <summary>
        /// Searches the live events first and falls back to the pre-live events only when no live
        /// match is found; returns null if neither contains the selection.
        /// </summary>
        public override IAppSelectionBettingSlipVm GetSelectionBettingSlipVm(int selectionId)
        {
            IAppSelectionBettingSlipVm appSelectionBettingSlipVm = null;

            if (CompetitionVm.LiveResumes != null)
            {
                appSelectionBettingSlipVm = SelectionBettingSlipBuilder.MapLiveSelectionApi(selectionId, CompetitionVm.LiveResumes.Select(x => x.LiveEvent));
            }

            if (appSelectionBettingSlipVm == null && CompetitionVm.PreLiveEvents != null)
            {
                appSelectionBettingSlipVm = SelectionBettingSlipBuilder.MapSelectionApi(selectionId, CompetitionVm.PreLiveEvents);
            }

            return appSelectionBettingSlipVm;
        }

        #endregion

        #region Toggle Favorites

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        protected void TraceCompetition(string ctxt)
        {
        }

        public Task<bool> ToggleFavoriteAsync(int competitionId, string competitionLabel)
        {
            return ExecuteAsync(ct => SportUserContext.ToggleFavoriteCompetitionAsync(competitionId, competitionLabel, ct), false, true);
        }

        #endregion

        #region Inherited

        /// <summary>
        /// Subscriptions follow visibility, and hiding the page clears IsFirstLoadingDataDone so
        /// the first-load state is entered again the next time it becomes visible.
        /// </summary>
        public override void SetIsVisible(bool isVisible)
        {
            if (isVisible)
            {
                GoogleTagManagerService.PushScreenNameEventForFireAndForget("EventPage");
                SubscribeToMessages();
            }
            else
            {
                UnsubscribeToMessages();
                IsFirstLoadingDataDone = false;
            }
            base.SetIsVisible(isVisible);
        }

        protected override void SaveStateToBundle(IMvxBundle bundle)
        {
            base.SaveStateToBundle(bundle);
            
            // The id is stored as text under the key "CompetitionId"; ReloadFromBundle reads it
            // back with the same key.
            bundle.Data["CompetitionId"] = CompetitionId.ToString();
        }

        protected override void ReloadFromBundle(IMvxBundle state)
        {
            base.ReloadFromBundle(state);

            // int.Parse throws on text that is not a number, and going through the setter
            // refreshes the favorite bindings.
            CompetitionId = int.Parse(state.Data["CompetitionId"]);
        }

        #region Messages

        private void SubscribeToMessages()
        {
            if (_betNowToken == null)
                _betNowToken = Messenger.AsyncSubscribeOnMainThread<BetNowClickMessage>(OnBetNowClicked);
            
            if (_sportUserContextChangedSubscriptionToken == null)
                _sportUserContextChangedSubscriptionToken = Messenger.SubscribeOnMainThread<SportUserContextChanged>(Handle);        
        }

        private void UnsubscribeToMessages()
        {
            if (_sportUserContextChangedSubscriptionToken != null)
            {
                Messenger.Unsubscribe<SportUserContextChanged>(_sportUserContextChangedSubscriptionToken);
                _sportUserContextChangedSubscriptionToken.DisposeIfDisposable();
                _sportUserContextChangedSubscriptionToken = null;
            }

            if (_betNowToken != null)
            {
                Messenger.Unsubscribe<BetNowClickMessage>(_betNowToken);
                _betNowToken.DisposeIfDisposable();
                _betNowToken = null;
            }
        }

        /// <summary>
        /// BetNow clicks are acted on only while this page is visible, routing to the live or the
        /// pre-live page by the message's IsLive flag.
        /// </summary>
        private async Task OnBetNowClicked(BetNowClickMessage message)
        {
            if (IsVisible)
            {
                if (message.IsLive)
                {
                    await NavigateToLive(message.NavigationId);
                }
                else
                {
                    await NavigateToPreLive(message.NavigationId);
                }
            }
        }

        #endregion

        #endregion

        /// <summary>
        /// The tag is fixed by the id, for example "CompetitionPage.42"; assigned values are
        /// discarded.
        /// </summary>
        public string AutomationTestTag { get { return "CompetitionPage." + CompetitionId; } set { } }
    }
}
