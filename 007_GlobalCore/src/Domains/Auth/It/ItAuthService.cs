/*
 * Auth service for the Italian site. It keeps the Italian API client to forward password renewals,
 * turns off password storage and builds Italian login states for the base service.
 */
using System.Threading;
using System.Threading.Tasks;
using Apps.Core.Infrastructure;
using Apps.Core.Tasks;

namespace Global.Core.Domains.Auth.It
{
    public class ItAuthService : BaseAuthService<ItLoginModel, ItLoginState, ItUserModel, ItUserInfoModel>, IItAuthService
    {
        private readonly IItAuthApiClient _itAuthApiClient;

        public ItAuthService(IItAuthApiClient authApiClient, IItUserContext userContext, IUserCredentialsStore userCredentialsStore, ISnackbarService snackbarService, IAsyncHelper asyncHelper, IMessenger messenger)
            : base(authApiClient, userContext, userCredentialsStore, snackbarService, asyncHelper, messenger)
        {
            // The base gets the same object as its general client. It is also kept here with the
            // Italian type because only that type has RenewPasswordAsync.
            _itAuthApiClient = authApiClient;
        }

        public Task RenewPasswordAsync(PasswordRenewalRequestViewModel passwordRenewalRequestViewModel, CancellationToken cancellationToken)
        {
            return _itAuthApiClient.RenewPasswordAsync(passwordRenewalRequestViewModel, cancellationToken);
        }

        /// <summary>
        /// Always false for this site.
        /// </summary>
        protected override bool StorePassword
        {
            get
            {
                return false;
            }
        }

        protected override ItLoginState CreateLoginState(ItLoginModel loginModel)
        {
            // A null response gives a null state. Calling the ItLoginState constructor with null
            // would throw, because it reads Token.
            return loginModel == null ? null : new ItLoginState(loginModel);
        }
    }
}
