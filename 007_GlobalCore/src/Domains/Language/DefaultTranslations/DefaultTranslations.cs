/*
 * Turns raw per-language message text from subclass overrides into display strings. Each public
 * property reads the matching protected value and replaces %ApplicationTitle% with the configured
 * application title. DefaultFullTranslations picks a full translation set by universe. The title
 * is looked up through the configuration service on every read rather than cached here.
 */
using Apps.Core.Infrastructure;
using Apps.Core.Infrastructure.Configuration;
using Apps.Core.Infrastructure.Translations;

namespace Global.Core.Domains.Language.DefaultTranslations
{
	public abstract partial class DefaultTranslations : IDefaultTranslations
	{
		protected DefaultTranslations(IConfigurationService configurationService)
		{
			_configurationService = configurationService;
		}

		public string NetworkIsMandatoryForFirstLaunch { get { return ReplaceContextPlaceholders(_networkIsMandatoryForFirstLaunch); } }
		public string Error { get { return ReplaceContextPlaceholders(_error); } }
		public string Retry { get { return ReplaceContextPlaceholders(_retry); } }
		public string Close { get { return ReplaceContextPlaceholders(_close); } }

		public string FatalError { get { return ReplaceContextPlaceholders(_fatalError); } }
		public string FatalErrorTitle { get { return ReplaceContextPlaceholders(_fatalErrorTitle); } }

		public string ApiError { get { return ReplaceContextPlaceholders(_apiError); } }

		/// <summary>
		/// Any universe other than Sport gets the Global set, the same as Universes.@global.
		/// </summary>
		public virtual string DefaultFullTranslations(Universes universe)
		{
			switch (universe)
			{
				case Universes.@global:
					return DefaultTranslationsGlobal;
				case Universes.sport:
					return DefaultTranslationsSport;
				default:
					return DefaultTranslationsGlobal;
			}
		}

		private string ReplaceContextPlaceholders(string message)
		{
			// Every occurrence of the token is replaced, and text without it comes back unchanged,
			// e.g. Retry.
			return message.Replace(
				"%ApplicationTitle%", _configurationService.GetApplicationConfiguration().ApplicationTitle);
		}
	}
}
