/*
 * Progress dialog shown while documents are sent. StartAsync resolves its texts through
 * overridable keys, records the start time and sets busy. When a DocumentsSentMessage arrives,
 * Handle waits until the dialog has been visible for at least MinDelay. On success it then runs
 * LoadCompleteReverseCommand; otherwise it closes. Cancel publishes DocumentsSendCancelMessage and
 * closes, Ok closes and returns to the documents screen, and CleanUp disposes the subscription.
 */
namespace Global.Core.ViewModels
{
    using Apps.Core.Infrastructure;
    using Apps.Core.Infrastructure.Commands;
    using Apps.Core.Infrastructure.Mvvm;
    using Domains.Account.Documents;
    using Domains.Account.Documents.Model;
    using Domains.Translations;
    using MvvmCross.Plugins.Messenger;
    using System;
    using System.Linq;
    using System.Threading.Tasks;

    public class DocumentsSendingViewModel : DialogViewModelBase
    {
        /// <summary>
        /// Minimum time, in milliseconds, that the loading state stays on screen before the result
        /// is shown.
        /// </summary>
        private const int MinDelay = 2000;
        private readonly IMessenger _messenger;
        private readonly ITranslationService _translationService;
        private MvxSubscriptionToken _documentsSentMessageToken;
        /// <summary>
        /// The keys are virtual so a subclass can use other translation entries; each resolved text
        /// goes into the matching plain property below.
        /// </summary>
        protected virtual string Button_TradKey => "DocumentsSendSuccessOk";
        protected virtual string DocumentsSendSuccessInfosKey => "DocumentsSendSuccessInfos";
        protected virtual string DocumentsSendSuccessKey => "DocumentsSendSuccess";
        protected virtual string DocumentsPictureCancelKey => "DocumentsPictureCancel";
        protected virtual string DocumentsSendLoadingKey => "DocumentsSendLoading";
        /// <summary>
        /// These plain auto-properties raise no change notification, so a later change will not
        /// reach a bound view.
        /// </summary>
        public string Button_Trad { get; set; }
        public string DocumentsSendSuccessInfos { get; set; }
        public string DocumentsSendSuccess { get; set; }
        public string DocumentsPictureCancel { get; set; }
        public string DocumentsSendLoading { get; set; }

        /// <summary>
        /// MinValue means StartAsync has not run yet; Handle then counts the elapsed time as zero.
        /// </summary>
        private DateTime _start = DateTime.MinValue;
        public DocumentsSendingViewModel(IMessenger messenger, ITranslationService translationService)
        {
            _messenger = messenger;
            _translationService = translationService;
            // Subscribed in the constructor, so a message arriving before StartAsync is still
            // handled, with the full 2000 ms wait.
            _documentsSentMessageToken = _messenger.AsyncSubscribe<DocumentsSentMessage>(Handle);
            CancelCommand = new Command(ExecuteCancelCommand);
            OkCommand = new Command(ExecuteOkCommand);
            LoadCompleteReverseCommand = new ReverseCommand();
        }

        protected override async Task StartAsync()
        {
            Button_Trad = _translationService.Get("global", Button_TradKey);
            DocumentsSendSuccessInfos = _translationService.Get("global", DocumentsSendSuccessInfosKey);
            DocumentsSendSuccess = _translationService.Get("global", DocumentsSendSuccessKey);
            DocumentsPictureCancel = _translationService.Get("global", DocumentsPictureCancelKey);
            DocumentsSendLoading = _translationService.Get("global", DocumentsSendLoadingKey);

            _start = DateTime.UtcNow;
            IsBusy = true;
        }

        public Command CancelCommand { get; private set; }
        public Command OkCommand { get; protected set; }
        public ReverseCommand LoadCompleteReverseCommand { get; set; }
        /// <summary>
        /// Disposes the token once and nulls it, so a second CleanUp skips the disposal.
        /// </summary>
        public override void CleanUp()
        {
            base.CleanUp();
            if (_documentsSentMessageToken != null)
            {
                _documentsSentMessageToken.Dispose();
                _documentsSentMessageToken = null;
            }
            IsBusy = false;
        }

        /// <summary>
        /// The cancel message is published before the dialog closes.
        /// </summary>
        private void ExecuteCancelCommand()
        {
            _messenger.Publish(new DocumentsSendCancelMessage(this));
            Close(this);
            this.IsBusy = false;
        }

        private void ExecuteOkCommand()
        {
            Close(this);
            GoBackTo<IDocumentsViewModel>();
            this.IsBusy = false;
        }

        private async Task Handle(DocumentsSentMessage m)
        {
            DateTime now = DateTime.UtcNow;
            // Example: started 500 ms ago gives a wait of 1500 ms; started 3000 ms ago gives no
            // wait; never started gives 0 elapsed and a wait of 2000 ms.
            var alreadyShownMilliSeconds = (int)((_start == DateTime.MinValue ? TimeSpan.Zero : now - _start).TotalMilliseconds);
            if (alreadyShownMilliSeconds < MinDelay)
                await Task.Delay(MinDelay - alreadyShownMilliSeconds);
            // Success needs both cancel flags false and Failures null or empty; anything else just
            // closes the dialog.
            if (!m.Cancelled && !m.CancelledByUser && (m.Failures == null || !m.Failures.Any()))
                LoadCompleteReverseCommand.Execute(null);
            else
                Close(this);
            IsBusy = false;
        }
    }
}
