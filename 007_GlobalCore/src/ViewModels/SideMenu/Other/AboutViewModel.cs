/*
 * Shows the about page in a web view. The constructor hands all six services to the base web view
 * model, gives it a default shell customization and sets the relative target address sso/about. No
 * further setup step is needed.
 */
using Apps.Core.Infrastructure;
using Apps.Core.Infrastructure.Configuration;
using Apps.Core.Infrastructure.Mvvm;
using Apps.Core.WebApi;
using Global.Core.Domains.Auth;
using Global.Core.Domains.Translations;
using Global.Core.ViewModels.Webview;

namespace Global.Core.ViewModels.SideMenu.Other
{
    public class AboutViewModel : BaseWebViewModel
    {
        public AboutViewModel(ITokenService tokenService, IUserContext usercontext, IAuthService authService, IConfigurationService configurationService, IAffiliationService affiliationService, ITranslationService translationService)
            : base(tokenService, usercontext, authService, configurationService, affiliationService, translationService)
        {
            ShellCustomization = new ShellCustomization();
            SetTargetUrl("sso/about");
        }
    }
}
