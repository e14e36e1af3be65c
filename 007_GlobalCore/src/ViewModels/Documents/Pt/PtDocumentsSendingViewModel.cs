/*
 * Supplies the PT translation keys for the document sending popup, plus an OK command that closes
 * the popup, returns to the root screen and clears the busy flag.
 */
using Apps.Core.Infrastructure;
using Apps.Core.Infrastructure.Commands;
using Apps.Core.Infrastructure.Mvvm;
using Global.Core.Domains.Account.Documents;
using Global.Core.Domains.Translations;

namespace Global.Core.ViewModels.Documents.Pt
{
    public class PtDocumentsSendingViewModel : DocumentsSendingViewModel
    {
        public PtDocumentsSendingViewModel(IMessenger messenger, ITranslationService translationService)
            : base(messenger, translationService)
        {
            OkCommand = new Command(ExecuteOkCommand);
        }

        #region Commands

        private void ExecuteOkCommand()
        {
            // The popup is closed before navigating back to the root, and IsBusy is reset last.
            Close(this);

            GoBackToRoot();

            IsBusy = false;
        }

        #endregion

        /// <summary>
        /// Each key override points a base text at its PT-prefixed translation entry.
        /// </summary>
        protected override string Button_TradKey { get { return "PT_DocumentsSendSuccessOk"; } }
        protected override string DocumentsSendSuccessInfosKey { get { return "PT_DocumentsSendSuccessInfos"; } }
        protected override string DocumentsSendSuccessKey { get { return "PT_DocumentsSendSuccess"; } }
        protected override string DocumentsPictureCancelKey { get { return "PT_DocumentsPictureCancel"; } }
        protected override string DocumentsSendLoadingKey { get { return "PT_DocumentsSendLoading"; } }
    }
}
