/*
 * Data returned by the admin context endpoint: site code, language, caller IP and its country,
 * regulation code, API version, and the base URLs of the universe and global APIs and web apps.
 */
namespace Global.Core.Domains.Admin
{
    public class ApiContext
    {
        public string SiteCode { get; set; }
        public string Language { get; set; }
        public string Ip { get; set; }
        public string CountryFromIp { get; set; }
        public string RegulationCode { get; set; }
        public string ApiVersion { get; set; }
        public string WebApiBaseUrlUniverse { get; set; }
        public string WebApiBaseUrlGlobal { get; set; }
        public string WebAppBaseUrlUniverse { get; set; }
        public string WebAppSsoBaseUrlUniverse { get; set; }
    }
}
