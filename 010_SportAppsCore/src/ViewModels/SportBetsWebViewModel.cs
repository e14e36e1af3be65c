/*
 * Hosts the bets web page. At construction it subscribes to SportUserContextChanged and returns to
 * the root on logout; CleanUp unsubscribes before base cleanup. Each page load raises
 * WebViewLoaded, and the first load only, if its URL contains "ended", publishes a refresh for the
 * ended-bets side menu badge. It also maps URLs to tag manager screen names and can jump to cash
 * out from the root.
 */
using Apps.Core.Infrastructure.Navigation;
using Apps.Core.WebApi;

using Cirrious.CrossCore.Core;

using Global.Core.Domains.Auth;
using Global.Core.Domains.Translations;
using Global.Core.Events;
using Global.Core.ViewModels.Webview;

using MvvmCross.Plugins.Messenger;

using Sport.Apps.Core.Messages;
using System;

namespace Sport.Apps.Core.ViewModels
{
    public class SportBetsWebViewModel : SportBaseWebViewModel, IAuthorizedViewModel
    {
        /// <summary>
        /// Kept so CleanUp can unsubscribe; null once cleaned up.
        /// </summary>
        private MvxSubscriptionToken _sportUserContextChangedSubscriptionToken;
        /// <summary>
        /// Set after the first load, so the badge refresh is published at most once per instance.
        /// </summary>
        private bool _isWebViewLoaded;
        public event EventHandler WebViewLoaded;

        public SportBetsWebViewModel(
            ITokenService tokenService, IUserContext usercontext, IAuthService authService, global::Apps.Core.Infrastructure.Configuration.IConfigurationService configurationService, 
            global::Apps.Core.Infrastructure.IAffiliationService affiliationService, ITranslationService translationService) :
            base(tokenService, usercontext, authService, configurationService, affiliationService, translationService)
        {
            if (_sportUserContextChangedSubscriptionToken == null)
                _sportUserContextChangedSubscriptionToken = Messenger.SubscribeOnMainThread<SportUserContextChanged>(Handle);
        }

        public override void OnWebViewLoaded(object obj, EventArgs eventArgs)
        {
            if (WebViewLoaded != null)
                WebViewLoaded(null, null);

            if (!_isWebViewLoaded && TargetUrl.ToLower().Contains("ended"))
            {
                Messenger.Publish(new UpdateSideMenuBadge(this, UpdateSideMenuBadgeTarget.EndedBets, UpdateSideMenuBadgeAction.Refresh));
            }

            _isWebViewLoaded = true;
        }

        private void Handle(SportUserContextChanged evt)
        {
            switch (evt.ActionType)
            {
                // Only logout is acted on; other action types are ignored.
                case Infrastructure.SportUserContextChangedActionType.LoggedOut:
                    GoBackToRoot();
                    break;
            }
        }

        public void TrackScreenInGoogleTagManager(string targetUrl)
        {
            // A null URL becomes empty and pushes no event. "ended" is checked first, so a URL
            // containing both words maps to EndedBets.
            var targetUrlLowerCase = targetUrl?.ToLower() ?? string.Empty;

            var screenName = string.Empty;
            if (targetUrlLowerCase.Contains("ended")) screenName = "EndedBets";
            else if (targetUrlLowerCase.Contains("ongoing")) screenName = "OnGoingBets";

            if (!string.IsNullOrEmpty(screenName)) GoogleTagManagerService.PushScreenNameEventForFireAndForget(screenName);
        }

        public override void CleanUp()
        {
            if (_sportUserContextChangedSubscriptionToken != null)
            {
                Messenger.Unsubscribe<SportUserContextChanged>(_sportUserContextChangedSubscriptionToken);
                _sportUserContextChangedSubscriptionToken.DisposeIfDisposable();
                _sportUserContextChangedSubscriptionToken = null;
            }

            base.CleanUp();
        }

        public void GoToCashOut()
        {
            // The stack is reset to the root first, so cash out opens on top of the root rather
            // than the current screen.
            this.ChangePresentation(new BackToRootPresentationHint(this));
            this.ShowViewModel<SportCashoutViewModel>();
        }
    }
}
