/*
 * Adapts the shared login view model to the Com user context and auth service. The constructor
 * passes every service to the base class and wires the submit command, and GetLoginState supplies
 * the login result as a LoginState.
 */
namespace Global.Core.ViewModels.Auth
{
    using System.Threading.Tasks;
    using Apps.Core.Infrastructure;
    using Apps.Core.Infrastructure.Commands;
    using Apps.Core.Infrastructure.Ui;
    using Global.Core.Domains;
    using Global.Core.Domains.Auth;
    using Global.Core.Domains.Translations;

    public class ComLoginViewModel : LoginBaseViewModel<IComUserContext, LoginModel, LoginState, UserModel, UserInfoModel>
    {
        public ComLoginViewModel(
            IComUserContext userContext,
            IComAuthService authService,
            IMessageBoxService messageBoxService, 
            ITranslationService translationService,
            IPartnerBannerService partnerBannerService,
            IAffiliationService affiliationService,
            IKeyboardService keyboardService) 
            : base(userContext, authService, messageBoxService, translationService, partnerBannerService, affiliationService, keyboardService)
        {
            // Submitting runs SubmitLoginAsync, and CanLogin decides when the command is enabled.
            this.LoginSubmitCommand = new AsyncCommand(this.SubmitLoginAsync, this.CanLogin, true);
        }

        protected override Task<LoginState> GetLoginState()
        {
            // Login, Password and RememberMe are read when the call runs, and the token ct from
            // ExecuteAsync is passed through to the service.
            return ExecuteAsync(
                async ct => await this.AuthService.LoginAsync(this.Login, this.Password, this.RememberMe, ct));
        }
    }
}
