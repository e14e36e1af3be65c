/*
 * Auth API client for the French site, typed with the French login and user info models. All
 * behaviour comes from the base client.
 */
using Global.Core.Infrastructure.WebApi;

namespace Global.Core.Domains.Auth.Fr
{
    public class FrAuthApiClient : BaseAuthApiClient<FrLoginModel, FrUserInfoModel>, IFrAuthApiClient
    {
        public FrAuthApiClient(IGlobalClientFactory globalClientFactory)
            : base(globalClientFactory)
        { }
    }
}
