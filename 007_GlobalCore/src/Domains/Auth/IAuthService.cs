/*
 * Non-generic authentication contract: recap validation returning a login state, stored
 * credentials, the forgotten-password question and renewal, logout, user info refresh, SSO
 * registration login, and a congratulation check on a login state.
 */
using System.Threading;
using System.Threading.Tasks;
using Global.Core.Domains.Auth.Recap;

namespace Global.Core.Domains.Auth
{
    public interface IAuthService
    {
        Task<IBaseLoginState> BaseValidateRecapAsync(ValidateModel data, CancellationToken cancellationToken);
        Task<UserCredentials> GetUserCredentialsAsync();
        Task<SecurityQuestionModel> GetForgottenPasswordQuestionAsync(string userName, string email, CancellationToken cancellationToken);
        Task<PasswordRenewalModel> ForgottenPasswordAsync(string userName, string email, string securityAnswer, CancellationToken cancellationToken);
        Task LogoutAsync(CancellationToken cancellationToken);
        BaseLoginModel BaseLoginModel { get; }
        string Login { get; }
        Task StoreCredentialsAsync(string userName, string password);
        Task RefreshUserInfoAsync(CancellationToken cancellationToken);
        Task<BaseUserModel> SsoRegisterLoginAsync(string serializedUserModel);
        /// <summary>
        /// Takes the non-generic IBaseLoginState, so callers need not know the concrete login state
        /// type.
        /// </summary>
        bool ShouldCongratulateUser(IBaseLoginState user);
    }
}
