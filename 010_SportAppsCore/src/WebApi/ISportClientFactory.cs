using Apps.Core.WebApi;

namespace Sport.Apps.Core.WebApi
{
    /// <summary>
    /// Api clients of the sport universe web api.
    /// </summary>
    public interface ISportClientFactory : IApiClientFactory
    {
    }
}
