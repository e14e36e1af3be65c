/*
 * Hosts one detail page chosen by type name: Init stores the navigation arguments, and Start shows
 * the header and then creates the matching view model through the IoC container, sets it up and
 * starts it. Only sport view models that are not web pages receive NavigationId and are asked to
 * load navigation ids. LoadDone turns true when the child raises a property change named
 * LoadNavigationIdsDone.
 */
using System;
using Apps.Core.Infrastructure.Mvvm;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.ViewModels;
using Global.Core.ViewModels;
using Sport.Apps.Core.Services;

namespace Sport.Apps.Core.ViewModels
{
    public class SportDetailViewModel : NavigationViewModel
    {
        private bool _loadDone;

        public ViewModelBase DetailViewModel { get; set; }
        public bool WebviewDirectLoad { get; set; }
        public int NavigationId { get; set; }
        public string ViewModelType { get; set; }
        public string NavigationInfo { get; set; }

        public bool LoadDone
        {
            get { return _loadDone; }
            set { _loadDone = value; RaisePropertyChanged(() => LoadDone); }
        }

        #region Mvvm

        public void Init(SportNavigationArgs parameters)
        {
            NavigationId = parameters.NavigationId;
            ViewModelType = parameters.ViewModelType;
            NavigationInfo = parameters.NavigationInfo;
        }

        public override void Start()
        {
            ShowViewModel<HeaderViewModel>();
            Loading(NavigationId, ViewModelType);
        }

        #endregion

        #region Loading

        /// <summary>
        /// Names are matched with Contains, top to bottom, so a full type name such as the one
        /// SportCompetitionViewModel passes for outrights picks the branch whose short name it
        /// contains. A null viewModelType throws when Contains is called on it, and a name that
        /// matches no branch throws ArgumentException.
        /// </summary>
        private void Loading(int navigationId, string viewModelType)
        {
            WebviewDirectLoad = false;
            
            if (viewModelType.Contains("SportMatchViewModel"))
            {
                var typeToConstructType = typeof(SportMatchViewModel);
                DetailViewModel = (SportBaseViewModel)Mvx.IocConstruct(typeToConstructType);

            }
            else if (viewModelType.Contains("SportLiveViewModel"))
            {
                var typeToConstructType = typeof(SportLiveViewModel);
                var liveViewModel = (SportLiveViewModel)Mvx.IocConstruct(typeToConstructType);
                // The live view model is marked as displayed before it is assigned and started.
                if (liveViewModel != null) liveViewModel.SetIsBeingDisplayed();
                DetailViewModel = liveViewModel;
            }
            else if (viewModelType.Contains("SportCompetitionViewModel"))
            {
                var typeToConstructType = typeof(SportCompetitionViewModel);
                DetailViewModel = (SportBaseViewModel)Mvx.IocConstruct(typeToConstructType);
            }
            else if (viewModelType.Contains("SportOutrightsViewModel"))
            {
                var typeToConstructType = typeof(SportOutrightsViewModel);
                DetailViewModel = (SportBaseViewModel)Mvx.IocConstruct(typeToConstructType);
            }
            else if (viewModelType.Contains("SportBetsWebViewModel"))
            {
                // Web pages skip the navigation id setup below; they receive NavigationInfo as
                // their target URL instead, and the same value is passed when tracking the screen.
                WebviewDirectLoad = true;

                var typeToConstructType = typeof(SportBetsWebViewModel);
                var betsWebViewModel = (SportBetsWebViewModel)Mvx.IocConstruct(typeToConstructType);
                if (betsWebViewModel != null) betsWebViewModel.SetTargetUrl(NavigationInfo, true);
                DetailViewModel = betsWebViewModel;
                if (betsWebViewModel != null) betsWebViewModel.TrackScreenInGoogleTagManager(NavigationInfo);
            }
            else if (viewModelType.Contains("SportCashoutDiscoverViewModel"))
            {
                WebviewDirectLoad = true;

                var typeToConstructType = typeof(Sport.Apps.Core.ViewModels.CashOut.SportCashoutDiscoverViewModel);
                DetailViewModel = (Sport.Apps.Core.ViewModels.CashOut.SportCashoutDiscoverViewModel)Mvx.IocConstruct(typeToConstructType);
            }
            else
            {
                throw new ArgumentException("the viewModelType is unknown :" + viewModelType);
            }

            // Only sport view models that are not web pages get the navigation id and the request
            // to load neighbour ids; any other type is left as constructed.
            if (!WebviewDirectLoad)
            {
                var sportVm = DetailViewModel as SportBaseViewModel;
                if (sportVm != null)
                {
                    sportVm.NavigationId = navigationId;
                    sportVm.LoadNavigationIdsRequired = true;
                }
            }

            if (DetailViewModel != null)
            {
                // The handler is attached before Start so that a property change raised during
                // Start is not missed.
                DetailViewModel.PropertyChanged += LoadingDone;
                DetailViewModel.Start();
            }
        }

        private void LoadingDone(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Every other property change from the child is ignored.
            if (e.PropertyName != "LoadNavigationIdsDone")
                return;

            LoadDone = true;
        }

        public override void CleanUp()
        {
            // Detaches the handler so the child no longer holds a reference back to this host.
            DetailViewModel.PropertyChanged -= LoadingDone;
            base.CleanUp();
        }

        #endregion
    }
}
