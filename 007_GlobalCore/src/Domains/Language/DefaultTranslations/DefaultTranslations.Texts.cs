using Apps.Core.Infrastructure.Configuration;

namespace Global.Core.Domains.Language.DefaultTranslations
{
	/// <summary>
	/// The texts each language gives, and the full texts built into the app (a JSON object of key
	/// and text per universe) used until translations are downloaded.
	/// </summary>
	public abstract partial class DefaultTranslations
	{
		private readonly IConfigurationService _configurationService;

		protected abstract string _networkIsMandatoryForFirstLaunch { get; }
		protected abstract string _error { get; }
		protected abstract string _retry { get; }
		protected abstract string _close { get; }
		protected abstract string _fatalError { get; }
		protected abstract string _fatalErrorTitle { get; }
		protected abstract string _apiError { get; }

		protected virtual string DefaultTranslationsGlobal { get { return "{}"; } }

		protected virtual string DefaultTranslationsSport { get { return "{}"; } }
	}
}
