/*
 * Cancellable mailbox API calls: the new-message count, the message list, and batch mark-read and
 * delete. Unlike IMailbox, which acts on one Message, the batch calls take a read-only collection
 * of integer ids, so several messages go in one call.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Global.Core.Domains.Mailbox.Models;

namespace Global.Core.Domains.Mailbox
{
    public interface IMailboxService
    {
        Task<MessageCountModel> GetNewMessagesCountAsync(CancellationToken cancellationToken);

        Task<MessageListModel> GetMessageListAsync(CancellationToken cancellationToken);

        Task MarkAsReadAsync(IReadOnlyCollection<int> messageIds, CancellationToken cancellationToken);

        Task DeleteMessagesAsync(IReadOnlyCollection<int> messageIds, CancellationToken cancellationToken);
    }
}
