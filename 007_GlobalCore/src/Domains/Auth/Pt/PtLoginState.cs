/*
 * Pt login state. It turns Status into a redirect flag and copies the regulation token, a
 * congratulate decision and the migrated user from the response.
 */
using Global.Core.Domains.Auth.Base;

namespace Global.Core.Domains.Auth.Pt
{
    public class PtLoginState : BaseLoginState<PtLoginModel, PtUserModel>
    {
        public bool RedirectToRegulationPage { get; private set; }
        public string RegulationToken { get; set; }
        public bool ShouldCongratulateUser { get; set; }
        public PtMigratedUser MigratedUser { get; set; }

        public PtLoginState(PtLoginModel loginResponse)
            : base(loginResponse)
        {
            // Status is read after the base constructor has run. Only the exact text
            // RedirectToRegulationPage sets the flag.
            RedirectToRegulationPage = CheckRegulationPage();
            RegulationToken = loginResponse.RegulationToken;
            // True only when every object in the chain exists, access is allowed and
            // ShouldCongratulateUser is true. A null flag counts as false. The response's own
            // ShouldCongratulate is not read.
            ShouldCongratulateUser = loginResponse.User != null 
                && loginResponse.User.LegalAuth != null 
                && loginResponse.User.LegalAuth.LegalAuthenticationResult != null 
                && loginResponse.User.LegalAuth.LegalAuthenticationResult.IsAllowed 
                && loginResponse.User.LegalAuth.LegalAuthenticationResult.ShouldCongratulateUser.GetValueOrDefault();
            MigratedUser = loginResponse.ComUser;
        }

        private bool CheckRegulationPage()
        {
            return this.Status == "RedirectToRegulationPage";
        }
    }
}
