/*
 * Keeps the stored betting slip in step with the current one. On each selection-list update
 * message, it reads the full selection list from the service and saves it through the store.
 * Updates sent while the slip's mode is changing are skipped.
 */
using System;
using System.Threading.Tasks;

using MvvmCross.Plugins.Messenger;

using Apps.Core.Infrastructure;

using Sport.Apps.Core.Messages;
using Sport.Apps.Core.Services;

namespace Sport.Apps.Core.Infrastructure
{
    public class BettingSlipStoreHandler
    {
        private readonly IBettingSlipStore _bettingSlipStore;

        private readonly IBettingSlipService _bettingSlipService;

        /// <summary>
        /// Kept in a field because MvvmCross removes a subscription once its token is disposed or
        /// collected, so this keeps the handler subscribed while it lives.
        /// </summary>
        private MvxSubscriptionToken _messageCancellationToken;

        public BettingSlipStoreHandler(IMessenger messenger, IBettingSlipStore bettingSlipStore, IBettingSlipService bettingSlipService)
        {
            if (messenger == null)
                throw new ArgumentNullException("messenger");
            if (bettingSlipStore == null)
                throw new ArgumentNullException("bettingSlipStore");
            if (bettingSlipService == null)
                throw new ArgumentNullException("bettingSlipService");

            _bettingSlipService = bettingSlipService;

            _bettingSlipStore = bettingSlipStore;

            _messageCancellationToken = messenger.AsyncSubscribe<BettingSlipSelectionListUpdateMessage>(HandleBettingSlipSelectionsListUpdatedAsync);
        }

        private async Task HandleBettingSlipSelectionsListUpdatedAsync(BettingSlipSelectionListUpdateMessage bettingSlipSelectionListUpdateMessage)
        {
            // Only this flag is read from the message; its selection count is ignored, and the
            // whole list is re-read from the service instead.
            if (bettingSlipSelectionListUpdateMessage.IsBettingSlipCurrentModeChanging)
                return;

            var selections = _bettingSlipService.GetAllSelections();
            await _bettingSlipStore.SaveAsync(selections);
        }
    }
}
