/*
 * Base for URI formatters: subclasses implement FormatRelativeUri and share a flag, on by default,
 * for cache-friendly filter normalization.
 */
using Apps.Core.WebApi;
using Sport.Apps.Core.WebApi.Filters;

namespace Sport.Apps.Core.WebApi
{
    public abstract class BaseUriFormatter: IUriFormatter
    {
        protected bool OptimizingPerformanceOnIntensiveCacheUsage = true;
        public abstract string FormatRelativeUri(string relativeUri, params object[] parameters);
    }
}
