/*
 * Wraps the message list returned by the service and exposes it read-only; the constructor keeps
 * the given list.
 */
using System.Collections.Generic;

namespace Global.Core.Domains.Mailbox.Models
{
    public class MessageListModel
    {
        public MessageListModel(List<Message> messages)
        {
            Messages = messages;
        }

        public IReadOnlyList<Message> Messages { get; private set; }
    }
}
