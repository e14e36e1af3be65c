using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using Apps.Core.Infrastructure;
using Apps.Core.Infrastructure.Commands;
using Apps.Core.Infrastructure.Mvvm;
using Global.Core.Domains.Account.Documents;
using Global.Core.Domains.Account.Documents.Model;
using Global.Core.ViewModels.Documents;

namespace Global.Core.ViewModels
{
    /// <summary>
    /// The documents screen: the state of the account's documents and the documents already sent,
    /// fetched on each start and again once new ones were sent, with the way to send new ones.
    /// Markets add their own notices.
    /// </summary>
    public abstract class BaseDocumentsViewModel : NavigationViewModel, IDocumentsViewModel
    {
        protected readonly IDocumentService _documentService;
        protected readonly IErrorHandler _errorHandler;
        protected UserDocument _userDocument;
        private string _templates;
        private int _templateHeight;
        private bool _isDocumentsUpperSectionVisible = true;
        private readonly MvvmCross.Plugins.Messenger.MvxSubscriptionToken _documentsSentToken;

        protected BaseDocumentsViewModel(IDocumentService documentService, IErrorHandler errorHandler)
        {
            ShellCustomization = new ShellCustomization(false, false, true, false, false, false, false, () => true, true, false, false, false, false);
            _documentService = documentService;
            _errorHandler = errorHandler;
            SendDocumentsCommand = new Command(() => ShowViewModel<IDocumentsSendViewModel>());
            // The sending screen goes back to this one: the documents it sent are then listed, waiting for checking.
            _documentsSentToken = Messenger.AsyncSubscribeOnMainThread<DocumentsSentMessage>(m => m.Success != null && m.Success.Count > 0 ? StartAsync() : Task.FromResult(0));
        }

        public UserDocument UserDocument => _userDocument;

        public List<Document> Documents => _userDocument?.Documents;

        /// <summary>
        /// Documents can be sent until the account is validated.
        /// </summary>
        public bool CanSendDocuments => _userDocument != null && _userDocument.State <= DocumentsStates.SecondUploadDocuments;

        public bool IsDocumentsUpperSectionVisible
        {
            get { return _isDocumentsUpperSectionVisible; }
            set { SetProperty(ref _isDocumentsUpperSectionVisible, value); }
        }

        /// <summary>
        /// Key of the text template of the screen's header and its height.
        /// </summary>
        public string Templates
        {
            get { return _templates; }
            set { SetProperty(ref _templates, value); }
        }

        public int TemplateHeight
        {
            get { return _templateHeight; }
            set { SetProperty(ref _templateHeight, value); }
        }

        public ICommand SendDocumentsCommand { get; private set; }

        protected override async Task StartAsync()
        {
            _userDocument = await ExecuteAsync(_documentService.GetDocumentsAsync);
            SetTemplates();
            RaisePropertyChanged(() => UserDocument);
            RaisePropertyChanged(() => Documents);
            RaisePropertyChanged(() => CanSendDocuments);
        }

        protected virtual void SetTemplates()
        {
            Templates = "DocumentsTemplateBasicStep";
            TemplateHeight = 125;
        }
    }
}
