using Apps.Core.Infrastructure.Translations;

namespace Global.Core.Domains.Translations
{
    /// <summary>
    /// The translation bootstrapper of the global universe.
    /// </summary>
    public interface IGlobalTranslationsBootstrapper : ITranslationBootstrapper
    {
    }
}
