/*
 * Login state built from a French login response, with all handling in the base state.
 */
using Global.Core.Domains.Auth.Base;

namespace Global.Core.Domains.Auth.Fr
{
    public class FrLoginState : BaseLoginState<FrLoginModel, FrUserModel>
    {
        public FrLoginState(FrLoginModel loginResponse)
            : base(loginResponse)
        {
        }
    }
}
