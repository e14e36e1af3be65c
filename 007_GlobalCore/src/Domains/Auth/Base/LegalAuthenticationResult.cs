using Global.Core.Domains.Legal;

namespace Global.Core.Domains.Auth.Base
{
    /// <summary>
    /// Outcome of a legal authentication check: whether access is allowed, the result and its
    /// detail code, and an optional congratulate flag.
    /// </summary>
    public class LegalAuthenticationResult
    {
        public bool IsAllowed { get; set; }
        public enmAuthenticationResult AuthenticationResult { get; set; }
        public enmAuthenticationResultDetail AuthenticationResultDetail { get; set; }
        public bool? ShouldCongratulateUser { get; set; }
    }
}
