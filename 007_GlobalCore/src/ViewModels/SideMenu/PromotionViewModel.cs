/*
 * Shows a promotion or a challenge in a web view, picking the page from the navigation arguments.
 * The constructor only sets up the shell. Init must run afterwards to set the target address,
 * which embeds the promotion id.
 */
using Apps.Core.Infrastructure.Configuration;
using Apps.Core.Infrastructure;
using Apps.Core.Infrastructure.Mvvm;
using Apps.Core.WebApi;
using Global.Core.Domains.Auth;
using Global.Core.Domains.Translations;
using Global.Core.ViewModels.Webview;

namespace Global.Core.ViewModels.SideMenu
{
    public class PromotionViewModel : BaseWebViewModel
    {
        private const int PromotionTypeChallenge = 5;

        public PromotionViewModel(ITokenService tokenService, IUserContext usercontext, IAuthService authService, IConfigurationService configurationService, IAffiliationService affiliationService, ITranslationService translationService)
            : base(tokenService, usercontext, authService, configurationService, affiliationService, translationService)
        {
            ShellCustomization = new ShellCustomization();
        }

        public void Init(NavigationArgs navigationArgs)
        {
            // Only type 5 counts as a challenge; every other value, including 0 from unset
            // arguments, leads to the promotion page.
            var isChallenge = navigationArgs.PromotionType == PromotionTypeChallenge;
            // For example, type 5 with id 42 gives sso/challenge/42, and type 1 with id 42 gives
            // sso/promotion/42.
            SetTargetUrl(string.Format("sso/{0}/{1}", (isChallenge ? "challenge" : "promotion"), navigationArgs.PromotionId));
            // Only challenge pages set NeedToReloadOnConnection; promotion pages clear it.
            NeedToReloadOnConnection = isChallenge;
        }

        public class NavigationArgs
        {
            public int PromotionId { get; set; }
            public int PromotionType { get; set; }
        }
    }
}
