/*
 * Drives the screen where the user picks documents, photographs each one, gets it checked on a
 * separate validation screen and then uploads it. Messenger subscriptions tie the screens
 * together: a validation result stores the image bytes on the matching DocumentsSendModel and
 * marks it validated, and a cancel message records that the user stopped an upload. Sending
 * uploads the front and back images of validated documents one after another, shows a sending
 * popup and an error dialog when needed, and publishes a DocumentsSentMessage with the outcome.
 * Leaving the screen while validated documents exist asks for confirmation, and confirming resets
 * every document.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Apps.Core.Events;
using Apps.Core.Infrastructure;
using Apps.Core.Infrastructure.Commands;
using Apps.Core.Infrastructure.Mvvm;
using Apps.Core.Infrastructure.Ui;
using Apps.Core.Tasks;
using Global.Core.Domains.Account;
using Cirrious.MvvmCross.ViewModels;
using Global.Core.Domains.Account.Documents;
using Global.Core.Domains.Account.Documents.Model;
using Global.Core.Domains.Translations;
using Global.Core.Infrastructure.Ui.Html;
using Global.Core.ViewModels.Documents;
using MvvmCross.Plugins.Messenger;
using MvvmCross.Plugins.PictureChooser;
using Global.Core.Events;

namespace Global.Core.ViewModels
{
    /// <summary>
    /// Subclasses can change the translation keys and the per-image upload through the virtual
    /// members below.
    /// </summary>
    public class DocumentsSendViewModel : NavigationViewModel,
        IDocumentsSendViewModel
    {
        protected readonly IDocumentService DocumentService;
        protected readonly ITranslationService _translationService;
        protected readonly IHyperTextService HyperTextService;
        private readonly IMvxCombinedPictureChooserTask _pictureChooser;
        private readonly IDocumentsProvider _documentsProvider;
        private readonly IPermissionService _permissionService;
        private readonly IMessenger _messenger;
        private readonly IMessageBoxService _dialogService;

        protected AsyncCommand<DocumentsSendModel> selectDocumentCommand;
        private AsyncCommand _sendDocumentsCommand;
        private Command _showHelpCommand;
        /// <summary>
        /// Comes from the documents provider in StartAsync and is shared state; validation, sending
        /// and clean-up all read or reset its items in place.
        /// </summary>
        protected ICollection<DocumentsSendModel> idList;
        private DocumentsSendModel _selectedDocument;
        /// <summary>
        /// Becomes true as soon as any document is validated. It is false after CleanUp.
        /// </summary>
        protected bool isValidationEnable;
        /// <summary>
        /// The tokens are kept in fields because MvvmCross messenger subscriptions are weak by
        /// default and end once their token is collected.
        /// </summary>
        private MvxSubscriptionToken _validationMessageToken;
        private MvxSubscriptionToken _documentsSendCancelMessageToken;
        private MvxSubscriptionToken _documentsBackToHomeRequested;
        /// <summary>
        /// Set by a DocumentsSendCancelMessage and reset at the start of each send, so a later
        /// cancellation can tell a user cancel apart from any other cancellation.
        /// </summary>
        private bool _wasCanceled;

        public DocumentsSendViewModel(IDocumentService documentService, IMessenger messenger, IMessageBoxService dialogService, IMvxCombinedPictureChooserTask pictureChooser, IDocumentsProvider documentsProvider, ITranslationService translationService, IHyperTextService hyperTextService, IPermissionService permissionService)
        {
            ShellCustomization = new ShellCustomization(false, false, true);
            DocumentService = documentService;
            _messenger = messenger;
            _dialogService = dialogService;
            _pictureChooser = pictureChooser;
            _documentsProvider = documentsProvider;
            _translationService = translationService;
            HyperTextService = hyperTextService;
            _permissionService = permissionService;

            // Selecting is allowed only for models whose IsEnabled is true. Sending is blocked
            // while the view model is busy.
            SelectDocumentCommand = new AsyncCommand<DocumentsSendModel>(ExecuteSelectDocument, CanExecuteSelectDocument);
            SendDocumentsCommand = new AsyncCommand(SendDocumentsAsync, () => !IsBusy);
            ShowHelpCommand = new Command(ShowHelp);
            OpenMailtoFrDocumentHelp2Command = new Command(MailtoFrDocumentHelp2Command);
            OpenMailtoItSupportCommand = new Command(MailtoItSupportCommand);
            _validationMessageToken = messenger.Subscribe<DocumentValidationResultMessage>(Handle);
            _documentsSendCancelMessageToken = messenger.Subscribe<DocumentsSendCancelMessage>(Handle);
            // Back-to-home handling may show a dialog, so it is subscribed on the main thread.
            _documentsBackToHomeRequested = messenger.AsyncSubscribeOnMainThread<BackToHomeRequested>(Handle);
        }

        public DocumentsSendModel SelectedDocument
        {
            get { return _selectedDocument; }
            set { SetProperty(ref _selectedDocument, value); }
        }

        public Command ShowHelpCommand
        {
            get { return _showHelpCommand; }
            set { SetProperty(ref _showHelpCommand, value); }
        }

        public AsyncCommand SendDocumentsCommand
        {
            get { return _sendDocumentsCommand; }
            set { SetProperty(ref _sendDocumentsCommand, value); }
        }

        public AsyncCommand<DocumentsSendModel> SelectDocumentCommand
        {
            get { return selectDocumentCommand; }
            set { SetProperty(ref selectDocumentCommand, value); }
        }

        public ICollection<DocumentsSendModel> IdList
        {
            get { return idList; }
            set { SetProperty(ref idList, value); }
        }

        public bool IsValidationEnable
        {
            get { return isValidationEnable; }
            set { SetProperty(ref isValidationEnable, value); }
        }

        /// <summary>
        /// The sending popup stays up for at least this many milliseconds before the error dialog
        /// appears.
        /// </summary>
        private const int MinDelay = 200;

        /// <summary>
        /// Matches the first run of letters, digits, '-', '.' and '_' followed by '@', a domain
        /// word and a suffix of 1 to 4 letters.
        /// </summary>
        private static readonly Regex MailRegex = new Regex(@"[A-z0-9-\._]*@[A-z]*\.[A-z]{1,4}", RegexOptions.IgnoreCase);

        private string _itDocumentsMailLabel;
        private string _itDocumentsMail;
        private string _itDocumentsFaxText;
        private string _frDocumentHelp2Text;
        private string _frDocumentHelp2Mail;

        /// <summary>
        /// The address is found by the regex on first read and then cached. If nothing matches, it
        /// stays null and the search runs again on the next read.
        /// </summary>
        private string FrDocumentHelp2Mail
        {
            get
            {
                if (_frDocumentHelp2Mail == null)
                {
                    var match = MailRegex.Matches(_frDocumentHelp2Text);
                    if (match.Count > 0)
                    {
                        _frDocumentHelp2Mail = match[0].Value;
                    }
                }
                return _frDocumentHelp2Mail;
            }
        }

        public string FrDocumentHelp2Html
        {
            get
            {
                // Every occurrence of the address in the help text is wrapped in an anchor whose
                // href is '#'. The actual mailto is opened by OpenMailtoFrDocumentHelp2Command,
                // which uses the same address.
                return _frDocumentHelp2Text.Replace(FrDocumentHelp2Mail, "<a href='#'>" + FrDocumentHelp2Mail + "</a>");
            }
        }

        public string ItDocumentsAddressMail2Html
        {
            get
            {
                // Produces "label: <a href='mailto:address'>address</a>", with the address used as
                // both the link target and the visible text.
                return string.Format("{0}: <a href='mailto:{1}'>{1}</a>", _itDocumentsMailLabel, _itDocumentsMail);
            }
        }

        public string ItDocumentsAddressFax
        {
            get { return _itDocumentsFaxText; }
        }

        public System.Windows.Input.ICommand OpenMailtoFrDocumentHelp2Command { get; private set; }
        private void MailtoFrDocumentHelp2Command()
        {
            var helpMail = new HtmlMailTo("mailto:" + FrDocumentHelp2Mail, string.Empty);
            HyperTextService.Open(helpMail);
        }

        public System.Windows.Input.ICommand OpenMailtoItSupportCommand { get; private set; }
        private void MailtoItSupportCommand()
        {
            var helpMail = new HtmlMailTo("mailto:" + _itDocumentsMail, string.Empty);
            HyperTextService.Open(helpMail);
        }

        /// <summary>
        /// Loads the document list, then reads all texts from the "global" translation section. The
        /// help and mail texts must be loaded before the HTML properties or the mailto commands are
        /// used.
        /// </summary>
        protected override async Task StartAsync()
        {
            IdList = _documentsProvider.RelativeViews;

            // The keys come from virtual properties, so a subclass can show other texts without
            // overriding StartAsync.
            DocumentsSend_Trad = _translationService.Get("global", DocumentsSend_TradKey);
            DocumentsSendIntro_Trad = _translationService.Get("global", DocumentsSendIntro_TradKey);
            DocumentsSelection_Trad = _translationService.Get("global", DocumentsSelection_TradKey);
            DocumentsSendForValidation_Trad = _translationService.Get("global", DocumentsSendForValidation_TradKey);
            DocumentsValidateAndSend_Trad = _translationService.Get("global", DocumentsValidateAndSend_TradKey);
            
            _frDocumentHelp2Text = _translationService.Get("global", "FrDocumentHelp2");
            _itDocumentsMail = _translationService.Get("global", "DocumentsMail");
            _itDocumentsMailLabel = _translationService.Get("global", "DocumentsMailLabel");
            _itDocumentsFaxText = _translationService.Get("global", "DocumentsFaxPhone");

            // Documents that were already validated when the screen starts enable sending right
            // away. The field is set directly, so no change notification is raised here.
            isValidationEnable = idList.Any(d => d.IsValidated);
        }

        protected virtual string DocumentsSend_TradKey { get { return "DocumentsSend"; } }
        protected virtual string DocumentsSendIntro_TradKey { get { return "DocumentsSendIntro"; } }
        protected virtual string DocumentsSelection_TradKey { get { return "DocumentsSelection"; } }
        protected virtual string DocumentsSendForValidation_TradKey { get { return "DocumentsSendForValidation"; } }
        protected virtual string DocumentsValidateAndSend_TradKey { get { return "DocumentsValidateAndSend"; } }
        
        public string DocumentsSend_Trad { get; set; }

        public string DocumentsSendIntro_Trad { get; set; }

        public string DocumentsSelection_Trad { get; set; }

        public string DocumentsSendForValidation_Trad { get; set; }

        public string DocumentsValidateAndSend_Trad { get; set; }
        
        private void CameraPermissionDenied()
        {
            var title = _translationService.Get("global", "GenericErrorMessageTitle");
            var message = _translationService.Get("global", "mySignInError_DocRejected");
            // The dialog call is started without being awaited, and navigation back to the
            // documents screen follows at once.
            _dialogService.ShowAsync(title, message, "OK")
                .ConfigureAwait(false);
            this.GoBackTo<IDocumentsViewModel>();
        }

        private bool CanExecuteSelectDocument(DocumentsSendModel documentsSendModel)
        {
            return documentsSendModel.IsEnabled;
        }

        /// <summary>
        /// Permission is checked before anything else. Without camera permission the user is sent
        /// back and the document is left unchanged.
        /// </summary>
        private async Task ExecuteSelectDocument(DocumentsSendModel doc)
        {
            if (!_permissionService.IsCameraPermissionAllowed())
            {
                CameraPermissionDenied();
                return;
            }

            if (doc != null)
            {
                try
                {
                    // In the MvvmCross picture chooser these arguments are the maximum pixel
                    // dimension (500) and the JPEG quality percent (90). A null stream means
                    // nothing was picked.
                    using (Stream stream = await _pictureChooser.ChooseOrTakePictureAsync(500, 90))
                    {
                        if (stream != null)
                        {
                            using (var ms = new MemoryStream())
                            {
                                await stream.CopyToAsync(ms);
                                // Only the front is stored here. The validation screen receives it
                                // as Base64 together with the document's two-sided flags, and
                                // returns the final front and back images through
                                // DocumentValidationResultMessage.
                                doc.FrontBytes = ms.ToArray();
                            }
                            this.ShowViewModel<DocumentsValidatePictureViewModel>(new DocumentsValidatePictureViewModelParameter(doc.Id, doc.IsDoubleSidedDocument, Convert.ToBase64String(doc.FrontBytes), doc.IsBothSidesMandatory));
                        }
                    }
                }
                catch (TaskCanceledException)
                {
                }
                finally
                {
                    // Cleared through the field, so no property change is raised.
                    _selectedDocument = null;
                }
            }
        }

        /// <summary>
        /// Links the result to a list item by Id. An unknown Id is ignored.
        /// </summary>
        private void Handle(DocumentValidationResultMessage message)
        {
            if (message == null) return;

            var doc = idList.FirstOrDefault(x => x.Id == message.Id);
            if (doc != null)
            {
                doc.IsValidated = true;
                doc.FrontBytes = message.FrontBytes;
                doc.BackBytes = message.BackBytes;
                // The property setter is bypassed, so the change notification is raised by hand.
                isValidationEnable = true;
                RaisePropertyChanged(() => IsValidationEnable);
            }
        }

        private void Handle(DocumentsSendCancelMessage message)
        {           
            CancelSend();
        }

        private void CancelSend()
        {
            _wasCanceled = true;
        }

        /// <summary>
        /// Returns (success, failure) over validated documents. Other exceptions are reported here,
        /// and every validated document then comes back as failed. Cancellation is passed on.
        /// </summary>
        private async Task<Tuple<List<DocumentsSendModel>, List<DocumentsSendModel>>> SendDocumentsInternalAsync(CancellationToken token)
        {
            var success = new List<DocumentsSendModel>();
            var failure = new List<DocumentsSendModel>();             
            try
            {
				// Shadows the field with a fixed list. Its order is used to find the failing
				// document and every document after it.
				var idList = this.idList.Where(it => it.IsValidated).ToList();
                DocumentsSendModel current = null;
                try
                {
                    // Each validated document gives a front entry and a back entry, and entries
                    // without bytes are dropped. For example, a one-sided A and a two-sided B give
                    // three uploads: A front, B front, B back.
                    var tasks = idList
                        .SelectMany(x => new[] { new { x.Id, Bytes = x.FrontBytes, IsBack = false, Doc = x }, new { x.Id, Bytes = x.BackBytes, IsBack = true, Doc = x } })
                        .Where(x => x.Bytes != null)
                        .ToList();
                    // Last throws when no validated document has any bytes. The general catch
                    // below then reports the error.
                    var lastItem = tasks.Last();
                    foreach (var task in tasks)
                    {
                        current = task.Doc;
                        // Only the final upload is flagged as last. Between uploads there is a
                        // one-second pause that also observes the token.
                        await SendDocument(task.Id, task.Bytes, task == lastItem,task.IsBack, token);
                        if (lastItem != task)
                        {
                            // A cancellation during the pause throws here and is passed on like a
                            // cancellation during an upload.
                            await Task.Delay(TimeSpan.FromSeconds(1), token);
                        }
                    }
                }
                catch (AggregateException aex)
                {
                    // The document being sent and every later one were not fully sent.
                    failure.AddRange(idList.Skip(idList.IndexOf(current)));
                }
                // If documents A, B and C are validated and B's back image fails, failure holds B
                // and C and success holds A. A document whose front was sent still counts as
                // failed.
                success.AddRange(idList.Where(it => failure.All(x => x != it)));
            }
            catch (OperationCanceledException)
            {
                throw;
            }
            catch (Exception ex)
            {                           
                ErrorHandler.Handle(ex);
                success.Clear();
                failure.Clear();
                failure.AddRange(this.idList.Where(it => it.IsValidated));
            }
            return new Tuple<List<DocumentsSendModel>, List<DocumentsSendModel>>(success, failure);
        }

        /// <summary>
        /// The base upload uses only the bytes and the token. The id, last-item and back-side flags
        /// are there for overrides.
        /// </summary>
        protected virtual async Task SendDocument(int id, byte[] bytes, bool isLastItem, bool isBack, CancellationToken token)
        {
            await DocumentService
                .SendDocumentAsync(bytes, token)
                .WithAggregateException();
        }

        /// <summary>
        /// Does nothing when no document is validated. Otherwise it reports the outcome through the
        /// dialog service and a DocumentsSentMessage.
        /// </summary>
        private async Task SendDocumentsAsync()
        {
            var hasPendingChanges = idList.Any(x => x.IsValidated);
            if (hasPendingChanges)
            {                
                try
                {
                    // The start time feeds the MinDelay wait before the error dialog.
                    var start = DateTime.UtcNow;
                    ShowSendingPopup();             
                    _wasCanceled = false;
                    // The outcome is a pair of lists from SendDocumentsInternalAsync. A null
                    // result takes the generic error path below.
                    var result = await this.ExecuteAsync(SendDocumentsInternalAsync);
                    if (result == null)
                    {
                        var span = DateTime.UtcNow - start;
                        // For example, if 50 ms have passed, the code waits 150 ms more, so the
                        // popup does not flash and vanish.
                        if ((int)span.TotalMilliseconds < MinDelay)
                        {
                            await Task.Delay(MinDelay - (int)span.TotalMilliseconds);
                        }
                        await _dialogService
                            .ShowAsync(TextSource.GetText("ErrorBasicTitle"), TextSource.GetText("DocumentsSendError"), "OK");
                        // Every validated document is reported as failed, and the message's flags
                        // mark the send as unsuccessful.
                        var failure = idList.Where(x => x.IsValidated).ToList();
                        _messenger.Publish(new DocumentsSentMessage(this,null, failure,true, false));
						return;
                    }
                    var success = result.Item1;
                    var failures = result.Item2;
                    if (!failures.Any())
                    {
                        // The list of failures is empty here, so null is always passed for it.
                        _messenger.Publish(new DocumentsSentMessage(this, success.Any() ? success : null, failures.Any() ? failures : null,false, false));
                        // Clearing IsValidated after a full success means a later CheckIfCanExit
                        // no longer asks for confirmation. After failures, the flags stay set so
                        // the user can retry.
                        foreach (var doc in idList) doc.IsValidated = false;
                    }
                    else
                    {
                        // This runs only when there are failures, which Aggregate needs. For
                        // example, two failures give "- A\n- B\n" followed by the error text.
                        string details = failures.Select(FormatFailedDocumentLine).Aggregate((a, b) => a + "\n" + b) + "\n";
                        await _dialogService.ShowAsync(TextSource.GetText("ErrorBasicTitle"), details + TextSource.GetText("DocumentsSendError"), "OK");
                        _messenger.Publish(new DocumentsSentMessage(this, success, failures, false, false));
                    }
                }
                catch (OperationCanceledException)
                {
                    // The last flag tells receivers whether the cancellation came from a
                    // DocumentsSendCancelMessage.
                    _messenger.Publish(new DocumentsSentMessage(this, null, null, true, _wasCanceled));
                }
                finally
                {
                    // Runs after every attempted send, whether it succeeded, failed or was
                    // cancelled.
                    GoogleTagManagerService.PushScreenNameEventForFireAndForget("MyAccount/MyDocuments/Send/PopinConformationSent");
                    _selectedDocument = null;
                }
            }
        }

        /// <summary>
        /// Each failed document becomes "- " followed by its translated name.
        /// </summary>
        private string FormatFailedDocumentLine(DocumentsSendModel x) => "- " + TextSource.GetText(x.TranslateKey.TranslationKey);

        /// <summary>
        /// Virtual so a subclass can show a different progress screen.
        /// </summary>
        protected virtual void ShowSendingPopup()
        {
            ShowViewModel<DocumentsSendingViewModel>();
        }

        private void ShowHelp()
        {
            this.ShowViewModel<DocumentsSendHelpViewModel>();
        }

        /// <summary>
        /// Returns true when there is nothing validated to lose. Otherwise the user is asked, and a
        /// confirmed exit resets every document before returning true.
        /// </summary>
        public async Task<bool> CheckIfCanExit()
        {
            var hasPendingChanges = idList.Any(x => x.IsValidated);
            if (hasPendingChanges)
            {
                var confirmed = await _dialogService.AskAsync(
                    TextSource.GetText("DocumentsFilePendingTitle"),
                    TextSource.GetText("DocumentsFilePending"),
                    TextSource.GetText("DocumentsFilePendingYes"),
                    TextSource.GetText("DocumentsFilePendingNo"));
                if (confirmed)
                    CleanUp(); // reset images


                return confirmed;
            }

            return true;
        }

        /// <summary>
        /// Declining the confirmation keeps the user on this screen by returning false before base
        /// navigation runs.
        /// </summary>
        public override async Task<bool> OnNavigatingFromAsync()
        {
            if (await CheckIfCanExit())
            {
                return await base.OnNavigatingFromAsync();
            }
            return false;
        }

        /// <summary>
        /// A back-to-home request leaves this screen only after the same confirmation as normal
        /// navigation.
        /// </summary>
        private async Task Handle(BackToHomeRequested message)
        {
            if (await CheckIfCanExit())
                this.GoBackToRoot();
        }

        /// <summary>
        /// Keeps the send command's enabled state in step with IsBusy.
        /// </summary>
        protected override void OnRaiseCanExecuteChanged()
        {
            base.OnRaiseCanExecuteChanged();
            SendDocumentsCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Drops the image bytes, clears the validated flags and re-enables every document, so the
        /// screen starts fresh. Fields are set directly, without change notifications.
        /// </summary>
        public override void CleanUp()
        {
            base.CleanUp();
            _selectedDocument = null;
            isValidationEnable = false;

            if (idList != null)
            {
                foreach (var dsm in idList)
                {
                    dsm.BackBytes = null;
                    dsm.FrontBytes = null;
                    dsm.IsValidated = false;
                    dsm.IsEnabled = true;
                }
            }
        }
    }
}
