/*
 * An auth service closed over LoginState, UserModel and UserInfoModel that exposes the current
 * LoginModel read-only.
 */
using Global.Core.Domains.Auth;

namespace Global.Core.Domains.Auth
{
    public interface IComAuthService : IBaseAuthService<LoginState, Domains.Auth.UserModel, Domains.Auth.UserInfoModel>, IAuthService
	{
	    LoginModel LoginModel { get; }
	}
}
