using System;
using System.Linq;
using Apps.Core.Infrastructure.Configuration;
using Cirrious.CrossCore;

namespace Global.Core.Helpers
{
    public static class UriHelper
    {
        /// <summary>
        /// A link leaves the app when it is absolute and is not a web page of the app's own sites
        /// (hosts of the configured web app bases): another site, or another scheme such as
        /// mailto or market. Relative links stay in the app.
        /// </summary>
        public static bool IsExternalUri(string url)
        {
            Uri uri;
            if (string.IsNullOrWhiteSpace(url) || !Uri.TryCreate(url, UriKind.Absolute, out uri))
                return false;

            if (uri.Scheme != Uri.UriSchemeHttp && uri.Scheme != Uri.UriSchemeHttps)
                return true;

            IConfigurationService configuration;
            if (!Mvx.TryResolve(out configuration))
                return true;

            var ownHosts = new[] { configuration.WebAppBaseUrlGlobal, configuration.WebAppBaseUrlUniverse, configuration.WebAppSsoBaseUrlGlobal }
                .Where(u => u != null)
                .Select(u => u.Host);
            return !ownHosts.Contains(uri.Host, StringComparer.OrdinalIgnoreCase);
        }
    }
}
