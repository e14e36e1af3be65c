/*
 * Dialog shown around a withdrawal that explains the state of the user's identity documents and
 * offers to go to the documents screen. StartAsync first loads the translated labels, then fetches
 * the user's documents, and picks Message from the document state and from
 * _applicationService.IsPt. CloseCommand only closes the dialog, while GoToDocuments closes it and
 * then asks the view dispatcher for IDocumentsViewModel. The text properties raise change
 * notifications, so a view bound before loading updates once they are filled.
 */
using System.Threading.Tasks;
using Apps.Core.Infrastructure;
using Apps.Core.Infrastructure.Commands;
using Apps.Core.Infrastructure.Mvvm;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.ViewModels;
using Cirrious.MvvmCross.Views;
using Global.Core.Domains.Account.Documents;
using Global.Core.Domains.Account.Documents.Model;
using Global.Core.Domains.Translations;
using Newtonsoft.Json;

namespace Global.Core.ViewModels
{ 
    public class WithdrawPopUpViewModel : DialogViewModelBase, IWithdrawPopUpViewModel
    {
        /// <summary>
        /// Set only by InitTranslations; this and the next two properties hold the candidate texts
        /// from which StartAsync picks Message.
        /// </summary>
        public string DocumentsValidatedMessageFr
        {
            get;
            private set;
        }

        public string DocumentsNonValidatedMessageFr
        {
            get;
            private set;
        }
        public string DocumentsNonValidatedMessagePt
        {
            get;
            private set;
        }

        public IMvxCommand GoToDocuments
        {
            get;
            protected set;
        }

        public DocumentsStates DocumentsState
        {
            get;
            set;
        }

        private readonly ITranslationService _translationService;
        private readonly IDocumentService _documentService;
        private readonly Apps.Core.Infrastructure.Configuration.IConfigurationService _configurationService;
        private readonly IApplicationService _applicationService;
        private UserDocument _userDocument;
        private string _close;
        private string _recapTitle;
        private string _title;
        private string _message;

        public string Close
        {
            get
            {
                return this._close;
            }
            set
            {
                SetProperty(ref this._close, value, "Close");
                base.RaisePropertyChanged(() => this.Close);
            }
        }

        public string RecapTitle
        {
            get
            {
                return this._recapTitle;
            }
            set
            {
                SetProperty(ref this._recapTitle, value, "RecapTitle");
                base.RaisePropertyChanged(() => this.RecapTitle);
            }
        }

        public string Title
        {
            get
            {
                return this._title;
            }
            set
            {
                SetProperty(ref this._title, value, "Title");
                base.RaisePropertyChanged(() => this.Title);
            }
        }  

        public string Message
        {
            get
            {
                return this._message;
            }
            set
            {
                SetProperty(ref this._message, value, "Message");
                base.RaisePropertyChanged(() => this.Message);
            }
        }

        public class NavigationArgs
        {
            public int DocumentsState
            {
                get;
                set;
            }
        }

        /// <summary>
        /// The dialog base's CloseCommand is replaced so that closing goes through Continue.
        /// </summary>
        public WithdrawPopUpViewModel(ITranslationService translationService,
            IDocumentService documentService,
            Apps.Core.Infrastructure.Configuration.IConfigurationService configurationService,
            IApplicationService applicationService)
        {
            this._translationService = translationService;
            this._documentService = documentService;
            this._configurationService = configurationService;
            this._applicationService = applicationService;
            base.CloseCommand = new Command(Continue);
            GoToDocuments = new Command(GoToTheDocuments);
        }

        /// <summary>
        /// Reads every label from the "global" translation section by key. It must run before
        /// Message is chosen, since StartAsync picks among these strings.
        /// </summary>
        public void InitTranslations()
        {
            this.Title = this._translationService.Get("global", "DocumentsInformationLabel");
            this.DocumentsValidatedMessageFr = this._translationService.Get("global", "Fr_DocumentsPinMessage");
            this.DocumentsNonValidatedMessageFr = this._translationService.Get("global", "Fr_DocumentsErrorMessage");
            this.DocumentsNonValidatedMessagePt = this._translationService.Get("global", "pt_documents_error");
            this.RecapTitle = this._translationService.Get("global", "Recap_Title");
            this.Close = this._translationService.Get("global", "CloseMessageBox");
        }

        protected async override Task StartAsync()
        {
            InitTranslations();

            // A null result leaves Message unset, and the dialog shows only the labels.
            this._userDocument = await this.ExecuteAsync(x => this._documentService.GetDocumentsAsync(x));

            if (_userDocument == null)
                return;

            // ThirdAccountValidation selects the validated text; any other state selects the
            // non-validated one.
            this.Message = _userDocument.State == DocumentsStates.ThirdAccountValidation ? this.DocumentsValidatedMessageFr : this.DocumentsNonValidatedMessageFr;
            // This check runs last, so when IsPt is true its text overrides either choice above,
            // whatever the document state.
            if (_applicationService.IsPt) 
                Message = this.DocumentsNonValidatedMessagePt;
        }

        private void GoToTheDocuments()
        {
            // The dialog closes first; the documents screen is then requested by interface type
            // through a view dispatcher resolved from the Mvx container, with no parameters.
            base.Close(this);
            var viewDispatcher = Mvx.Resolve<IMvxViewDispatcher>();
            viewDispatcher.ShowViewModel(new MvxViewModelRequest(typeof (IDocumentsViewModel), null, null, null));
        }

        private void Continue()
        {
            base.Close(this);
        }
    }
}
