/*
 * Maps a numeric translation key id to a string, returned synchronously.
 */
namespace Sport.Apps.Core.Services
{
	public interface ITranslationsService
	{
		string TranslateAsync(int translationKeyId);
	}
}
