/*
 * An auth service bound to the Pt login, user and user-info models. It adds a synchronous
 * migrated-user lookup and a cancellable async fetch of regulation info.
 */
using System.Threading;
using System.Threading.Tasks;
using Global.Core.Domains.Auth;
using Global.Core.Domains.Auth.Pt;

namespace Global.Core.Domains.Auth
{
    public interface IPtAuthService : IBaseAuthService<PtLoginState, PtUserModel, PtUserInfoModel>, IAuthService
    {
		PtMigratedUser GetMigratedUser();

		Task<PtUserInfoRegulationModel> GetUserRegulationInfoAsync(CancellationToken cancellationToken);
    }
}
