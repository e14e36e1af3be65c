/*
 * User context for the French site. It hands all services to the base context and only changes the
 * language.
 */
using Apps.Core.Infrastructure;
using Global.Core.Infrastructure.Settings;
using Global.Core.Infrastructure.StateMachine;

namespace Global.Core.Domains.Auth.Fr
{
    public class FrUserContext : BaseUserContext<FrUserModel, FrUserInfoModel, FrUserContextState>, IFrUserContext
    {
        public FrUserContext(IMessenger messenger, IGlobalSettings globalSettings, IApplicationStateMachineService applicationStateMachineService, ICurrencyService currencyService, IUserContextStateService userContextStateService) : base(messenger, globalSettings, applicationStateMachineService, currencyService, userContextStateService)
        {
            // Runs after the base constructor, so the French defaults replace any language set
            // during base construction.
            this.Language = new FrLanguageModel();
        }
    }
}
