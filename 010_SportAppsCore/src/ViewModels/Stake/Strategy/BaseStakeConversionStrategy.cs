/*
 * Holds the validation shared by the stake conversion strategies. Subclasses call IsInvalidValue
 * or ShouldNullifyInputValue before they convert text.
 */
namespace Sport.Apps.Core.ViewModels.Stake.Strategy
{
    using System.Text.RegularExpressions;

    public abstract class BaseStakeConversionStrategy : IStakeConversionStrategy
    {
        /// <summary>
        /// Two or more separators anywhere, e.g. "1.2,3".
        /// </summary>
        private static readonly Regex IsMoreThanOneDotRegex = new Regex(@"^.*[,\.].*[,\.].*$", RegexOptions.IgnoreCase);

        /// <summary>
        /// Three or more digits after the last separator, e.g. "1.234"; "1.23" passes.
        /// </summary>
        private static readonly Regex HasMoreThanTwoDecimalDigitsRegex =
            new Regex(@"^.*[,\.][0-9]{3,}$", RegexOptions.IgnoreCase);

        /// <summary>
        /// Only pure digit strings count: "12345678901" (11 digits) is invalid, but a value
        /// containing a separator is never matched here.
        /// </summary>
        private static readonly Regex HasMoreThanTenDigitsRegex = new Regex(@"^[0-9]{11,}$", RegexOptions.IgnoreCase);

        public abstract decimal ConvertStake(string text);

        public abstract string ConvertStakeDisplay(string text);

        protected bool IsInvalidValue(string text)
        {
            if (IsMoreThanOneDotRegex.IsMatch(text) || HasMoreThanTwoDecimalDigitsRegex.IsMatch(text))
            {
                return true;
            }

            if (HasMoreThanTenDigitsRegex.IsMatch(text))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Like IsInvalidValue, but null or empty text is also treated as a value to clear.
        /// </summary>
        protected bool ShouldNullifyInputValue(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return true;
            }

            if (IsInvalidValue(text))
            {
                return true;
            }

            return false;
        }
    }
}
