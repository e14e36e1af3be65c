using Apps.Core.Infrastructure;

namespace Global.Core.Infrastructure
{
    /// <summary>
    /// The deep links of the global screens (register, promotions...).
    /// </summary>
    public interface IGlobalDeepLinkProvider : IDeepLinkProvider
    {
    }
}
