/*
 * Turns a decimal odds value into display text as a decimal string with a chosen separator, a
 * fraction, or a signed whole number. The enum overload of FormatOdds maps the separator to a
 * string and passes it to the string overload. That overload builds the fraction and signed-number
 * text in one switch, then picks what to return in a second switch on the same format.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Sport.Business.Enumerations.Extensions
{
    public static class OddsExtensions
    {
        /// <summary>
        /// Divisors tried largest first. The first one that divides the profit (odds minus one,
        /// times 100) into a whole number sets the numerator. That profit is whole after rounding,
        /// and 1 comes last, so a match is always found.
        /// </summary>
        private static readonly int[] QuotationConversionReferences = { 100, 50, 25, 20, 10, 5, 4, 2, 1 };

        public static OddsSeparator GetOddsSeparatorEnum(this string separator)
        {
            // Only an exact "," gives Comma; null, "." and anything else give Dot.
            return separator == "," ? OddsSeparator.Comma : OddsSeparator.Dot;
        }

        public static string FormatOdds(this decimal odds, OddsFormat oddsFormat, OddsSeparator oddSeparator, bool roundOdds)
        {
            var paramOddsSeparator = oddSeparator == OddsSeparator.Dot ? "." : ",";
            return FormatOdds(odds, oddsFormat, paramOddsSeparator, roundOdds);
        }

        public static string FormatOdds(this decimal odds, OddsFormat oddsFormat, string oddSeparator, bool roundOdds)
        {
            // Odds of 1 would make the later divisions by odds minus one, or by one minus odds,
            // divide by zero.
            if (odds == 0 || odds == 1)
                return "---";

            var odd = string.Empty;

            string quota;

            switch (oddsFormat)
            {
                case OddsFormat.Eu:
                    quota = odd = odds.ToString(CultureInfo.InvariantCulture);
                    break;
                default:
                    odds = Math.Round(odds, 2);
                    // Rounding can turn a value such as 1.004 into 1.00, so the check runs again
                    // before dividing.
                    if (odds == 0 || odds == 1)
                        return "---";
                    var quotiemePart = (odds - 1);
                    var quotiemeProfit = (odds - 1) * 100;
                    for (var i = 0; i < QuotationConversionReferences.Length; i++)
                    {
                        var decimalPart = quotiemeProfit / QuotationConversionReferences[i];
                        if (decimalPart == Math.Floor(quotiemeProfit / QuotationConversionReferences[i]))
                        {
                            // Example: 2.50 gives a profit of 150; 100 fails and 50 gives 3. Then
                            // 3 ÷ 1.50 = 2, so the text is 3/2. For 1.37 only divisor 1 fits,
                            // giving 37/100.
                            odd = $"{decimal.ToInt32(quotiemeProfit / QuotationConversionReferences[i])}/{quotiemeProfit / QuotationConversionReferences[i] / quotiemePart}";
                            break;
                        }
                    }
                    // At 2 and above this is the profit per 100 staked, so 2.50 gives 150. Below 2
                    // it is negative: 1.50 gives 100 ÷ -0.5 = -200.
                    quota = odds >= 2 ? Math.Round((100 * (odds - 1)), 0).ToString(CultureInfo.InvariantCulture) : Math.Round(100 / (1 - odds), 0).ToString(CultureInfo.InvariantCulture);
                    break;
            }

            var paramOddsSeparator = oddSeparator;
            switch (oddsFormat)
            {
                case OddsFormat.Eu:
                    // Both formats use the current culture's separator; the second truncates, so
                    // 1.259 gives 1.25 here and 1.26 when rounding.
                    var paramOddValue = roundOdds ? $"{odds:F2}" : $"{Math.Truncate(odds * 100)/100:0.00}";
                    if (!string.IsNullOrEmpty(paramOddsSeparator) && paramOddValue.IndexOf(paramOddsSeparator, StringComparison.Ordinal) == -1)
                    {
                        paramOddValue = !paramOddsSeparator.Equals(",") ? paramOddValue.Replace(",", ".") : paramOddValue.Replace(".", ",");
                    }
                    int ukFormattedOddsSeparatorPosition = paramOddValue.IndexOf(paramOddsSeparator, StringComparison.Ordinal);
                    // The unrounded value is tested, so 1000 shows as 1000 while 1000.4 keeps its
                    // decimals.
                    if (ukFormattedOddsSeparatorPosition != -1 && odds % 1m == 0 && odds >= 1000m)
                    {
                        paramOddValue = paramOddValue.Remove(ukFormattedOddsSeparatorPosition);
                    }
                    return paramOddValue;
                case OddsFormat.Us:
                    return quota;
                case OddsFormat.Uk:
                    return odd;
                default:
                    return "---";
            }
        }
    }
}
