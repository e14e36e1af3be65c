/*
 * Web view screen for the privacy policy. It forwards its services to BaseWebViewModel, hides the
 * account button in the shell, and targets the relative path sso/privacypolicy.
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
    public class PrivacyPolicyViewModel: BaseWebViewModel
    {
        public PrivacyPolicyViewModel(
            ITokenService tokenService,
            IUserContext usercontext,
            IAuthService authService,
            IConfigurationService configurationService,
            IAffiliationService affiliationService,
            ITranslationService translationService)
            : base(tokenService, usercontext, authService, configurationService, affiliationService, translationService)
        {
            ShellCustomization = new ShellCustomization(hideAccount: true);
            // The path carries the sso/ prefix and uses the single-argument overload.
            SetTargetUrl("sso/privacypolicy");
        }
    }
}
