/*
 * Bindable filter option that pairs a TransactionFilter value with its label and translation key.
 * Each setter goes through MvvmCross SetProperty, which raises PropertyChanged only when the value
 * changes.
 */
using Cirrious.MvvmCross.ViewModels;

namespace Global.Core.Domains.Account
{
    public class TransactionFilterModel : MvxNotifyPropertyChanged
    {
        private string _label;
        private string _translationKey;
        private TransactionFilter _value;

        public string TranslationKey
        {
            get { return _translationKey; }
            set { SetProperty(ref _translationKey, value); }
        }

        public string Label
        {
            get { return _label; }
            set { SetProperty(ref _label, value); }
        }

        public TransactionFilter Value
        {
            get { return _value; }
            set { SetProperty(ref _value, value); }
        }
    }
}
