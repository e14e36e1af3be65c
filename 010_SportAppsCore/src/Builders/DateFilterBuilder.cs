/*
 * Turns dates into date-filter items that hold the date, the abbreviated day name, the
 * day-of-month number and the abbreviated month name.
 */
using System;
using System.Collections.Generic;
using Sport.Apps.Core.Vm.Calendar;

namespace Sport.Apps.Core.Builders
{
    public class DateFilterBuilder : IDateFilterBuilder
    {
        public IEnumerable<AppDateFilterItemVm> ConvertToDateFilterItemCollection(IEnumerable<DateTime> dateCollection)
        {
            // Uses yield, so no date is converted until the result is enumerated. A null
            // collection only throws at that point.
            foreach (var date in dateCollection)
                yield return ConvertToDateFilterItem(date);
        }

        public AppDateFilterItemVm ConvertToDateFilterItem(DateTime date)
        {
            // "ddd" and "MMM" follow the current culture. DayNumber is not padded, so 5 March
            // gives "5".
            return new AppDateFilterItemVm {Date = date, DayString = date.ToString("ddd"), DayNumber = date.Day.ToString(), Month = date.ToString("MMM")};
        }
    }
}
