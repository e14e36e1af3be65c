/*
 * An auth service bound to the It login state, user and user-info models. It adds a cancellable
 * password renewal that takes the same request type as IItAuthApiClient.
 */
using System.Threading;
using System.Threading.Tasks;
using Global.Core.Domains.Auth;
using Global.Core.Domains.Auth.It;

namespace Global.Core.Domains.Auth.It
{
    public interface IItAuthService : IBaseAuthService<ItLoginState, ItUserModel, ItUserInfoModel>, IAuthService
    {
        Task RenewPasswordAsync(PasswordRenewalRequestViewModel passwordRenewalRequestViewModel, CancellationToken cancellationToken);
    }
}
