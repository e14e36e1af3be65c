/*
 * Carries a password-renewal result; HasError treats any non-empty Error text as failure.
 */
namespace Global.Core.Domains.Auth
{
    public class PasswordRenewalModel
    {
        public string RenewalToken { get; set; }
        public bool WithoutEmail { get; set; }
        public string Error { get; set; }

        public bool HasError()
        {
            return !string.IsNullOrEmpty(Error);
        }
    }
}
