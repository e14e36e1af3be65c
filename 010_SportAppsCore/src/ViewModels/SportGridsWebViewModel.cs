/*
 * Web view model for the grids screen that passes its six services straight to the base
 * constructor. It overrides the page-loaded hook and both SSO header close-button hooks with empty
 * bodies, so the base behaviour for those events does not run.
 */
using System;
using Apps.Core.Infrastructure;
using Apps.Core.Infrastructure.Configuration;
using Apps.Core.WebApi;
using Global.Core.Domains.Auth;
using Global.Core.Domains.Translations;

namespace Sport.Apps.Core.ViewModels
{
    public class SportGridsWebViewModel : SportBaseWebViewModel
    {

        #region Constructor
        public SportGridsWebViewModel(ITokenService tokenService, IUserContext usercontext, IAuthService authService, IConfigurationService configurationService, IAffiliationService affiliationService, ITranslationService translationService)
           : base(tokenService, usercontext, authService, configurationService, affiliationService, translationService)
        {
        }
        #endregion


        /// <summary>
        /// With no base call, nothing happens here when the page finishes loading.
        /// </summary>
        public override void OnWebViewLoaded(object obj, EventArgs eventArgs)
        {

        }

        public override void SsoHideHeaderCloseButton()
        {

        }

        public override void SsoShowHeaderCloseButton()
        {

        }
    }
}
