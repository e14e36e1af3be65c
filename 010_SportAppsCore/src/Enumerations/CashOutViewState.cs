/*
 * States of the cash-out view; since no values are given, Default is 0 and each later member is
 * one higher.
 */
namespace Sport.Apps.Core.Enumerations
{
    public enum CashOutViewState
    {
        Default,
        ConfirmToProceed,
        Processing,
        Success,
        Error,
        NotAvailableAnymore,
        Suspended,
        OfferChanged
    }
}
