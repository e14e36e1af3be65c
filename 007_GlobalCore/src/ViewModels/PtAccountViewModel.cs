/*
 * Account menu for PT users. The restriction flags are read from PtUserContext and are false for
 * any other context type. Each read of RelativeViews recomputes IsEnabled on every menu entry.
 * Navigate opens only enabled entries and shows the restricted-access message box for the rest;
 * NotAllowedCommand shows the same box.
 */
namespace Global.Core.ViewModels
{
    using Apps.Core.Infrastructure;
    using Apps.Core.Infrastructure.Commands;
    using Apps.Core.Infrastructure.Configuration;
    using Apps.Core.Infrastructure.Ui;
    using Domains.Account.Account;
    using Domains.Account.Documents;
    using Domains.Auth;
    using Domains.Auth.Pt;
    using Domains.Translations;
    using Infrastructure.StateMachine;
    using Command = Apps.Core.Infrastructure.Commands.Command;
    using Infrastructure.Ui;

    public class PtAccountViewModel : AccountViewModel
    {
        private readonly IMessageBoxService _messageBoxService;
        private readonly ITranslationService _translationService;

        public PtAccountViewModel(IAuthService authService
                                , IUserContext userContext
                                , ILoadingBarService loadingBarService
                                , IAccountMenuProvider accountMenuProvider
                                , IMessenger messenger
                                , IConfigurationService configurationService
                                , IMessageBoxService messageBoxService
                                , ITranslationService translationService
                                , IDocumentService documentService
                                , IApplicationStateMachineService applicationState
                                , IApplicationService applicationService)
            : base(authService
            , userContext
            , loadingBarService
            , accountMenuProvider
            , messenger
            , configurationService
            , documentService
            , applicationState
            , messageBoxService
            , translationService
            , applicationService)
        {
            _translationService = translationService;
            _messageBoxService = messageBoxService;

            NotAllowedCommand = new Command(ShowRestrictedMessageBox);
        }

        /// <summary>
        /// Whether this user is restricted and should see less menu items than usual or not
        /// </summary>
        public override bool IsRestricted
        {
            get
            {
                // A user context that is not a PtUserContext yields null here, so the property is
                // false.
                var context = UserContext as PtUserContext;
                return context != null && context.IsRestrictedAccess;
            }
        }

        /// <summary>
        /// Whether this user is suspicious or not
        /// </summary>
        public override bool IsSuspicious
        {
            get
            {
                var context = UserContext as PtUserContext;
                return context != null && context.IsSuspicious;
            }
        }

        public override bool IsStatusRestricted
        {
            get
            {
                var context = UserContext as PtUserContext;
                // True only for a PT context flagged as restricted for marketing reasons.
                return context != null && context.IsRestrictedForMarketingReasons;
            }
        }

        protected void ShowRestrictedMessageBox()
        {
            var title = _translationService.Get("global", "GenericErrorMessageTitle");
            // Suspicious users get the PT_RestrictedAccess text; everyone else gets the
            // self-exclusion text.
            var message = _translationService.Get("global", IsSuspicious ? "PT_RestrictedAccess" : "Please_Remove_Status_Self_Excluded");
            // Not awaited, so this method returns before the box is dismissed.
            _messageBoxService.ShowWithCustomButtonsAsync(title, message, "OK");
        }

        /// <summary>
        /// Rules apply in this order: documents and transactions are always enabled; otherwise a
        /// suspicious user gets everything disabled; otherwise responsible gaming is enabled,
        /// account status is enabled when both IsRestricted and IsStatusRestricted hold, and every
        /// other entry is enabled only when not restricted.
        /// </summary>
        public override RelativeView[] RelativeViews
        {
            get
            {
                // IsEnabled is written onto the entry objects the provider returns, not onto
                // copies.
                var views = _accountMenuProvider.RelativeViews;
                foreach (var view in views)
                {
                    if (view.ViewModelType == typeof(IDocumentsViewModel) || view.ViewModelType == typeof(Transactions.ITransactionsViewModel))
                    {
                        view.IsEnabled = true;
                    }
                    else
                    {
                        if (IsSuspicious)
                        {
                            view.IsEnabled = false;
                        }
                        else
                        {
                            if (view.ViewModelType == typeof(AccountResponsibleGamingViewModel))
                            {
                                view.IsEnabled = true;
                            }
                            else if (view.ViewModelType == typeof(AccountStatusViewModel) && (IsRestricted && IsStatusRestricted))
                                view.IsEnabled = true;
                            else
                            {
                                // Example: a restricted user who is not status-restricted gets
                                // account status and other entries disabled, while responsible
                                // gaming stays enabled.
                                view.IsEnabled = !IsRestricted;
                            }
                        }
                    }
                }
                return views;
            }
        }

        /// <summary>
        /// Relies on the IsEnabled value written by the last read of RelativeViews; an entry that
        /// never passed through that getter keeps whatever flag it already had.
        /// </summary>
        public override void Navigate(RelativeView view)
        {
            if (view.IsEnabled)
                ShowViewModel(view.ViewModelType);
            else
            {
                ShowRestrictedMessageBox();
            }
        }
    }
}
