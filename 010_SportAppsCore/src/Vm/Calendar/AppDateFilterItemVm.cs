/*
 * Holds one day of a date filter with its display strings, plus an extension that finds a day's
 * position in a list by calendar date alone.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace Sport.Apps.Core.Vm.Calendar
{
    public class AppDateFilterItemVm
    {
        public DateTime Date { get; set; }

        public string DayString { get; set; }

        /// <summary>
        /// Upper-cased with the current culture on each read.
        /// </summary>
        public string DayStringUpperCase { get { return DayString.ToUpper(); } }

        public string DayNumber { get; set; }

        public string Month { get; set; }

        public string MonthStringUpperCase { get { return Month.ToUpper(); } }
    }

    public static class AppDateFilterItemVmVmExtension
    {
        public static int FindIndex(this AppDateFilterItemVm item, ObservableCollection<AppDateFilterItemVm> items)
        {
            // Compares dates by their year-month-day text, so the time of day is ignored, e.g. 3
            // May at 10:00 matches 3 May at 00:00. With no match, IndexOf receives null and
            // returns -1 unless the list holds a null item.
            return items.IndexOf(items.FirstOrDefault(y => item.Date.ToString("yyyyMMdd") == y.Date.ToString("yyyyMMdd")));
        }
    }
}
