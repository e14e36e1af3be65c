using MvvmCross.Plugins.Messenger;

namespace Sport.Apps.Core.Messages
{
    /// <summary>
    /// Message to notify about adding or removing a selection from the betting slip.
    /// </summary>
    public class BettingSlipSelectionIdUpdateMessage : MvxMessage
    {
        /// <summary>
        /// Id of the selection added to or removed from the betting slip.
        /// </summary>
        public int UpdatedSelectionId { get; set; }

        /// <summary>
        /// The message carries only the id, so subscribers must query the slip to tell an addition
        /// from a removal.
        /// </summary>
        public BettingSlipSelectionIdUpdateMessage(object sender, int updatedSelectionId)
            : base(sender)
        {
            UpdatedSelectionId = updatedSelectionId;
        }
    }
}
