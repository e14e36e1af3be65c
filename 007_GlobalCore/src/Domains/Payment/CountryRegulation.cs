/*
 * Describes one country's account-number rules as returned by the PT IBAN countries endpoint; its
 * auto-properties raise no change events despite the notifying base class.
 */
using Cirrious.MvvmCross.ViewModels;

namespace Global.Core.Domains.Payment
{
    public class CountryRegulation : MvxNotifyPropertyChanged
    {
        public string CountryCode { get; set; }
        public int Lenght { get; set; }
        public string RegexStructure { get; set; }
        public bool IsEU924 { get; set; }
        public string Sample { get; set; }
        public string CountryName { get; set; }
        public bool PtOnly { get; set; }
    }
}
