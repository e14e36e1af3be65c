/*
 * Sport-specific web view model that passes its six services straight to BaseWebViewModel and adds
 * no behaviour of its own; SportBetsWebViewModel builds on it.
 */
using Apps.Core.WebApi;

using Global.Core.Domains.Auth;
using Global.Core.Domains.Translations;
using Global.Core.ViewModels.Webview;


using Apps.Core.Infrastructure.Configuration;

using Sport.Apps.Core.Infrastructure;

namespace Sport.Apps.Core.ViewModels
{
    public class SportBaseWebViewModel : BaseWebViewModel
    {
        public SportBaseWebViewModel(ITokenService tokenService, IUserContext usercontext, IAuthService authService, IConfigurationService configurationService, global::Apps.Core.Infrastructure.IAffiliationService affiliationService, ITranslationService translationService)
            : base(tokenService, usercontext, authService, configurationService, affiliationService, translationService)
        {

        }
    }
}
