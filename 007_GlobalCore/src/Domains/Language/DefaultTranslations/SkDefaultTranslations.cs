using Apps.Core.Infrastructure.Configuration;

namespace Global.Core.Domains.Language.DefaultTranslations
{
	/// <summary>
	/// Subclass of English translations to provide useful content lacking in Slovak default strings
	/// </summary>
	public class SkDefaultTranslations : EnDefaultTranslations
	{
		/// <summary>
		/// Has no overrides, so every Slovak text is the English text.
		/// </summary>
		public SkDefaultTranslations(IConfigurationService configurationService) : base(configurationService) { }
	}
}
