/*
 * Snapshot of the plain user context; its parameterless constructor allows creation through a
 * new() constraint.
 */
namespace Global.Core.Domains.Auth
{
    public class UserContextState : BaseUserContextState<UserModel, UserInfoModel>
    {
        public UserContextState()
        {
        }

        public UserContextState(IComUserContext userContext)
            : base(userContext)
        {
        }
    }
}
