/*
 * Keeps a local list of mailbox messages on top of the mailbox service. GetMessagesAsync loads the
 * full list through LoadAsync and stores it. SetAsReadAsync and DeleteAsync first call the
 * service, then update the local message or list. Loading is serialised by a semaphore, which
 * Dispose releases.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Apps.Core.Helpers;
using Global.Core.Domains.Mailbox.Models;

namespace Global.Core.Domains.Mailbox
{
    public class Mailbox : IMailbox, IDisposable
    {
        private readonly IMailboxService _mailboxService;
        private readonly SecureSemaphoreSlim _semaphoreSlim = new SecureSemaphoreSlim();
        private List<Message> _messages;

        public Mailbox(IMailboxService mailboxService)
        {
            _mailboxService = mailboxService;
        }

        /// <summary>
        /// Returns a new list copied from the service's message list. The list is empty when the
        /// model or its Messages is null, and the result is null when the semaphore wait returns
        /// false.
        /// </summary>
        private async Task<List<Message>> LoadAsync(CancellationToken cancellationToken)
        {
            try
            {
                if (!await _semaphoreSlim.WaitAsync(cancellationToken)) return null;

                var messageListModel = await _mailboxService.GetMessageListAsync(cancellationToken);

                return new List<Message>(messageListModel?.Messages ?? new Message[0]);
            }
            finally
            {
                _semaphoreSlim.Release();
            }
        }

        public async Task<IReadOnlyCollection<Message>> GetMessagesAsync(CancellationToken cancellationToken)
        {
            _messages = await LoadAsync(cancellationToken);

            return _messages;
        }

        public async Task SetAsReadAsync(Message message, CancellationToken cancellationToken)
        {
            await _mailboxService.MarkAsReadAsync(new[] { message.Id }, cancellationToken);
            message.IsNew = false;
        }

        public void Unload()
        {
            _messages = null;
        }

        public async Task DeleteAsync(Message message, CancellationToken cancellationToken)
        {
            await _mailboxService.DeleteMessagesAsync(new[] { message.Id }, cancellationToken);
            // Runs only after the service call completes, so a delete that throws leaves the local
            // list unchanged.
            _messages.Remove(message);
        }

        public void Dispose()
        {
            _semaphoreSlim?.Dispose();
        }
    }
}
