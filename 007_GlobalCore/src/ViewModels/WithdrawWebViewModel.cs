/*
 * Web view screen that loads the withdrawal page "sso/payments/withdraw" through BaseWebViewModel,
 * which receives all of the injected services, with default shell settings.
 */
using Apps.Core.Infrastructure;
using Apps.Core.Infrastructure.Configuration;
using Apps.Core.Infrastructure.Mvvm;
using Apps.Core.WebApi;
using Global.Core.Domains.Auth;
using Global.Core.Domains.Translations;
using Global.Core.ViewModels.Webview;

namespace Global.Core.ViewModels
{
    public class WithdrawWebViewModel : BaseWebViewModel
    {
        public WithdrawWebViewModel(ITokenService tokenService, IUserContext usercontext,
            IAuthService authService,
            IConfigurationService configurationService,
            IAffiliationService affiliationService, ITranslationService translationService)
            : base(tokenService, usercontext, authService, configurationService, affiliationService, translationService)
        {
            // The target is fixed in the constructor, so this screen needs no navigation
            // arguments.
            SetTargetUrl("sso/payments/withdraw");
            // Back stays on here, unlike the message page.
            ShellCustomization = new ShellCustomization();
        }
    }
}
