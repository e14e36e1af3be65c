/*
 * Web view screen that opens a single mailbox message. Init receives the message id from the
 * navigation started by MailboxViewModel and builds the relative target URL from it, while the
 * constructor hides the back button. The services are only passed on to BaseWebViewModel.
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
    public class MessageViewModel : BaseWebViewModel
    {
        public MessageViewModel(ITokenService tokenService, IUserContext usercontext, IAuthService authService, IConfigurationService configurationService, IAffiliationService affiliationService, ITranslationService translationService)
            : base(tokenService, usercontext, authService, configurationService, affiliationService, translationService)
        {
            ShellCustomization = new ShellCustomization(hideBack: true);
        }

        public void Init(NavigationArgs navigationArgs)
        {
            // For a MessageId of 42 the target becomes "sso/message/42".
            SetTargetUrl(string.Format("sso/message/{0}", navigationArgs.MessageId));
        }

        public class NavigationArgs
        {
            public int MessageId { get; set; }
        }
    }
}
