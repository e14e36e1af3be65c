/*
 * Concrete user-info model adding nothing to BaseUserInfoModel beyond a public constructor.
 */
namespace Global.Core.Domains.Auth
{
    public class UserInfoModel : BaseUserInfoModel
    {
        public UserInfoModel()
        {

        }
    }
}
