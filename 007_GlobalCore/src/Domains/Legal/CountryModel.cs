/*
 * Pairs a country value with an IP address string.
 */
namespace Global.Core.Domains.Legal
{
	public class CountryModel
	{
		public string Country { get; set; }
		public string Ip { get; set; }
	}
}
