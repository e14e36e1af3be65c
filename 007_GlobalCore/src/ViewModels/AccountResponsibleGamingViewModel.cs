/*
 * Web view model that shows the responsible-gaming account page. It gives the base web view a
 * fixed shell customization and the relative target "sso/account/responsibleGaming". Token
 * handling, authentication and URL building come from BaseWebViewModel; this class adds no
 * behavior of its own.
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
    public class AccountResponsibleGamingViewModel : BaseWebViewModel
    {
        public AccountResponsibleGamingViewModel(ITokenService tokenService,
            IUserContext usercontext,
            IAuthService authService,
            IConfigurationService configurationService,
            IAffiliationService affiliationService,
            ITranslationService translationService)
            : base(tokenService, usercontext, authService, configurationService, affiliationService, translationService)
        {
            ShellCustomization = new ShellCustomization(false, false, false, false, false, false, false, null, true, true, false, false, false);
            // The path is relative; SetTargetUrl in the base class turns it into the page the web
            // view loads.
            SetTargetUrl("sso/account/responsibleGaming");
        }
    }
}
