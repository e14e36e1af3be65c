/*
 * Lists all sports, each shown as a sticky group header above its competitions. Loading fetches
 * the sports through the API proxy, maps them with SportBuilder, and replaces FlatStickyGroups and
 * Sports with new collections. When a reload changes which sports exist or any sport's competition
 * count, it publishes an accordion data-modification message. Tapping a competition navigates
 * through CompetitionNavigationHelper while that competition shows its own loading flag.
 * Pull-to-refresh reloads with forceRefresh and no loading bar.
 */
using MvvmCross.Plugins.Messenger;
using System.Collections.ObjectModel;
using Sport.Apps.Core.Builders;
using System.Threading.Tasks;
using Sport.Apps.Core.Vm;
using System;
using System.Collections.Generic;
using System.Linq;
using Sport.Apps.Core.WebApi;
using Apps.Core.Infrastructure.Commands;
using System.Windows.Input;
using Apps.Core.Infrastructure;
using Apps.Core.Infrastructure.Mvvm;
using Apps.Core.MvvmCross.Binding.View;
using Cirrious.MvvmCross.ViewModels;
using Global.Core.Helpers;
using Sport.Apps.Core.Helpers;
using Sport.WebApi.Model;
using Sport.Business.Enumerations;

namespace Sport.Apps.Core.ViewModels
{
    public class SportSportsViewModel : SportBaseViewModel
    {
        #region Attributes

        private readonly Sport.Apps.Core.WebApi.ISportApiClientProxy _sportApiClientProxy;
        /// <summary>
        /// Used only to publish the accordion data-modification message.
        /// </summary>
        private readonly IMessenger _messenger;
        private AsyncCommand<AppCompetitionVm> _onCompetitionClickCommand;
        private AsyncCommand _pullToRefreshCommand;
        private bool _isRefreshing;
        private ObservableCollection<AppStickyGroup<AppSportVm, AppCompetitionVm>> _flatStickyGroups = new ObservableCollection<AppStickyGroup<AppSportVm, AppCompetitionVm>>();
        private ObservableCollection<AppSportVm> _sports = new ObservableCollection<AppSportVm>();

        #endregion

        #region Constructor

        public SportSportsViewModel(ISportApiClientProxy sportApiClientProxy, IMessenger messenger)
        {
            _messenger = messenger;
            _sportApiClientProxy = sportApiClientProxy;
            // The command is wired to NavigateTo once, here in the constructor.
            _onCompetitionClickCommand = new AsyncCommand<AppCompetitionVm>(NavigateTo);
            FlatStickyGroups = new ObservableCollection<AppStickyGroup<AppSportVm, AppCompetitionVm>>();
        }

        #endregion

        #region BaseOverride Without Refresh

        public override void Start()
        {
            this.SetIsPreVisible(true);
            base.Start();
        }

        public override async Task Loading(bool forceRefresh = false, bool showsLoadingBar = true, bool isRefresh = false)
        {
            // A second call while a load is running returns immediately without fetching.
            if (IsLoadingData)
                return;
            try
            {
                IsLoadingData = true;
                var flatStickyGroupsTmp = new ObservableCollection<AppStickyGroup<AppSportVm, AppCompetitionVm>>();

                // The loading bar is always hidden for this fetch, whatever showsLoadingBar says.
                var sportVms = await ExecuteAsync(ct => _sportApiClientProxy.GetSportsAsync(ct, forceRefresh), showsLoadingBar:false);

                // A null result leaves both the existing groups and Sports unchanged.
                if (sportVms != null)
                {
                    var appSportsVms = Builders.SportBuilder.MapApiSports(sportVms).ToList();
                    foreach (var appSportsVm in appSportsVms)
                    {
                        // Each sport is the header of its group, and that sport's competitions are
                        // the group's items.
                        var group = new AppStickyGroup<AppSportVm, AppCompetitionVm>(appSportsVm, appSportsVm.Competitions);
                        flatStickyGroupsTmp.Add(group);
                    }

                    // Assigning a new collection raises a single FlatStickyGroups change instead
                    // of one collection change per group.
                    FlatStickyGroups = new ObservableCollection<AppStickyGroup<AppSportVm, AppCompetitionVm>>(flatStickyGroupsTmp);

                    //If our Sports comes from a Refresh and we have that all sports was beginning loaded, if on the new sports list we have new competition for each sport or competition is removed
                    //Then we need to invalidate our whole sport list to force rebuild of native list with afterview
                    if (Sports != null && Sports.Any())
                    {
                        // Compares against Sports before it is replaced at the next step; on the
                        // first load Sports is empty, so no message is sent.
                        bool isDataModification = IsSportsModifications(Sports, appSportsVms);
                        if (isDataModification)
                            _messenger.Publish(new MvxAccordionViewDataModificationMessage(this));
                    }

                    Sports = new ObservableCollection<AppSportVm>(appSportsVms);
                }
            }
            finally
            {
                IsLoadingData = false;
            }
        }

