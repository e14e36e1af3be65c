/*
 * Supplies the En wording for the base messages as constant overrides. SkDefaultTranslations
 * derives from this class without overriding anything, so the same text also serves that class.
 */
using Apps.Core.Infrastructure.Configuration;

namespace Global.Core.Domains.Language.DefaultTranslations
{
	public class EnDefaultTranslations : DefaultTranslations
	{
		protected override string _networkIsMandatoryForFirstLaunch
		{
			get { return "These apps require a mobile network or WIFI connection. Please check your network settings and try again."; }
		}

		protected override string _error
		{
			get { return "No network available"; }
		}

		protected override string _retry
		{
			get { return "Retry"; }
		}

		protected override string _close
		{
			get { return "Close"; }
		}

		protected override string _fatalError
		{
			get { return "A problem caused the application to stop working correctly. The application will close and you will be able to launch it again after that."; }
		}

		protected override string _fatalErrorTitle
		{
			// With an application title of Scores, FatalErrorTitle returns "Scores has stopped
			// working".
			get { return "%ApplicationTitle% has stopped working"; }
		}

		protected override string _apiError
		{
			get { return "Sorry but we have encountered a technical problem. Please try to reload the page."; }
		}

		/// <summary>
		/// Subclasses such as SkDefaultTranslations chain through this constructor to the base,
		/// which keeps the service for title lookups.
		/// </summary>
		public EnDefaultTranslations(IConfigurationService configurationService) : base(configurationService) { }
	}
}
