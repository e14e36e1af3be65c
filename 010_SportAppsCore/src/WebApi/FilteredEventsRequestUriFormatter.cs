/*
 * Appends a query string built from an IEventFilter passed as the first parameter. While the base
 * flag is on, the filter is first reduced to its cache-friendly form.
 */
using Apps.Core.WebApi;
using Sport.Apps.Core.Helpers;
using Sport.Apps.Core.WebApi.Filters;

namespace Sport.Apps.Core.WebApi
{
    public class FilteredEventsRequestUriFormatter : BaseUriFormatter, IUriFormatter
    {
        public override string FormatRelativeUri(string relativeUri, params object[] parameters)
        {
            var queryString = string.Empty;

            if (parameters != null && parameters.Length > 0)
            {
                // A missing first argument, or one that is not an IEventFilter, leaves the URI
                // unchanged, so "events" stays "events".
                var eventFilter = parameters[0] as IEventFilter;
                if (eventFilter != null)
                {
                    if (OptimizingPerformanceOnIntensiveCacheUsage)
                    {
                       eventFilter = eventFilter.AsCacheFriendly();
                    }
                    queryString = UrlHelper.ToQueryString(eventFilter);
                }
            }

            return relativeUri + queryString;
        }
    }
}
