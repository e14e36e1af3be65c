/*
 * Groups bank account details such as bank name, sort code, payee, account number and three
 * additional-info strings; every property is private, so only code inside this class can read or
 * set them.
 */
namespace Global.Core.Domains.Account.Documents.Model
{
    public class BankAccountModel
    {
        private int Id { get; set; }
        private string BankName { get; set; }
        private string SortCode { get; set; }
        private string FiscalCode { get; set; }
        private string Payee { get; set; }
        private string BranchAddress { get; set; }
        private string AccountType { get; set; }
        private string AdditionalInfo1 { get; set; }
        private string AdditionalInfo2 { get; set; }
        private string AdditionalInfo3 { get; set; }
        private string AccountNumber { get; set; }
        private string BankCode { get; set; }
    }
}
