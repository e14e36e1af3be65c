/*
 * Wraps the mailbox endpoints of the web API, with each method creating a new client from the
 * factory and issuing one request: a GET for the new-message count or the user's messages, or a
 * POST of message ids to mark as read or to delete. No response is processed here; the tasks go
 * straight back to callers such as the mailbox.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Global.Core.Domains.Auth;
using Global.Core.Domains.Mailbox.Models;
using Global.Core.Infrastructure.WebApi;

namespace Global.Core.Domains.Mailbox
{
    public class MailboxService : IMailboxService
    {
        private readonly IGlobalClientFactory _globalClientFactory;

        public MailboxService(IGlobalClientFactory globalClientFactory, IUserContext userContext)
        {
            _globalClientFactory = globalClientFactory;
        }

        public Task<MessageCountModel> GetNewMessagesCountAsync(CancellationToken cancellationToken)
        {
            return _globalClientFactory.Create().GetAsync<MessageCountModel>("Messages/CountNew", cancellationToken);
        }

        public Task<MessageListModel> GetMessageListAsync(CancellationToken cancellationToken)
        {
            return _globalClientFactory.Create().GetAsync<MessageListModel>("Messages/UserMessages", cancellationToken);
        }

        /// <summary>
        /// The ids are sent as the POST body; the mailbox passes a single-element array.
        /// </summary>
        public Task MarkAsReadAsync(IReadOnlyCollection<int> messageIds, CancellationToken cancellationToken)
        {
            return _globalClientFactory.Create().PostAsync("Messages/MarkAsRead", messageIds, cancellationToken, false);
        }

        public Task DeleteMessagesAsync(IReadOnlyCollection<int> messageIds, CancellationToken cancellationToken)
        {
            return _globalClientFactory.Create().PostAsync("Messages/DeleteUserMessages", messageIds, cancellationToken, false);
        }
    }
}
