/*
 * Holds country, bank name, BIC and IBAN strings; these plain auto-properties raise no change
 * notifications.
 */
using Cirrious.MvvmCross.ViewModels;

namespace Global.Core.Domains.Account.Documents.Model
{
    public class IbanModel : MvxNotifyPropertyChanged
    {
        public string Country { get; set; }
        public string BankName { get; set; }
        public string BicCode { get; set; }
        public string IbanCode { get; set; }
    }
}