        /// <summary>
        /// Matches sports by Id in both directions and reports a change when a sport is missing on
        /// either side or the competition counts differ. Old {1: 3 competitions} against new {1: 3,
        /// 2: 1} is modified, because sport 2 has no old match. A competition swapped for another
        /// with the same count is not detected. Both loops always run to the end; the result is the
        /// same either way.
        /// </summary>
        private static bool IsSportsModifications(IList<AppSportVm> oldSports, IList<AppSportVm> newSports)
        {
            bool isModified = false;
            foreach (var oldSport in oldSports)
            {
                var sport = newSports.FirstOrDefault(x => x.Id == oldSport.Id);
                if (sport == null || sport.Competitions.Count != oldSport.Competitions.Count)
                    isModified = true;
            }
            foreach (var newSport in newSports)
            {
                var sport = oldSports.FirstOrDefault(x => x.Id == newSport.Id);
                if (sport == null || newSport.Competitions.Count != sport.Competitions.Count)
                    isModified = true;
            }
            return isModified;
        }


        protected override bool IsLoadingSuccess()
        {
            return Sports != null;
        }

        public override IAppSelectionBettingSlipVm GetSelectionBettingSlipVm(int selectionId)
        {
            // This page offers no selections, so there is never a betting-slip entry to map.
            return null;
        }

        #endregion

        #region Publics

        public ObservableCollection<AppSportVm> Sports
        {
            get { return _sports; }
            set
            {
                _sports = value;
                RaisePropertyChanged(() => Sports);
            }
        }

        public AsyncCommand<AppCompetitionVm> OnCompetitionClickCommand
        {
            get { return _onCompetitionClickCommand; }
            set { SetProperty(ref _onCompetitionClickCommand, value); }
        }

        /// <summary>
        /// The competition's IsLoading flag drives its own indicator, and finally resets it even if
        /// the navigation throws.
        /// </summary>
        public async Task NavigateTo(AppCompetitionVm competition)
        {
            competition.IsLoading = true;
            try
            {
                await CompetitionNavigationHelper.NavigateToCompetition(this, _sportApiClientProxy, competition.Id);
            }
            finally
            {
                competition.IsLoading = false;
            }
        }

        public ObservableCollection<AppStickyGroup<AppSportVm, AppCompetitionVm>> FlatStickyGroups
        {
            get { return _flatStickyGroups; }
            set
            {
                _flatStickyGroups = value;
                RaisePropertyChanged(() => FlatStickyGroups);
            }
        }

        public override void SetIsVisible(bool isVisible)
        {
            base.SetIsVisible(isVisible);
            if (isVisible)
            {
                // Each time the page becomes visible, the screen name is pushed without waiting
                // for it.
                GoogleTagManagerService.PushScreenNameEventForFireAndForget("SportPage");
            }
        }
        #endregion
        #region Pull To Refresh
        public ICommand PullToRefreshCommand
        {
            get
            {
                // Created on first read and reused on every later read.
                _pullToRefreshCommand = _pullToRefreshCommand ?? new AsyncCommand(DoPullToRefreshCommandAsync);
                return _pullToRefreshCommand;
            }
        }

        private async Task DoPullToRefreshCommandAsync()
        {
            // IsRefreshing brackets the forced reload, so the pull-to-refresh indicator stays on
            // only while Loading runs.
            IsRefreshing = true;
            await Loading(true, showsLoadingBar:false);
            IsRefreshing = false;
        }

        public bool IsRefreshing
        {
            get { return _isRefreshing; }
            set
            {
                _isRefreshing = value;
                RaisePropertyChanged(() => IsRefreshing);
            }
        }

        #endregion
    }
}
