/*
 * Runs the Portuguese login flow. A credential login and a recap validation both pass through
 * HandleLoginResult. It keeps the response and stops early when a recap is needed or the login
 * failed. Otherwise it saves or clears remembered credentials, fetches user info and calls the
 * LoginAsync override. That override finishes the base login and then inspects the account's
 * document state to show at most one snackbar notification. ValidateRecapAsync relies on the
 * credentials saved when an earlier login returned NeedRecap.
 */
using Apps.Core.Infrastructure;
using Apps.Core.Tasks;
using Cirrious.MvvmCross.Views;
using Global.Core.Domains.Account.Documents;
using Global.Core.Domains.Account.Documents.Model;
using Global.Core.Domains.Auth.Pt;
using Global.Core.Domains.Translations;
using Global.Core.Infrastructure.WebApi;
using System;
using System.Threading;
using System.Threading.Tasks;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.ViewModels;
using Global.Core.ViewModels;

namespace Global.Core.Domains.Auth
{
    public class PtAuthService : BaseAuthService<PtLoginModel, PtLoginState, PtUserModel, PtUserInfoModel>, IPtAuthService
    {
        private readonly ITranslationService _translationService;
        private readonly IDocumentService _documentService;
        private readonly IGlobalClientFactory _globalClientFactory;

        public PtAuthService(IPtAuthApiClient authApiClient, IPtUserContext userContext, ITranslationService translationService, IUserCredentialsStore userCredentialsStore, IDocumentService documentService, ISnackbarService snackbarService, IAsyncHelper asyncHelper, IMessenger messenger, IGlobalClientFactory globalClientFactory)
            : base(authApiClient, userContext, userCredentialsStore, snackbarService, asyncHelper, messenger)
        {
            _translationService = translationService;
            _documentService = documentService;
            _globalClientFactory = globalClientFactory;
        }

        public override async Task<PtLoginState> LoginAsync(string login, string password, bool rememberMe, CancellationToken cancellationToken, DateTime? birthDate = default(DateTime?))
        {
            var loginModel = await AuthApiClient.LoginAsync(login, password, birthDate, cancellationToken);

            var loginState = await HandleLoginResult(loginModel, login, password, rememberMe, cancellationToken);

            return loginState;
        }

        public override async Task<PtLoginState> ValidateRecapAsync(Recap.ValidateModel data, CancellationToken cancellationToken)
        {
            // Replaces any credentials the caller set on data with those saved at the NeedRecap
            // step; BirthDate is not set, so it stays null.
            data.Credentials = new Recap.CredentialsModel
            {
                Login = Login,
                Password = Password
            };

            var loginModel = await AuthApiClient.ValidateRecapAsync(data, cancellationToken);

            // RememberMe also comes from that saved step, so the remember choice made at the first
            // attempt is applied once the recap succeeds.
            var loginState = await HandleLoginResult(loginModel, Login, Password, RememberMe, cancellationToken);

            return loginState;
        }

        protected override PtLoginState CreateLoginState(PtLoginModel loginModel)
        {
            return new PtLoginState(loginModel);
        }

        private async Task<PtLoginState> HandleLoginResult(PtLoginModel loginModel, string login, string password, bool rememberMe, CancellationToken cancellationToken)
        {
            // Stored before any check, so a failed or recap-pending response still replaces the
            // LoginModel that GetMigratedUser and CheckDocumentState read.
            LoginModel = loginModel;
            var loginState = CreateLoginState(LoginModel);

            // Recap is tested before authentication, so the credentials are kept for
            // ValidateRecapAsync and nothing is stored, fetched or logged in yet.
            if (loginState.NeedRecap)
            {
                Login = login;
                Password = password;
                RememberMe = rememberMe;
                return loginState;
            }
            
            if (!loginState.IsAuthenticated)
            {
                return loginState;
            }

            // Reached only after a successful login: credentials are saved when asked for and
            // cleared otherwise, so a pair remembered earlier is not kept after a login without
            // rememberMe.
            if (rememberMe)
            {
                await StoreCredentialsAsync(login, password);
            }
            else
            {
                await UserCredentialsStore.ClearAsync();
            }

            var userInfo = await GetUserInfoAsync(cancellationToken);

            // Calls the override below, which also runs the document check.
            await LoginAsync(loginState.User, userInfo, cancellationToken);

            return loginState;
        }

