/*
 * Holds the legal context view model and a restriction flag, both settable.
 */
namespace Global.Core.Domains.Legal
{
    public interface ILegalContext
    {
        LegalContextViewModel LegalContextModel { get; set; }

		bool IsRestricted { get; set; }
	}
}
