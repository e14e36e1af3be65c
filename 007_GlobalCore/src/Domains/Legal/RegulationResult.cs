/*
 * The response of the Portuguese account-regulation POST, with its members named as they stand.
 */
using Global.Core.Domains.Auth;
using Global.Core.Domains.Auth.Base;

namespace Global.Core.Domains.Legal
{
	public class RegulationResult
	{
		public bool isRegistrationNotified { get; set; }
		public RegisterResult user { get; set; }
		public LegalAuthenticationResult legalAuth { get; set; }
		public string username { get; set; }
	}
}
