/*
 * Reports user events (login, first login, deposit, first deposit, registration) by user id; every
 * method returns void, so callers cannot await completion.
 */
namespace Apps.Core.Infrastructure
{
    public interface IAffiliationService
    {
        void TrackLoginAsync(string userId);

        void TrackFirstLoginAsync(string userId);

        void TrackDepositAsync(string userId, string currency, double amount, bool isFirstDeposit);

        void TrackFirstDepositAsync(string userId, string currency, double amount);

        void TrackRegisterAsync(string userId);
    }
}
