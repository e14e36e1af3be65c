/*
 * An API client for the It login and user-info models that adds a cancellable password renewal
 * call, using the same request type as IItAuthService.
 */
using System.Threading;
using System.Threading.Tasks;
using Global.Core.Domains.Auth;
using Global.Core.Domains.Auth.It;

namespace Global.Core.Domains.Auth.It
{
    public interface IItAuthApiClient : IBaseAuthApiClient<ItLoginModel, ItUserInfoModel>
    {
        Task RenewPasswordAsync(PasswordRenewalRequestViewModel passwordRenewalRequestViewModel, CancellationToken cancellationToken);
    }
}