        private async Task CheckDocumentState(CancellationToken cancellationToken)
        {
            // Because of ConfigureAwait(false), the rest of the method may run off the captured
            // context, including the snackbar call.
            var documents = await _documentService.GetDocumentsAsync(cancellationToken).ConfigureAwait(false);

            var message = string.Empty;
            var type = SnackbarMessageType.Info;
            var ok = "Ok";
            // By default the notification offers an "Ok" action that opens the documents view
            // model; branches that only inform set both ok and callback to null.
            Action callback = () =>
            {
                var viewDispatcher = Mvx.Resolve<IMvxViewDispatcher>();
                viewDispatcher.ShowViewModel(new MvxViewModelRequest(typeof(IDocumentsViewModel), null, null, null));
            };

            var timeout = 10000;
            switch (documents.State)
            {
                case DocumentsStates.SecondUploadDocuments:
                    // Pending documents take priority over refused ones; the refused-document
                    // message keeps the action so the user can open the documents view.
                    if (documents.HasPendingDocuments)
                    {
                        message = "Vos documents sont en cours de validation.";
                        ok = null;
                        callback = null;
                    }
                    else if (documents.HasRefusedDocuments)
                        message = "<strong><font color=\"red\">Un document n'a pas pu être validé.</font></strong><br/>Téléchargez une autre version.";
                    else
                        message = _translationService.Get("global", "FrNativeAppDocumentReminderSendDocument");

                    type = SnackbarMessageType.Info;

                    // Example: with nothing pending and 9 days left, "9" replaces %remainingdays%
                    // and the notice becomes a warning; -3 is shown as 0; 20 appends nothing.
                    if (!documents.HasPendingDocuments && documents.FrRemainingDaysToUpload < 15)
                    {
                        var remaindingDays = documents.FrRemainingDaysToUpload < 0 ? 0 : documents.FrRemainingDaysToUpload;

                        type = SnackbarMessageType.Warning;
                        message += "<br/>" + _translationService.Get("global", "FrNativeAppDocumentRemainingDays").Replace("%remainingdays%", remaindingDays.ToString());
                    }
                    break;
                case DocumentsStates.ThirdAccountValidation:
                    // Under 8 days since the code was sent, only a success notice is shown. From
                    // day 8 the user is asked for the code, and once 14 or fewer days remain the
                    // count is appended with a warning; that count is not clamped at 0.
                    if (documents.FrNumberOfDaysSinceActivationCodeSent < 8)
                    {
                        message = "Vos documents ont été validés. Un code d'activation vous a été envoyé par courrier.";
                        type = SnackbarMessageType.Success;
                        ok = null;
                        callback = null;
                    }
                    else if (documents.FrNumberOfDaysSinceActivationCodeSent >= 8 && documents.FrRemainingDaysToActivate > 14)
                    {
                        message = "Saisissez votre code d'activation.";
                        type = SnackbarMessageType.Info;
                    }
                    else if (documents.FrNumberOfDaysSinceActivationCodeSent >= 8 && documents.FrRemainingDaysToActivate <= 14)
                    {
                        message = "Saisissez votre code d'activation.<br/>" + _translationService.Get("global", "FrNativeAppDocumentRemainingDays").Replace("%remainingdays%", documents.FrRemainingDaysToActivate.ToString());
                        type = SnackbarMessageType.Warning;
                    }
                    break;
                case DocumentsStates.FourthAccountConfirmed:
                    // Depends on the stored login response, not on the document data; if the flag
                    // is false nothing is shown.
                    if (LoginModel.ShouldCongratulate)
                    {
                        message = "Félicitations, votre compte a été validé.";
                        type = SnackbarMessageType.Success;
                        ok = null;
                        callback = null;
                    }
                    break;
                case DocumentsStates.FirstAccountCreated:
                    break;
                default:
                    // Any other state throws after base.LoginAsync has already returned, so the
                    // exception reaches the caller of LoginAsync.
                    throw new ArgumentOutOfRangeException();
            }

            // An empty message, as for FirstAccountCreated or an unmatched branch, means no
            // notification is shown.
            if (!string.IsNullOrEmpty(message))
                SnackbarService.AddNotification(message, type, ok, callback, timeout);
        }

        public override async Task LoginAsync(PtUserModel user, PtUserInfoModel userInfo, CancellationToken cancellationToken)
        {
            await base.LoginAsync(user, userInfo, cancellationToken);
            await CheckDocumentState(cancellationToken);
        }

        public PtMigratedUser GetMigratedUser()
        {
            return LoginModel.ComUser;
        }

        public Task<PtUserInfoRegulationModel> GetUserRegulationInfoAsync(CancellationToken cancellationToken)
        {
            // Creates a new client on every call and sends a GET to the relative path
            // accountRegulation/userinfo.
            return _globalClientFactory.Create().GetAsync<PtUserInfoRegulationModel>("accountRegulation/userinfo", cancellationToken);
        }

        public override bool ShouldCongratulateUser(IBaseLoginState user)
        {
            // Direct cast: any IBaseLoginState that is not a PtLoginState throws
            // InvalidCastException.
            var state = (PtLoginState)user;
            return state.ShouldCongratulateUser;
        }
    }
}
