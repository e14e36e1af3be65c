/*
 * Contract converting dates, singly or as a collection, into date filter item view models.
 */
using System;
using System.Collections.Generic;
using Sport.Apps.Core.Vm.Calendar;

namespace Sport.Apps.Core.Builders
{
    public interface IDateFilterBuilder
    {
        IEnumerable<AppDateFilterItemVm> ConvertToDateFilterItemCollection(IEnumerable<DateTime> dateCollection);
        AppDateFilterItemVm ConvertToDateFilterItem(DateTime date);
    }
}
