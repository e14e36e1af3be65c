/*
 * Replaces the header's event time with a countdown from now to Date. It is shown in minutes below
 * one hour, in hours below one day, and otherwise in days, each followed by a translated
 * abbreviation.
 */
using System;
using Sport.Apps.Core.Extension;
using Sport.Apps.Core.Helpers;
using Translations = Sport.Business.Enumerations.Translations.SportTranslationKeys;

namespace Sport.Apps.Core.Vm.Calendar
{
    public class CountDownDateCompetitionHeaderLine : DateCompetitionHeaderLine
    {
        public override string EventTime
        {
            get
            {
                return ComputeDiff();
            }
        }

        #region Private methods

        private string ComputeDiff()
        {
            // DateTime.Now is read on every access, so the text changes as time passes. A Date in
            // the past gives a negative value, which always takes the minute branch.
            var diff = Date.Subtract(DateTime.Now);
            double diffByMinutes = diff.TotalMinutes;
            if (diffByMinutes < TimeSpanExtension.NumOfMinutesInOneHour)
            {
                // N0 rounds rather than truncates, so a value just under a unit boundary can print
                // as the boundary itself.
                return diffByMinutes.ToString("N0") + Translations.MinuteAbrev.Translate();
            }
            var diffByHours = diffByMinutes / TimeSpanExtension.NumOfMinutesInOneHour;
            if (diffByHours < TimeSpanExtension.NumOfHoursInOneDay)
            {
                return (diffByHours).ToString("N0") + Translations.HourAbrev.Translate();
            }
            var diffsByDays = diffByHours / TimeSpanExtension.NumOfHoursInOneDay;
            return diffsByDays.ToString("N0") + Translations.DayAbrev.Translate();
        }

        #endregion
    }
}
