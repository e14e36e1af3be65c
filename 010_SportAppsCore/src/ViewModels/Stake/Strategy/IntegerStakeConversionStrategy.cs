/*
 * Converts typed stake text to a whole-number stake by dropping separators rather than treating
 * them as decimal points.
 */
namespace Sport.Apps.Core.ViewModels.Stake.Strategy
{
    using System.Globalization;

    public class IntegerStakeConversionStrategy : BaseStakeConversionStrategy
    {
        public override decimal ConvertStake(string text)
        {
            decimal stake;

            if (ShouldNullifyInputValue(text))
            {
                stake = 0;
            }
            else
            {
                // Separators are removed, not interpreted, so "1.5" becomes 15.
                text = text.Replace(",", "").Replace(".", "");

                decimal.TryParse(text, NumberStyles.Number, CultureInfo.InvariantCulture, out stake);
                
            }

            return stake;
        }

        public override string ConvertStakeDisplay(string text)
        {
            if (ShouldNullifyInputValue(text))
            {
                return string.Empty;
            }

            // Separators and leading zeros are removed, e.g. "0,05" shows as "5".
            return text.Replace(",", "").Replace(".", "").TrimStart('0');
        }
    }
}
