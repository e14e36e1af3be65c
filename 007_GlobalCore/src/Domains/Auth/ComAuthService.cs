/*
 * Specializes the shared auth service for the plain login, user and user-info models, adding only
 * how a login response becomes a LoginState.
 */
using Global.Core.Domains.Translations;
using Global.Core.Infrastructure.WebApi;
using Apps.Core.Infrastructure;
using Apps.Core.Tasks;
using MvvmCross.Plugins.Messenger;
using Global.Core.Domains.Account.Documents;

namespace Global.Core.Domains.Auth
{
    public class ComAuthService : BaseAuthService<LoginModel, LoginState, UserModel, UserInfoModel>, IComAuthService
    {
        public ComAuthService
            (
            IAuthApiClient authApiClient,
            IComUserContext userContext,
            IUserCredentialsStore userCredentialsStore,
            ISnackbarService snackbarService,
            IAsyncHelper asyncHelper,
            IMessenger messenger) : base(authApiClient,userContext,userCredentialsStore,snackbarService,asyncHelper,messenger)
        {
        }

        /// <summary>
        /// A null response yields a null state, so callers must check for null before reading it.
        /// </summary>
        protected override LoginState CreateLoginState(LoginModel loginModel)
        {
            if (loginModel == null)
                return null;

            return new LoginState(loginModel);
        }

    }

    /// <summary>
    /// Adds nothing to the base login state; it only fixes its type arguments.
    /// </summary>
    public class LoginState : BaseLoginState<LoginModel, UserModel>
    {
        public LoginState(LoginModel loginResponse) : base(loginResponse)
        {
        }


    }
}
