/*
 * Holds one account transaction row for display. Credit and debit are nullable amounts with
 * read-only display strings formatted by the currency helper.
 */
using Global.Core.Helpers;
using Global.Core.ViewModels;

namespace Global.Core.Domains.Account
{
    public class TransactionBaseModel : ViewModelBaseOneScreenAtOnce
    {
        public string Date { get; set; }

        public string Code { get; set; }

        public string Libelle { get; set; }

        public string LibelleTransaction { get; set; }

        public string StakeReference { get; set; }

        public decimal? CreditAmount { get; set; }

        public decimal? DebitAmount { get; set; }

        /// <summary>
        /// Computed on every read. It is empty when CreditAmount is null and formatted with the
        /// currency otherwise, so a zero amount still shows.
        /// </summary>
        public string CreditDisplay
        {
            get
            {
                return this.CreditAmount.HasValue ? this.CreditAmount.FormatAmountWithDevise() : string.Empty;
            }
        }

        /// <summary>
        /// Same rule as CreditDisplay, applied to DebitAmount.
        /// </summary>
        public string DebitDisplay
        {
            get
            {
                return this.DebitAmount.HasValue ? this.DebitAmount.FormatAmountWithDevise() : string.Empty;
            }
        }

        public string Super14Reference { get; set; }

        public string Message { get; set; }

        public string SupertotoProduct { get; set; }

        public long? SupertotoBetId { get; set; }

        public decimal? BonusPercent { get; set; }

        public long? RefColossus { get; set; }
    }
}
