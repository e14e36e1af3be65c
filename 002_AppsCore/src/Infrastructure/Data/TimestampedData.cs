using System;

namespace Apps.Core.Infrastructure.Data
{
    /// <summary>
    /// A stored JSON value and the time, in UTC, until which it is fresh.
    /// </summary>
    public class TimestampedData : ITimestamped
    {
        public TimestampedData(string key, DateTime endDate, string json)
        {
            Key = key;
            EndDate = endDate;
            Json = json;
        }

        public string Key { get; private set; }

        public DateTime EndDate { get; private set; }

        public string Json { get; private set; }

        public bool NeedsRefresh
        {
            get { return DateTime.UtcNow > EndDate; }
        }
    }
}
