/*
 * A read-only view of one user message, covering its identity, text, image URL and new flag, plus
 * two dates: ReceiveDate and DisplayUntil.
 */
using System;

namespace Global.Core.Domains.Mailbox
{
    public interface IUserMessage
    {
        string Content { get; }
        DateTime DisplayUntil { get; }
        int Id { get; }
        bool IsNew { get; }
        string Label { get; }
        DateTime ReceiveDate { get; }
        string Subject { get; }
        int UserId { get; }
        string ImageUrl { get; }
    }
}
