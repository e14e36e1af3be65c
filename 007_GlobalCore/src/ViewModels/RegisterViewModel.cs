/*
 * Web view screen that loads the app registration page "sso/appRegisterStep1" through
 * BaseWebViewModel, which receives all of the injected services.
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
    public class RegisterViewModel : BaseWebViewModel
    {
        public RegisterViewModel(ITokenService tokenService, IUserContext usercontext,
            IAuthService authService,
            IConfigurationService configurationService,
            IAffiliationService affiliationService, ITranslationService translationService)
            : base(tokenService, usercontext, authService, configurationService, affiliationService, translationService)
        {
            SetTargetUrl("sso/appRegisterStep1");
            // The shell configuration is deferred through a delegate, so UserContext.Authenticated
            // is read when the delegate is evaluated, not at construction.
            ShellCustomization = new ShellCustomization(hasDeferredConfiguration: () => UserContext.Authenticated);
        }
    }
}
