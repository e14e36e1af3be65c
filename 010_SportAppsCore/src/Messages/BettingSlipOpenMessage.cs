using MvvmCross.Plugins.Messenger;

namespace Sport.Apps.Core.Messages
{
    /// <summary>
    /// MvvmCross message published when to open the betting slip pane
    /// </summary>
    public class BettingSlipOpenMessage : MvxMessage
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="sender"></param>
        public BettingSlipOpenMessage(object sender)
            : base(sender)
        { }
    }
}
