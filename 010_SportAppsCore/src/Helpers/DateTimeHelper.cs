using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Sport.Apps.Core.Helpers
{
    /// <summary>
    /// Dates of the calendar's date filter.
    /// </summary>
    public static class DateTimeHelper
    {
        /// <summary>
        /// The numberOfDays days starting at the day of from, each at midnight.
        /// </summary>
        public static IEnumerable<DateTime> GetDatesByRange(DateTime from, int numberOfDays)
        {
            return Enumerable.Range(0, numberOfDays).Select(day => from.Date.AddDays(day)).ToList();
        }

        /// <summary>
        /// The day as the events filter sends it, e.g. "2024-05-31".
        /// </summary>
        public static string ToFilterFormattedString(this DateTime date)
        {
            return date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
        }

        public static bool IsSameDay(this DateTime date, DateTime other)
        {
            return date.Date == other.Date;
        }
    }
}
