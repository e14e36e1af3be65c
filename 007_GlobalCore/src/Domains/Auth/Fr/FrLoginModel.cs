/*
 * French login response, adding a flag that asks to congratulate the user.
 */
using Global.Core.Domains.Auth.Base;

namespace Global.Core.Domains.Auth.Fr
{
    public class FrLoginModel : BaseLoginModel<FrUserModel>
    {
        public bool ShouldCongratulate { get; set; }
    }
}
