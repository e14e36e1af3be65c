/*
 * Carries the number of new messages returned by the count endpoint.
 */
namespace Global.Core.Domains.Mailbox.Models
{
    public class MessageCountModel
    {
        public int NewMessagesCount { get; set; }
    }
}
