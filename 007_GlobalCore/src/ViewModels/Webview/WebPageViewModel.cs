/*
 * Simplest web page view model. It is set up with a fixed shell customization, and its `TargetUrl`
 * comes directly from the navigation arguments.
 */
using Apps.Core.Infrastructure.Configuration;
using Apps.Core.Infrastructure.Mvvm;
using Apps.Core.WebApi;
using Global.Core.Domains.Auth;
using Global.Core.Domains.Translations;
using IAffiliationService = Apps.Core.Infrastructure.IAffiliationService;

namespace Global.Core.ViewModels.Webview
{
    public class WebPageViewModel : BaseWebViewModel
    {
        #region Constructor

        public WebPageViewModel(ITokenService tokenService, IUserContext usercontext, IAuthService authService, IConfigurationService configurationService,
            IAffiliationService affiliationService, ITranslationService translationService)
            : base(tokenService, usercontext, authService, configurationService, affiliationService, translationService)
        {
            // Fixes the header layout for every page shown through this view model.
            ShellCustomization = new ShellCustomization(false, true, true, true, false, false, false);
        }

        /// <summary>
        /// Stores the URL exactly as passed. Unlike `SetTargetUrl`, no configured base is
        /// prepended.
        /// </summary>
        public void Init(NavigationArgs navigationArgs)
        {
            TargetUrl = navigationArgs.TargetUrl;
        }

        #endregion

        #region NavigationArgs

        /// <summary>
        /// Navigation payload. Its `TargetUrl` must be a complete address because `Init` uses it
        /// verbatim.
        /// </summary>
        public class NavigationArgs
        {
            /// <summary>
            /// Url to display in the iframe 
            /// </summary>
            public string TargetUrl { get; set; }
        }


        #endregion
    }
}
