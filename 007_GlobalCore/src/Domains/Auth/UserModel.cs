/*
 * Concrete user model adding nothing to BaseUserModel beyond a public constructor.
 */
namespace Global.Core.Domains.Auth
{
    public class UserModel : BaseUserModel
    {
        public UserModel()
        {

        }
    }
}
