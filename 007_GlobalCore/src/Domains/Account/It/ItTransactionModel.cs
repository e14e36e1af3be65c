/*
 * Adds a ticket reference, an optional stake id and a legacy flag to the base transaction model.
 */
namespace Global.Core.Domains.Account.It
{
    public class ItTransactionModel : TransactionBaseModel
    {
        public string TicketReference { get; set; }
        public int? StakeId { get; set; }
        public bool IsLegacy { get; set; }

    }
}
