/*
 * French user info, with no fields beyond the base model.
 */
using Global.Core.Domains.Auth.Base;

namespace Global.Core.Domains.Auth.Fr
{
    public class FrUserInfoModel : BaseUserInfoModel
    {
    }
}
