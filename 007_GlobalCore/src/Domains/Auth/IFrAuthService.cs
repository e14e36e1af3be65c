using Global.Core.Domains.Auth.Fr;

namespace Global.Core.Domains.Auth
{
    /// <summary>
    /// French auth service: the base contract typed on the French models.
    /// </summary>
    public interface IFrAuthService : IBaseAuthService<FrLoginState, FrUserModel, FrUserInfoModel>, IAuthService
    {
    }
}
