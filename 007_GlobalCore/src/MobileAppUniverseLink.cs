/*
 * Plain data holder describing one linked mobile application for a device and universe code:
 * store, app and web URLs, label, logo, active flag, and minimum OS version as a string.
 */
namespace Global.Core
{
    public class MobileAppUniverseLink
    {
        public int ApplicationsId { get; set; }

        public string Device { get; set; }

        public string UniversCode { get; set; }

        public string StoreDownloadUrl { get; set; }

        public string AppUrl { get; set; }

        public string WebAppUrl { get; set; }

        public string Label { get; set; }

        public bool IsActive { get; set; }

        public string LogoUrl { get; set; }

        public string MinimalOSVersion { get; set; }
    }
}
