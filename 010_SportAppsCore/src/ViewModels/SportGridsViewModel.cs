/*
 * Shows a grids screen whose content is held entirely by a child web view model, so loading, the
 * success check and the betting-slip lookup return fixed results. The constructor builds that
 * child through the IoC container and points it at a fixed relative URL. Visibility changes go to
 * the base first, then to VisibilityChanged subscribers, and showing the screen also pushes a
 * screen-name event. KillMe clears the loaded flag before the base teardown.
 */
using System;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Cirrious.CrossCore;
using Sport.Apps.Core.Vm;
using Sport.Apps.Core.Infrastructure;

namespace Sport.Apps.Core.ViewModels
{
    public class SportGridsViewModel : SportBaseViewModelWithTimer
    {
        #region Child ViewModels

        /// <summary>
        /// Set in the constructor to a SportGridsWebViewModel instance, though it is declared with
        /// the base web view type.
        /// </summary>
        public SportBaseWebViewModel SportGridsWebViewModel;

        #endregion

        #region Fields
        public EventHandler VisibilityChanged;
        /// <summary>
        /// Starts true, so the grid web view counts as loaded until KillMe sets it to false.
        /// </summary>
        private bool _gridsWebViewLoaded = true;
        #endregion

        #region Properties
        
        public bool GridsWebviewLoaded
        {
            get
            {
                return _gridsWebViewLoaded;
            }
            set
            {
                _gridsWebViewLoaded = value;
                RaisePropertyChanged(() => GridsWebviewLoaded);
            }
        }
        public string RelativeGridUrl { get { return "grids-view"; } }
        #endregion
        #region Constructor

        public SportGridsViewModel(ISportUserContext sportUserContext)
            : base(sportUserContext)
        {
            IsBettingSlipVisible = false;

            // Resolved through the MvvmCross container, which supplies the six services its
            // constructor needs.
            SportGridsWebViewModel = Mvx.IocConstruct<SportGridsWebViewModel>();

            var relativeUrl = RelativeGridUrl;
            SportGridsWebViewModel.SetTargetUrl(relativeUrl, true);
        }
        #endregion

        #region Methods

        /// <summary>
        /// Completes at once without fetching anything, and IsLoadingSuccess always reports
        /// success.
        /// </summary>
        public override Task Loading(bool forceRefresh = false, bool showsLoadingBar = true, bool isRefresh = false)
        {
            return Task.FromResult(0);
        }

        protected override bool IsLoadingSuccess()
        {
            return true;
        }

        /// <summary>
        /// Returns null for every selectionId, so callers must handle a missing slip view model.
        /// </summary>
        public override IAppSelectionBettingSlipVm GetSelectionBettingSlipVm(int selectionId)
        {
            return null;
        }
        public override void SetIsVisible(bool isVisible)
        {
            base.SetIsVisible(isVisible);
            // Subscribers get the same flag that went to the base, and the null check in
            // OnVisibilityChanged makes having no subscribers harmless.
            OnVisibilityChanged(new SportGridVisibilityEventArgs() { IsVisible = isVisible });
            if (isVisible)
                GoogleTagManagerService.PushScreenNameEventForFireAndForget("Colossus");
        }
        public void OnVisibilityChanged(SportGridVisibilityEventArgs args)
        {
            if (VisibilityChanged != null)
                VisibilityChanged(this, args);
        }

        public override void KillMe()
        { 
            // Raises PropertyChanged for GridsWebviewLoaded before the base teardown runs.
            GridsWebviewLoaded = false;
            base.KillMe();
        }

        #endregion

    }
}
