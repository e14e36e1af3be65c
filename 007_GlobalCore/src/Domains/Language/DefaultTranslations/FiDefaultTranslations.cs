/*
 * Holds the Fi wording for the base messages as constant overrides, read through the public
 * properties of DefaultTranslations.
 */
using Apps.Core.Infrastructure.Configuration;

namespace Global.Core.Domains.Language.DefaultTranslations
{
	public class FiDefaultTranslations : DefaultTranslations
	{
		protected override string _networkIsMandatoryForFirstLaunch
		{
			get { return "Sinun tulee olla yhteydessä verkkoon avatessasi sovelluksen 1 kertaa"; }
		}

		protected override string _error
		{
			get { return "Virhe"; }
		}

		protected override string _retry
		{
			get { return "Yritä uudelleen"; }
		}

		protected override string _close
		{
			get { return "Sulje"; }
		}

		protected override string _fatalError
		{
			get { return "Ongelmasta johtuen sovellus ei toimi oikein. Sovellus sulkeutuu ja voit avata sen uudestaan sulkemisen jälkeen."; }
		}

		protected override string _fatalErrorTitle
		{
			// The token is followed by more words, so the configured title is inserted in place
			// and the rest of the phrase stays as written.
			get { return "%ApplicationTitle% sovellus ei toimi"; }
		}

		protected override string _apiError
		{
			get { return "Pahoittelumme. On tapahtunut tekninen virhe. Yritä ladata sivu uudelleen."; }
		}

		/// <summary>
		/// Forwards the configuration service to the base.
		/// </summary>
		public FiDefaultTranslations(IConfigurationService configurationService) : base(configurationService) { }
	}
}
