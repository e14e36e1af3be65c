/*
 * Portuguese user context: its constructor installs the Portuguese language model. It copies extra
 * last-login and restriction fields either from a fresh user model or from a saved context state.
 */
using Apps.Core.Infrastructure;
using Global.Core.Infrastructure.Settings;
using Global.Core.Infrastructure.StateMachine;
using System;

namespace Global.Core.Domains.Auth.Pt
{
    public class PtUserContext : BaseUserContext<PtUserModel, PtUserInfoModel, PtUserContextState>, IPtUserContext
    {
        public PtUserContext(IMessenger messenger, IGlobalSettings globalSettings, IApplicationStateMachineService applicationStateMachineService, ICurrencyService currencyService, IUserContextStateService userContextStateService)
            : base(messenger, globalSettings, applicationStateMachineService, currencyService, userContextStateService)
        {
            // Runs after the base constructor, so it replaces any language the base assigned.
            Language = new PtLanguageModel();
        }

        public DateTime? LastLoginDate { get; set; }

        public string LastLoginDateString { get; set; }

        public bool IsRestrictedAccess { get; set; }

        public bool IsRestrictedForMarketingReasons { get; set; }

        public int? ReasonId { get; set; }

        public bool IsSuspicious { get; set; }

        protected override void SetValuesFromUserModel(PtUserModel ptUserModel)
        {
            base.SetValuesFromUserModel(ptUserModel);

	        // The nullable date comes from LastLoginDateIso and the string from LastLoginDate, so
	        // the same name means a different type here than on the model.
	        LastLoginDate = ptUserModel.LastLoginDateIso;
	        LastLoginDateString = ptUserModel.LastLoginDate;
	        IsRestrictedAccess = ptUserModel.IsRestrictedAccess;
	        IsRestrictedForMarketingReasons = ptUserModel.IsRestrictedForMarketingReasons;
            ReasonId = ptUserModel.ReasonId;
	        IsSuspicious = ptUserModel.IsSuspicious;
        }

	    /// <summary>
	    /// Restoring from state refreshes only the two last-login fields; the restriction flags,
	    /// ReasonId and IsSuspicious keep the values they already had.
	    /// </summary>
	    protected override void SetValueFromUserContextState(PtUserContextState state)
        {
            base.SetValueFromUserContextState(state);

            LastLoginDate = state.LastLoginDate;
            LastLoginDateString = state.LastLoginDateString;
        }
    }
}
