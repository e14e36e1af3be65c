using Apps.Core.WebApi;

namespace Sport.Apps.Core.WebApi
{
    /// <summary>
    /// Cached requests whose responses are kept in the static store.
    /// </summary>
    public interface ISportStaticCachableApiClientProxy : ICachableApiClientProxy
    {
    }
}
