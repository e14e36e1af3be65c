/*
 * Lists the result codes a bet detail can carry, None being the zero default.
 */
using System;

namespace Sport.WebApi.Model
{
    public enum BetDetailResult
    {
        None = 0,
        Win = 1,
        Lose = 2,
        Cancelled = 3, // EventStatus
        Void = 4, // BetEventStatus
        EquallyPlaced = 5
    }
}
