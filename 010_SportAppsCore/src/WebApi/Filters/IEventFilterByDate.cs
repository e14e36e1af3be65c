/*
 * Exposes a string date and nullable integer time zone filter.
 */
namespace Sport.Apps.Core.WebApi.Filters
{
	public interface IEventFilterByDate
	{
		string Date {get;}
		int? TimeZone { get; }
	}
}
