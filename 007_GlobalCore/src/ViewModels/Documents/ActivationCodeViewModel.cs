using System;
using System.Threading;
using System.Threading.Tasks;
using Apps.Core.Infrastructure;
using Apps.Core.Infrastructure.Commands;
using Cirrious.MvvmCross.ViewModels;
using Global.Core.Domains.Account.Documents;

namespace Global.Core.ViewModels.Documents
{
    /// <summary>
    /// Entry of the activation code that was posted to the user's address. In the login recap the
    /// code goes with the recap answer (no document service); on the documents screen it is sent
    /// by itself, and the activated callback runs when the server accepts it.
    /// </summary>
    public class ActivationCodeViewModel : MvxNotifyPropertyChanged
    {
        private readonly IDocumentService _documentService;
        private readonly IErrorHandler _errorHandler;
        private readonly Action _activated;
        private string _codeActivation;
        private bool _isCodeRejected;

        /// <summary>
        /// The reminder of the code's deadline, as the owner words it.
        /// </summary>
        public string _reminder;

        public ActivationCodeViewModel(string address, string address2, string zipCode, string town,
            IDocumentService documentService, IErrorHandler errorHandler, Action activated)
        {
            Address = address;
            Address2 = address2;
            ZipCode = zipCode;
            Town = town;
            _documentService = documentService;
            _errorHandler = errorHandler;
            _activated = activated;
            SendCodeCommand = new AsyncCommand(SendCodeAsync, () => IsValid && _documentService != null);
        }

        public string Address { get; private set; }
        public string Address2 { get; private set; }
        public string ZipCode { get; private set; }
        public string Town { get; private set; }

        public string Reminder => _reminder;

        public string CodeActivation
        {
            get { return _codeActivation; }
            set
            {
                if (SetProperty(ref _codeActivation, value))
                {
                    RaisePropertyChanged(() => IsValid);
                    SendCodeCommand.RaiseCanExecuteChanged();
                }
            }
        }

        public bool IsValid => !string.IsNullOrWhiteSpace(CodeActivation);

        public bool IsCodeRejected
        {
            get { return _isCodeRejected; }
            private set { SetProperty(ref _isCodeRejected, value); }
        }

        public AsyncCommand SendCodeCommand { get; private set; }

        private async Task SendCodeAsync()
        {
            try
            {
                var accepted = await _documentService.SendActivationAsync(CodeActivation.Trim(), CancellationToken.None);
                IsCodeRejected = !accepted;
                if (accepted && _activated != null)
                    _activated();
            }
            catch (Exception ex)
            {
                _errorHandler.Handle(ex);
            }
        }
    }
}
