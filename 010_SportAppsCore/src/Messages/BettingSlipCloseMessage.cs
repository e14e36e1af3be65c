using MvvmCross.Plugins.Messenger;

namespace Sport.Apps.Core.Messages
{
    /// <summary>
    /// MvvmCross message published when to close the betting slip pane
    /// </summary>
    public class BettingSlipCloseMessage : MvxMessage
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="sender"></param>
        public BettingSlipCloseMessage(object sender)
            : base(sender)
        { }
    }
}
