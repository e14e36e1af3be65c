/*
 * A message store that works on Message objects. It offers a cancellable fetch returning a
 * read-only collection, mark-as-read and delete for a single message, and a synchronous Unload.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Global.Core.Domains.Mailbox
{
	public interface IMailbox
	{
		Task<IReadOnlyCollection<Message>> GetMessagesAsync(CancellationToken cancellationToken);

		Task SetAsReadAsync(Message message, CancellationToken cancellationToken);

		Task DeleteAsync(Message message, CancellationToken cancellationToken);

		void Unload();
	}
}
