/*
 * After the base class has loaded the user's document record, this chooses from its state which
 * remaining-days count to show and whether to build the activation code form. The days figure is
 * put into a translated text at its placeholder. ActivationCode and the two flags have no
 * notifying setters, so their changes are raised by hand at the end.
 */
using System.Globalization;
using System.Threading.Tasks;
using Apps.Core.Infrastructure;
using Global.Core.Domains.Account.Documents;
using Global.Core.Domains.Account.Documents.Model;
using Global.Core.Domains.Translations;
using Global.Core.Translation;
using Global.Core.ViewModels.Documents;

namespace Global.Core.ViewModels
{
    /// <summary>
    /// Documents screen of French accounts: while documents are due, the days left to send them;
    /// once they are validated, the activation code posted to the user's address is entered here,
    /// with the days left to do it.
    /// </summary>
    public class FrDocumentsViewModel : BaseDocumentsViewModel
    {
        private readonly ITranslationService _translationService;
        private string _remainingDaysMessage;

        public FrDocumentsViewModel(ITranslationService translationService, IDocumentService documentService, IErrorHandler errorHandler)
            : base(documentService, errorHandler)
        {
            _translationService = translationService;
        }

        /// <summary>
        /// True only in the FourthAccountConfirmed state.
        /// </summary>
        public bool ShowAccountConfirmed => _userDocument != null && _userDocument.State == DocumentsStates.FourthAccountConfirmed;

        public bool ShowActivationCode => ActivationCode != null;

        public ActivationCodeViewModel ActivationCode { get; private set; }

        public string RemainingDaysMessage
        {
            get { return _remainingDaysMessage; }
            private set { SetProperty(ref _remainingDaysMessage, value); }
        }

        protected override async Task StartAsync()
        {
            await base.StartAsync();
            if (_userDocument == null)
                return;

            // Days are shown whole and never below 0, as in the login notice.
            double? days = null;
            // Cleared first, so a later run in another state drops a form built earlier.
            ActivationCode = null;
            if (_userDocument.State == DocumentsStates.ThirdAccountValidation)
            {
                days = _userDocument.FrRemainingDaysToActivate;
                // The form's callback runs this StartAsync again, so the base data and this
                // screen's state are read anew after a code is entered.
                ActivationCode = new ActivationCodeViewModel(_userDocument.UserAddress, _userDocument.UserAddress2, _userDocument.UserZipCode, _userDocument.UserTown,
                    _documentService, _errorHandler, () => StartAsync());
            }
            else if (_userDocument.State <= DocumentsStates.SecondUploadDocuments && !_userDocument.HasPendingDocuments)
            {
                // Relies on the order of the states: any state up to SecondUploadDocuments with no
                // pending documents shows the upload days.
                days = _userDocument.FrRemainingDaysToUpload;
            }

            // Example: 3.7 days shows "3" and -2 shows "0". Without a days value the message is
            // null.
            RemainingDaysMessage = days.HasValue
                ? _translationService.Get(TranslationValues.TranslationUniverseKey, "FrNativeAppDocumentRemainingDays")
                    .Replace("%remainingdays%", System.Math.Max(0, (int)days.Value).ToString(CultureInfo.InvariantCulture))
                : null;
            // These members have no setters that notify, so the view learns of the change here.
            RaisePropertyChanged(() => ActivationCode);
            RaisePropertyChanged(() => ShowActivationCode);
            RaisePropertyChanged(() => ShowAccountConfirmed);
        }
    }
}
