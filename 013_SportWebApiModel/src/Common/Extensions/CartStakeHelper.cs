using System;

namespace Sport.Common.Extensions
{
    /// <summary>
    /// Stakes are amounts of money: they are kept to the cent.
    /// </summary>
    public static class CartStakeHelper
    {
        public static decimal AdjustStake(decimal stake)
        {
            return Math.Round(stake, 2, MidpointRounding.AwayFromZero);
        }
    }
}
