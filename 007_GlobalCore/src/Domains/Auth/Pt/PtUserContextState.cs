/*
 * Snapshot of a Pt user context that adds both forms of the last login date to the base state.
 */
using System;
using Global.Core.Domains.Auth.Base;

namespace Global.Core.Domains.Auth.Pt
{
    public class PtUserContextState : BaseUserContextState<PtUserModel, PtUserInfoModel>
    {
        public DateTime? LastLoginDate { get; set; }

        public string LastLoginDateString { get; set; }

        public PtUserContextState(IPtUserContext userContext)
            : base(userContext)
        { }

        public PtUserContextState()
        {
        }

        public override void Set(IBaseUserContext<PtUserModel, PtUserInfoModel> userContext)
        {
            base.Set(userContext);
            // Casts to the concrete PtUserContext, not to an interface, so any other
            // implementation throws InvalidCastException.
            this.SetSrij((PtUserContext)userContext);
        }

        private void SetSrij(PtUserContext userContext)
        {
            this.LastLoginDate = userContext.LastLoginDate;
            this.LastLoginDateString = userContext.LastLoginDateString;
        }
    }
}
