/*
 * Web view model for the account status page. It follows the same pattern as the other account web
 * pages: a fixed shell customization, plus the relative target "sso/account/status" handed to
 * BaseWebViewModel, which does the loading. This class adds no logic beyond choosing that page and
 * that shell setup.
 */
using Apps.Core.Infrastructure;
using Apps.Core.Infrastructure.Configuration;
using Apps.Core.Infrastructure.Mvvm;
using Apps.Core.WebApi;
using Global.Core.Domains.Auth;
using Global.Core.Domains.Translations;
using Global.Core.ViewModels.Webview;
using ShellCustomization = Apps.Core.Infrastructure.Mvvm.ShellCustomization;

namespace Global.Core.ViewModels
{
    public class AccountStatusViewModel : BaseWebViewModel
    {
        public AccountStatusViewModel(ITokenService tokenService,
                                      IUserContext usercontext,
                                      IAuthService authService,
                                      IConfigurationService configurationService,
                                      IAffiliationService affiliationService,
                                      ITranslationService translationService) 
            : base(tokenService, usercontext, authService, configurationService, affiliationService, translationService)
        {
            ShellCustomization = new ShellCustomization(false, false, false, false, false, false, false, null, true, true, false, false, false);
            // Relative target; the base class builds the full URL from it.
            SetTargetUrl("sso/account/status");
        }
    }
}
