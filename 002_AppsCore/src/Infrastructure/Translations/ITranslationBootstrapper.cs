/*
 * Sets up translations for a universe and exposes a delegate that downloads the translation
 * dictionary, with force-refresh and cancellation.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Apps.Core.Infrastructure.Translations
{
    public interface ITranslationBootstrapper
    {
        void Initialize();

        Universes Universe { get; }

        TranslationDownloader TranslationDownloader { get; }
    }

    public delegate Task<TranslationsDictionary> TranslationDownloader(bool forceRefresh, CancellationToken cancellationToken);
}
