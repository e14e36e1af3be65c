/*
 * Returns an IP address as a string through a synchronous call.
 */
namespace Global.Core.Infrastructure
{
    public interface IIPAddressManager
    {
        string GetIPAddress();
    }
}
