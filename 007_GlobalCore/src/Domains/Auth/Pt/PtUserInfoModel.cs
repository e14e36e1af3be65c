using Global.Core.Domains.Auth.Base;

namespace Global.Core.Domains.Auth.Pt
{
    /// <summary>
    /// Pt user info, with no fields beyond the base model.
    /// </summary>
    public class PtUserInfoModel : BaseUserInfoModel
    {
    }
}
