/*
 * Extends the shared login flow with two outcomes read from the login state's Status. An expired
 * password opens the password renewal screen with the returned token and the entered login. An
 * unauthorized account shows a translated alert. These handlers are appended after the base
 * class's own handling tasks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Apps.Core.Infrastructure;
using Apps.Core.Infrastructure.Commands;
using Apps.Core.Infrastructure.Ui;
using Global.Core.Domains;
using Global.Core.Domains.Auth;
using Global.Core.Domains.Auth.It;
using Global.Core.Domains.Translations;

namespace Global.Core.ViewModels.Auth
{
    public class ItLoginViewModel : LoginBaseViewModel<IItUserContext, ItLoginModel, ItLoginState, ItUserModel, ItUserInfoModel>
    {
        public ItLoginViewModel(IItUserContext userContext, IItAuthService authService,
            IMessageBoxService messageBoxService, ITranslationService translationService,
            IPartnerBannerService partnerBannerService, IAffiliationService affiliationService, IKeyboardService keyboardService)
            : base(userContext, authService, messageBoxService, translationService, partnerBannerService, affiliationService, keyboardService)
        {
            LoginSubmitCommand = new AsyncCommand(SubmitLoginAsync, CanLogin);
        }

        protected override Task<ItLoginState> GetLoginState()
        {
            return ExecuteAsync(ct => AuthService.LoginAsync(Login, Password, RememberMe, ct));
        }

        protected override IEnumerable<Func<Task>> GetLoginHandlingTasks(ItLoginState loginState)
        {
            // Base handlers come first in the combined sequence and the two handlers below follow
            // them.
            return base.GetLoginHandlingTasks(loginState)
                       .Union(GetItLoginHandlingTasks(loginState));
        }

        private IEnumerable<Func<Task>> GetItLoginHandlingTasks(ItLoginState loginState)
        {
            // Each entry compares Status case-insensitively and returns null instead of a task
            // when it does not match, so at most one of the two produces work for a given state.
            return new List<Func<Task>>
                       {
                           () => loginState.Status.Equals("ExpiredPassword", StringComparison.OrdinalIgnoreCase)
                                     ? this.ProcessExpiredPasswordResponse(loginState.Token.ToString(), Login)
                                     : null,
                           () => loginState.Status.Equals("AamsUserAccountUnauthorized",
                                StringComparison.OrdinalIgnoreCase)
                                     ? DisplayAccountUnauthorizedErrorMessage()
                                     : null
                       };
        }

        private Task ProcessExpiredPasswordResponse(string token, string login)
        {
            // Wraps the navigation in a task so it fits the Func<Task> list.
            return Task.Factory.StartNew(() =>
            {
                // The anonymous object's property names match the token and login parameters of
                // ChangePasswordViewModel.Init, which receives them on navigation.
                ShowViewModel<ChangePasswordViewModel>(new
                {
                    token = token,
                    login = login
                });
            });
        }

        private Task DisplayAccountUnauthorizedErrorMessage()
        {
            return ShowMessageBoxAsync(
                GetTranslation("AamsUserUnauthorized_Alert_Title"),
                GetTranslation("AamsUserUnauthorized_Alert_Text"));
        }
    }
}
