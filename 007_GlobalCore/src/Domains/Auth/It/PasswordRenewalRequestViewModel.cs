/*
 * Request body for password renewal: the renewal token and the new password.
 */
namespace Global.Core.Domains.Auth.It
{
    public class PasswordRenewalRequestViewModel
    {
        public string RenewalToken { get; set; }
        public string NewPassword { get; set; }
    }
}
