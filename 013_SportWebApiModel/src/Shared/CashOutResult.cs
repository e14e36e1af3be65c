/*
 * Reports how a cash-out request ended: success, changed offer, suspension, credit shortage or an
 * error; Undefined is zero.
 */
namespace Sport.WebApi.Model.Shared
{
    public enum CashOutResult
    {
        Undefined = 0,
        Error = 1,
        Success = 2,
        OfferChanged = 3,
        NotAvailableAnymore = 4,
        Suspended = 5,
        InsufficientCredit = 6,
        InternalServerErrorOccured = 7
    }
}
