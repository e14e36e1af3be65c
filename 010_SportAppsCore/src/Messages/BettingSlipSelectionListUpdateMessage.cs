using MvvmCross.Plugins.Messenger;

namespace Sport.Apps.Core.Messages
{
    /// <summary>
    /// Message to notify about a change in the state of the betting slip client data.
    /// </summary>
    public class BettingSlipSelectionListUpdateMessage : MvxMessage
    {
        /// <summary>
        /// Numbers of selections contained in updated client data.
        /// </summary>
        public int NumberOfSelection { get; set; }

        /// <summary>
        /// When true, the selection list changed only because the slip mode is switching, and
        /// BettingSlipStoreHandler skips saving for it.
        /// </summary>
        public bool IsBettingSlipCurrentModeChanging { get; private set; }

        /// <summary>
        /// Constructor.
        /// </summary>
        public BettingSlipSelectionListUpdateMessage(object sender, int numberOfSelection, bool isBettingSlipCurrentModeChanging)
            : base(sender)
        {
            // NumberOfSelection stays settable, so a subscriber may overwrite it after
            // publication.
            NumberOfSelection = numberOfSelection;
            IsBettingSlipCurrentModeChanging = isBettingSlipCurrentModeChanging;
        }
    }
}
