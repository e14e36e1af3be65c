/*
 * Snapshot of an Italian user context that adds the AAMS identity and both forms of the last login
 * date to the base state. The constructor that takes a context and Set both copy these through
 * SetAams after the base has done its part, so both ways of filling a state copy the same fields.
 */
using System;
using Global.Core.Domains.Auth.Base;

namespace Global.Core.Domains.Auth.It
{
    public class ItUserContextState : BaseUserContextState<ItUserModel, ItUserInfoModel>
    {
        public ItContextStateAamsInfo Aams { get; set; }

        public DateTime? LastLoginDate { get; set; }

        public string LastLoginDateString { get; set; }

        public ItUserContextState()
        {
        }

        public ItUserContextState(IItUserContext userContext)
            : base(userContext)
        {
            this.SetAams(userContext);
        }

        public override void Set(IBaseUserContext<ItUserModel, ItUserInfoModel> userContext)
        {
            base.Set(userContext);
            // The cast fails with InvalidCastException for a context that does not implement
            // IItUserContext.
            this.SetAams((IItUserContext)userContext);
        }

        /// <summary>
        /// Besides the AAMS fields it also copies both login date fields. A context without Aams
        /// gives an object whose fields are null, not a null Aams.
        /// </summary>
        private void SetAams(IItUserContext userContext)
        {
            this.Aams = new ItContextStateAamsInfo()
            {
                FullName = userContext.Aams != null ? userContext.Aams.FullName : null,
                GamingAccount = userContext.Aams != null ? userContext.Aams.GamingAccount : null,
                FiscalCode = userContext.Aams != null ? userContext.Aams.FiscalCode : null
            };
            this.LastLoginDate = userContext.LastLoginDate;
            this.LastLoginDateString = userContext.LastLoginDateString;
        }

        /// <summary>
        /// Its own nested type, built anew on each copy, so the state does not hold the context's
        /// AAMS object.
        /// </summary>
        public class ItContextStateAamsInfo
        {
            public string FullName { get; set; }

            public string GamingAccount { get; set; }

            public string FiscalCode { get; set; }
        }
    }
}
