/*
 * Shows the user's mailbox messages and lets the user open or delete one, keeping the side menu
 * badge in step. Each navigation to the screen reloads the list through the mailbox service, and
 * errors in that load are passed to the error handler. Opening a message first marks it read and
 * then navigates to MessageViewModel with its id. Deleting removes the message through the service
 * and then from the bound collection. Loading and deleting both publish a badge refresh.
 */
using Apps.Core.Infrastructure;
using Apps.Core.Infrastructure.Commands;
using Apps.Core.Infrastructure.Mvvm;
using Global.Core.Domains.Mailbox;
using Global.Core.Events;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;

namespace Global.Core.ViewModels
{
    public class MailboxViewModel : NavigationViewModel
    {
        private readonly IMailbox _mailbox;

        private readonly IErrorHandler _errorHandler;
        private ObservableCollection<Message> _messages;

        public MailboxViewModel(IMailbox mailbox, IErrorHandler errorHandler)
        {
            this._mailbox = mailbox;
            _errorHandler = errorHandler;

            ShowDetail = new AsyncCommand<Message>(async message => await this.ExecuteShowDetailAsync(message));
            Delete = new AsyncCommand<Message>(async message => await this.ExecuteDeleteAsync(message));
        }

        public ICommand Delete { get; private set; }

        public ICommand ShowDetail { get; private set; }

        /// <summary>
        /// The setter expects an ObservableCollection and also raises IsEmpty, since IsEmpty is
        /// computed from the collection and has no setter of its own.
        /// </summary>
        public IEnumerable<Message> Messages { get { return _messages; } private set { SetProperty(ref _messages, (ObservableCollection<Message>)value); RaisePropertyChanged("IsEmpty"); } }

        public bool IsEmpty { get { return _messages == null || !_messages.Any(); } }

        /// <summary>
        /// Because the method is async void, this catch is the only place a load error can be
        /// handled.
        /// </summary>
        public override async void OnNavigatedTo(IDictionary<string, string> requestParams)
        {
            try
            {
                await TryInitializeMailbox();
            }
            catch (Exception exception)
            {
                _errorHandler.Handle(exception);
            }

        }

        private async Task TryInitializeMailbox()
        {
            var messages = await this.ExecuteAsync(this._mailbox.GetMessagesAsync);

            // A null result becomes an empty collection, so IsEmpty is true and the view still has
            // a list to bind.
            Messages = new ObservableCollection<Message>(messages ?? new Message[] { });

            Messenger.Publish(new UpdateSideMenuBadge(this, UpdateSideMenuBadgeTarget.Mailbox, UpdateSideMenuBadgeAction.Refresh));
        }

        private async Task ExecuteShowDetailAsync(Message message)
        {
            await this.ExecuteAsync(ct => this._mailbox.SetAsReadAsync(message, ct));

            // Navigation waits for the mark-as-read call, so the detail screen opens after the
            // read state is sent.
            this.ShowViewModel<MessageViewModel>(new MessageViewModel.NavigationArgs { MessageId = message.Id });
        }

        private async Task ExecuteDeleteAsync(Message message)
        {
            if (message != null)
            {
                if (_mailbox != null)
                {
                    await this.ExecuteAsync(ct => this._mailbox.DeleteAsync(message, ct));
                    // The local removal happens only after the service call completes; a message
                    // not in the list is ignored.
                    if (_messages != null && _messages.Contains(message)) _messages.Remove(message);
                }
            }

            // The badge refresh is published even when message is null and nothing was deleted.
            Messenger.Publish(new UpdateSideMenuBadge(this, UpdateSideMenuBadgeTarget.Mailbox, UpdateSideMenuBadgeAction.Refresh));
        }

        public override void CleanUp()
        {
            base.CleanUp();

            _messages = null;
        }
    }
}
