/*
 * Drives the login lifecycle on top of the auth API client: it turns server login responses into
 * login states, saves or clears remembered credentials, and pushes the user and user-info models
 * into the user context. LoginAsync and ValidateRecapAsync both go through HandleLoginResult. That
 * method keeps the last login model and, when a recap step is required, holds the login, password
 * and remember-me flag so the recap call can resend them. Authenticated results fetch user info,
 * apply both models to the context and publish a language change when the user's language differs.
 * SSO paths apply a supplied user model directly, and logout always resets local state.
 */
using System;
using Apps.Core.Infrastructure;
using Apps.Core.Tasks;
using Apps.Core.WebApi;
using Global.Core.Events;
using Global.Core.Infrastructure.WebApi;
using System.Threading.Tasks;
using System.Threading;
using Global.Core.Domains.Auth.Recap;
using MvvmCross.Plugins.Messenger;
using Global.Core.Domains.Language;

namespace Global.Core.Domains.Auth
{
    public abstract class BaseAuthService<TLoginModel, TLoginState, TUserModel, TUserInfoModel> : IBaseAuthService<TLoginState, TUserModel, TUserInfoModel>, IAuthService
        where TLoginModel : BaseLoginModel
        where TLoginState : IBaseLoginState<TUserModel>
        where TUserModel : BaseUserModel
        where TUserInfoModel : BaseUserInfoModel
    {
        public BaseLoginModel BaseLoginModel {
            get { return LoginModel; }
        }

        public virtual TLoginModel LoginModel { get; protected set; }
        public string Login { get; protected set; }
        protected readonly IBaseAuthApiClient<TLoginModel, TUserInfoModel> AuthApiClient;
        protected readonly IBaseUserContext<TUserModel, TUserInfoModel> UserContext;
        protected readonly IUserCredentialsStore UserCredentialsStore;

        private readonly JsonHelper _jsonHelper;

        /// <summary>
        /// Password, RememberMe and Login are set only when a login returns NeedRecap, and
        /// ValidateRecapAsync reads them back; before such a login they are null and false.
        /// </summary>
        protected string Password;
        protected bool RememberMe;
        protected ISnackbarService SnackbarService;
        private readonly IAsyncHelper _asyncHelper;
        protected readonly IMessenger Messenger;


        /// <summary>
        /// Subclasses map the server's login model to their concrete state; HandleLoginResult then
        /// relies on its NeedRecap, IsAuthenticated and User.
        /// </summary>
        protected abstract TLoginState CreateLoginState(TLoginModel loginModel);

        protected BaseAuthService(IBaseAuthApiClient<TLoginModel, TUserInfoModel> authApiClient,
            IBaseUserContext<TUserModel, TUserInfoModel> userContext,
            IUserCredentialsStore userCredentialsStore,
            ISnackbarService snackbarService,
            IAsyncHelper asyncHelper,
            IMessenger messenger)
        {
            SnackbarService = snackbarService;
            _asyncHelper = asyncHelper;
            Messenger = messenger;
            AuthApiClient = authApiClient;
            UserContext = userContext;
            UserCredentialsStore = userCredentialsStore;
            _jsonHelper = new JsonHelper();
        }

        public virtual async Task<TLoginState> LoginAsync(string login, string password, bool rememberMe,
            CancellationToken cancellationToken, DateTime? birthDate = null)
        {
            var loginModel = await AuthApiClient.LoginAsync(login, password, birthDate, cancellationToken);

            return await HandleLoginResult(loginModel, login, password, rememberMe, cancellationToken);
        }

        public virtual async Task<TLoginState> ValidateRecapAsync(ValidateModel data, CancellationToken cancellationToken)
        {
            // The credentials come from the last login that returned NeedRecap; without one they
            // are null. They are sent together with the recap answers already in data.
            data.Credentials = new CredentialsModel
            {
                Login = Login,
                Password = Password
            };

            var loginModel = await AuthApiClient.ValidateRecapAsync(data, cancellationToken);
            // The recap result goes through the same handling as a first login. A repeated
            // NeedRecap keeps the same credentials, and success saves or clears them according to
            // the remembered flag.
            return await HandleLoginResult(loginModel, Login, Password, RememberMe, cancellationToken);
        }

        public async Task<IBaseLoginState> BaseValidateRecapAsync(ValidateModel data,
            CancellationToken cancellationToken)
        {
            return await ValidateRecapAsync(data, cancellationToken);
        }

        private async Task<TLoginState> HandleLoginResult(TLoginModel loginModel, string login, string password, bool rememberMe, CancellationToken cancellationToken)
        {
            // A null response yields the default state (null) and leaves LoginModel and the
            // context untouched.
            if (loginModel == null)
                return default(TLoginState);

            LoginModel = loginModel;
            var loginState = CreateLoginState(LoginModel);

            // States that are neither recap nor authenticated, such as errors, redirections or
            // migration, are returned with no side effect beyond updating LoginModel.
            if (loginState.NeedRecap)
            {
                Login = login;
                Password = password;
                RememberMe = rememberMe;
            }

            else if (loginState.IsAuthenticated)
            {
                // When remember-me is off, any credentials saved by an earlier login are cleared.
                if (rememberMe)
                    await StoreCredentialsAsync(login, password);
                else
                    await UserCredentialsStore.ClearAsync();

                // User info is requested only after the server accepted the login; the user and
                // the info are then applied together.
                var userInfo = await GetUserInfoAsync(cancellationToken);
                await LoginAsync(loginState.User, userInfo, cancellationToken);
            }

            return loginState;
        }

        public virtual async Task LoginAsync(TUserModel user, TUserInfoModel userInfo, CancellationToken cancellationToken)
        {
            // Login state is applied before user info, and then the language check runs on the
            // user model.
            await UserContext.ApplyLoginStateAsync(user);
            await UserContext.ApplyUserInfoStateAsync(userInfo);

            UpdateTranslations(user);
        }


        private void UpdateTranslations(TUserModel user)
        { 
            var userLanguage = new LanguageModel(user);
            // A missing context language counts as different, so a context with no language always
            // gets LanguageMustBeChanged; an equal language publishes nothing.
            if (UserContext.Language == null ||  !UserContext.Language.Equals(userLanguage))
            {
                Messenger.Publish(new LanguageMustBeChanged(this, CreateLanguageModel(user)));
            }
        }

        public virtual async Task RefreshUserInfoAsync(CancellationToken cancellationToken)
        {
            var userInfo = await GetUserInfoAsync(cancellationToken);
            // A null result keeps the previously applied user info instead of clearing it.
            if (userInfo == null)
                return;

            await UserContext.ApplyUserInfoStateAsync(userInfo);
        }

        public virtual async Task<UserCredentials> GetUserCredentialsAsync()
        {
            var userCredentials = await UserCredentialsStore.RetrieveAsync();
            return userCredentials;
        }

        public virtual Task<TUserInfoModel> GetUserInfoAsync(CancellationToken cancellationToken)
        {
            return AuthApiClient.GetUserInfoAsync(cancellationToken);
        }

        public virtual Task<SecurityQuestionModel> GetForgottenPasswordQuestionAsync(string userName,
            string email,
            CancellationToken cancellationToken)
        {
            return AuthApiClient.GetForgottenPasswordQuestionAsync(userName, email, cancellationToken);
        }

        public virtual Task<PasswordRenewalModel> ForgottenPasswordAsync(string userName,
            string email,
            string securityAnswer, CancellationToken cancellationToken)
        {
            return AuthApiClient.ForgottenPasswordAsync(userName, email, securityAnswer, cancellationToken);
        }

        async Task<BaseUserModel> IAuthService.SsoRegisterLoginAsync(string serializedUserModel)
        {
            var userModel = await SsoRegisterLoginAsync(serializedUserModel);
            return userModel;
        }

        public async Task<TUserModel> SsoRegisterLoginAsync(string serializedUserModel)
        {
            // Deserialization and the user-info request are both started before either is awaited,
            // so they run concurrently; user info is awaited only when the login call is built.
            var userModel = _jsonHelper.DeserializeObjectAsync<TUserModel>(serializedUserModel);
            var userInfoTask = GetUserInfoAsync(CancellationToken.None);

            var myuserModel = await userModel;
            // The username is saved with an empty password, or a null one when StorePassword is
            // false. Saving credentials and updating the context run side by side and are awaited
            // together under a timeout.
            var storeCredentialsTask = StoreCredentialsAsync(myuserModel.Username, string.Empty);
            var loginTask = LoginAsync(myuserModel, await userInfoTask, CancellationToken.None);

            await _asyncHelper.WhenAllWithTimeoutAsync(new[] { storeCredentialsTask, loginTask });

            return myuserModel;
        }

        public async Task SsoRegulationLoginAsync(TUserModel usermodel)
        {
            // Same flow as SsoRegisterLoginAsync, for a user model the caller already has.
            var userInfoTask = GetUserInfoAsync(CancellationToken.None);

            var storeCredentialsTask = StoreCredentialsAsync(usermodel.Username, string.Empty);
            var loginTask = LoginAsync(usermodel, await userInfoTask, CancellationToken.None);

            await _asyncHelper.WhenAllWithTimeoutAsync(new[] { storeCredentialsTask, loginTask });
        }
        public virtual async Task LogoutAsync(CancellationToken cancellationToken)
        {
            // A failed server logout is logged and swallowed, so the local context is still reset
            // and the snackbar cleared.
            try
            {
                await AuthApiClient.LogoutAsync(cancellationToken);
            }
            catch (Exception ex)
            {
                Logger.LogError(ex, false);
            }

            await UserContext.ApplyLogoutStateAsync();

            SnackbarService?.Clear();
        }

        public virtual Task StoreCredentialsAsync(string userName, string password)
        {
            // When StorePassword is false, only the user name is saved and the password is stored
            // as null.
            return UserCredentialsStore.SaveAsync(new UserCredentials(userName, StorePassword ? password : null));
        }

        protected virtual bool StorePassword => true;

        protected Domains.Language.LanguageModel CreateLanguageModel(TUserModel user)
        {
            return new Domains.Language.LanguageModel(user);
        }

        /// <summary>
        /// The base implementation never asks to congratulate; subclasses override it.
        /// </summary>
        public virtual bool ShouldCongratulateUser(IBaseLoginState user)
        {
            return false;
        }
    }
}
