/*
 * Typed extension of IAuthService that adds login by credentials or from existing user and user
 * info models, typed recap validation, user info retrieval and SSO regulation login.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Global.Core.Domains.Auth.Recap;

namespace Global.Core.Domains.Auth
{
    /// <summary>
    /// TUserModel is declared in because it appears only as an input parameter.
    /// </summary>
    public interface IBaseAuthService<TLoginState, in TUserModel, TUserInfoModel> : IAuthService
        where TUserModel : BaseUserModel
        where TUserInfoModel : BaseUserInfoModel
    {
        Task<TLoginState> LoginAsync(string login, string password, bool rememberMe, CancellationToken cancellationToken, DateTime? birthDate = null);

        Task LoginAsync(TUserModel user, TUserInfoModel userInfo, CancellationToken cancellationToken);

        Task<TLoginState> ValidateRecapAsync(ValidateModel data, CancellationToken cancellationToken);

        Task<TUserInfoModel> GetUserInfoAsync(CancellationToken cancellationToken);

        Task SsoRegulationLoginAsync(TUserModel user);
    }
}
