/*
 * Italian login state that keeps the token from the login response.
 */
using Global.Core.Domains.Auth.Base;

namespace Global.Core.Domains.Auth.It
{
    public class ItLoginState : BaseLoginState<ItLoginModel, ItUserModel>
    {
        public object Token { get; set; }

        public ItLoginState(ItLoginModel loginResponse)
            : base(loginResponse)
        {
            // A null response throws here, so ItAuthService checks for null first.
            Token = loginResponse.Token;
        }
    }
}
