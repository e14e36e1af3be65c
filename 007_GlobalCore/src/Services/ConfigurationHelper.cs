/*
 * Turns configuration texts into typed values. Each parser falls back to the caller's default when
 * the text is null or does not parse.
 */
using System;
using System.Globalization;
using Sport.Business.Enumerations;

namespace Global.Core.Services
{
    /// <summary>
    /// Reads configuration texts (resource strings), falling back to the given default when a text
    /// is missing or does not parse.
    /// </summary>
    public class ConfigurationHelper
    {
        public decimal GetDecimal(string value, decimal defaultValue)
        {
            decimal result;
            // Parsing uses the invariant culture, so "1,000.5" gives 1000.5 whatever the device
            // language is.
            return decimal.TryParse(value, NumberStyles.Number, CultureInfo.InvariantCulture, out result) ? result : defaultValue;
        }

        public int GetInt(string value, int defaultValue)
        {
            int result;
            return int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out result) ? result : defaultValue;
        }

        public bool GetBoolean(string value, bool defaultValue)
        {
            bool result;
            return bool.TryParse(value, out result) ? result : defaultValue;
        }

        public OddsFormat GetOddsFormat(string value, OddsFormat defaultValue)
        {
            OddsFormat result;
            // Names match without regard to case, and a number is kept only if it is a defined
            // member: "7" gives the default unless 7 is a value of OddsFormat.
            return Enum.TryParse(value, true, out result) && Enum.IsDefined(typeof(OddsFormat), result) ? result : defaultValue;
        }
    }
}
