/*
 * Web view screen for the terms and conditions. It forwards its services to BaseWebViewModel,
 * hides the account button in the shell, and targets termsAndConditions.
 */
using Apps.Core.Infrastructure;
using Apps.Core.Infrastructure.Configuration;
using Apps.Core.Infrastructure.Mvvm;
using Apps.Core.WebApi;
using Global.Core.Domains.Auth;
using Global.Core.Domains.Translations;
using Global.Core.ViewModels.Webview;
using Plugin.Settings.Abstractions;

namespace Global.Core.ViewModels.SideMenu.Other
{
    public class TermsAndConditionsViewModel: BaseWebViewModel
    {
        public TermsAndConditionsViewModel(
            ITokenService tokenService,
            IUserContext usercontext,
            IAuthService authService,
            IConfigurationService configurationService,
            IAffiliationService affiliationService,
            ITranslationService translationService)
            : base(tokenService, usercontext, authService, configurationService, affiliationService, translationService)
        {
            ShellCustomization = new ShellCustomization(hideAccount: true);
            // Unlike the sibling screens, this path has no sso/ prefix, and SetTargetUrl receives
            // a second true argument.
            SetTargetUrl("termsAndConditions", true);
        }
    }
}
