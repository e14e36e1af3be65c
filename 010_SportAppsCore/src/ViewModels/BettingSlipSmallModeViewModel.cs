/*
 * Keeps a compact betting-slip button's text and enabled state in step with how many selections
 * the slip holds. SubscribeTokens first reads the count from the betting-slip service, then
 * subscribes on the main thread to selection-list update messages. Each later message overwrites
 * both values. UnSubscribeTokens detaches the handler and clears the token, so a later
 * SubscribeTokens can attach again.
 */
using Apps.Core.Infrastructure;
using Cirrious.CrossCore.Core;
using Sport.Apps.Core.Messages;
using Sport.Apps.Core.Services;
using MvvmCross.Plugins.Messenger;

namespace Sport.Apps.Core.ViewModels
{
    public class BettingSlipSmallModeViewModel : Cirrious.MvvmCross.ViewModels.MvxViewModel
    {
        private readonly IBettingSlipService _bettingSlipService;
        private IMessenger _messenger;

        private MvxSubscriptionToken _tokenSelectionListUpdate;

        public BettingSlipSmallModeViewModel(IBettingSlipService bettingSlipService, IMessenger messenger)
        {
            _bettingSlipService = bettingSlipService;

            _messenger = messenger;
        }

        private void SelectionsListUpdated(BettingSlipSelectionListUpdateMessage bettingSlipSelectionListUpdateMessage)
        {
            BtnText = bettingSlipSelectionListUpdateMessage.NumberOfSelection.ToString();
            // A count of zero disables the button; for example, a count of 3 gives the text "3"
            // and enables it.
            Enable = bettingSlipSelectionListUpdateMessage.NumberOfSelection > 0;
        }

        private string _btnText = "";

        public string BtnText
        {
            get { return _btnText; }
            set
            {
                _btnText = value;
                RaisePropertyChanged(() => BtnText);
            }
        }     

        private bool _enable;

        public bool Enable
        {
            get { return _enable; }
            set
            {
                _enable = value;
                RaisePropertyChanged(() => Enable);
            }
        }

        public void SubscribeTokens()
        {
            // With no messenger, nothing is read or subscribed, so BtnText stays empty and Enable
            // stays false.
            if (_messenger != null)
            {
                // Reads the state from the service so the button is correct before any update
                // message arrives.
                BtnText = _bettingSlipService.GetNumberOfAllSelections().ToString();
                Enable = _bettingSlipService.GetNumberOfAllSelections() > 0;
                
                // The null check keeps repeated calls from registering a second handler for the
                // same message.
                if (_tokenSelectionListUpdate == null) _tokenSelectionListUpdate = _messenger.SubscribeOnMainThread<BettingSlipSelectionListUpdateMessage>(SelectionsListUpdated);
            }
        }

        public void UnSubscribeTokens()
        {
            if (_messenger != null && _tokenSelectionListUpdate != null)
            {
                _messenger.Unsubscribe<BettingSlipSelectionListUpdateMessage>(_tokenSelectionListUpdate);
                _tokenSelectionListUpdate.DisposeIfDisposable(); 
                // Clearing the token lets a later SubscribeTokens subscribe again.
                _tokenSelectionListUpdate = null;
            }
        }
    }
}
