/*
 * Recap item with daily, weekly and monthly limits, any of which may be null.
 */
namespace Global.Core.Domains.Auth.Recap
{
    public class ComLimitRecapItem : RecapItem
    {
        public decimal? DailyLimit { get; set; }
        public decimal? WeeklyLimit { get; set; }
        public decimal? MonthlyLimit { get; set; }
    }
}
