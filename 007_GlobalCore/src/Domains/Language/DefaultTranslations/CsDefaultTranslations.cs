/*
 * Supplies the Cs wording for the seven base messages by overriding the protected raw-text
 * properties. Callers read the public properties of DefaultTranslations, which pass each string
 * through placeholder replacement.
 */
using Apps.Core.Infrastructure.Configuration;

namespace Global.Core.Domains.Language.DefaultTranslations
{
	public class CsDefaultTranslations : DefaultTranslations
	{
		protected override string _networkIsMandatoryForFirstLaunch
		{
			get { return "Tato aplikace, aby fungovala, potřebuje mobilní síť nebo WIFI. Zkontrolujte proto nastavení Vaší sítě a poté to zkuste znovu."; }
		}

		protected override string _error
		{
			get { return "Síť není dostupná"; }
		}

		protected override string _retry
		{
			get { return "Zkusit znovu"; }
		}

		protected override string _close
		{
			get { return "Zavřít"; }
		}

		protected override string _fatalError
		{
			get { return "Aplikace má problém a nefunguje správně. Po jejím uzavření ji zkuste spustit znovu."; }
		}

		protected override string _fatalErrorTitle
		{
			// Only this string carries %ApplicationTitle%. With an application title of Scores,
			// FatalErrorTitle reads "Scores momentálně nefunguje".
			get { return "%ApplicationTitle% momentálně nefunguje"; }
		}

		protected override string _apiError
		{
			get { return "Promiňte, ale momentálně nastaly technické problémy. Zkuste načíst stránku znovu."; }
		}

		/// <summary>
		/// The base keeps the configuration service for title lookups.
		/// </summary>
		public CsDefaultTranslations(IConfigurationService configurationService) : base(configurationService) { }
	}
}
