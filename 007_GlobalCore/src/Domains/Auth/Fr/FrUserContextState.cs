/*
 * Snapshot of a French user context. One constructor leaves it empty and the other fills it from a
 * context through the base.
 */
using Global.Core.Domains.Auth.Base;

namespace Global.Core.Domains.Auth.Fr
{
    public class FrUserContextState : BaseUserContextState<FrUserModel, FrUserInfoModel>
    {
        public FrUserContextState(IFrUserContext userContext)
            : base(userContext)
        { }

        public FrUserContextState()
        {
        }
    }
}
