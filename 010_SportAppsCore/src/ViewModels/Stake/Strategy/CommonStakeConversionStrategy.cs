/*
 * Converts typed stake text that may hold decimals, accepting either a comma or a dot as the
 * separator. The numeric value is parsed with the invariant culture, and the display text is
 * normalised separately.
 */
namespace Sport.Apps.Core.ViewModels.Stake.Strategy
{
    using System.Globalization;
    using System.Text.RegularExpressions;

    public class CommonStakeConversionStrategy : BaseStakeConversionStrategy
    {
        private static readonly Regex StartsWithDotRegex = new Regex(@"^[,\.].*$", RegexOptions.IgnoreCase);

        private static readonly Regex EndsWithDotRegex = new Regex(@"^.*[,\.]$", RegexOptions.IgnoreCase);

        public override decimal ConvertStake(string text)
        {
            var stake = 0m;
            // Invalid text yields 0 rather than a partial value.
            if (IsInvalidValue(text))
            {
                return stake;
            }


            if (string.IsNullOrEmpty(text))
            {
                stake = 0;
            }
            else
            {
                if (EndsWithDotRegex.IsMatch(text))
                {
                    // A trailing separator gets a zero so it parses, e.g. "12." becomes "12.0".
                    text += "0";
                }

                text = text.Replace(",", ".");
                // The comma is normalised to a dot first, so "3,5" parses as 3.5; if parsing
                // fails, stake is 0.
                decimal.TryParse(text, NumberStyles.Number, CultureInfo.InvariantCulture, out stake);
            }

            return stake;
        }

        public override string ConvertStakeDisplay(string text)
        {
            // A leading separator gets a zero, e.g. ".5" is shown as "0.5".
            if (StartsWithDotRegex.IsMatch(text))
            {
                text = "0" + text;
            }

            if (ShouldNullifyInputValue(text))
            {
                return string.Empty;
            }

            // Text ending in "." or starting with "0." is kept. Otherwise leading zeros are
            // trimmed: "007" becomes "7" and "0" becomes empty.
            return text.EndsWith(".") ? text : (text.StartsWith("0.") ? text : text.TrimStart('0'));
        }
    }
}
