/*
 * Web view model for the user's bonus page. It sets a fixed shell customization and gives
 * BaseWebViewModel the relative target "sso/mybonuses/myavailablebonuses", which the base resolves
 * and loads. AccountViewModel reaches this page through its bonus command. Everything besides
 * choosing the page and shell setup comes from the base class.
 */
using Apps.Core.Infrastructure;
using Apps.Core.Infrastructure.Configuration;
using Apps.Core.Infrastructure.Mvvm;
using Apps.Core.WebApi;
using Global.Core.Domains.Auth;
using Global.Core.Domains.Translations;
using Global.Core.ViewModels;
using Global.Core.ViewModels.Webview;
using ShellCustomization = Apps.Core.Infrastructure.Mvvm.ShellCustomization;

namespace Global.Core.ViewModels
{
    public class BonusPageViewModel : BaseWebViewModel
    {
        public BonusPageViewModel(ITokenService tokenService,
                                  IUserContext usercontext,
                                  IAuthService authService,
                                  IConfigurationService configurationService,
                                  IAffiliationService affiliationService,
                                  ITranslationService translationService)
            : base(tokenService, usercontext, authService, configurationService, affiliationService, translationService)
        {
            ShellCustomization = new ShellCustomization(false, false, false, false, false, false, false, null, true, true, false, false, false);
            SetTargetUrl("sso/mybonuses/myavailablebonuses");
        }
    }
}
