/*
 * Help dialog that closes itself through the base CloseCommand whenever a LoggedOut message is
 * published.
 */
namespace Global.Core.ViewModels
{

    using Apps.Core.Infrastructure;
    using Apps.Core.Infrastructure.Mvvm;
    using Events;
    using MvvmCross.Plugins.Messenger;

    public class DocumentsSendHelpViewModel : DialogViewModelBase
    {
        private readonly IMessenger _messenger;
        /// <summary>
        /// Kept in a field because an MvvmCross messenger subscription lasts only while its token
        /// is alive.
        /// </summary>
        private MvxSubscriptionToken _loggedOutSubscription;

        public DocumentsSendHelpViewModel(IMessenger messenger)
        {
            _messenger = messenger;
            _loggedOutSubscription = _messenger.Subscribe<LoggedOut>(ClosePopup);
        }

        public void ClosePopup(LoggedOut obj)
        {
            CloseCommand.Execute(null);
        }
    }
}
