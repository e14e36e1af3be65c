/*
 * Auth API client for the Italian site that adds a password renewal call to the base client.
 */
using System.Threading;
using System.Threading.Tasks;
using Global.Core.Infrastructure.WebApi;

namespace Global.Core.Domains.Auth.It
{
    public class ItAuthApiClient : BaseAuthApiClient<ItLoginModel, ItUserInfoModel>, IItAuthApiClient
    {
        public ItAuthApiClient(IGlobalClientFactory globalClientFactory)
            : base(globalClientFactory)
        {
        }

        /// <summary>
        /// Posts the token and the new password to password/renew. The call returns no value.
        /// </summary>
        public Task RenewPasswordAsync(PasswordRenewalRequestViewModel passwordRenewalRequestViewModel, CancellationToken cancellationToken)
        {
            return this.CreateClient().PostAsync("password/renew", passwordRenewalRequestViewModel, cancellationToken, true);
        }
    }
}
