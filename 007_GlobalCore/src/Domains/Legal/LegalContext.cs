/*
 * A mutable holder for the current legal context and restriction flag.
 */
namespace Global.Core.Domains.Legal
{
	public class LegalContext : ILegalContext
	{
		public LegalContextViewModel LegalContextModel { get; set; }
		public bool IsRestricted { get; set; }
	}
}
