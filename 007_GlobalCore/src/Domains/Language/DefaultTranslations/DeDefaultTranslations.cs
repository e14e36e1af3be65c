/*
 * Holds the De wording for the base messages. Each override returns a constant, and the public
 * getters of DefaultTranslations wrap it with placeholder replacement.
 */
using Apps.Core.Infrastructure.Configuration;

namespace Global.Core.Domains.Language.DefaultTranslations
{
	public class DeDefaultTranslations : DefaultTranslations
	{
		protected override string _networkIsMandatoryForFirstLaunch
		{
			get { return "Network ist für den ersten Launch Voraussetzung"; }
		}

		protected override string _error
		{
			get { return "Fehler"; }
		}

		protected override string _retry
		{
			get { return "Erneut versuchen"; }
		}

		protected override string _close
		{
			get { return "Schließen"; }
		}

		protected override string _fatalError
		{
			get { return "Aufgrund einer Fehlfunktion, steht Ihnen unsere Anwendung nicht zu verfügung. Wir werden die Anwendung schließen. Bitte führen Sie einen Neustart durch."; }
		}

		protected override string _fatalErrorTitle
		{
			// The token stays at the start, so the configured title becomes the subject of the
			// sentence.
			get { return "%ApplicationTitle% wurde unterbrochen"; }
		}

		protected override string _apiError
		{
			get { return "Wir haben derzeit ein technisches Problem. Bitte versuchen Sie die Seite neu zu laden."; }
		}

		/// <summary>
		/// Hands the configuration service to the base, which needs it whenever a message is read.
		/// </summary>
		public DeDefaultTranslations(IConfigurationService configurationService) : base(configurationService) { }
	}
}
