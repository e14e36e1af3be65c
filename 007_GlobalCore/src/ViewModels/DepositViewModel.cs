/*
 * Web view screen for deposits. The constructor points the base web view at "sso/payments/deposit"
 * and sets the shell options once, so every instance opens the same page; unlike the migration and
 * register-confirmation screens, it passes no authentication callback (null).
 */
namespace Global.Core.ViewModels
{
    using Apps.Core.Infrastructure;
    using Apps.Core.Infrastructure.Configuration;
    using Apps.Core.Infrastructure.Mvvm;
    using Apps.Core.WebApi;
    using Domains.Auth;
    using Domains.Translations;
    using Global.Core.ViewModels.Webview;

    public class DepositViewModel : BaseWebViewModel
    {
        public DepositViewModel(ITokenService tokenService, IUserContext usercontext, IAuthService authService, IConfigurationService configurationService, IAffiliationService affiliationService, ITranslationService translationService) : base(tokenService, usercontext, authService, configurationService, affiliationService, translationService)
        {
			SetTargetUrl("sso/payments/deposit", false);
			ShellCustomization = new ShellCustomization(false, true, false, false, false, false, false, null, true, false, false, false, false);
        }
    }
}
