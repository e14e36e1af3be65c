using System.Collections.Generic;
using Global.Core.Domains.Update;

namespace Global.Core.Infrastructure.Services.Update
{
    /// <summary>
    /// Answer of pub/update: what the running version must do and where the new one is.
    /// </summary>
    public class UpdateInfo
    {
        public string LastVersionUrl { get; set; }

        public string MobileSiteUrl { get; set; }

        public VersionInfo CurrentVersion { get; set; }

        public class VersionInfo
        {
            public UpdateType UpdateType { get; set; }

            public bool IsEmergency { get; set; }

            public string TextUpdate { get; set; }

            public string TextEmergency { get; set; }

            public List<string> Btn { get; set; }
        }
    }
}
