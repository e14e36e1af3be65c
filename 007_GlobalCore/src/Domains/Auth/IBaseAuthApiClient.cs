/*
 * Generic client contract for authentication calls, typed by the login result and user info
 * models: login with an optional date, recap validation, user info, logout, and the two
 * forgotten-password steps.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Global.Core.Domains.Auth.Recap;

namespace Global.Core.Domains.Auth
{
    public interface IBaseAuthApiClient<TLoginModel, TUserInfoModel>
    {
        Task<TLoginModel> LoginAsync(string login, string password, DateTime? dateTime, CancellationToken cancellationToken);

        Task<TLoginModel> ValidateRecapAsync(ValidateModel data, CancellationToken cancellationToken);

        Task<TUserInfoModel> GetUserInfoAsync(CancellationToken cancellationToken);

        Task LogoutAsync(CancellationToken cancellationToken);

        Task<SecurityQuestionModel> GetForgottenPasswordQuestionAsync(string userName, string email, CancellationToken cancellationToken);

        Task<PasswordRenewalModel> ForgottenPasswordAsync(string userName, string email, string securityAnswer, CancellationToken cancellationToken);
    }
}
