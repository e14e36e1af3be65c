/*
 * Sent by LegalService after each restriction check, carrying that check's result.
 */
using MvvmCross.Plugins.Messenger;

namespace Global.Core.Domains.Legal
{
	public class RestrictedMessage : MvxMessage
	{
		public RestrictedMessage(object sender, bool isRestricted) : base(sender)
		{
			IsRestricted = isRestricted;
		}

		public bool IsRestricted { get; set; }
	}
}
