/*
 * Resolves the local host name through DNS and returns the text form of the first address found.
 * It returns null when the address array or its first entry is null.
 */
using Global.Core.Infrastructure;
using System.Net;
using Java.Net;

namespace Global.AppAndroid.Core.Infrastructure.Services
{
    public class DroidIPAddressManager : IIPAddressManager
    {
        public string GetIPAddress()
        {
            IPAddress[] host = Dns.GetHostAddresses(Dns.GetHostName());

            if (host != null && host[0]!=null)
            {
                return host[0].ToString();
            }
            else
            {
                return null;
            }
        }
    }
}
