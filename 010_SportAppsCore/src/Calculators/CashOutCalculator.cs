/*
 * Decimal arithmetic for partial cash-outs. It turns a wanted cash-out amount into the share of
 * stake it withdraws, and, once fresh cash-out data arrives, turns that stake share back into a
 * cash-out amount clamped between the new minimum and maximum.
 */
using System;
using Sport.WebApi.Model.Shared;

namespace Sport.Apps.Core.Calculators
{
    public static class CashOutCalculator
    {
        public static decimal GetStakeToWithdrawValue(decimal fullStakeAmount, decimal maxCashOutForStake, decimal targetCashOutAmount)
        {
            // A zero maximum would divide by zero, so zero is returned instead.
            if(maxCashOutForStake == decimal.Zero)
            {
                return decimal.Zero;
            }
            // Rounded to two decimals. Example: stake 10, maximum cash-out 20 and target 5 give 5
            // * 10 / 20 = 2.50.
            return Math.Round(targetCashOutAmount * fullStakeAmount / maxCashOutForStake, 2);
        }

        public static decimal GetCashOutAmountUpdated(decimal targetStakeToWithdraw, decimal previousStake, ICashOutVariables updatedCashout)
        {
            // Every early exit below falls back to the updated maximum.
            var finalCashOut = updatedCashout.MaximumCashOutable;
            //no valid value to use
            if (targetStakeToWithdraw > updatedCashout.Stake)
            {
                return finalCashOut;
            }
            
            //we could not perform the calculation, cashout status has changed, return max cashout
            if (previousStake != updatedCashout.Stake)
            {
                return finalCashOut;
            }

            if (updatedCashout.IsSuspended)
            {
                return finalCashOut;
            }

            if (!updatedCashout.IsPartialCashoutAllowed)
            {
                return finalCashOut;
            }
            
            // Applies the same stake ratio to the new maximum, without rounding. Example:
            // withdrawing 2.5 of a stake of 10 with a new maximum of 22 gives 5.5, which is then
            // clamped.
            var newCashOutOverCashOutable = targetStakeToWithdraw / previousStake * updatedCashout.MaximumCashOutable;
            //we exceed, return max cashout
            if (newCashOutOverCashOutable >= updatedCashout.MaximumCashOutable)
            {
                return updatedCashout.MaximumCashOutable;
            }

            //we are below the min, return min cashout
            if (newCashOutOverCashOutable < updatedCashout.MinimumCashOutable)
            {
                return updatedCashout.MinimumCashOutable;
            }

            return newCashOutOverCashOutable;
        }
    }
}
