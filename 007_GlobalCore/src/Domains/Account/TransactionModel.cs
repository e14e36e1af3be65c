/*
 * Transaction row that adds a fee amount, never null, to the shared base fields.
 */
namespace Global.Core.Domains.Account
{
    public class TransactionModel : TransactionBaseModel
    {
        public decimal Fees { get; set; }
    }
}
