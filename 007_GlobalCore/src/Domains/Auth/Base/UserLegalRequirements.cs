/*
 * Wraps the legal authentication result that is attached to a user model.
 */
namespace Global.Core.Domains.Auth.Base
{
    public class UserLegalRequirements
    {
        public LegalAuthenticationResult LegalAuthenticationResult { get; set; }
    }
}
