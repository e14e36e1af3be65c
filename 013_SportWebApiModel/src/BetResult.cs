/// <summary>
/// Gives a bet's outcome as Win or Lose, None being the zero default.
/// </summary>
public enum BetResult
{
    None = 0,
    Win = 1,
    Lose = 2
}
