/*
 * A messenger message with no payload beyond its sender.
 */
using MvvmCross.Plugins.Messenger;

namespace Global.Core.Domains.Account.Documents
{
    public class DocumentsSendCancelMessage : MvxMessage
    {
        public DocumentsSendCancelMessage(object sender) : base(sender)
        {
        }
    }
}
