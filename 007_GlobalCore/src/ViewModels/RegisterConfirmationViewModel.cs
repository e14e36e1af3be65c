/*
 * Web view shown after registration. The constructor points it at "sso/registerComplete" and sets
 * the shell options, including a callback that reads UserContext.Authenticated whenever the shell
 * invokes it rather than at construction.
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

    public class RegisterConfirmationViewModel : BaseWebViewModel
    {
        public RegisterConfirmationViewModel(ITokenService tokenService, IUserContext usercontext, IAuthService authService, IConfigurationService configurationService, IAffiliationService affiliationService, ITranslationService translationService) : base(tokenService, usercontext, authService, configurationService, affiliationService, translationService)
        {
			// The target is fixed in the constructor, so every instance opens the same page.
			SetTargetUrl("sso/registerComplete", false);
            ShellCustomization = new ShellCustomization(false, true, false, false, false, false, false, () => UserContext.Authenticated, true, false, false, false, false);
        }
    }
}
