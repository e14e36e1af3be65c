/*
 * Status of a bet in cash-out details, with explicit values Ended 0, PreLive 1 and Live 2.
 */
namespace Sport.Apps.Core.Enumerations
{
    public enum CashOutBetDetailStatus
    {
        Ended = 0,
        PreLive = 1,
        Live = 2
    }
}
