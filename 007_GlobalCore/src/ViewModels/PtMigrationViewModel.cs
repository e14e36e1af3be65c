/*
 * Web view for PT account migration. Start sets the shell options and builds the target URL from
 * the migrated user's id before calling base Start, so the base sees both already configured. The
 * id is UTF-8 encoded and then Base64 encoded into the path segment. Example: id "ab" gives bytes
 * 0x61 0x62 and the segment "YWI=".
 */
namespace Global.Core.ViewModels
{
    using System;
    using System.Text;
    using Apps.Core.Infrastructure;
    using Apps.Core.Infrastructure.Configuration;
    using Apps.Core.Infrastructure.Mvvm;
    using Apps.Core.WebApi;
    using Domains.Auth;
    using Domains.Auth.Pt;
    using Domains.Translations;
    using Global.Core.ViewModels.Webview;

    public class PtMigrationViewModel : BaseWebViewModel
    {
        private IPtAuthService _ptAuthService;

        public PtMigrationViewModel(ITokenService tokenService, IUserContext usercontext, IAuthService authService, IConfigurationService configurationService, IAffiliationService affiliationService, ITranslationService translationService, IPtAuthService ptAuthService)
            : base(tokenService, usercontext, authService, configurationService, affiliationService, translationService)
        {
            _ptAuthService = ptAuthService;
        }

        public override void Start()
        {
            // Set in Start rather than in the constructor; the callback reads
            // UserContext.Authenticated each time it is invoked, not once here.
            ShellCustomization = new ShellCustomization(false, true, false, false, false, false, false, () => UserContext.Authenticated, true, false, false, false, false);
            PtMigratedUser user = _ptAuthService.GetMigratedUser();
            byte[] plainTextBytes = Encoding.UTF8.GetBytes(user.Id);
            string iframeParameter = Convert.ToBase64String(plainTextBytes);
            // Must run before base.Start so the base uses this URL.
            SetTargetUrl(string.Format("sso/appmigration/{0}", iframeParameter), false);
            base.Start();
        }
    }
}
