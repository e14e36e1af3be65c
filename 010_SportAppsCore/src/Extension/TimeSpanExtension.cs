/*
 * Holds two constants for converting between minutes, hours and days.
 */
namespace Sport.Apps.Core.Extension
{
    public static class TimeSpanExtension
    {
        public const int NumOfMinutesInOneHour = 60;

        public const int NumOfHoursInOneDay = 24;
    }
}
