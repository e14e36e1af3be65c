/*
 * Lets the user confirm the photo of a document. The front arrives as base64 in the navigation
 * parameter; validating it either asks for the back, for a double-sided document, or publishes the
 * pictures and closes the screen. The _isBackSide flag decides which byte array Image shows and
 * which one a retake replaces. ChoosePictureAsync serves both commands and turns a cancelled or
 * empty choice into null. Init must run before validating, because ValidateAsync reads the
 * parameter.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Input;
using Apps.Core.Infrastructure;
using Apps.Core.Infrastructure.Commands;
using Apps.Core.Infrastructure.Mvvm;
using Global.Core.Domains.Account.Documents;
using MvvmCross.Plugins.PictureChooser;

namespace Global.Core.ViewModels
{
    /// <summary>
    /// Shows the picture taken of a document to validate or take again. A double-sided document
    /// then asks for its back; the back can be skipped unless both sides are mandatory. The
    /// validated pictures go back to the sending screen in a DocumentValidationResultMessage.
    /// </summary>
    public class DocumentsValidatePictureViewModel : NavigationViewModel
    {
        private readonly IMessenger _messenger;
        private readonly IMvxCombinedPictureChooserTask _pictureChooser;
        private DocumentsValidatePictureViewModelParameter _parameter;
        private byte[] _frontBytes;
        private byte[] _backBytes;
        private bool _isBackSide;

        public DocumentsValidatePictureViewModel(IMessenger messenger, IMvxCombinedPictureChooserTask pictureChooser)
        {
            ShellCustomization = new ShellCustomization(false, true, false, false, false, false, false, null, true, false, false, false, false);
            _messenger = messenger;
            _pictureChooser = pictureChooser;
            ValidateCommand = new AsyncCommand(ValidateAsync);
            RetakeCommand = new AsyncCommand(RetakeAsync);
        }

        public void Init(DocumentsValidatePictureViewModelParameter parameter)
        {
            _parameter = parameter;
            // An Image that is not valid base64 makes Init throw.
            _frontBytes = Convert.FromBase64String(parameter.Image);
        }

        /// <summary>
        /// The picture of the side being validated.
        /// </summary>
        public byte[] Image => _isBackSide ? _backBytes : _frontBytes;

        public bool IsBackSide
        {
            get { return _isBackSide; }
            private set
            {
                // Image depends on this flag, so its change is raised as well.
                SetProperty(ref _isBackSide, value);
                RaisePropertyChanged(() => Image);
            }
        }

        public ICommand ValidateCommand { get; private set; }

        public ICommand RetakeCommand { get; private set; }

        private async Task ValidateAsync()
        {
            // On the front of a double-sided document, a chosen back switches the screen to the
            // back, and the next validation skips this block and publishes. If the back is
            // cancelled, a mandatory back keeps the user on the front; otherwise the result is
            // published with no back.
            if (_parameter.DoubleSidedDocument && !IsBackSide)
            {
                _backBytes = await ChoosePictureAsync();
                if (_backBytes != null)
                {
                    IsBackSide = true;
                    return;
                }
                if (_parameter.IsBothSidesMandatory)
                    return;
            }

            // _backBytes stays null for a single-sided document or a skipped back.
            _messenger.Publish(new DocumentValidationResultMessage(this, _parameter.Id, _frontBytes, _backBytes));
            Close(this);
        }

        private async Task RetakeAsync()
        {
            var bytes = await ChoosePictureAsync();
            if (bytes == null)
                return;
            // A retake replaces only the side on screen, and the other side's picture is kept.
            if (IsBackSide)
                _backBytes = bytes;
            else
                _frontBytes = bytes;
            RaisePropertyChanged(() => Image);
        }

        /// <summary>
        /// Null when the user cancels.
        /// </summary>
        private async Task<byte[]> ChoosePictureAsync()
        {
            try
            {
                // The chooser's stream is disposed once copied. A null stream and a cancelled task
                // both give null, which callers treat as "no picture".
                using (var stream = await _pictureChooser.ChooseOrTakePictureAsync(500, 90))
                {
                    if (stream == null)
                        return null;
                    using (var ms = new MemoryStream())
                    {
                        await stream.CopyToAsync(ms);
                        return ms.ToArray();
                    }
                }
            }
            catch (TaskCanceledException)
            {
                return null;
            }
        }
    }
}
