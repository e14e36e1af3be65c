using MvvmCross.Plugins.Messenger;

namespace Sport.Apps.Core.Messages
{
    /// <summary>
    /// MvvmCross message published when the user is closing the betting slip pane
    /// </summary>
    public class BettingSlipIsClosingMessage : MvxMessage
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="sender"></param>
        public BettingSlipIsClosingMessage(object sender)
            : base(sender)
        { }
    }
}
