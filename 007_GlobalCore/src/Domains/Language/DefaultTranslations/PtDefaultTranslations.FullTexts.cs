/*
 * Portuguese built-in global and sport texts are both empty JSON objects.
 */
namespace Global.Core.Domains.Language.DefaultTranslations
{
	public partial class PtDefaultTranslations
	{
		private string PtTranslationsGlobal { get { return "{}"; } }

		private string PtTranslationsSport { get { return "{}"; } }
	}
}
