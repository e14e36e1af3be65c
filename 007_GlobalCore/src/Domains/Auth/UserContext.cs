/*
 * Default user context that closes the shared base over the plain user, info and state models and
 * adds nothing of its own; unlike the Portuguese context, its constructor sets no language.
 */
using Apps.Core.Infrastructure;
using Global.Core.Infrastructure.Settings;
using Global.Core.Infrastructure.StateMachine;

namespace Global.Core.Domains.Auth
{
    public class UserContext : BaseUserContext<UserModel, UserInfoModel, UserContextState>, IComUserContext
    {
        public UserContext(IMessenger messenger, IGlobalSettings globalSettings, IApplicationStateMachineService applicationStateMachineService, ICurrencyService currencyService, IUserContextStateService userContextStateService)
            : base(messenger, globalSettings, applicationStateMachineService, currencyService, userContextStateService)
        {
        }
    }
}
