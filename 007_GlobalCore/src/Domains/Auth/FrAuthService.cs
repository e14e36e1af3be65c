/*
 * Extends the shared auth service with a login flow that can demand an extra recap step, and with
 * document-status notifications. Both LoginAsync and ValidateRecapAsync pass the API result
 * through HandleLoginResultAsync. When a recap is needed it keeps the credentials and birth date
 * on the service for ValidateRecapAsync; when the user is authenticated it stores or clears
 * credentials, fetches user info and runs the login. The user-level LoginAsync subscribes once to
 * UniversePageDisplayedMessage, and the first such message received while authenticated checks the
 * documents, may show a snackbar and then unsubscribes.
 */
using Global.Core.Domains.Translations;
using Apps.Core.Infrastructure;
using System;
using System.Threading;
using System.Threading.Tasks;
using Apps.Core.Tasks;
using MvvmCross.Plugins.Messenger;
using Global.Core.Domains.Account.Documents;
using Global.Core.Domains.Account.Documents.Model;
using Global.Core.Domains.Auth.Fr;
using Global.Core.Events;
using Global.Core.ViewModels;
using Global.Core.Domains.Auth.Recap;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Core;
using Cirrious.MvvmCross.ViewModels;
using Cirrious.MvvmCross.Views;
using Apps.Core.Events;

namespace Global.Core.Domains.Auth
{
    public class FrAuthService : BaseAuthService<FrLoginModel, FrLoginState, FrUserModel, FrUserInfoModel>, IFrAuthService
    {
        public FrAuthService(
            IFrAuthApiClient authApiClient,
            IFrUserContext userContext,
            ITranslationService translationService,
            IUserCredentialsStore userCredentialsStore,
            IDocumentService documentService,
            ISnackbarService snackbarService,
            IAsyncHelper asyncHelper,
            IMessenger messenger) : base(authApiClient,userContext,userCredentialsStore,snackbarService,asyncHelper,messenger)
        {
            _documentService = documentService;
            _translationService = translationService;
        }

        /// <summary>
        /// Returns early without unsubscribing when nobody is authenticated, so it waits for a
        /// later page display. If the document check throws, the subscription stays in place; on
        /// success it is removed and the token cleared so the next login subscribes again.
        /// </summary>
        private async Task Handler(UniversePageDisplayedMessage arg)
        {
            
            if (!UserContext.Authenticated)
                return;

            await CheckDocumentStateAsync(CancellationToken.None);
            if (_universePageDisplayedMessage != null)
            {
                Messenger.Unsubscribe<UniversePageDisplayedMessage>(_universePageDisplayedMessage);
                _universePageDisplayedMessage.DisposeIfDisposable();
                _universePageDisplayedMessage = null;
            }
        }

        private readonly ITranslationService _translationService;
        private readonly IDocumentService _documentService;
        /// <summary>
        /// Kept between a login that needs a recap and the following ValidateRecapAsync call.
        /// </summary>
        private DateTime? _birthDate;
        /// <summary>
        /// Null means no subscription is active; LoginAsync uses this to subscribe at most once.
        /// </summary>
        private MvxSubscriptionToken _universePageDisplayedMessage;
        public override async Task<FrLoginState> LoginAsync(string login, string password, bool rememberMe, CancellationToken cancellationToken, DateTime? birthDate = null)
        {
            var loginModel = await AuthApiClient.LoginAsync(login, password, birthDate, cancellationToken);
            return await HandleLoginResultAsync(loginModel, login, password,birthDate, rememberMe, cancellationToken);
        }

        /// <summary>
        /// Must follow a LoginAsync whose state reported NeedRecap, because the credentials sent
        /// here come from that call's stored login, password and birth date; data must be non-null.
        /// </summary>
        public override async Task<FrLoginState> ValidateRecapAsync(ValidateModel data,CancellationToken cancellationToken)
        {
            data.Credentials = new CredentialsModel()
            {
                Login = Login,
                Password = Password,
                BirthDate = _birthDate
                
            };
            var loginModel = await AuthApiClient.ValidateRecapAsync(data, cancellationToken);
            return await HandleLoginResultAsync(loginModel, Login, Password,_birthDate, RememberMe, cancellationToken);
        }




        protected override FrLoginState CreateLoginState(FrLoginModel loginModel)
        {
            if (loginModel == null)
                return null;

            return new FrLoginState(loginModel);
        }

