/*
 * Romanian defaults are the English ones unchanged; only the constructor is declared.
 */
using Apps.Core.Infrastructure;
using Apps.Core.Infrastructure.Configuration;
using Cirrious.CrossCore;

namespace Global.Core.Domains.Language.DefaultTranslations
{
	public class RoDefaultTranslations : EnDefaultTranslations
	{
		public RoDefaultTranslations(IConfigurationService configurationService)
			: base(configurationService)
		{
		}
	}
}
