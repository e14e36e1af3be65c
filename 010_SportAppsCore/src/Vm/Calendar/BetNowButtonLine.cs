/*
 * A flat-list line for an event's bet-now button. Its command is built on first read and then
 * reused. When run, it publishes a BetNowClickMessage through the messenger resolved at
 * construction, carrying this line, its NavigationId and false.
 */
using Apps.Core.Infrastructure;
using Apps.Core.Infrastructure.Commands;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.ViewModels;
using Sport.Apps.Core.Enumerations;
using Sport.Apps.Core.Messages;

namespace Sport.Apps.Core.Vm.Calendar
{
    public class BetNowButtonLine : AppFlatLine
    {
        readonly IMessenger _messenger;
        private IMvxCommand _onNavigateToCommand;

        public string EventName { get; set; }
        public bool HasLiveStreaming { get; set; }

        public BetNowButtonLine()
            : base(FlatLineIdSport.BetNow)
        {
            _messenger = Mvx.Resolve<IMessenger>();
        }
        public IMvxCommand OnNavigateToCommand
        {
            get
            {
                // The false flag separates this button's clicks from the no-event line, which
                // publishes true.
                return _onNavigateToCommand ??
                       (_onNavigateToCommand = new Command(() => _messenger.Publish<BetNowClickMessage>(new BetNowClickMessage(this, NavigationId, false))));
            }
        }
    }
}
