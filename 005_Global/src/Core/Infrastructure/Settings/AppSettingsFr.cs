/*
 * French settings overriding the default language code and phone culture name keys.
 */
namespace Global.Core.Infrastructure.Settings
{
	public class AppSettingsFr : AppSettings
	{
		protected override string GetDefaultLanguageCodeKey()
		{
			return "fr";
		}
		
		protected override string GetPhoneCultureNameKey()
		{
			return "fr-fr";
		}
	}
}
