using System;

namespace Global.Core.Helpers
{
    public static class DateTimeHelper
    {
        public static string FormatToDateAndTime(this DateTime dateTime)
        {
            return dateTime.ToString("dd/MM/yyyy HH:mm");
        }

        /// <summary>
        /// The server sends UTC times without a kind; this marks them as UTC so that ToLocalTime
        /// converts them.
        /// </summary>
        public static DateTime ToUtcKind(this DateTime dateTime)
        {
            return DateTime.SpecifyKind(dateTime, DateTimeKind.Utc);
        }
    }
}
