/*
 * Holds the account data returned by registration: the user identity, session, site and language,
 * balance and currency, and account dates. LastLoginDate is kept as a string, unlike the other two
 * dates.
 */
using System;

namespace Global.Core.Domains.Auth
{
	public class RegisterResult
	{
		public int UserId { get; set; }
		public int ValCode { get; set; }
		public string PartnerCode { get; set; }
		public string ZoneCode { get; set; }
		public long? UserSessionId { get; set; }
		public string SiteCode { get; set; }
		public string LanguageCode { get; set; }
		public string Username { get; set; }
		public decimal Balance { get; set; }
		public string Currency { get; set; }
		public string CurrencySymbol { get; set; }
		public DateTime? ReactivationDate { get; set; }
		public DateTime BirthDate { get; set; }
		public string LastLoginDate { get; set; }
	}
}
