/*
 * Pt auth API client typed with the Pt login and user info models. All behaviour comes from the
 * base client.
 */
using Global.Core.Infrastructure.WebApi;

namespace Global.Core.Domains.Auth.Pt
{
    public class PtAuthApiClient : BaseAuthApiClient<PtLoginModel, PtUserInfoModel>, IPtAuthApiClient
    {
        public PtAuthApiClient(IGlobalClientFactory globalClientFactory): base(globalClientFactory)
        {
        }
    }
}
