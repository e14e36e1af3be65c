/*
 * Supplies default BetSettings for a given language code.
 */
using Sport.WebApi.Model;

namespace Sport.Apps.Core.Infrastructure
{
	public interface IDefaultBetSettings
	{
		BetSettings GetDefaultBetSettings(string languageCode);
	}
}
