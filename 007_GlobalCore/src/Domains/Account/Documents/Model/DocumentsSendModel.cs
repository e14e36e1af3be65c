/*
 * Bindable model for one document slot in the sending flow. Its identity (id, translation key,
 * icon) is fixed at construction, along with the side requirements. The enabled and validated
 * flags and the front and back image bytes raise change notifications that views can observe. The
 * shorter constructors chain to the five-argument one and fill in defaults.
 */
using Cirrious.MvvmCross.ViewModels;
using Global.Core.Translation;

namespace Global.Core.Domains.Account.Documents.Model
{
    public class DocumentsSendModel : MvxNotifyPropertyChanged
    {
        public TranslationTuple TranslateKey { get; private set; }
        public TranslationTuple DocumentImportance { get; set; }

        public string Icon { get; private set; }
        public int Id { get; private set; }
        public bool IsDoubleSidedDocument { get; set; }
        public bool IsBothSidesMandatory { get; set; }
        public bool IsNecessary { get; set; }
        public bool IsTwoLayers { get; set; }

        private bool _isValidated;
        public bool IsValidated
        {
            get { return _isValidated; }
            set { SetProperty(ref _isValidated, value); }
        }

        private bool _isEnabled;
        public bool IsEnabled
        {
            get { return _isEnabled; }
            set { SetProperty(ref _isEnabled, value); }
        }

        /// <summary>
        /// SetProperty compares arrays by reference, so assigning a new array with identical bytes
        /// still notifies, while changing bytes inside the held array does not.
        /// </summary>
        private byte[] _frontBytes;
        public byte[] FrontBytes
        {
            get { return _frontBytes; }
            set { SetProperty(ref _frontBytes, value); }
        }

        private byte[] _backBytes;
        public byte[] BackBytes
        {
            get { return _backBytes; }
            set { SetProperty(ref _backBytes, value); }
        }

        public DocumentsSendModel(int id, TranslationTuple translateKey, string icon, bool isDoubleSidedDocument, bool isBothSidesMandatory)
        {
            Id = id;
            TranslateKey = translateKey;
            Icon = icon;
            IsDoubleSidedDocument = isDoubleSidedDocument;
            // Every constructor passes through here, so each slot starts enabled.
            IsEnabled = true;
            IsBothSidesMandatory = isBothSidesMandatory;
        }

        /// <summary>
        /// Defaults to a double-sided document whose back side is not mandatory.
        /// </summary>
        public DocumentsSendModel(int id, TranslationTuple translateKey, string icon) : this(id, translateKey, icon, true, false)
        {
        }

        /// <summary>
        /// Also double-sided with an optional back side, but it marks the slot as two-layer and
        /// picks the "DocumentsNecessary" or "DocumentsAdditional" label from isNecessary.
        /// </summary>
        public DocumentsSendModel(int id, TranslationTuple translateKey, string icon, bool isNecessary) : this(id, translateKey, icon, true, false)
        {
            IsNecessary = isNecessary;
            IsTwoLayers = true;
            DocumentImportance = IsNecessary ? new TranslationTuple("global", "DocumentsNecessary") : new TranslationTuple("global", "DocumentsAdditional");
        }
    }
}
