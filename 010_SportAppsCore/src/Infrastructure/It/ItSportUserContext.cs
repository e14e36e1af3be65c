/*
 * Extends the sport user context with a periodic betting-permission check. The constructor
 * resolves the scheduled task from the Mvx container and subscribes to its responses.
 * InitializeAsync starts the task only after base initialization. A response that differs from the
 * stored permission replaces it and raises BetSettingsUpdated, whose handler shows a warning
 * snackbar once per not-allowed period and publishes a context-changed message and a refresh
 * request. Betting counts as allowed until a permission is received, and cashout is always
 * reported as off.
 */
using System;
using System.Threading.Tasks;
using Apps.Core.Infrastructure;
using Apps.Core.Infrastructure.Data;
using Apps.Core.Infrastructure.Settings;
using Cirrious.CrossCore;
using Global.Core.Domains.Auth;
using Global.Core.Events;
using Sport.Apps.Core.Helpers;
using Sport.Apps.Core.Messages;
using Sport.Apps.Core.ScheduledTasks;
using Sport.Apps.Core.WebApi;
using Sport.Apps.Core.WebApi.BatchRequests;

namespace Sport.Apps.Core.Infrastructure.It
{
    public class ItSportUserContext : SportUserContext, IItSportUserContext
    {
        private readonly ISnackbarService _snackbarService;
        private readonly ICheckBettingAllowedScheduledTask _checkBettingAllowedScheduledTask;
        private const int PopupTimeoutInMilliSeconds = 20000; // 20 seconds

        public bool BettingNotAllowedPopupShown { get; set; }

        public bool BettingNotAllowedSandwichShown { get; set; }

        public ItSportUserContext(ISportApiClientProxy sportApiClientProxy,
            ISportBatchRequestApiClient sportBatchRequestApiClient,
            INetworkConnectionService networkConnectionService,
            ISnackbarService snackbarService,
            IDefaultBetSettings defaultBetSettingsService,
            IUserContext userContext,
            IMessenger messenger,
            IErrorHandler errorHandler,
            IAppSettings appSettings)
            : base(sportApiClientProxy, sportBatchRequestApiClient, networkConnectionService, defaultBetSettingsService, userContext, messenger, errorHandler, appSettings)
        {
            _snackbarService = snackbarService;
            // The task is resolved and subscribed to here but not started until InitializeAsync,
            // so the handler is attached before any response can arrive.
            _checkBettingAllowedScheduledTask = CreateCheckBettingAllowedScheduledTask();
            _checkBettingAllowedScheduledTask.AllowBettingResponse += OnAllowBettingReponse;
            BettingNotAllowedPopupShown = false;
            BettingNotAllowedSandwichShown = false;
            // Every settings change, including those raised by OnAllowBettingReponse, is routed
            // through OnBetSettingsUpdate.
            BetSettingsUpdated += OnBetSettingsUpdate;
        }

        private static ICheckBettingAllowedScheduledTask CreateCheckBettingAllowedScheduledTask()
        {
            return Mvx.Resolve<ICheckBettingAllowedScheduledTask>();
        }

        private void OnBetSettingsUpdate(object sender, EventArgs e)
        {
            if (!IsBettingAllowed)
            {
                // The flag limits the warning to the switch into not-allowed: three updates in a
                // row with betting blocked show one snackbar. An allowed update clears the flag,
                // so a later block shows it again.
                if (!BettingNotAllowedSandwichShown)
                {
                    BettingNotAllowedSandwichShown = true;
                    var text = BettingPermission != null ? BettingPermission.ErrorText : "## Betting not allowed";
                    
                    // The permission text is converted to HTML before display; the OK action does
                    // nothing beyond closing.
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

            // Both messages go out on every update, whether or not the allowed state changed.
            Messenger.Publish(new SportUserContextChanged(this, SportUserContextChangedActionType.BettingAllowedChanged));
            Messenger.Publish(new RefreshRequest(this));
        }
        private void OnAllowBettingReponse(object sender, AllowBettingUpdatedEventArgs arg)
        {
            // The stored permission is replaced when none is stored yet, or when the allowed flag
            // or error code differs. An identical response changes nothing and raises no event.
            if (CurrentBetSettings.BettingPermission == null ||
                CurrentBetSettings.BettingPermission.IsBettingAllowed != arg.BettingPermission.IsBettingAllowed ||
                !(CurrentBetSettings.BettingPermission.BetErrorCode == arg.BettingPermission.BetErrorCode))
            {
                CurrentBetSettings.BettingPermission = arg.BettingPermission;
                TriggerBetSettingsUpdated();
            }
        }

        public async override Task InitializeAsync()
        {
            // Base initialization is awaited first, so periodic checks only begin after the base
            // context is set up.
            await base.InitializeAsync();
            _checkBettingAllowedScheduledTask.Init();
            _checkBettingAllowedScheduledTask.StartTask();
        }

        public override bool IsBettingAllowed
        {
            get
            {
                // A missing permission counts as allowed; only a received permission with
                // IsBettingAllowed false blocks betting.
                return CurrentBetSettings.BettingPermission == null ||
                       CurrentBetSettings.BettingPermission.IsBettingAllowed;
            }
        }

        public override Sport.WebApi.Model.BettingPermission BettingPermission
        {
            get
            {
                return CurrentBetSettings.BettingPermission;
            }
        }

        public override bool IsCashoutEnabled
        {
            get
            {
                // Cashout is unavailable here regardless of bet settings, and no cashout offer is
                // reported.
                return false;
            }
        }

        public override bool HasCashoutOffer
        {
            get
            {
                return false;
            }
        }
    }
}
