using Apps.Core.WebApi;

namespace Sport.Apps.Core.WebApi
{
    /// <summary>
    /// Cached requests whose responses are kept in the volatile store.
    /// </summary>
    public interface ISportVolatileCachableApiClientProxy : ICachableApiClientProxy
    {
    }
}
