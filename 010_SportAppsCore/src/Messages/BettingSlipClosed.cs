using MvvmCross.Plugins.Messenger;

namespace Sport.Apps.Core.Messages
{
    /// <summary>
    /// MvvmCross message published when the animation of the betting slip pane has ended
    /// </summary>
    public class BettingSlipClosed : MvxMessage
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="sender"></param>
        public BettingSlipClosed(object sender)
            : base(sender)
        { }
    }
}
