/*
 * Messenger message that reports the result of sending documents: which models succeeded, which
 * failed, and whether the send was cancelled, including by the user.
 */
using System.Collections.Generic;
using Global.Core.Domains.Account.Documents.Model;
using MvvmCross.Plugins.Messenger;

namespace Global.Core.Domains.Account.Documents
{
    public class DocumentsSentMessage : MvxMessage
    {
        /// <summary>
        /// Every argument is optional, and omitted collections stay null rather than empty, so
        /// readers must check them before iterating.
        /// </summary>
        public DocumentsSentMessage(object sender, IReadOnlyCollection<DocumentsSendModel> success = null, IReadOnlyCollection<DocumentsSendModel> failures = null, bool cancelled = false, bool cancelledByUser = false) : base(sender)
        {
            CancelledByUser = cancelledByUser;
            Success = success;
            Failures = failures;
            Cancelled = cancelled;
        }

        public IReadOnlyCollection<DocumentsSendModel> Success { get; private set; }
        public IReadOnlyCollection<DocumentsSendModel> Failures { get; private set; }
        public bool Cancelled { get; private set; }
        public bool CancelledByUser { get; private set; }
    }
}
