/*
 * A sport user context variant that takes betting permission from the account's restricted-access
 * flag in the Pt user context, not from bet-settings data. On each bet-settings update it shows
 * one warning snackbar when betting is disallowed. It clears that marker once betting is allowed
 * again, and it publishes a context-changed message and a refresh request. It also exposes the
 * account's suspicious flag.
 */
using System;
using Apps.Core.Infrastructure.Data;
using Apps.Core.Infrastructure;
using Apps.Core.Infrastructure.Settings;
using Global.Core.Domains.Auth.Pt;
using Global.Core.Events;
using Sport.Apps.Core.Helpers;
using Sport.Apps.Core.Messages;
using Sport.Apps.Core.WebApi;
using Sport.Apps.Core.WebApi.BatchRequests;

namespace Sport.Apps.Core.Infrastructure.Pt
{
    public class PtSportUserContext : SportUserContext, IPtSportUserContext
    {
        private readonly ISnackbarService _snackbarService;
        private const int PopupTimeoutInMilliSeconds = 20000; // 20 seconds

        public bool BettingNotAllowedPopupShown { get; set; }

        public bool BettingNotAllowedSandwichShown { get; set; }

        public PtSportUserContext(ISportApiClientProxy sportApiClientProxy,
            ISportBatchRequestApiClient sportBatchRequestApiClient,
            INetworkConnectionService networkConnectionService,
            ISnackbarService snackbarService,
            IDefaultBetSettings defaultBetSettingsService,
            IPtUserContext userContext,
            IMessenger messenger,
            IErrorHandler errorHandler,
            IAppSettings appSettings)
            : base(sportApiClientProxy, sportBatchRequestApiClient, networkConnectionService, defaultBetSettingsService, userContext, messenger, errorHandler, appSettings)
        {
            _snackbarService = snackbarService;
            BettingNotAllowedPopupShown = false;
            BettingNotAllowedSandwichShown = false;
            BetSettingsUpdated += OnBetSettingsUpdate;
        }

        private void OnBetSettingsUpdate(object sender, EventArgs e)
        {
            if (!IsBettingAllowed)
            {
                if (!BettingNotAllowedSandwichShown)
                {
                    BettingNotAllowedSandwichShown = true;
                    // This class does not override BettingPermission, so the value comes from the
                    // base class; the fixed text is used whenever it is null.
                    var text = BettingPermission != null ? BettingPermission.ErrorText : "## Betting not allowed";
                    
                    _snackbarService.AddNotification(text.ConvertToHtml(), SnackbarMessageType.Warning, "OK", () => { }, PopupTimeoutInMilliSeconds);
                }
            }
            else
            {
                if (BettingNotAllowedSandwichShown)
                {
                    BettingNotAllowedSandwichShown = false;
                }
            }

            // Published on every update, even when the allowed state is unchanged.
            Messenger.Publish(new SportUserContextChanged(this, SportUserContextChangedActionType.BettingAllowedChanged));
            Messenger.Publish(new RefreshRequest(this));
        }

        public override bool IsBettingAllowed
        {
            get
            {
                // The cast holds only while UserContext is an IPtUserContext; any other
                // implementation throws InvalidCastException.
                var pt = (IPtUserContext) UserContext;
                // Restricted access means betting is blocked; an unrestricted account may bet.
                return !pt.IsRestrictedAccess;
            }
        }

        public bool IsSuspicious
        {
            get
            {
                // Same cast as above; the flag is read straight from the Pt user context on every
                // access.
                var pt = (IPtUserContext)UserContext;
                return pt.IsSuspicious;
            }
        }
    }
}
