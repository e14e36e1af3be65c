/*
 * Declares no members beyond IDeepLinkProvider's; gives the sport provider its own injectable
 * type.
 */
using Apps.Core.Infrastructure;

namespace Sport.Apps.Core.Infrastructure
{
    public interface ISportDeepLinkProvider : IDeepLinkProvider
    {
    }
}
