/*
 * Binds the shared auth API client base to the plain login and user-info models.
 */
using Global.Core.Infrastructure.WebApi;

namespace Global.Core.Domains.Auth
{
    public class AuthApiClient : BaseAuthApiClient<LoginModel, UserInfoModel>, IAuthApiClient
    {
        public AuthApiClient(IGlobalClientFactory globalClientFactory) : base(globalClientFactory){}
    }
}
