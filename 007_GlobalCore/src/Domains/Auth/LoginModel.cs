/*
 * Fixes the shared login model to the plain UserModel type and adds no members.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Global.Core.Domains.Auth
{
    public class LoginModel : BaseLoginModel<UserModel>
    {
    }
}
