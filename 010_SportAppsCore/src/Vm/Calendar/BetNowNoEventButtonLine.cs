/*
 * A bet-now button line for when there is no event, using the BetNowNoEvent line id. Its cached
 * command publishes a BetNowClickMessage with the flag set to true.
 */
using Apps.Core.Infrastructure;
using Apps.Core.Infrastructure.Commands;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.ViewModels;
using Sport.Apps.Core.Enumerations;
using Sport.Apps.Core.Messages;

namespace Sport.Apps.Core.Vm.Calendar
{
    public class BetNowNoEventButtonLine : AppFlatLine
    {
        readonly IMessenger _messenger;
        public BetNowNoEventButtonLine()
            : base(FlatLineIdSport.BetNowNoEvent)
        {
            // The messenger is resolved from the Mvx container once per line, so it must be
            // registered before the line is created.
            _messenger = Mvx.Resolve<IMessenger>();
        }
        private IMvxCommand _onNavigateToCommand;
        public IMvxCommand OnNavigateToCommand
        {
            get
            {
                return _onNavigateToCommand ?? (_onNavigateToCommand = new Command(() => _messenger.Publish<BetNowClickMessage>(new BetNowClickMessage(this, NavigationId, true))));
            }
        }
    }
}