        private async Task<FrLoginState> HandleLoginResultAsync(FrLoginModel loginModel, string login, string password, DateTime? birthDate, bool rememberMe, CancellationToken cancellationToken)
        {
            if (loginModel == null)
                return null;

            // Stored before the state is built because CheckDocumentStateAsync later reads
            // ShouldCongratulate from it.
            LoginModel = loginModel;

            var loginState = CreateLoginState(LoginModel);

            if (loginState == null)
                return null;

            // NeedRecap is checked first, so a state needing a recap never reaches the
            // authenticated branch; a state with neither flag is returned with no further effect.
            if (loginState.NeedRecap)
            {
                Login = login;
                Password = password;
                _birthDate = birthDate;
                RememberMe = rememberMe;
            }

            else if (loginState.IsAuthenticated)
            {
                // With rememberMe the credentials are stored; without it any previously stored
                // ones are cleared.
                if (rememberMe)
                    await StoreCredentialsAsync(login, password);
                else
                    await UserCredentialsStore.ClearAsync();

                var userInfo = await GetUserInfoAsync(cancellationToken);
                // Calls this class's user-level LoginAsync override, which sets up the
                // page-display subscription before the base login runs.
                await LoginAsync(loginState.User, userInfo, cancellationToken);
            }

            return loginState;
        }

        /// <summary>
        /// Starts from a warning with an "Ok" button that opens the documents view and a timeout of
        /// 10000, then lets each document state adjust the message, type, button and callback.
        /// </summary>
        private async Task CheckDocumentStateAsync(CancellationToken cancellationToken)
        {
            var documents = await _documentService.GetDocumentsAsync(cancellationToken);
            var message = string.Empty;
            var type = SnackbarMessageType.Warning;
            string ok = "Ok";
            Action callback = () =>
                {
                    // The view dispatcher is resolved only when the button is pressed, not when
                    // the notification is built.
                    var viewDispatcher = Mvx.Resolve<IMvxViewDispatcher>();
                    viewDispatcher.ShowViewModel(new MvxViewModelRequest(typeof(IDocumentsViewModel), null, null, null));
                };
            int timeout = 10000;

            switch (documents.State)
            {
                // Leaves the message empty, so no notification is shown.
                case DocumentsStates.FirstAccountCreated:
                    break;

                case DocumentsStates.FourthAccountConfirmed:
                    // Shown only when the login model asks for it; the info message has no button.
                    if (!LoginModel.ShouldCongratulate)
                        break;

                    message = "Félicitations, votre compte a été validé.";
                    type = SnackbarMessageType.Info;
                    ok = null;
                    callback = null;

                    break;

                case DocumentsStates.ThirdAccountValidation:
                    // Three ranges that together cover every value. For example, 5 days since the
                    // code was sent gives info; 10 days with 20 remaining gives a warning with the
                    // button; 10 days with 5 remaining gives an error with 5 substituted for
                    // %remainingdays%.
                    if (documents.FrNumberOfDaysSinceActivationCodeSent < 8)
                    {
                        message = "Vos documents ont été validés. Un code d'activation vous a été envoyé par courrier.";
                        type = SnackbarMessageType.Info;
                        ok = null;
                        callback = null;
                        break;
                    }

                    if (documents.FrNumberOfDaysSinceActivationCodeSent >= 8 && documents.FrRemainingDaysToActivate > 14)
                    {
                        message = "Saisissez votre code d'activation.";
                        type = SnackbarMessageType.Warning;
                        break;
                    }

                    if (documents.FrNumberOfDaysSinceActivationCodeSent >= 8 && documents.FrRemainingDaysToActivate <= 14)
                    {
                        message = "Saisissez votre code d'activation."+"<br/>" + _translationService.Get("global", "FrNativeAppDocumentRemainingDays").Replace("%remainingdays%", documents.FrRemainingDaysToActivate.ToString());
                        type = SnackbarMessageType.Error;
                     
                    }

                    break;

                case DocumentsStates.SecondUploadDocuments:
                    // Pending documents win over refused ones; a pending message has no button.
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

                    type = SnackbarMessageType.Warning;


                    // When nothing is pending and fewer than 15 upload days remain, the message
                    // escalates to an error and gains the remaining days, with negative counts
                    // shown as 0; for example -3 displays 0.
                    if (!documents.HasPendingDocuments && documents.FrRemainingDaysToUpload < 15)
                    {
                        var remaindingDays = documents.FrRemainingDaysToUpload < 0 ? 0 : documents.FrRemainingDaysToUpload;
                        type = SnackbarMessageType.Error;
                        message += "<br/>" + _translationService.Get("global", "FrNativeAppDocumentRemainingDays").Replace("%remainingdays%", remaindingDays.ToString());
                    }

                    break;
                default:
                    // Any other state throws, and the exception propagates out of Handler.
                    throw new ArgumentOutOfRangeException();
            }

            // An empty message means no notification for this state.
            if (!string.IsNullOrEmpty(message))
            {
                SnackbarService.AddNotification(message, type, ok, callback, timeout);
            }

        }

        public override async Task LoginAsync(FrUserModel user, FrUserInfoModel userInfo, CancellationToken cancellationToken)
        {
            // Subscribes only when no token is held, so repeated logins do not stack handlers; the
            // subscription is made before the base login runs.
            if (_universePageDisplayedMessage == null)
                _universePageDisplayedMessage = Messenger.AsyncSubscribeOnMainThread<UniversePageDisplayedMessage>(Handler);

            
           await base.LoginAsync(user, userInfo, cancellationToken);
        }
    }

}
