/*
 * Reality-check popup. The constructor loads the texts and wires the commands, and StartAsync
 * fetches the message from the timer service. CloseCommand reports true to the service and closes.
 * Logout reports false, closes and asks the view dispatcher to return to the universe root. The
 * transactions button goes through CloseCommand and then opens the transactions screen.
 */
namespace Global.Core.ViewModels
{
    using Apps.Core.Infrastructure.Commands;
    using Apps.Core.Infrastructure.Mvvm;
    using Apps.Core.Infrastructure.Navigation;
    using Cirrious.CrossCore;
    using Cirrious.MvvmCross.ViewModels;
    using Cirrious.MvvmCross.Views;
    using Domains.Translations;
    using Events;
    using Infrastructure;
    using System.Threading.Tasks;
    using System.Windows.Input;

    public class RealityCheckViewModel : DialogViewModelBase, IRealityCheckViewModel
    {
        private readonly ITimerRealityCheckService _realityCheckService;
        private string _messageRealityCheck;

        public RealityCheckViewModel(ITranslationService translationService, ITimerRealityCheckService realityCheckService)
        {
            _realityCheckService = realityCheckService;
            Title = translationService.Get("global", "ResponsibleGaming_realityCheck");

            MessageOkButton = translationService.Get("global", "fr_Deposit_ContinueLabel");
            MessageCancelButton = translationService.Get("global", "Disconnect");
            MessageShowActivity = translationService.Get("global", "RealityCheck_RecentActivity");

            NavigateToTransactionCommand = new Command(NavigateToTransaction);
            LogoutCommand = new AsyncCommand<bool>(LogoutAsync);

            // The base CloseCommand is replaced, so closing through it always records a "continue"
            // result with the service.
            CloseCommand = new AsyncCommand(ContinueAsync);
        }

        private void NavigateToTransaction()
        {
            CloseCommand.Execute(null);
            ShowViewModel(typeof(Transactions.ITransactionsViewModel));
        }

        private async Task ContinueAsync()
        {
            // The result is reported before the dialog closes.
            await _realityCheckService.SetPopupResultAsync(true);
            Close(this);
        }

        private async Task LogoutAsync(bool iOS)
        {
            await _realityCheckService.SetPopupResultAsync(false);
            Close(this);
            // Resolved from the MvvmCross container at call time, not injected.
            Mvx.Resolve<IMvxViewDispatcher>().ChangePresentation(new BackToUniverseRootPresentationHint());
        }

        public string MessageRealityCheck
        {
            get
            {
                return _messageRealityCheck;
            }
            set
            {
                // SetProperty notifies the binding when StartAsync sets the fetched message.
                SetProperty(ref _messageRealityCheck, value);
            }
        }

        /// <summary>
        /// These texts are set only in the constructor and raise no change notification.
        /// </summary>
        public string MessageOkButton { get; private set; }
        public string MessageCancelButton { get; private set; }
        public string Title { get; private set; }
        public string MessageShowActivity { get; private set; }
        public ICommand NavigateToTransactionCommand { get; set; }
        public ICommand LogoutCommand { get; set; }

        protected override async Task StartAsync()
        {
            var msg = await _realityCheckService.GetPopupMessageAsync();
            MessageRealityCheck = msg;
        }

        /// <summary>
        /// Takes the same route as the logout button: reports false to the service, then returns to
        /// the root.
        /// </summary>
        public void ClosePopup(LoggedOut obj)
        {
            LogoutCommand.Execute(null);
        }
    }
}
