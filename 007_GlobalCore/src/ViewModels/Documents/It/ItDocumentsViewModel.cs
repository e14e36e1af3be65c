/*
 * Shows the document and deposit status for an account. On navigation it fetches the documents
 * and, when no deposit has been made and the state comes before SecondUploadDocuments, opens an
 * information screen. StartAsync then turns the loaded document state into visibility flags and
 * translated messages with their placeholders filled in. The templates set here pick a single
 * basic step layout.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Apps.Core.Infrastructure;
using Cirrious.MvvmCross.ViewModels;
using Global.Core.Domains.Account;
using Global.Core.Domains.Account.Documents;
using Global.Core.Domains.Account.Documents.Model;
using Global.Core.Domains.Translations;
using Polly;
using Sport.Business.Enumerations.Translations;

namespace Global.Core.ViewModels.Documents.It
{

    public class ItDocumentsViewModel : BaseDocumentsViewModel
    {
        #region Fields

        private readonly ITranslationService _translationService;
        private bool _showFirstDepositConfirmation;
        private bool _showAccountValidation;
        private bool _showDaysLeftForDocumentsUploading;
        private string _firstDepositAmountMessage;
        private string _validateAccountMessage;
        private bool _showFirstDepositConfirmationMessage;

        #endregion


        public ItDocumentsViewModel(ITranslationService translationService, IDocumentService documentService, IErrorHandler errorHandler)
            : base(documentService, errorHandler)
        {
            // The upper documents section starts hidden for this screen.
            IsDocumentsUpperSectionVisible = false;
            _translationService = translationService;
        }

        #region Public Properties

        public bool ShowFirstDepositConfirmation
        {
            get { return _showFirstDepositConfirmation; }
            set { SetProperty(ref _showFirstDepositConfirmation, value); }
        }

        public bool ShowFirstDepositConfirmationMessage
        {
            get { return _showFirstDepositConfirmationMessage; }
            set { SetProperty(ref _showFirstDepositConfirmationMessage, value); }
        }

        public bool ShowAccountValidation
        {
            get { return _showAccountValidation; }
            set { SetProperty(ref _showAccountValidation, value); }
        }
        public bool ShowDaysLeftForDocumentsUploading
        {
            get { return _showDaysLeftForDocumentsUploading; }
            set { SetProperty(ref _showDaysLeftForDocumentsUploading, value); }
        }
        public string FirstDepositAmountMessage
        {
            get { return _firstDepositAmountMessage; }
            set { SetProperty(ref _firstDepositAmountMessage, value); }
        }
        public string ValidateAccountMessage
        {
            get { return _validateAccountMessage; }
            set { SetProperty(ref _validateAccountMessage, value); }
        }

        #endregion


        #region MvvmCross Lifecycle

        /// <summary>
        /// Being async void, the caller does not wait for the fetch; base.OnNavigatedTo runs only
        /// after the request has finished or failed.
        /// </summary>
        public override async void OnNavigatedTo(IDictionary<string, string> requestParams)
        {
            try
            {
                var userDocuments = await _documentService.GetDocumentsAsync(System.Threading.CancellationToken.None);
                // The state check relies on the enum's order: any state declared before
                // SecondUploadDocuments counts as still early.
                if (userDocuments.DepositState == DepositStates.NoDepositDone &&
                    userDocuments.State < DocumentsStates.SecondUploadDocuments)
                {
                    ShowViewModel<DocumentInformationViewModel>();
                }
            }
            catch (Exception ex)
            {
                // Fetch errors go to the error handler rather than being rethrown, so base
                // navigation still happens.
                _errorHandler.Handle(ex);
            }
            base.OnNavigatedTo(requestParams);
        }

        protected override async Task StartAsync()
        {
            await base.StartAsync();

            // When no document was loaded nothing is set, leaving every flag false and both
            // messages null.
            if (_userDocument != null)
            {
                ShowFirstDepositConfirmation = _userDocument.DepositState == DepositStates.FirstDepositDone;
                ShowAccountValidation = _userDocument.State == DocumentsStates.ThirdAccountValidation;
                // Days left are shown in both the account-created and upload-documents states.
                ShowDaysLeftForDocumentsUploading = _userDocument.State == DocumentsStates.FirstAccountCreated ||
                    _userDocument.State == DocumentsStates.SecondUploadDocuments;

                var depositAmount = _userDocument.FirstDepositAmount;
                // A blank deposit amount leaves the previous message unchanged rather than
                // inserting an empty amount.
                if (!string.IsNullOrWhiteSpace(depositAmount))
                {
                    FirstDepositAmountMessage = _translationService.Get("global", "RG")
                        .Replace("%depo_amount%", depositAmount);
                }

                var remainingDays = _userDocument.FrRemainingDaysToUpload;
                // The remaining-days count replaces %days_left% in the translated text; for 5 days
                // the text contains "5".
                ValidateAccountMessage = _translationService.Get("global", "Account_ItDocumentsUploadMiseEnDemeure")
                    .Replace("%days_left%", remainingDays.ToString());

                // Example: a first deposit done while the state is ThirdAccountValidation shows
                // the confirmation but not its message.
                this.ShowFirstDepositConfirmationMessage = this.ShowFirstDepositConfirmation && !ShowAccountValidation;

            }
        }

        #endregion

        protected override void SetTemplates()
        {
            Templates = "DocumentsTemplateBasicStep";
            // The height is set together with the basic step template named above.
            TemplateHeight = 125;
        }
    }
}
