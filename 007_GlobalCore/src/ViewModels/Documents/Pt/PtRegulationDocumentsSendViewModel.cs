/*
 * Adapts document upload to the regulation flow. Init stores the regulation token and the shell
 * settings, and each document is sent through the PT document service together with that token.
 * The sending popup is the PT one. A validation result message from the messenger disables every
 * document entry except the one it names.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Apps.Core.Infrastructure;
using Apps.Core.Infrastructure.Mvvm;
using Apps.Core.Infrastructure.Ui;
using Apps.Core.Tasks;
using Cirrious.MvvmCross.ViewModels;
using Global.Core.Domains.Account.Documents;
using Global.Core.Domains.Account.Documents.Model;
using Global.Core.Domains.Translations;
using Global.Core.Helpers;
using Global.Core.Infrastructure.Ui.Html;
using MvvmCross.Plugins.Messenger;
using MvvmCross.Plugins.PictureChooser;

namespace Global.Core.ViewModels.Documents.Pt
{
    public class PtRegulationDocumentsSendViewModel : DocumentsSendViewModel, IRegulationDocumentsSendViewModel
    {
        public PtRegulationDocumentsSendViewModel(IDocumentService documentService, IMessenger messenger, IMessageBoxService dialogService, IMvxCombinedPictureChooserTask pictureChooser, IPtDocumentsProvider documentsProvider, ITranslationService translationService, IHyperTextService hyperTextService, IPermissionService permissionService)
            : base(documentService, messenger, dialogService, pictureChooser, documentsProvider, translationService, hyperTextService, permissionService)
        {
            // The subscription token is kept in a field; with the MvvmCross messenger's default
            // weak subscriptions the handler would stop receiving messages once the token was
            // collected.
            _validationResultMessageToken = messenger.Subscribe<DocumentValidationResultMessage>(Handle);
        }

        private IPtDocumentService PtDocumentService
        {
            // The cast throws InvalidCastException if the injected service does not implement
            // IPtDocumentService.
            get { return (IPtDocumentService)DocumentService; }
        }

        #region Trad Keys

        protected override string DocumentsSend_TradKey { get { return "PT_DocumentsSend"; } }
        protected override string DocumentsSendIntro_TradKey { get { return "PT_DocumentsSendIntro"; } }
        protected override string DocumentsSelection_TradKey { get { return "PT_DocumentsSelection"; } }
        protected override string DocumentsSendForValidation_TradKey { get { return "PT_DocumentsSendForValidation"; } }
        protected override string DocumentsValidateAndSend_TradKey { get { return "PT_DocumentsValidateAndSend"; } }

        #endregion
        private string _regulationToken;
        public void Init(string regulationToken)
        {
            _regulationToken = string.IsNullOrEmpty(regulationToken) ? _regulationToken : string.Empty;
            // Applies this screen's shell settings each time it is initialized.
            ShellCustomization = new ShellCustomization(false, false, true);

            // RegulationToken, not the field above, is what SendDocument passes to the service.
            RegulationToken = regulationToken;
        }

        public string RegulationToken { get; set; }

        protected override void ShowSendingPopup()
        {
            ShowDialogViewModel<PtDocumentsSendingViewModel>();
        }

        #region Extern document valid

        private MvxSubscriptionToken _validationResultMessageToken;
        private void Handle(DocumentValidationResultMessage message)
        {
            if (message == null)
                return;

            // Every entry whose Id differs from the message's is disabled, and the select command
            // is re-evaluated after each one; the matching entry keeps its current state.
            var docsToDisable = idList.Where(x => x.Id != message.Id);
            foreach (var docToDisable in docsToDisable)
            {
                docToDisable.IsEnabled = false;
                selectDocumentCommand.RaiseCanExecuteChanged();
            }
        }

        #endregion
        protected override async Task SendDocument(int id, byte[] bytes, bool isLastItem, bool isBack,CancellationToken token)
        {
            // Forwards the bytes, document id, regulation token and the isLastItem and isBack
            // flags to the service in a single call.
            await PtDocumentService.SendDocumentAndActivateAsync(bytes,id,RegulationToken,isLastItem, isBack, token).WithAggregateException();
        }
    }
}
