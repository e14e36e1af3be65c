/*
 * Maps a TransactionModel onto display fields. Credit, debit and fees are formatted as currency
 * strings, and the label comes from the base GetLibelle.
 */
using Global.Core.Domains.Account;
using Global.Core.Domains.Translations;
 using Global.Core.Helpers;

namespace Global.Core.ViewModels.Transactions
{
    public class TransactionViewModel : TransactionBaseViewModel<TransactionModel>
    {
        public string Fees { get; set; }

        public TransactionViewModel(TransactionModel transactionModel, ITranslationService translationService)
            : base(transactionModel, translationService)
        {
            Date = transactionModel.Date;

            // Missing credit or debit amounts become empty strings, while Fees is formatted
            // whether or not it has a value.
            Credit = transactionModel.CreditAmount.HasValue ? CurrencyExtensions.FormatAmountWithDevise(transactionModel.CreditAmount) : string.Empty;
            Debit = transactionModel.DebitAmount.HasValue ? CurrencyExtensions.FormatAmountWithDevise(transactionModel.DebitAmount) : string.Empty;
            Fees = CurrencyExtensions.FormatAmountWithDevise(transactionModel.Fees);
            Libelle = GetLibelle(transactionModel);
        }
    }
}
