/*
 * Exposes event filter criteria: sport ids, three nullable flags, and a cache-friendly form.
 */
namespace Sport.Apps.Core.WebApi.Filters
{
	using System.Collections.Generic;

	public interface IEventFilter
	{
		List<int> SportIds { get; }
		bool? Boost { get; }
		bool? CashOut { get; }
		bool? LiveStreaming { get; }

		IEventFilter AsCacheFriendly();
	}
}
