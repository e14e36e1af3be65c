/*
 * Reduces a cash-out bet to one int built from each detail's state and the bet's suspension,
 * cash-out, stake and winnings fields. When any of these fields changes, the value normally
 * changes too.
 */
using Sport.WebApi.Model;
using Sport.WebApi.Model.Shared;
using System.Linq;

public static class CashOutExtensions
{
    public static int GetCashOutHashCode(this CashOutBet cashOutBet)
    {
        // Multiplication binds tighter than XOR, so each step is (acc*37) ^ (endedHash*39) ^
        // liveMatchIdHash ^ 2*prelive ^ 4*started. A missing EndedBetDetailInfo counts as 1. The
        // int arithmetic wraps on overflow.
        int hashCode = cashOutBet.Details.Aggregate(0, (detailsHascode, detail) => detailsHascode * 37 ^ (detail.EndedBetDetailInfo != null ? detail.EndedBetDetailInfo.GetEndedBetDetailInfo() : 1) * 39 ^ detail.PreLivePlayingLiveMatchId.GetHashCode()
                ^ 2 * detail.IsPrelivePlayingLive.GetHashCode()
                ^ 4 * detail.MatchHasBeenStarted.GetHashCode());
        // Each bet-level field is mixed in with a different multiplier, so swapping two values
        // usually changes the result.
        hashCode = hashCode * 31 ^ cashOutBet.IsSuspended.GetHashCode();
        hashCode = hashCode * 29 ^ cashOutBet.IsPreliveOnLive.GetHashCode();
        hashCode = hashCode * 23 ^ cashOutBet.IsPartialCashoutAllowed.GetHashCode();
        hashCode = hashCode * 19 ^ cashOutBet.MaximumCashOutable.GetHashCode();
        hashCode = hashCode * 17 ^ cashOutBet.Stake.GetHashCode();
        hashCode = hashCode * 13 ^ cashOutBet.PotentialWinnings.GetHashCode();
        hashCode = hashCode * 11 ^ cashOutBet.CashOutSuspendingReason.GetHashCode();
        return hashCode;
    }
}
