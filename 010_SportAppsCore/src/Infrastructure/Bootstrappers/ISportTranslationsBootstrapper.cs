/*
 * Declares no members; gives the sport translations their own injectable type.
 */
using Apps.Core.Infrastructure.Translations;

namespace Sport.Apps.Core.Infrastructure.Bootstrappers
{
    public interface ISportTranslationsBootstrapper : ITranslationBootstrapper
    {
    }
}
