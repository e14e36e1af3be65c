/*
 * Italian login response, adding an untyped token.
 */
using Global.Core.Domains.Auth.Base;

namespace Global.Core.Domains.Auth.It
{
    public class ItLoginModel : BaseLoginModel<ItUserModel>
    {
        public object Token { get; set; }
    }
}
