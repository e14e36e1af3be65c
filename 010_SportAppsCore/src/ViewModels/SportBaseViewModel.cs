/*
 * Base class for sport screens that can act as the current betting slip offer service. When a
 * screen becomes visible, it registers itself in the shared container if its betting slip is
 * visible, clears the container otherwise, and publishes the new visibility.
 */
using Cirrious.CrossCore;
using Cirrious.MvvmCross.ViewModels;
using MvvmCross.Plugins.Messenger;
using Sport.Apps.Core.Infrastructure;
using Sport.Apps.Core.Messages;
using Sport.Apps.Core.Services;
using Sport.Apps.Core.Vm;
using Sport.Apps.Core.WebApi;
using Sport.Business.Betting;
using Newtonsoft.Json;
using Global.Core;
using Global.Core.ViewModels;

namespace Sport.Apps.Core.ViewModels
{
	public abstract class SportBaseViewModel : GlobalViewModelBase, ICurrentBettingSlipOfferService
    {
        public abstract IAppSelectionBettingSlipVm GetSelectionBettingSlipVm(int selectionId);

        public override void SetIsVisible(bool isVisible)
        {
            base.SetIsVisible(isVisible);

            // Hiding returns early, so the container and the message are left to whichever screen
            // becomes visible next.
            if(!IsVisible)
                return;

            CurrentBettingSlipOfferServiceContainer.CurrentBettingSlipOfferService = IsBettingSlipVisible ? this : null;
            Messenger.Publish(new BettingSlipVisibilityChanged(this, IsBettingSlipVisible));
        }
	}
}
