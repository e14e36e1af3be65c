/*
 * Int extension methods that turn seconds, minutes, hours or days into milliseconds by plain int
 * multiplication, so each result must fit in an int: 24 days gives 2,073,600,000, but 25 days goes
 * past int.MaxValue.
 */
namespace Apps.Core.WebApi
{
    public static class ExtensionTimeConverter
    {
        public static int SecondsToMilliSeconds(this int seconds)
        {
            return seconds * 1000;
        }

        public static int MinutesToMilliSeconds(this int minutes)
        {
            return minutes * 60 * 1000;
        }

        public static int HoursToMilliSeconds(this int hours)
        {
            return hours * 60 * 60 * 1000;
        }

        public static int DaysToMilliSeconds(this int days)
        {
            return days * 24 * 60 * 60 * 1000;
        }
    }
}
